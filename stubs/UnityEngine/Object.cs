// Stand-in for the Unity engine: the base of every object, with Destroy, Instantiate and lookup.
using System.Linq;

namespace UnityEngine;

public class Object
{
	static int lastId;
	int id = ++lastId;
	internal bool destroyed;

	public virtual string name { get; set; }

	public int GetInstanceID() => id;

	// A destroyed object tests false and equals null, as in the engine.
	public static implicit operator bool(Object o) => o is not null && !o.destroyed;
	public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
	public static bool operator !=(Object a, Object b) => !(a == b);
	public override bool Equals(object o) => o is Object b && this == b;
	public override int GetHashCode() => id;

	public static void Destroy(Object o) => o.Remove();

	internal virtual void Remove() => destroyed = true;

	internal Object Clone()
	{
		Object o = (Object)MemberwiseClone();
		o.id = ++lastId;
		return o;
	}

	public static GameObject Instantiate(GameObject original) => original.Copy();

	public static T FindObjectOfType<T>() where T : Component => Runtime.Live<T>().FirstOrDefault();
}
