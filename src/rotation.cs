using UnityEngine;

public class rotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins around the Y axis in the negative direction at 50 degrees per second, independent
        // of frame rate.
        transform.Rotate(0, -(50 * Time.deltaTime), 0);
    }
}
