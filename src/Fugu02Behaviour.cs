/*
 * Loops endlessly: it waits the idle time, blinks the light and raises a shield with sound and an
 * appear effect, then holds for the attack time. It then fades the shield view, deactivates the
 * shield, hides the light and restarts. While the shield is active, Damage plays a metal hit
 * instead of passing damage on.
 */
using UnityEngine;

public class Fugu02Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/Fugu02";

	[SerializeField] private GameObject _shield;
	[SerializeField] private tk2dSprite _shieldView;
	[SerializeField] private tk2dSprite _light;
	[SerializeField] private Transform _anchorAppear;
	
	protected override void Awake()
	{
		base.Awake();
		// Starts with the shield inactive, so the monster can be hurt until its first attack.
		_shield.SetActive(false);
		StartLoop();
	}

	private void StartLoop()
	{
		StartIdle();
		ActionsQueue.AddAction(new TimeActionDeferred(Skills.IdleTime, null));
		ActionsQueue.AddAction(new BlinkingUpAction(_light, StartAttack, Skills.BlinkTime));
		ActionsQueue.AddAction(new TimeActionDeferred(Skills.AttackTime, null));
		ActionsQueue.AddAction(new TimeHideAction(_shieldView, delegate { _shield.SetActive(false); }));
		ActionsQueue.AddAction(new TimeHideAction(_light, StartLoop));
	}

	private void ShowShield()
	{
		SoundManager.PlaySound("shield_appear");
		
		_shield.SetActive(true);
		_shieldView.color = Color.white;
		
		EffectUtils.AppearShield(_anchorAppear);
	}

	private void StartAttack()
	{
		ShowShield();
		_light.color = Color.white;
	}

	private void StartIdle()
	{
		_light.color = new Color(1f, 1f, 1f, 0f);
	}

	public override void Damage(int amount, Vector2 point, float hitAngle)
	{
		if (_shield.activeSelf)
		{
			SoundManager.PlaySound("scythe_to_shield");
			EffectUtils.MetalHit(point);
		}
		else
		{
			base.Damage(amount, point, hitAngle);
		}
	}
}
