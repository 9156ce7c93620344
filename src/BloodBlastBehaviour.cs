/*
 * On Awake, clones a particle prototype into its parent several times, fanning the copies out by
 * angle and pushing each one outward from the centre along its own direction.
 */
using UnityEngine;

public class BloodBlastBehaviour : BaseBehaviour
{
	private const float NumParticles = 5;
	private const float StartAngle = -10;
	private const float EndAngle = 100;
	private const float CenterDistance = 70;

	[SerializeField]
	private GameObject _particlesProto;

	protected override void Awake()
	{
		base.Awake();

		var angle = StartAngle;
		var angleSpan = EndAngle - StartAngle;
		var angleStep = angleSpan/NumParticles;
		
		// The <= bound makes six clones, not five: the step is 110 / 5 = 22, so the angles are
		// -10, 12, 34, 56, 78 and 100, each moved 70 units along its direction.
		for (var i = 0; i <= NumParticles; i++)
		{
			var trans = UGameObject.CloneInParent(_particlesProto).transform;

			var objAngle = trans.eulerAngles;
			var dir = MathUtils.AngleToDir(angle);
			var objDir = (Vector3)(dir*CenterDistance);
			objAngle.z = angle;
			trans.eulerAngles = objAngle;
			trans.position += objDir;
			angle += angleStep;
		}
	}
}
