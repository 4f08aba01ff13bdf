// Stand-in for the Unity engine: a part of a GameObject.
namespace UnityEngine;

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	/// <summary>
	/// The tag is read-only here, unlike Unity's Component.tag, which can also be set.
	/// </summary>
	public string tag => gameObject.tag;
	public override string name { get => gameObject.name; set => gameObject.name = value; }

	public T GetComponent<T>() => gameObject.GetComponent<T>();

	internal Component CopyTo(GameObject owner)
	{
		Component c = (Component)Clone();
		c.gameObject = owner;
		return c;
	}

	internal override void Remove()
	{
		base.Remove();
		gameObject.components.Remove(this);
	}
}
