/*
 * Destroys all child objects of a transform.
 */
using UnityEngine;
using System.Collections.Generic;

public static class UTransform {
	public static void DestroyChildren(Transform parent)
	{
		// The children are collected first so that the transform's child list is not changed while
		// it is being enumerated.
		var children = new List<GameObject>();
		foreach(Transform child in parent) {
			children.Add(child.gameObject);
		}
		foreach(var child in children) {
			Object.Destroy(child);
		}
	}
}
