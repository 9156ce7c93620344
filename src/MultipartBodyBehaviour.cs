/*
 * Spline monster whose head and body tilt with horizontal velocity. Awake registers both parts,
 * velocity changes set their targets, and each Move eases them toward those targets.
 */
using UnityEngine;

public class MultipartBodyBehaviour : MonsterSplineBehaviour
{
	[SerializeField]
	protected GameObject _head;
	[SerializeField]
	protected GameObject _body;
	[SerializeField]
	protected float _headAngle;
	[SerializeField]
	protected float _bodyAngle;
	
	protected MultipartBodyAnimator _bodyAnimator;

	protected override void Awake()
	{
		base.Awake();
		// Using FlySpeed as the velocity cap means full tilt is reached at fly speed.
		_bodyAnimator = new MultipartBodyAnimator(Skills.FlySpeed);
		_bodyAnimator.AddBodyPart(_head, _headAngle);
		_bodyAnimator.AddBodyPart(_body, _bodyAngle);
	}

	protected override void OnHorzVelocityChanged(float velocity)
	{
		base.OnHorzVelocityChanged(velocity);
		_bodyAnimator.HorzVelocityChanged(velocity);
	}

	protected override void Move()
	{
		base.Move();
		_bodyAnimator.Move(Time.deltaTime);
	}
}
