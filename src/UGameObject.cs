using UnityEngine;

/// <summary>
/// Cloning helpers. Every clone comes back active, even from a deactivated prototype, except
/// InstantiateAsset's. A string names a Resources prototype; an angle is the z rotation.
/// </summary>
public static class UGameObject
{
	public static GameObject Instantiate(string path)
	{
		return Instantiate(Load(path));
	}

	public static GameObject Instantiate(string path, Vector3 pos)
	{
		return Instantiate(Load(path), pos);
	}

	public static GameObject Instantiate(string path, Vector3 pos, float angle)
	{
		return Instantiate(Load(path), pos, angle);
	}

	public static GameObject Instantiate(GameObject proto)
	{
		return Activate(Object.Instantiate(proto));
	}

	public static GameObject Instantiate(GameObject proto, Vector3 pos)
	{
		return Activate((GameObject)Object.Instantiate(proto, pos, proto.transform.rotation));
	}

	public static GameObject Instantiate(GameObject proto, Vector3 pos, float angle)
	{
		return Activate((GameObject)Object.Instantiate(proto, pos, Quaternion.Euler(0, 0, angle)));
	}

	/// <summary>
	/// At the place of t (position and rotation), not parented.
	/// </summary>
	public static GameObject Instantiate(GameObject proto, Transform t)
	{
		return Activate((GameObject)Object.Instantiate(proto, t.position, t.rotation));
	}

	/// <summary>
	/// An inactive clone; the caller places it and activates it.
	/// </summary>
	public static GameObject InstantiateAsset(string path)
	{
		var clone = Object.Instantiate(Load(path));
		clone.SetActive(false);
		return clone;
	}

	/// <summary>
	/// Under parent, at the prototype's local position.
	/// </summary>
	public static GameObject InstantiateInParent(GameObject proto, Transform parent)
	{
		return InstantiateInParent(proto, parent, proto.transform.localPosition);
	}

	/// <summary>
	/// Under parent at localPos, with the prototype's local rotation and scale.
	/// </summary>
	public static GameObject InstantiateInParent(GameObject proto, Transform parent, Vector3 localPos)
	{
		Transform protoTransform = proto.transform;
		var clone = (GameObject)Object.Instantiate(proto, protoTransform.position, protoTransform.rotation);
		Transform cloneTransform = clone.transform;
		cloneTransform.parent = parent;
		cloneTransform.localPosition = localPos;
		cloneTransform.localEulerAngles = protoTransform.localEulerAngles;
		cloneTransform.localScale = protoTransform.localScale;
		return Activate(clone);
	}

	public static GameObject InstantiateInParent(string path, Transform parent, Vector3 localPos)
	{
		return InstantiateInParent(Load(path), parent, localPos);
	}

	/// <summary>
	/// A sibling of the prototype, with its local position, rotation and scale.
	/// </summary>
	public static GameObject CloneInParent(GameObject proto)
	{
		return InstantiateInParent(proto, proto.transform.parent);
	}

	public static GameObject CloneInParentWithPos(GameObject proto)
	{
		return CloneInParent(proto);
	}

	/// <summary>
	/// A root object at the prototype's world position and rotation.
	/// </summary>
	public static GameObject CloneWithPos(this GameObject proto)
	{
		return Instantiate(proto, proto.transform);
	}

	/// <summary>
	/// A new object that survives scene loads, holding a T.
	/// </summary>
	public static T CreatePersistent<T>(string name) where T : Component
	{
		var go = new GameObject(name);
		Object.DontDestroyOnLoad(go);
		return go.AddComponent<T>();
	}

	private static GameObject Load(string path)
	{
		return (GameObject)Resources.Load(path);
	}

	private static GameObject Activate(GameObject clone)
	{
		if (!clone.activeSelf)
		{
			clone.SetActive(true);
		}
		return clone;
	}
}
