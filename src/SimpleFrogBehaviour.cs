/*
 * Spline monster that switches to a right or left movement sprite when its horizontal direction
 * changes; a zero direction keeps the current sprite.
 */
using UnityEngine;

public class SimpleFrogBehaviour : MonsterSplineBehaviour
{
	[SerializeField]
	private string _spriteMoveRight;
	[SerializeField]
	private string _spriteMoveLeft;

	protected override void OnHorzDirectionChanged()
	{
		base.OnHorzDirectionChanged();
		if (HorzDirection > 0)
		{
			Sprite.SetSprite(_spriteMoveRight);
		}
		else if (HorzDirection < 0)
		{
			Sprite.SetSprite(_spriteMoveLeft);
		}
	}
}
