/*
 * Multipart shooter that fires a coin at 180 from its bullet anchor in pairs of attacks. The first
 * attack blinks the light before firing, and its animation callback keeps the light on and
 * schedules the second attack after 0.5 s. The second attack fires at once, and its callback fades
 * the light, returns to idle and schedules the next pair with no delay.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Shooter04Behaviour : MultipartBodyShooterBehaviour
{
    public const string PrefabName = "Characters/Shooter04";

    [SerializeField]
    Transform _anchorShoot;

    [SerializeField]
    Transform _anchorBullet;

    int _attackCount;

    protected override void MakeShoot()
    {
        SoundManager.PlaySound("monster_spit2");
        EffectUtils.Shoot(_anchorShoot.position, 0);

        BulletsFactory.CreateCoin(_anchorBullet.position, 180);
    }

    protected override void OnStartAttack()
    {
        _attackCount++;

        _bodyAnimator.LockAngle(true);
        _bodyAnimator.SetAngleForAll(0f);

        if (_attackCount > 1)
        {
            AnimateAndAttack();
            // The reset happens after AnimateAndAttack returns but before its animation callback
            // runs, so that callback sees 0 and takes the fade-and-idle path.
            _attackCount = 0;
        }
        else
        {
            ActionsQueue.AddAction(
                new BlinkingUpAction(_light, AnimateAndAttack, Skills.BlinkTime)
            );
        }
    }

    protected override void AnimateAndAttack()
    {
        ActivateEyes(false);
        _bodyAnimator.SetActiveObjects(false);
        _attackAnimator.SetActive(true);

        ShootJump();
        MakeShoot();

        AnimQueue.Add(_attackAnimation, () =>
        {
            PrepareForIdle();

            if (_attackCount > 0)
            {
                _light.color = Color.white;
                ScheduleAttack(0.5f);
            }
            else
            {
                ActionsQueue.AddAction(
                    new TimeHideAction(_light, () =>
                        {
                            StartIdle();
                            ScheduleAttack(0);
                        })
                );
            }
        });
    }
}

public class Shooter04Consts
{
    public const float HeadAngle = -5;
    public const float BodyAngle = 20;
}
