/*
 * When an object tagged "people" enters this trigger, this object hides itself and shows sit. It
 * attaches sit to the vehicle picked by the saved "tuktuk" value: 1, 2 or 3 selects TUKTUK,
 * TUKTUK1 or TUKTUK2. sit is placed at a fixed local offset, and that vehicle's Rigidbody is made
 * non-kinematic so physics moves it again. Any other value leaves sit shown but unattached.
 */
using UnityEngine;

public class Sitting : MonoBehaviour
{
    public GameObject sit;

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
        if(other.tag == "people")
        {
            gameObject.SetActive(false);
            sit.SetActive(true);
            if (PlayerPrefs.GetInt("tuktuk") == 1)
            {
                sit.transform.SetParent(GameObject.Find("TUKTUK").transform);
                // The offset is in the vehicle's local space and is the same for all three
                // vehicles.
                sit.transform.localPosition = new Vector3(0.25f, -0.15f, -0.65f);
                sit.transform.localRotation = Quaternion.identity;
                GameObject.Find("TUKTUK").GetComponent<Rigidbody>().isKinematic = false;
            }
            else if (PlayerPrefs.GetInt("tuktuk") == 2)
            {
                sit.transform.SetParent(GameObject.Find("TUKTUK1").transform);
                sit.transform.localPosition = new Vector3(0.25f, -0.15f, -0.65f);
                sit.transform.localRotation = Quaternion.identity;
                GameObject.Find("TUKTUK1").GetComponent<Rigidbody>().isKinematic = false;
            }
            else if (PlayerPrefs.GetInt("tuktuk") == 3)
            {
                sit.transform.SetParent(GameObject.Find("TUKTUK2").transform);
                sit.transform.localPosition = new Vector3(0.25f, -0.15f, -0.65f);
                sit.transform.localRotation = Quaternion.identity;
                GameObject.Find("TUKTUK2").GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }
}
