// Stand-in for the Unity engine: a named, tagged object holding components, in the one world.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
	internal static readonly List<GameObject> all = new();
	internal readonly List<Component> components = new();
	bool active = true;

	/// <summary>
	/// Any tag string is accepted here, unlike Unity, which throws for tags that are not defined.
	/// </summary>
	public string tag = "Untagged";
	public readonly Transform transform;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		all.Add(this);
	}

	public bool activeSelf => active;
	public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

	/// <summary>
	/// This only flips a flag; Unity also calls OnEnable and OnDisable.
	/// </summary>
	public void SetActive(bool value) => active = value;

	public T AddComponent<T>() where T : Component, new()
	{
		T c = new T { gameObject = this };
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	internal static List<GameObject> Active() => all.Where(g => g.activeInHierarchy).ToList();

	public static GameObject Find(string name) => Active().Find(g => g.name == name);

	public static GameObject FindGameObjectWithTag(string tag) => Active().Find(g => g.tag == tag);

	public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(g => g.tag == tag).ToArray();

	internal override void Remove()
	{
		if (destroyed)
			return;
		base.Remove();
		all.Remove(this);
		transform.SetParent(null);
		foreach (Transform child in transform.children.ToList())
			child.gameObject.Remove();
	}

	internal GameObject Copy()
	{
		GameObject copy = new GameObject(name) { tag = tag, active = active };
		foreach (Component c in components.Skip(1))
			copy.components.Add(c.CopyTo(copy));
		copy.transform.localPosition = transform.localPosition;
		foreach (Transform child in transform.children)
			child.gameObject.Copy().transform.SetParent(copy.transform, false);
		return copy;
	}
}
