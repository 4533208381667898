using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Schedules one action per entry from Awake, each after its own delay in seconds.
    /// </summary>
    public class TimedObjectActivator : MonoBehaviour
    {
        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
            Call,
        }

        /// <summary>
        /// Serializable so that entries can be edited in the inspector.
        /// </summary>
        [Serializable]
        public class Entry
        {
            public GameObject target;           // the game object to target
            public Action action;               // the action to perform 
            public float delay;                 // the delay after which to perform the action
        }

        [Serializable]
        public class Entries
        {
            public Entry[] entries;             // the entries that define the actions to perform
        }

        /// <summary>
        /// Created here so the inspector always has an object to fill.
        /// </summary>
        public Entries entries = new Entries();

        // Use this for initialization
        private void Awake()
        {
            // activate each entry:
            foreach (var entry in entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        StartCoroutine(Activate(entry));
                        break;

                    case Action.Deactivate:
                        StartCoroutine(Deactivate(entry));
                        break;

                    case (Action.Destroy):
                        // Destroy takes the delay itself, so this case needs no coroutine.
                        Destroy(entry.target, entry.delay);
                        break;

                    case (Action.ReloadLevel):
                        StartCoroutine(ReloadLevel(entry));
                        break;
                }
            }
        }


        /// <summary>
        /// WaitForSeconds counts scaled time, so a timeScale of 0 stalls these delays.
        /// </summary>
        private IEnumerator Activate(Entry entry)
        {
            // wait for the specified delay
            yield return new WaitForSeconds(entry.delay);

            // activate the game object
            entry.target.SetActive(true);
        }


        private IEnumerator Deactivate(Entry entry)
        {
            // wait for the specified delay
            yield return new WaitForSeconds(entry.delay);

            // deactivate the game object
            entry.target.SetActive(false);
        }


        /// <summary>
        /// Reloads whichever scene index is open when the delay ends.
        /// </summary>
        private IEnumerator ReloadLevel(Entry entry)
        {
            // wait for the specified delay
            yield return new WaitForSeconds(entry.delay);

            // reload the level
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
