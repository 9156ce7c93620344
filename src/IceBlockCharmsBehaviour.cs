/*
 * Ice-block effect that freezes a monster. Freeze attaches a new block, or re-fades an existing
 * one; attaching pauses the monster's animation and movement and sizes the block to its collider.
 * While attached, Update shakes the monster sideways around its frozen position, with an amplitude
 * ramped by LinearValue. Unfreeze fades the block and the amplitude out, and the tween's
 * completion restores the monster and destroys the block.
 */
using Holoville.HOTween;
using UnityEngine;

public class IceBlockCharmsBehaviour : IMonsterCharms
{
	[SerializeField] private tk2dSprite _sprite;
	[SerializeField] private BoxCollider2D _box;
	[SerializeField] private float _freezeTime;
	[SerializeField] private float _unfreezeTime;
	[SerializeField] private float _randomAngle;
	[SerializeField] private float _shakingAmp;
	[SerializeField] private float _shakingSpeed;

	private MonsterBehaviour _monster;

	private float _shakingAngle;
	private Vector2 _monsterPos;
	private readonly LinearValue _workingAmp = new LinearValue();
	
	public static void Freeze(MonsterBehaviour monster)
	{
		IceBlockCharmsBehaviour freeze = monster.TheObject.GetComponentInChildren<IceBlockCharmsBehaviour>();
		if (freeze)
		{
			freeze.FadeIn();
		}
		else
		{
			freeze = UGameObject.Instantiate("Effects/IceBlockEffect").GetComponentInChildren<IceBlockCharmsBehaviour>();
			freeze.AttachToMonster(monster);
		}
	}

	public static void Unfreeze(MonsterBehaviour monster)
	{
		IceBlockCharmsBehaviour freeze = monster.TheObject.GetComponentInChildren<IceBlockCharmsBehaviour>();
		if (freeze)
		{
			freeze.FadeOut();
		}
	}

	private void FadeIn()
	{
		// Killing running tweens cancels a pending fade-out, so its DetachFromMonster callback
		// never fires on a block that was frozen again.
		Holoville.HOTween.HOTween.Kill(_sprite);
		Holoville.HOTween.HOTween.To(_sprite, _freezeTime, new TweenParms().NewProp("color", Color.white).Ease(EaseType.Linear));
		_workingAmp.SetDestValue(_shakingAmp, _freezeTime);
	}

	private void FadeOut()
	{
		Holoville.HOTween.HOTween.Kill(_sprite);
		Holoville.HOTween.HOTween.To(_sprite, _unfreezeTime, new TweenParms().NewProp("color", new Color(1, 1, 1, 0)).Ease(EaseType.Linear).OnComplete(DetachFromMonster));
		_workingAmp.SetDestValue(0, _unfreezeTime);
	}

	protected override void OnDestroy()
	{
		Holoville.HOTween.HOTween.Kill(_sprite);
		base.OnDestroy();
	}

	private void DetachFromMonster()
	{
		_monster.IsMoving = true;
		tk2dSpriteAnimator animator = _monster.Animator;
		if (animator)
		{
			animator.Resume();
		}

		Animator monsterAnimator = _monster.TheObject.GetComponentInChildren<Animator>();
		if (monsterAnimator)
		{
			monsterAnimator.speed = 1;
		}

		Destroy(TheObject);
	}

	private void AttachToMonster(MonsterBehaviour monster)
	{
		_monster = monster;
		_monsterPos = _monster.Origin.Pos;
		_shakingAngle = Random.value*Mathf.PI*2;

		Origin.Pos = monster.AnchorBlood.position;
		// Offsets the block by 0.005 from the monster's depth, and parenting makes it follow the
		// monster's transform.
		Origin.Depth = monster.Origin.Depth - 0.005f;
		Origin.Transform.parent = monster.Origin.Transform;
		Origin.Angle = Random.Range(-_randomAngle, _randomAngle);

		tk2dSpriteAnimator animator = _monster.Animator;
		if (animator)
		{
			animator.Pause();
		}

		Animator monsterAnimator = _monster.TheObject.GetComponentInChildren<Animator>();
		if (monsterAnimator)
		{
			monsterAnimator.speed = 0;
		}

		_monster.IsMoving = false;

		ComputeSize(monster.ColliderRect);

		// Starts transparent so that FadeIn raises alpha over _freezeTime.
		_sprite.color = new Color(1, 1, 1, 0);
		FadeIn();
	}

	private void ComputeSize(Rect otherRect)
	{
		Rect iceRect = URect.ComputeColliderRect(_box, Origin);
		// Ratio of the two rects: a 200-wide monster collider over a 100-wide block gives ScaleX
		// 2.
		Origin.ScaleX = otherRect.width/iceRect.width;
		Origin.ScaleY = otherRect.height/iceRect.height;
	}

	public override void OnDamage()
	{
	}

	public override void OnKilled(bool slashed, float hitAngle)
	{
		if (slashed)
		{
			SoundManager.PlaySound("ice_break");

			Vector3 pos = _monster.AnchorBlood.position;
			// Net z offset is -89.995 from the blood anchor.
			pos.z += 0.005f;
			pos.z += -90;
			UGameObject.Instantiate("Effects/IceBreakEffect", pos, hitAngle);
		}
	}

	protected override void Update()
	{
		base.Update();
		_workingAmp.Update();
		// _shakingSpeed is in degrees per second and is converted to radians here.
		_shakingAngle += Time.deltaTime*MathUtils.DegToRad(_shakingSpeed);
		Vector2 pos = _monsterPos;
		pos.x += _workingAmp.Value*Mathf.Sin(_shakingAngle);
		// Overwriting the monster's position every frame pins it at _monsterPos plus the shake
		// offset.
		_monster.Origin.Pos = pos;
	}
}
