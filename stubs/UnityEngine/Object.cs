// Stand-in for the Unity engine (not Unity's code): the base of every engine object, with Unity's
// null rule (a destroyed object equals null and is false in a condition).
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        /// <summary>
        /// Unlike Unity, where Equals also counts a destroyed object as equal to null, this stub
        /// compares references only, so a destroyed object's Equals(null) gives false.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        internal Object CloneRaw() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => Host.Clone(original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Host.Clone(original);
            Transform root = (copy as GameObject ?? (copy as Component).gameObject).transform;
            root.position = position;
            root.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj)
                Host.destroyQueue.Add((obj, Host.time + t));
        }

        public static void DestroyImmediate(Object obj) => Host.Kill(obj);

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? (target as Component).gameObject).transform.root.gameObject.kept = true;

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject go in Host.Objects)
                if (go.GetComponent<T>() is T found)
                    return found;
            return null;
        }
    }
}
