/*
 * Soul pickup that first flies on a SplineFly toward a point 1000 units away in a random
 * direction. On randomly spaced timers it then retargets a point offset from the duck. Touching
 * the duck, or finding no duck when retargeting, kills it, and a duck touch also credits one soul
 * to the rage state. Kill stops further movement and retargeting.
 */
using UnityEngine;

public class SoulBehaviour : CollidedActorBehaviour
{
	[SerializeField] private float _flySpeed;
	[SerializeField] private float _minTimeStep;
	[SerializeField] private float _maxTimeStep;
	[SerializeField] private float _minOverDistance;
	[SerializeField] private float _maxOverDistance;
	[SerializeField] private float _targetTime;
	[SerializeField] private GameObject _catchEffect;

	private SplineFly _fly;

	private bool _stopped;

	protected override void Awake()
	{
		base.Awake();
		_fly = new SplineFly(Origin, _flySpeed, _targetTime);
		
		// Integer Random.Range: the angle runs from -45 to 44.
		Vector2 sideDir = MathUtils.AngleToDir(Random.Range(-45, 45));
		Vector2 sideDest = Origin.Pos + sideDir*1000;
		_fly.SetDestination(sideDest);

		Origin.Depth = Common.DepthSouls;

		ScheduleReposition();
	}

	private void ScheduleReposition()
	{
		ActionsQueue.AddAction(new TimeActionDeferred(Random.Range(_minTimeStep, _maxTimeStep), () =>
		{
			if (!_stopped)
			{
				ChooseNextPos();
				ScheduleReposition();
			}
		}));
	}

	private void ChooseNextPos()
	{
		DuckBehaviour duck = DuckBehaviour.Instance;
		if (duck)
		{
			// UVec2.Direction, built from the soul's and duck's positions with a length between
			// the overshoot bounds, offsets the target from the duck.
			Vector2 dir = UVec2.Direction(Origin.Pos, duck.Origin.Pos, Random.Range(_minOverDistance, _maxOverDistance));
			Vector2 dest = duck.Origin.Pos + dir;
			_fly.SetDestination(dest);
		}
		else
		{
			Kill();
		}
	}

	protected override void Move()
	{
		base.Move();
		if (!_stopped)
		{
			_fly.Update(Time.deltaTime);
		}
	}

	public override bool OnCollidedWithOther(BaseActorBehaviour other)
	{
		if (_stopped)
		{
			return false;
		}

		DuckBehaviour duck = other as DuckBehaviour;
		if (duck)
		{
			Kill();
			SoundManager.PlaySound("soul_catch");
			GameSession.Instance.RageState.CatchSoul(1);
			return false;
		}
		return true;
	}

	private void Kill()
	{
		_stopped = true;
		// Unparenting lets the catch effect outlive the destroyed soul.
		_catchEffect.transform.parent = null;
		_catchEffect.gameObject.SetActive(true);
		Destroy(TheObject);
	}
}
