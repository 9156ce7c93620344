using UnityEngine;

/// <summary>
/// Debug outlines for the editor view; a build without a scene view draws nothing.
/// </summary>
public static class DebugDraw
{
	public static void DrawRect(Rect rect)
	{
	}

	public static void DrawRect(Vector2 topLeft, Vector2 bottomRight)
	{
	}
}
