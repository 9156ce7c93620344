/*
 * The duck's rage attack: it starts RageAttackHeight above the flying height and uses
 * RageAttackTime. It flies down with the slash animation and clones the rage attack prototype when
 * the kill starts.
 */
using UnityEngine;
 
public class DuckRageAttackState : DuckAttackState
{
	private readonly GameObject _rageAttackProto;
	
	public DuckRageAttackState(DuckBehaviour duck, GameObject rageAttackProto) : base(duck)
	{
		_rageAttackProto = rageAttackProto;
	}

	protected override float AttackHeight
	{
		get
		{
			return Duck.FlyVerticalPos + DuckConsts.RageAttackHeight;
		}
	}

	protected override float StartAttackTime
	{
		get
		{
			return DuckConsts.RageAttackTime;
		}
	}

	protected override void FlyDown()
	{
		MoveDown(true);
		Duck.DuckAnimator.AttackSlash();
	}

	protected override void OnStartKill ()
	{
		base.OnStartKill ();
		_rageAttackProto.CloneWithPos();
	}

	public override bool CanAttack
	{
		get
		{
			// Also requires the duck's PosY to be under FlyVerticalPos + 50.
			return base.CanAttack && Duck.Origin.PosY < Duck.FlyVerticalPos + 50f;
		}
	}
}
