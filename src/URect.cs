/*
 * Converts a box collider to a world-space rectangle and intersects two rectangles.
 */
using UnityEngine;

public class URect
{
	public static Rect ComputeColliderRect(BoxCollider2D box, Transform2D origin)
	{
		return ComputeColliderRect(box, origin.GlobalPos, origin.Scale, origin.IsFlipped);
	}
	
	public static Rect ComputeColliderRect(BoxCollider2D box, Vector2 pos, Vector2 scale, bool flip)
	{
		var offset = box.offset;
		offset.x *= scale.x;
		offset.y *= scale.y;
		if(flip) {
			offset.x = -offset.x;
		}
		
		// The offset follows the scale and the flip, but the box size is not scaled. For offset
		// (10,0), size (20,40), scale (2,1), a flip and pos (100,100), the result is the rect
		// (70,80,20,40).
		offset = offset + pos - box.size/2;
		return new Rect(offset.x, offset.y, box.size.x, box.size.y);
	}
	
	public static Rect Intersection(Rect r1, Rect r2)
	{
		float xmin = Mathf.Max(r1.xMin, r2.xMin);
		float xmax = Mathf.Min(r1.xMax, r2.xMax);
		float ymin = Mathf.Max(r1.yMin, r2.yMin);
		float ymax = Mathf.Min(r1.yMax, r2.yMax);
		// When the rectangles do not overlap, the width or height comes out negative rather than
		// zero.
		return new Rect(xmin, ymin, xmax - xmin, ymax - ymin);
	}
}
