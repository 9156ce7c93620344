/*
 * Spinning bubble that carries one bonus policy. InitPolicy stores the policy and shows its icon,
 * and Catch spawns a blast, applies the policy and then runs the base catch logic.
 */
using UnityEngine;

public class BubbleBonusBehaviour : BaseBonusBehaviour 
{
	[SerializeField]
	private Transform _bubbleTransform;
	[SerializeField]
	private float _rotationSpeed;
	[SerializeField]
	private tk2dSprite _icon;
	[SerializeField]
	private GameObject _blastProto;

	private IBonusPolicy _policy;

	protected override void Move()
	{
		base.Move();
		Vector3 angles = _bubbleTransform.localEulerAngles;
		angles.z += _rotationSpeed * Time.deltaTime;
		_bubbleTransform.localEulerAngles = angles;
	}

	public void InitPolicy(IBonusPolicy policy)
	{
		_policy = policy;
		_icon.SetSprite("bonus_" + _policy.Id);
	}

	public override void Catch(DuckBehaviour duck)
	{
		UGameObject.CloneWithPos(_blastProto);
		// Timed policies go to the session's bonus list instead of having OnCatch called here;
		// instant policies act at once.
		ITimeBonusPolicy timePolicy = _policy as ITimeBonusPolicy;
		if (timePolicy != null)
		{
			GameSession.Instance.Bonuses.CollectBonus(timePolicy, duck);
		}
		else
		{
			_policy.OnCatch(duck);
		}
		base.Catch(duck);
	}
}
