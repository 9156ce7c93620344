/*
 * Turns an eye toward the duck's look target by placing it _radius from its rest position, in the
 * parent's space, and rotating it to match.
 */
using UnityEngine;

public class EyeBehaviour : BaseBehaviour
{
	[SerializeField]
	private float _radius;

	private Vector2 _startPos;
	private Transform _parent;

	protected override void Start()
	{
		base.Start();
		_startPos = Origin.Pos;
		_parent = Origin.Transform.parent;
	}

	protected override void Update()
	{
		base.Update();
		// Resetting to rest first means the direction is measured from rest, not from last frame's
		// offset.
		Origin.Pos = _startPos;
		Vector2 duckPos = _parent.InverseTransformPoint(DuckBehaviour.GetLookTargetPos());
		Vector2 dir = (duckPos - Origin.Pos).normalized;
		Origin.Pos = _startPos + dir*_radius;
		Origin.Angle = MathUtils.DirToAngle(dir) - 180;
	}

	public void Activate(bool value)
	{
		TheObject.SetActive(value);
	}
}
