// Stand-in for the Unity engine: place and parent of a GameObject (no rotation or scale maths).
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	internal readonly List<Transform> children = new();

	public Transform parent { get; private set; }
	public Vector3 localPosition;
	public Quaternion rotation;
	public int childCount => children.Count;

	public Vector3 position
	{
		get => parent ? parent.position + localPosition : localPosition;
		set => localPosition = parent ? value - parent.position : value;
	}

	public Transform GetChild(int index) => children[index];

	/// <summary>
	/// A root gives 0 here, unlike Unity, which gives its index among the scene's roots.
	/// </summary>
	public int GetSiblingIndex() => parent ? parent.children.IndexOf(this) : 0;

	public void SetAsLastSibling()
	{
		parent.children.Remove(this);
		parent.children.Add(this);
	}

	public void SetParent(Transform p, bool worldPositionStays = true)
	{
		Vector3 world = position;
		parent?.children.Remove(this);
		parent = p;
		p?.children.Add(this);
		if (worldPositionStays)
			position = world;
	}
}
