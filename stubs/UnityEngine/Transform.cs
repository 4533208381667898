// Stand-in for the Unity engine, not Unity itself: position and rotation, in the world and local to the parent.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stores pose relative to the parent and computes world position and rotation from the parent
    /// chain on each read.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public int childCount => children.Count;

        /// <summary>
        /// No scale exists here, so a parent's scale never stretches child offsets, unlike Unity.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;

        public Transform GetChild(int index) => children[index];

        /// <summary>Keeps the world position and rotation, as Unity does by default.</summary>
        public void SetParent(Transform newParent)
        {
            var worldPosition = position;
            var worldRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        public void DetachChildren()
        {
            foreach (var child in children.ToArray())
                child.SetParent(null);
        }

        public void LookAt(Transform target)
        {
            var direction = target.position - position;
            if (direction.magnitude > 1e-5f)
                rotation = Quaternion.LookRotation(direction);
        }

        /// <summary>Turns by Euler angles in degrees about the object's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }
}
