// Stand-in for UnityEngine.Object: the base of every scene object and asset, with Unity's null
// semantics (a destroyed object equals null), Instantiate and Destroy at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// The short type name is used, so a GameObject named Cube prints "Cube (GameObject)",
		/// while Unity prints the full name, "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (obj == null) return;
			Engine.ScheduleDestroy(obj, Time.time + t);
		}

		public static Object Instantiate(Object original) {
			if (original is GameObject go) return Engine.Clone(go, go.transform.localPosition, go.transform.localRotation);
			if (original is Component c) return Engine.Clone(c.gameObject, c.transform.localPosition, c.transform.localRotation).GetComponent(c.GetType());
			Object copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}
		// the clone is placed before it wakes
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			if (original is GameObject go) return Engine.Clone(go, position, rotation);
			if (original is Component c) return Engine.Clone(c.gameObject, position, rotation).GetComponent(c.GetType());
			return Instantiate(original);
		}
	}

	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
