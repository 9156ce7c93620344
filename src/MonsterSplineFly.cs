/*
 * Moves a Transform2D along a SplineMove through successive points. Each target comes from
 * MonsterFlyZone through the policy's ComputeNextPos, and each speed through ComputeNextSpeed.
 * Every position SplineMove produces passes through CorrectPos before it is written to the origin.
 */
using UnityEngine;

public class MonsterSplineFly
{
    private readonly Transform2D _origin;
    private readonly float _flySpeed;
    private readonly SplineMove _splineMove;
    private readonly MonsterFlyZone _zone;
    private readonly IMonsterFlyPolicy _flyPolicy;

    public MonsterSplineFly(Transform2D origin,
        Vector2 startPos,
        float startSpeed,
        float flySpeed,
        float flyPadding, 
        MonsterFlyRange flyRange,
        IMonsterFlyPolicy flyPolicy = null)
    {
        _zone = new MonsterFlyZone(flyPadding, flyRange);
        _origin = origin;
        _flySpeed = flySpeed;
        // The zone and policy must be set before GetNextPos below, which uses both.
        _flyPolicy = flyPolicy ?? new MonsterDefaultFlyPolicy();
        var firstPos = GetNextPos();
        // Initial velocity points from the start toward the first target at startSpeed.
        var firstVel = UVec2.Direction(startPos, firstPos, startSpeed);
        _splineMove = new SplineMove(pos => 
        { 
            _origin.Pos = 
                _flyPolicy.CorrectPos(pos); 
        }, startPos, firstVel);
        _splineMove.NextPos(firstPos, GetNextSpeed());
    }

    public void Update(float time)
    {
        // When UpdatePos reports false, the next target and speed are chained, and the policy is
        // notified after that.
        if (!_splineMove.UpdatePos(time))
        {
            _splineMove.NextPos(GetNextPos(), GetNextSpeed());
            _flyPolicy.OnNextPosComputed();
        }
    }

    private Vector2 GetNextPos()
    {
        return _flyPolicy.ComputeNextPos(_zone.GetNextPos());
    }

    private float GetNextSpeed()
    {
        return _flyPolicy.ComputeNextSpeed(_flySpeed);
    }

    public void Draw()
    {
        _zone.Draw();
    }
}
