/*
 * Two-state flight driven by Move. FlyState steers the velocity toward a random point in the
 * upper-left zone (x below 192, y above 768). FloatState takes over once the body is inside and
 * adds nothing; leaving the zone switches back to FlyState. Every Move also adds wind and
 * integrates the velocity, which is never reset, so wind keeps carrying the body in both states.
 */
using UnityEngine;

public class MonsterFly
{
    private const float BoundX = 192;
    private const float BoundY = 768;

    private abstract class IFlyState : IState
    {
        private readonly MonsterFly _fly;

        public abstract void Update();
        public abstract void Enter();
        public abstract void Exit();

        protected IFlyState(MonsterFly fly)
        {
            _fly = fly;
        }

        protected MonsterFly Fly
        {
            get { return _fly; }
        }

        protected Vector2 Pos
        {
            get { return _fly._origin.Pos; }
        }
    }

    private class FloatState : IFlyState
    {
        public FloatState(MonsterFly fly) : base(fly)
        {
        }

        public override void Update()
        {
            // Mirrors FlyState's zone test; at exactly x = 192 or y = 768 neither state switches.
            if (Pos.x > BoundX || Pos.y < BoundY)
            {
                Fly._state.SetState(new FlyState(Fly));
            }
        }

        public override void Enter()
        {
        }

        public override void Exit()
        {
        }
    }

    private class FlyState : IFlyState
    {
        private Vector2 _destPos;
        private float _currentSpeed;
        
        public FlyState(MonsterFly fly) : base(fly)
        {
        }

        public override void Enter()
        {
            // Each switch creates a new FlyState, so every flying phase gets a fresh destination
            // and restarts its speed from zero.
            _destPos.x = Random.Range(0, BoundX);
            _destPos.y = Random.Range(BoundY, Common.ScreenHeight);
            _currentSpeed = 0;
        }

        public override void Exit()
        {
        }
        
        public override void Update()
        {
            if (Pos.x < BoundX && Pos.y > BoundY)
            {
                Fly._state.SetState(new FloatState(Fly));
            }
            else
            {
                // Steering strength ramps up by 20000 per second but is capped at 1.2 times the
                // wind speed.
                _currentSpeed += Time.deltaTime * 20000;
                if (_currentSpeed > Common.WindVelocity.magnitude * 1.2f)
                    _currentSpeed = Common.WindVelocity.magnitude * 1.2f;
                var vec = _destPos - Pos;
                vec.Normalize();
                // Adds an acceleration toward the destination instead of setting the velocity, so
                // earlier motion and wind persist.
                Fly._velocity += vec * _currentSpeed * Time.deltaTime;
            }
        }
    }

    private readonly Transform2D _origin;
    private Vector2 _velocity;
    private readonly StateHolder<IFlyState> _state = new StateHolder<IFlyState>();

    public MonsterFly(Transform2D origin)
    {
        _origin = origin;
        _state.SetState(new FlyState(this));
    }

    public void Move()
    {
        _state.State.Update();
        _velocity += Common.WindVelocity * Time.deltaTime;
        _origin.Pos += _velocity * Time.deltaTime;
    }
}
