/*
 * Drives a boss with two counter-rotating swirls and a shield built from parts. Each cycle waits,
 * then blinks the body and eye lights while fading the swirls in. Half a second later it queues
 * both swirls into _shootActions and starts the attack animation of the swirl at the head.
 * Animation events then call OnMakeShoot, which turns that swirl into a shield part while the
 * controller reports a free index, or otherwise into a bullet heading for the hero's target point.
 * They also call OnShootCompleted, which drops the swirl and starts the next one; when the list is
 * empty, the lights fade and the cycle restarts.
 */
using Holoville.HOTween;
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class Boss06Behaviour : MonsterSplineBehaviour
{
    public const string PrefabName = "Characters/Boss06";

    [SerializeField]
    tk2dSprite _light;

    [SerializeField]
    tk2dSprite[] _eyeLights;

    /// <summary>
    /// Shield capacity handed to the controller; OnMakeShoot builds shield parts while the
    /// controller reports a free index.
    /// </summary>
    const int MaxShields = 2;

    // swirles
    [SerializeField]
    GameObject _swirlLeftObj;

    [SerializeField]
    GameObject _swirlRightObj;

    /// <summary>
    /// Accumulated swirl rotation; Move adds _swirlSpeed per second and never wraps it.
    /// </summary>
    float _swirlAngle;

    [SerializeField]
    float _swirlSpeed;

    // shields
    [SerializeField]
    Transform _anchorShieldCenter;

    [SerializeField]
    GameObject _shieldPartProto;

    [SerializeField]
    float _shieldSpeed;

    [SerializeField]
    float _shieldDistance;

    [SerializeField]
    GameObject _bulletProto;

    float _shieldAngle;

    Animator _anim;

    List<BlinkLight> _lights = new List<BlinkLight>();
    List<Boss06Swirl> _swirles = new List<Boss06Swirl>();
    /// <summary>
    /// Swirls still to fire in the current cycle, head first; StartLoop fills it and
    /// OnShootCompleted drains it.
    /// </summary>
    List<Boss06Swirl> _shootActions = new List<Boss06Swirl>();

    ShieldsController _shieldsController;

    protected override void Awake()
    {
        base.Awake();
        _shieldsController = new ShieldsController(MaxShields, _shieldSpeed, _shieldDistance);
        _anim = TheObject.GetComponent<Animator>();
        _lights.Add(new BlinkLight(_light, 0, true));
        foreach(var eyeLight in _eyeLights)
        {
            _lights.Add(new BlinkLight(eyeLight, 0.6f, true));
        }

        _swirles.Add(new Boss06Swirl(_swirlLeftObj, "boss06_attack_left"));
        _swirles.Add(new Boss06Swirl(_swirlRightObj, "boss06_attack_right"));

        StartLoop(Skills.IdleTime);
    }

    void CreateShieldPart(Boss06Swirl swirl)
    {
        SoundManager.PlaySound("boss06_shield");

        // Fades the swirl out as its charge becomes a shield part; the next StartLoop fades it
        // back in.
        swirl.TweenAlpha(0, 0.5f);
        EffectUtils.AppearEffect(swirl.Origin.GlobalPos);
        // Places the part 0.005 below the boss's own depth.
        _shieldsController.CreateShield(
            swirl.Origin.GlobalPos, Origin.Depth - 0.005f, _shieldPartProto);
    }

    void CreateBullet(Boss06Swirl swirl)
    {
        SoundManager.PlaySound("boss06_fire");

        Vector2 pos = swirl.Origin.GlobalPos;
        swirl.TweenAlpha(0, 0.5f);
        EffectUtils.AppearEffect(pos);
        GameObject bullet = (GameObject)GameObject.Instantiate(_bulletProto, pos, Quaternion.identity);
        DirectBulletBehaviour bulletBeh = bullet.GetComponent<DirectBulletBehaviour>();
        bullet.SetActive(true);
        // The direction is the vector from the swirl to the target; for example, a swirl at (100,
        // 500) and a target at (100, 0) give (0, -500).
        bulletBeh.SetStartProps(pos, DuckBehaviour.GetDownTargetPos() - pos);
    }

    public void StartLoop(float idleTime)
    {
        // Waits idleTime before the lights start blinking.
        ActionsQueue.AddAction(new BaseDeferredAction(idleTime));
        ActionsQueue.AddAction(new BlinkingUpAction(_lights, () =>
        {
            foreach (Boss06Swirl swirl in _swirles)
            {
                swirl.TweenAlpha(1, 0.5f);
            }
        }, Skills.BlinkTime));
        ActionsQueue.AddAction(new TimeActionDeferred(0.5f, () =>
        {
            foreach (Boss06Swirl swirl in _swirles)
            {
                // Swirls are queued in _swirles order, left then right, so they attack one after
                // another.
                _shootActions.Add(swirl);
            }
            StartNextShoot();
        }));
    }

    /// <summary>
    /// Called by an event of the swirl's attack animation. It acts on the swirl at the head of the
    /// queue.
    /// </summary>
    void OnMakeShoot()
    {
        // Index 0 is a valid free slot, hence >= 0; the head swirl is only read here, and
        // OnShootCompleted removes it after the animation.
        if (_shieldsController.ShiledFreeIndex() >= 0)
        {
            CreateShieldPart(_shootActions[0]);
        }
        else
        {
            CreateBullet(_shootActions[0]);
        }
    }

    void OnShootCompleted()
    {
        // Needs a pending swirl, because RemoveAt(0) on an empty list throws.
        _shootActions.RemoveAt(0);
        StartNextShoot();
    }

    void StartNextShoot()
    {
        // No swirls are left: fade the lights, and the callback starts the next cycle after the
        // standard idle time.
        if (_shootActions.Count == 0)
        {
            ActionsQueue.AddAction(new TimeHideAction(_lights, () =>
            {
                StartLoop(Skills.IdleTime);
            }));
        }
        else
        {
            Boss06Swirl swirl = _shootActions[0];
            // Only starts the animation; its events perform the shot and the completion.
            _anim.CrossFade(swirl.AttackAnim, 0.1f);
        }
    }

    protected override void Move()
    {
        base.Move();
        // The left swirl gets +angle and the right one -angle, so they turn at equal speed in
        // opposite directions; for example, 30 gives 30 and -30.
        _swirlAngle += _swirlSpeed * Time.deltaTime;
        var angle = _swirlAngle;
        foreach (Boss06Swirl swirl in _swirles)
        {
            swirl.Origin.Angle = angle;
            angle = -angle;
        }
        // Passes the shield center's current world position to the controller every frame.
        _shieldsController.Update(_anchorShieldCenter.position);
    }

    public override void Kill(bool slashed = true, float hitAngle = 0)
    {
        // The shields are disposed of before the base kill runs.
        _shieldsController.KillProperly();
        base.Kill(slashed, hitAngle);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The swirls are wrapper objects made with new in Awake, so their cleanup is called here
        // explicitly.
        foreach (Boss06Swirl swirl in _swirles)
        {
            swirl.Destroy();
        }
    }
}

/// <summary>
/// Wraps one swirl sprite together with the attack animation the boss plays for it; it starts fully
/// transparent.
/// </summary>
public class Boss06Swirl : SpriteWrapper
{
    string _attackAnim;

    public Boss06Swirl(GameObject target, string attackAnim)
        : base(target)
    {
        SetAlpha(0);
        _attackAnim = attackAnim;
    }

    public string AttackAnim
    {
        get
        {
            return _attackAnim;
        }
    }

    /// <summary>
    /// Tweens the color to white with the given alpha, so only the transparency visibly changes.
    /// </summary>
    public void TweenAlpha(float alpha, float time)
    {
        HOTween.To(Sprite, time, new TweenParms().
            NewProp("color", new Color(1, 1, 1, alpha)));
    }

    public override void Destroy()
    {
        // Kills pending alpha tweens before the base destroy.
        HOTween.Kill(Sprite);
        base.Destroy();
    }
}
