/*
 * A spline monster that starts wherever it was placed and takes its speeds from two serialized
 * fields through a private MonsterSkills subclass. Each change of horizontal direction queues a
 * 0.1-second deferred flip, advanced from Move.
 */
using UnityEngine;

public class FlyPolymorphBehaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/FlyPolymorph";

	[SerializeField] private float _flySpeed;
	[SerializeField] private float _startSpeed;
	
	private readonly TimeActionsQueue _flipActions = new TimeActionsQueue();
	
	protected override Vector2 InitStartPos()
	{
		return Origin.Pos;
	}

	protected override MonsterSkills InitSkills(int skillLevel)
	{
		return new FlyPolymorphSkills(skillLevel, _flySpeed, _startSpeed);
	}

	protected override void Move()
	{
		base.Move();
		
		_flipActions.Update(Time.deltaTime);
	}
	
	protected override void OnHorzDirectionChanged()
	{
		_flipActions.AddAction(new FlipAction(this));
	}

	/// <summary>
	/// Reads HorzDirection only when it completes, so the flip follows the direction at that
	/// moment. A quick reversal and return leaves the flip unchanged, and a zero direction does
	/// nothing.
	/// </summary>
	private class FlipAction : BaseDeferredAction
	{
		private readonly MonsterSplineBehaviour _monster;

		public FlipAction(MonsterSplineBehaviour monster) : base(0.1f)
		{
			_monster = monster;
		}
		
		protected override void OnActionCompleted()
		{
			if (_monster.HorzDirection > 0f)
			{
				if (!_monster.Origin.IsFlipped)
				{
					_monster.Origin.Flip(true);
				}
			}
			else if (_monster.HorzDirection < 0)
			{
				if (_monster.Origin.IsFlipped)
				{
					_monster.Origin.Flip(false);
				}
			}
		}
	}
	
	private class FlyPolymorphSkills : MonsterSkills
	{
		private readonly float _flySpeed;
		private readonly float _startSpeed;
		
		public FlyPolymorphSkills(int monsterLevel, float flySpeed, float startSpeed) : base(monsterLevel)
		{
			_flySpeed = flySpeed;
			_startSpeed = startSpeed;
		}
		
		public override float StartFlySpeed
		{
			get
			{
				return _startSpeed;
			}
		}
		
		public override float FlySpeed
		{
			get
			{
				return _flySpeed;
			}
		}
	}
}
