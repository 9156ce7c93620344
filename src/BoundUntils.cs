using UnityEngine;

/// <summary>
/// Bounds helpers.
/// </summary>
public static class BoundUntils
{
	/// <summary>
	/// World bounds of the active sprites under obj (each sprite at least adds its position);
	/// without sprites, an empty box at obj.
	/// </summary>
	public static Bounds Compute(GameObject obj)
	{
		var bounds = new Bounds(obj.transform.position, Vector3.zero);
		bool first = true;
		foreach (tk2dSprite sprite in obj.GetComponentsInChildren<tk2dSprite>())
		{
			var spriteBounds = new Bounds(sprite.transform.position, USprite.GetSize(sprite));
			if (first)
			{
				bounds = spriteBounds;
				first = false;
			}
			else
			{
				bounds.Encapsulate(spriteBounds);
			}
		}
		return bounds;
	}
}
