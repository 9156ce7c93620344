using UnityEngine;

/// <summary>
/// A plain handle on a sprite object (not a component): its transform, its tk2dSprite and the
/// colour helpers the scrollers and bosses use.
/// </summary>
public class SpriteWrapper
{
	private readonly GameObject _target;
	private readonly Transform2D _origin;
	private readonly tk2dSprite _sprite;

	public SpriteWrapper(GameObject target)
	{
		_target = target;
		_origin = new Transform2D(target);
		// The sprite sits on the target object itself.
		_sprite = target.GetComponent<tk2dSprite>();
	}

	public GameObject Target
	{
		get { return _target; }
	}

	public Transform2D Origin
	{
		get { return _origin; }
	}

	public tk2dSprite Sprite
	{
		get { return _sprite; }
	}

	public Vector2 GetSize()
	{
		return USprite.GetSize(_sprite);
	}

	public void SetColor(Color color)
	{
		_sprite.color = color;
	}

	/// <summary>
	/// Changes only the alpha; the tint stays.
	/// </summary>
	public void SetAlpha(float alpha)
	{
		Color color = _sprite.color;
		color.a = alpha;
		_sprite.color = color;
	}

	public virtual void Destroy()
	{
		Object.Destroy(_target);
	}
}
