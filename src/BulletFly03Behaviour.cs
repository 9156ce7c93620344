/*
 * A fly-shaped spline bullet that heads to a target point, then drops straight to 50 below the
 * camera bottom and ends its path. Its wings flap in opposite phase around the angles they had at
 * Awake. Its angle is turned 180 from the base value. Create instantiates the prefab and activates
 * it in one step.
 */
using UnityEngine;

public class BulletFly03Behaviour : BaseSplineBulletBehaviour
{
	private const string PrefabName = "Bullets/BulletFly";
	private const float Speed = 400f;
	
	private const float WingAmp = 40f;
	private const float WingSpeed = 40f;
	
	[SerializeField] private GameObject _wingLeft;
	[SerializeField] private GameObject _wingRight;

	
	
	/// <summary>
	/// Shared flap phase in radians, read by both wings through Mathf.Sin.
	/// </summary>
	private float _wingAngle = 0f;
	
	private Transform2D _wingLeftOrigin;
	private float _angleLeft;
	
	private Transform2D _wingRightOrigin;
	private float _angleRight;
	
	private Vector2 _target;
	private bool _isEndPoint;
	
	public BulletFly03Behaviour() : base(Speed)
	{
		
	}
	
	public void Activate(float angle, Vector2 targetPos)
	{
		Origin.Angle = angle;
		_target = targetPos;
		Vector2 dir = _target - Origin.Pos;
		dir.Normalize();
		
		base.Activate(_target, dir);
	}

	/// <summary>
	/// Gives exactly one extra point, at the target's x and 50 below the camera bottom. The next
	/// call returns false, which ends the path.
	/// </summary>
	protected override bool ComputeNextPos(ref Vector2 nextPos)
	{
		if (_isEndPoint)
		{
			return false;
		}
		
		_target.y = GameCamera.Instance.Bottom - 50f;
		nextPos = _target;
		_isEndPoint = true;
		return true;
	}

	protected override void Awake ()
	{
		base.Awake ();

		_wingLeftOrigin = new Transform2D(_wingLeft);
		_angleLeft = _wingLeftOrigin.Angle;
		
		_wingRightOrigin = new Transform2D(_wingRight);
		_angleRight = _wingRightOrigin.Angle;
	}

	protected override void Move ()
	{
		base.Move ();

		// At 40 radians a second the wings make about 6.4 flaps a second, each swinging up to 40
		// degrees either side of its rest angle.
		_wingAngle += Time.deltaTime * WingSpeed;

		_wingLeftOrigin.Angle = WingAmp * Mathf.Sin(_wingAngle) + _angleLeft;
		_wingRightOrigin.Angle = WingAmp * Mathf.Sin(_wingAngle + Mathf.PI) + _angleRight;
	}
	
	protected override float CorrectAngle(float angle)
	{
		return angle + 180f;
	}

	public static GameObject Create(float angle, Vector3 pos, Vector3 targetPos)
	{
		GameObject bullet = UGameObject.Instantiate(PrefabName, pos, 0f);
		bullet.GetComponent<BulletFly03Behaviour>().Activate(angle, targetPos);
		return bullet;
	}
}
