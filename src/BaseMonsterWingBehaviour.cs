/*
 * Adds a wing-synced vertical bob and a custom offset to the spline monster's computed position.
 * It also hooks the wing animation up to sound triggers.
 */
using UnityEngine;

public abstract class BaseMonsterWingBehaviour : MonsterSplineBehaviour 
{
	[SerializeField]
	private tk2dSpriteAnimator _wingAnimator;
	private MonsterSplineFly _monsterFly;
	protected Vector2 PosCustomOffset = new Vector2();

	protected override void Awake()
	{
		base.Awake();
		if (_wingAnimator)
		{
			USprite.AttachSoundTrigger(_wingAnimator);
		}
	}

	public override Vector2 CorrectPos(Vector2 computedPos)
	{
		if (_wingAnimator)
		{
			float wingPos = 0;
			if (_wingAnimator.CurrentClip != null)
			{
				wingPos = tk2dAnimatorUtils.GetCurrentPos(_wingAnimator);
			}
			// The bob has an amplitude of 10: wingPos 0.25 gives +10 and 0.75 gives -10. With no
			// current clip, wingPos stays 0 and adds nothing.
			computedPos.y += 10 * Mathf.Sin(2*wingPos*Mathf.PI);
		}
		return computedPos + PosCustomOffset;
	}
}
