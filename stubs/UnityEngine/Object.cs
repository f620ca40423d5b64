// Plain stand-in of the Unity engine (see README): the base of every engine object.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = string.Empty;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
            {
                return Engine.Clone(go, null);
            }
            if (original is Component c)
            {
                return Engine.Clone(c.gameObject, null).GetComponent(c.GetType());
            }
            Object copy = (Object)original.MemberwiseClone();
            copy.destroyed = false;
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            // Only the first live T on each active object is returned in this stub; Unity returns
            // every such component, so an object holding two gives two entries.
            return Engine.objects.FindAll(o => o.activeInHierarchy && o.GetComponent<T>() != null).ConvertAll(o => o.GetComponent<T>()).ToArray();
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.QueueDestroy(obj);
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null)
            {
                // A child's root is kept here; Unity instead warns that DontDestroyOnLoad only
                // works for root GameObjects.
                go.transform.root.gameObject.keepOnLoad = true;
            }
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }
    }
}
