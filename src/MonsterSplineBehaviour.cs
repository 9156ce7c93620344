/*
 * Monster that flies a spline through random zone points. Awake places it at a random off-screen
 * side position and builds a MonsterSplineFly with itself as the fly policy. Move advances the
 * flight and reports horizontal direction changes and velocity to overridable hooks. The policy
 * methods pass values through, so subclasses can reshape targets, speeds and positions.
 */
using UnityEngine;

public class MonsterSplineBehaviour : MonsterBehaviour, IMonsterFlyPolicy
{
	[SerializeField] private tk2dSprite[] _damageSprites;

    private MonsterSplineFly _fly;
    private int _horzDirection;
	[SerializeField] private float _flyPadding = 100;

	protected override void Awake()
	{
		base.Awake();
		
		Origin.Pos = InitStartPos();
        _fly = new MonsterSplineFly(Origin,
			Origin.Pos,
			Skills.StartFlySpeed,
			Skills.FlySpeed,
            _flyPadding,
            MonsterFlyRange,
            this);
		AddDamageHitSprites(_damageSprites);
	}

    protected virtual Vector2 InitStartPos()
	{
        // CorrectStartPos lets subclasses adjust the off-screen spawn point before flight is built
        // from it.
        return CorrectStartPos(MonsterUtils.RandomOutSidePos(_flyPadding, MonsterFlyRange));
	}

    protected virtual Vector2 CorrectStartPos(Vector2 pos)
    {
        return pos;
    }

	protected override void Move()
	{
		base.Move();

		var oldPos = Origin.Pos;
		_fly.Update(Time.deltaTime);
		var newPos = Origin.Pos;

        var oldSign = _horzDirection;
        var newSign = System.Math.Sign(newPos.x - oldPos.x);

        // Zero movement never counts as a change. Because _horzDirection starts at 0, the first
        // frame that moves sideways always fires OnHorzDirectionChanged.
        if (newSign != 0 && oldSign != newSign)
        {
            _horzDirection = newSign;
            OnHorzDirectionChanged();
        }

        // Per-second x velocity; an x change of 5 over 0.02 s gives 250.
        OnHorzVelocityChanged((newPos.x - oldPos.x) / Time.deltaTime);
	}

	protected override void DrawDebugInfo()
	{
		base.DrawDebugInfo();
		_fly.Draw();
	}

    protected virtual void OnHorzVelocityChanged(float velocity)
    {
    }

    public int HorzDirection
    {
        get
        {
            return _horzDirection;
        }
    }

    protected virtual void OnHorzDirectionChanged()
    {
    }

    /// <summary>
    /// IMonsterFlyPolicy
    /// </summary>
    public virtual Vector2 ComputeNextPos(Vector2 defaultPos)
    {
        return defaultPos;
    }

    /// <summary>
    /// IMonsterFlyPolicy
    /// </summary>
    public virtual float ComputeNextSpeed(float defaultSpeed)
    {
        return defaultSpeed;
    }

    /// <summary>
    /// IMonsterFlyPolicy
    /// </summary>
    public virtual void OnNextPosComputed()
    {
    }

    /// <summary>
    /// IMonsterFlyPolicy
    /// </summary>
    public virtual Vector2 CorrectPos(Vector2 computedPos)
    {
        return computedPos;
    }
}
