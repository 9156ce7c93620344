/*
 * Jump-attack shooter: on each attack start it blinks its lights, then jumps, plays its attack
 * animation and fires a bullet toward the hero's target point with a shot effect.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Shooter03Behaviour : BaseMonsterJumpAttackBehaviour
{
    public const string PrefabName = "Characters/Shooter03";

    [SerializeField]
    tk2dSprite[] _lights;

    [SerializeField]
    Transform _anchorBullet;

    Animator _anim;

    protected override void Awake()
    {
        base.Awake();

        _anim = GetComponent<Animator>();

        // The lights stay hidden until the first attack blink.
        DisableLight();
    }

    void DisableLight()
    {
        foreach (var light in _lights)
        {
            light.color = new Color(1, 1, 1, 0);
        }
    }

    protected override void OnStartAttack()
    {
        ActionsQueue.AddAction(
            new BlinkingUpAction(_lights, () =>
                {
                    ShootJump();
                    MakeShoot();
                }, Skills.BlinkTime)
        );
    }

    /// <summary>
    /// Called by the event at the end of the shooter03_attack animation. It hides the lights, then
    /// schedules the next attack with no delay.
    /// </summary>
    void TriggerAttackCompleted()
    {
        ActionsQueue.AddAction(
            new TimeHideAction(_lights, () =>
                {
                    ScheduleAttack(0);
                })
        );
    }

    void MakeShoot()
    {
        // Starting this animation is what later fires TriggerAttackCompleted, so the cycle
        // continues only if the animation reaches its end.
        _anim.CrossFade("shooter03_attack", 0.01f);
        

        SoundManager.PlaySound("monster_puk");
        BulletFly03Behaviour.Create(0, _anchorBullet.position, DuckBehaviour.GetDownTargetPos());
        EffectUtils.Shoot(_anchorBullet.position, 0f);
    }
}
