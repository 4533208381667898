/*
 * Passes the player's arrival at this trigger on to a level controller. When an object tagged
 * "Player" enters, the serialized name picks which LevelN object to find and whose OnTriggerObj to
 * call.
 */
using UnityEngine;

public class Trigger : MonoBehaviour
{
    /// <summary>
    /// Set per trigger in the inspector. It must match both the scene object's name and its
    /// component type, from "Level1" to "Level10". Any other string matches no branch, and entering
    /// does nothing.
    /// </summary>
    [SerializeField]
    string name;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            //level 1
            if(name == "Level1")
            {
                // At most one branch matches, since the comparisons test distinct strings. The
                // string both finds the object and decides which component type is fetched.
                GameObject.Find(name).GetComponent<Level1>().OnTriggerObj();
            }

            //level 2
            if (name == "Level2")
            {
                GameObject.Find(name).GetComponent<Level2>().OnTriggerObj();
            }

            //level 3
            if (name == "Level3")
            {
                GameObject.Find(name).GetComponent<Level3>().OnTriggerObj();
            }

            //level 4
            if (name == "Level4")
            {
                GameObject.Find(name).GetComponent<Level4>().OnTriggerObj();
            }

            //level 5
            if (name == "Level5")
            {
                GameObject.Find(name).GetComponent<Level5>().OnTriggerObj();
            }

            //level 6
            if (name == "Level6")
            {
                GameObject.Find(name).GetComponent<Level6>().OnTriggerObj();
            }

            //level 7
            if (name == "Level7")
            {
                GameObject.Find(name).GetComponent<Level7>().OnTriggerObj();
            }

            //level 8
            if (name == "Level8")
            {
                GameObject.Find(name).GetComponent<Level8>().OnTriggerObj();
            }

            //level 9
            if (name == "Level9")
            {
                GameObject.Find(name).GetComponent<Level9>().OnTriggerObj();
            }

            //level 10
            if (name == "Level10")
            {
                GameObject.Find(name).GetComponent<Level10>().OnTriggerObj();
            }
        }
    }
}
