/*
 * Runs an endless queued loop. It makes the light transparent, waits the idle time, and blinks the
 * light and fires. It then spins the thorns with Boss02AttackAction, hides the light and starts
 * over. When the spin ends, the thorns go back to boss_2_thorns and tween from 1.4 scale to 1. The
 * boss counts as dangerous only while the spin action is current.
 */
using Holoville.HOTween;
using UnityEngine;

public class Boss02Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/Boss02";
	private const float SmallThornsScale = 1.4f;
	
	[SerializeField] private tk2dSprite _light;
	[SerializeField] private GameObject[] _bulletProto;
	[SerializeField] private GameObject _thornsObject;
	
	private SpriteWrapper _thornsSprite;
	
	protected override void Awake()
	{
		base.Awake();
		_thornsSprite = new SpriteWrapper(_thornsObject);
		StartLoop();
	}

	public override bool IsDangerouse()
	{
		return (ActionsQueue.Current is Boss02AttackAction);
	}
	
	private void StartLoop()
	{
		StartIdle();
		ActionsQueue.AddAction(new TimeActionDeferred(Skills.IdleTime, null));
		ActionsQueue.AddAction(new BlinkingUpAction(_light, StartAttack, Skills.BlinkTime));
		ActionsQueue.AddAction(new Boss02AttackAction(_thornsSprite.Origin, delegate
		{
			_thornsSprite.Sprite.SetSprite("boss_2_thorns");
			_thornsSprite.Origin.Scale = new Vector2(SmallThornsScale, SmallThornsScale);
			HOTween.To(_thornsSprite.Origin, 0.5f, new TweenParms().NewProp("Scale", new Vector2(1f, 1f)).Ease(EaseType.EaseInOutCubic));
		}));
		ActionsQueue.AddAction(new TimeHideAction(_light, StartLoop));
	}

	private void StartAttack()
	{
		_thornsSprite.Sprite.SetSprite("boss_2_thorns2");
		_thornsSprite.Origin.Scale = new Vector2(1f, 1f);
		
		SoundManager.PlaySound("shooter02_fire");
		
		for (int i = 0; i < Boss02Consts.NumShoots; i++)
		{
			Shoot(i);
		}
	}

	private void Shoot(int protoIndex)
	{
		// Spreads the bullets evenly between the two paddings. For a width W the slice is (W - 40)
		// / 2, so bullets land at 20, W/2 and W - 20.
		float spliceSize = (Common.ScreenWidth - Boss02Consts.BulletSidePadding * 2f) / (Boss02Consts.NumShoots - 1f);
		
		GameObject shoot = _bulletProto[protoIndex].CloneWithPos();
		shoot.GetComponent<Boss02BulletBehaviour>().Activate(spliceSize * protoIndex + Boss02Consts.BulletSidePadding);
	}

	private void StartIdle()
	{
		_light.color = new Color(1f, 1f, 1f, 0f);
	}

	protected override void OnDestroy()
	{
		// Stops any tween still running on the thorns origin before the object goes away.
		HOTween.Kill(_thornsSprite.Origin);
		base.OnDestroy();
	}
}
