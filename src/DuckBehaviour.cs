/*
 * Drives the player duck each frame. It reads the sensor for attack input and a horizontal target,
 * picks and runs the current DuckBaseState, and steers the duck sideways when that state allows.
 * It also passes overlaps of the body rectangle on to other actors. States are swapped through a
 * StateHolder and call back into the Start methods and collider-rectangle helpers here. A static
 * instance, set in Awake and cleared in Kill, lets other actors and the camera find the duck, and
 * the class also handles damage, death and the switch in and out of rage driven by the session's
 * rage events.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Holoville.HOTween;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class DuckBehaviour : BaseActorBehaviour
{
    /// <summary>
    /// When set, Damage ignores every hit.
    /// </summary>
    public bool God;

    /// <summary>
    /// Holds the active state; the Start methods replace it, and Kill and OnDestroy clear it.
    /// </summary>
    private StateHolder<DuckBaseState> _state = new StateHolder<DuckBaseState>();

    [SerializeField]
    private float _maxSpeed = 800f;
    [SerializeField]
    private float _smoothDump = 0.1f;
    
    private float _horzSpeed;
    [SerializeField]
    private BoxCollider2D _attackCollider;
    [SerializeField]
    private BoxCollider2D _bodyCollider;
    [SerializeField]
    private BoxCollider2D _eatCollider;
	[SerializeField]
	private BoxCollider2D _eatAttackCollider;
    [SerializeField]
	private GameObject _jumpFire;
    [SerializeField]
    private Transform _anchorFireLeft;
    [SerializeField]
    private Transform _anchorFireRight;
    [SerializeField]
    private GameObject _deadBody;

    [SerializeField]
    private GameObject _eatParticlesProto;

    [SerializeField]
    private GameObject _flyParticlesProto;
	[SerializeField]
	private GameObject _superFlyParticlesProto;
	
	[SerializeField]
	private tk2dSprite _nimbus;

    [SerializeField]
    private GameObject _hitParticlesProto;
	private Transform2D _attackColliderTransform;
	private Transform2D _bodyColliderTransform;
	private Transform2D _eatColliderTransform;
	private Transform2D _eatAttackColliderTransform;
	/// <summary>
	/// Set by the first Kill; after that, further Kill calls and rage events do nothing.
	/// </summary>
	private bool _killed;
	private List<ParticlesAutoDestroy> _autoDestroys = new List<ParticlesAutoDestroy>();

    [SerializeField]
    private GameObject _rageAttackProto;

    [SerializeField]
    private DuckAnimator _duckAnimator;

    [SerializeField]
    private tk2dSprite[] _damageSprites;

    [SerializeField]
    private CouldronBehaviour _cauldron;

    /// <summary>
    /// Cruising Y captured from the start position; the attack and eat tweens return the duck to
    /// this height.
    /// </summary>
    private float _flyVerticalPos;
    private DuckFlyParticles _flyParticles;
	
   
    private bool _inRage;

    /// <summary>
    /// Velocity that Mathf.SmoothDamp carries from one frame to the next.
    /// </summary>
    private float _currentVelcity;
    private static DuckBehaviour _instance;

    public static DuckBehaviour Instance
    {
		get
		{
    		return _instance;
		}
    }
    protected override void Awake()
    {
        base.Awake();
		// Hides the nimbus by making it fully transparent.
		_nimbus.color = new Color(1,1,1,0);
        Origin.Depth = Common.DepthPlayer;
        _flyVerticalPos = Origin.Pos.y;
        // Horizontal start is the stage centre, the same fallback X used by GetDownTargetPos and
        // GetLookTargetPos when no duck exists.
        Origin.PosX = DuckLogic.HalfStageWidth;
		_attackColliderTransform = new Transform2D(_attackCollider.gameObject);
        _bodyColliderTransform = new Transform2D(_bodyCollider.gameObject);
        _eatColliderTransform = new Transform2D(_eatCollider.gameObject);
		_eatAttackColliderTransform = new Transform2D(_eatAttackCollider.gameObject);
        _flyParticles = new DuckFlyParticles(_anchorFireLeft, _anchorFireRight, _flyParticlesProto, _superFlyParticlesProto);
        _instance = this;
		
		var session = GameSession.Instance;
        session.OnPlayerStarted();

        // Unsubscribed in OnDestroy, so the session does not call back into a destroyed duck.
        session.RageState.OnRageChanged += OnRageStateChanged;
    }

    protected override void OnDestroy()
    {

        var session = GameSession.Instance;
        session.RageState.OnRageChanged -= OnRageStateChanged;

        _flyParticles.Destroy();

        // Kills the tweens on the nimbus and the damage sprites, so none keeps animating after the
        // duck is destroyed.
        HOTween.Kill(_nimbus);
        foreach (var damageSprite in _damageSprites)
        {
            HOTween.Kill(damageSprite);
        }

        _state.SetState(null);


        base.OnDestroy();
    }

    public bool InRage
    {
        get { return _inRage; }
        // Setting the flag also swaps the animator's skin, even when the value does not change.
        set
        {
            _inRage = value;

            if (_inRage)
            {
                _duckAnimator.SkinDemon();
            }
            else
            {
                _duckAnimator.SkinDuck();
            }
        }
    }


    public DuckAnimator DuckAnimator
    {
        get { return _duckAnimator; }
    }

    public float FlyVerticalPos
    {
        get
        {
            return _flyVerticalPos;
        }
    }


    public void ActivateFlyParticles()
    {
        _flyParticles.Activate();
    }
    public void DeactivateFlyParticles()
    {
        _flyParticles.Deactivate();
    }


    public Rect ComputeAttackRect()
    {
        return URect.ComputeColliderRect(_attackCollider, _attackColliderTransform);
    }

    public Rect ComputeBodyRect()
    {
        return URect.ComputeColliderRect(_bodyCollider, _bodyColliderTransform);
    }
    
    public Rect ComputeEatRect()
    {
        return URect.ComputeColliderRect(_eatCollider, _eatColliderTransform);
    }

	
 	public Rect ComputeEatAttackRect()
    {
        return URect.ComputeColliderRect(_eatAttackCollider, _eatAttackColliderTransform);
    }

    public void StartFly()
    {
        _state.SetState(new DuckIdleState(this));
    }

    public void WaitForStart()
    {
        // The wait state calls back to open the cauldron and move into the start-jump state.
        _state.SetState(new DuckWaitState(this, () =>
        {
            _cauldron.Open();
            
            _state.SetState(new DuckStartJumpState(this));
        }));

        // The scream plays 0.6 seconds after the wait begins.
        ActionsQueue.AddAction(new TimeActionDeferred(0.6f, () =>
        {
           SoundManager.PlaySound("duck_scream");
        }));
    }

    public void StartAttack()
    {
        // The order of checks sets the priority: rage attack first, then the 5% eat attack, then
        // the normal attack.
        if (InRage)
        {
            _state.SetState(new DuckRageAttackState(this, _rageAttackProto));
        } 
        else if (DuckAttackEatState.IsAvailable())
        {
            _state.SetState(new DuckAttackEatState(this));
        }
        else
        {
            _state.SetState(new DuckAttackState(this));
        }

        // Jump fire is spawned at both fire anchors on every attack.
        UGameObject.Instantiate(_jumpFire, _anchorFireLeft);
        UGameObject.Instantiate(_jumpFire, _anchorFireRight);
    }

    public void StartEat(BaseBonusBehaviour bonus)
    {
        _state.SetState(new DuckEatState(this, bonus, _eatParticlesProto));
    }

    public void StartRessurection()
    {
        _state.SetState(new DuckResurrectionState(this, _nimbus));
    }

    /// <summary>
    /// An attack needs both the sensor's attack input and the consent of the current state.
    /// </summary>
    private bool CanAttack()
    {
        if (!SensorManager.Instance.Current.PerformAttack())
        {
            return false;
        }

        return _state.State.CanAttack;
    }

    protected override void Move()
    {
        base.Move();

        if (CanAttack())
        {
            StartAttack();
        }

        // A state's Move can kill the duck: the falling state calls Kill, which clears the state,
        // hence the null check below.
        _state.State.Move();

        if (_state.State != null && _state.State.CanMove)
        {
            var pos = Origin.Pos;
            
            var targetX = SensorManager.Instance.Current.GetPosition();
            
            // Moves X toward the sensor position with a 0.1 s smoothing time, capped at 800 units
            // per second; Y is left as it is.
            pos.x = Mathf.SmoothDamp(Origin.Pos.x, targetX, ref _currentVelcity, _smoothDump, _maxSpeed, Time.deltaTime);

            Origin.Pos = pos;
            CheckCollistions();
        }

        _flyParticles.Update();
    }

    private void CheckCollistions()
    {
        // Each overlapped actor handles the contact; one that returns false ends the loop, so
        // later overlaps are not told this frame.
        var collisions = CollidedActorBehaviour.FindIntersections(ComputeBodyRect());
        foreach (var collidedActorBehaviour in collisions)
        {
            var more = collidedActorBehaviour.OnCollidedWithOther(this);
            if (!more)
            {
                break;
            }
        }
    }

    protected override void DrawDebugInfo()
    {
        base.DrawDebugInfo();

        DebugDraw.DrawRect(ComputeAttackRect());
        DebugDraw.DrawRect(ComputeBodyRect());
        DebugDraw.DrawRect(ComputeEatRect());
    }

    public bool Damage(int damage)
    {
        // The shield bonus, the resurrection state or God mode make the duck immune, and the false
        // result tells the caller no damage was taken.
        if (GameSession.Instance.Bonuses.IsPresent("shield") ||
            _state.State is DuckResurrectionState || God)
        {
            return false;
        }

        // One achievement action is logged per point of damage, so a damage of 2 logs it twice.
        for (int i = 0; i < damage; i++)
        {
            IPlatform.AchivSystem.LogAction("damage");
        }

        var session = GameSession.Instance;
        session.LifesLeft -= damage;

        // When lives reach zero or less the duck is killed; otherwise the hit feedback plays.
        if (session.LifesLeft <= 0)
        {
            Kill();
        }
        else
        {
            SoundManager.PlaySoundRandom("duck_damage", 1, 2);
            foreach (var damageSprite in _damageSprites)
            {
                // Each damage sprite flashes red and fades back to white over one second; killing
                // its old tween first restarts a flash that is still running.
                damageSprite.color = Color.red;

                HOTween.Kill(damageSprite);
                HOTween.To(damageSprite, 1,
                    new TweenParms()
                        .Prop("color", Color.white)
                        .Ease(EaseType.EaseOutQuad));
            }

            UGameObject.Instantiate(_hitParticlesProto, _hitParticlesProto.transform);
        }

        return true;
    }

	public void AttachAutoDestroyParticles(ParticlesAutoDestroy ps)
	{
		Origin.AddChild(ps.TheObject);
		ps.TheObject.SetActive(true);
		// Kept until they end, so a kill can stop and detach them.
		_autoDestroys.Add(ps);
		ps.ParticlesDestroyed += () => _autoDestroys.Remove(ps);
	}
	public void Kill(bool fireDead = true)
	{
		if (_killed)
		{
			return;
		}

		// Particles attached through AttachAutoDestroyParticles are stopped and detached before
		// the duck object is destroyed.
		foreach (var autoDestroy in _autoDestroys)
		{
			autoDestroy.StopAndDetach();
		}
		_autoDestroys.Clear();

		_killed = true;

		// Passing false skips the dead-body clone; the falling state does this and raises the
		// player-died event itself.
		if (fireDead)
		{
			UGameObject.CloneWithPos(_deadBody);
		}

		// State, movement and the static instance are cleared before the object is destroyed, so
		// the duck does not move again this frame and static lookups see no duck from here on.
		_state.SetState(null);
		IsMoving = false;
		_instance = null;
		GameObject.Destroy(TheObject);
        
		GameSession.Instance.OnPlayerKilled();

        StatAgent.Instance.LogEvent("die");
	}

    /// <summary>
    /// цель для движения вниз 
    /// </summary>
    public static Vector2 GetDownTargetPos()
    {
        Vector2 pos;
        // With a duck present, this keeps its X but uses its cruising Y; without one, it falls
        // back to the stage centre at Y 0.
        if (_instance)
        {
            pos = _instance.Origin.Pos;
            pos.y = _instance.FlyVerticalPos;
        }
        else
        {
            pos = new Vector2(DuckLogic.HalfStageWidth, 0);
        }
        return pos;
    }

    /// <summary>
    /// цель для слежения камерой
    /// </summary>
    public static Vector2 GetLookTargetPos()
    {
        // Uses the same fallback as GetDownTargetPos, but returns the duck's actual position.
        return _instance ? _instance.Origin.Pos : new Vector2(DuckLogic.HalfStageWidth, 0);
    }

    private void OnRageStateChanged()
    {
        if (_killed)
        {
            return;
        }

        var session = GameSession.Instance;
        // Entering rage does not set InRage here; the spawned black soul sets it when it reaches
        // the duck. Leaving rage switches back at once.
        if (session.RageState.InRage)
        {
            RageBlackSoulsBehaviour.Spawn();
            IPlatform.AchivSystem.LogAction("demon");
        }
        else
        {
            InRage = false;

            var pos = Origin.Transform.position;
            // The effect is placed 0.1 lower on Z than the duck.
            pos.z -= 0.1f;
            UGameObject.Instantiate("Effects/WhiteSoulEffect", pos, 0f);
            SoundManager.PlaySound("demon_to_duck");
        }
    }
}
