/*
 * Destroys its own GameObject m_TimeOut seconds after Awake, in scaled time.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectDestructor : MonoBehaviour
    {
        [SerializeField] private bool m_DetachChildren;
        [SerializeField] private float m_TimeOut = 1.0f;

        private void Awake()
        {
            Invoke("DestroyNow", m_TimeOut);
        }

        private void DestroyNow()
        {
            if (m_DetachChildren)
            {
                // Detached children stay in the scene after the parent is destroyed.
                transform.DetachChildren();
            }
            DestroyObject(gameObject);
        }
    }
}
