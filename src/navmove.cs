using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Makes this agent chase the destination object.
/// </summary>
public class navmove : MonoBehaviour
{
    NavMeshAgent nav;
    public GameObject destination;
    // Start is called before the first frame update
    void Start()
    {
        nav = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // Called every frame so the path follows the destination while it moves.
        nav.SetDestination(destination.transform.position);
    }
}
