// Stand-in for the Unity engine, written from the scripts' calls: where an object is, turned only about z.
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal float angle;
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;

        public Transform parent {
            get => up;
            // Only the child lists change and the local values stay, so the object's world
            // position moves, unlike Unity, whose parent setter keeps world position, rotation and
            // scale.
            set { up?.children.Remove(this); up = value; up?.children.Add(this); }
        }

        float worldAngle => angle + (parent == null ? 0 : parent.worldAngle);
        internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position {
            get => parent == null ? localPosition : parent.position + Turn(Vector3.Scale(parent.lossyScale, localPosition), parent.worldAngle);
            set {
                if (parent == null) { localPosition = value; return; }
                Vector3 v = Turn(value - parent.position, -parent.worldAngle), s = parent.lossyScale;
                localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }

        public Quaternion rotation {
            get => Quaternion.Euler(0, 0, worldAngle);
            set => angle = value.z - (parent == null ? 0 : parent.worldAngle);
        }

        public Vector3 eulerAngles {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : Turn(translation, worldAngle);
        public void Rotate(Vector3 eulers) => angle += eulers.z;
        /// <summary>
        /// The x and y turns and relativeTo are dropped, unlike Unity, which turns about all three
        /// axes.
        /// </summary>
        public void Rotate(float x, float y, float z, Space relativeTo) => angle += z;

        static Vector3 Turn(Vector3 v, float degrees) {
            float r = degrees * Mathf.PI / 180, c = Mathf.Cos(r), s = Mathf.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }

    // A UI object's transform: its anchored position is its local position.
    public class RectTransform : Transform {
        public Vector2 anchoredPosition {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
