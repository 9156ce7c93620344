using UnityEngine;

/// <summary>
/// A camera shake run by GameCamera: UpdatePos gives this frame's offset, and the quake is
/// dropped once IsActive turns false.
/// </summary>
public interface ICameraQuake
{
	Vector2 UpdatePos();
	bool IsActive();
}
