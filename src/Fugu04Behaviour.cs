/*
 * Puffer monster that tilts with its horizontal velocity while idle. Once per cycle it blinks its
 * light, switches to its attack sprite and spins through a rotation attack. AngleByVelocityChanger
 * owns the tilt: StartAttack locks it, StartIdle unlocks it and clears its rotation velocity, and
 * Move advances it only while it is unlocked. The monster counts as dangerous exactly while the
 * queue's current action is the rotation attack.
 */
using System;
using UnityEngine;
using Extensions;
using Random = UnityEngine.Random;

public class Fugu04Behaviour : MonsterSplineBehaviour
{
    public const string PrefabName = "Characters/Fugu04";

    [SerializeField]
    tk2dSprite _light;

    [SerializeField]
    GameObject _effectProto;

    AngleByVelocityChanger _angleUpdater;

    protected override void Awake()
    {
        base.Awake();

        // MaxAngleVelocity 70 and MaxAngle 20 bound the tilt.
        _angleUpdater = new AngleByVelocityChanger(Origin, Fugu04Consts.MaxAngleVelocity, Fugu04Consts.MaxAngle);

        StartLoop();
    }

    public override bool IsDangerouse()
    {
        return ActionsQueue.Current is RotationAttackAction;
    }

    void StartLoop()
    {
        StartIdle();

        ActionsQueue.AddAction(new TimeActionDeferred(Skills.IdleTime));
        ActionsQueue.AddAction(new BlinkingUpAction(_light, StartAttack, Skills.BlinkTime));
        // Spins 10 rotations starting at speed 1000 with a floor of 10; its callback restores the
        // idle sprite and the eyes.
        ActionsQueue.AddAction(new RotationAttackAction(Fugu04Consts.AttackRotations, Fugu04Consts.RotationSpeed,
            Fugu04Consts.MinRotationSpeed, Origin, () =>
            {
                SoundManager.PlaySound("fugu04_deflate");
                Sprite.SetSprite("fugu_04");
                ActivateEyes(true);

                UGameObject.Instantiate(_effectProto, _effectProto.transform);
            }));

        ActionsQueue.AddAction(new TimeHideAction(_light, StartLoop));
    }

    void StartAttack()
    {
        SoundManager.PlaySound("fugu04_inflate");

        UGameObject.Instantiate(_effectProto, _effectProto.transform);
        // Locks the tilt so Move stops changing the angle during the spin.
        _angleUpdater.LockAngle(true);
        _light.color = new Color(1, 1, 1, 0);

        Sprite.SetSprite("fugu_04_attack");
        ActivateEyes(false);
    }

    void StartIdle()
    {
        _angleUpdater.LockAngle(false);
        // Clears leftover rotation velocity, so idle tilting restarts from rest after the spin.
        _angleUpdater.ClearRotateVel();
        _light.color = new Color(1, 1, 1, 0);
    }

    protected override void OnHorzVelocityChanged(float velocity)
    {
        base.OnHorzVelocityChanged(velocity);

        // Every horizontal velocity change reaches the tilt updater, whether it is locked or not.
        _angleUpdater.HorzVelocityChanged(velocity);
    }

    protected override void Move()
    {
        base.Move();
        if (!_angleUpdater.IsLocked())
            _angleUpdater.Move(Time.deltaTime);
    }
}

public class Fugu04Consts
{
    public const int AttackRotations = 10;
    public const float RotationSpeed = 1000;
    public const float MinRotationSpeed = 10;

    public const float MaxAngleVelocity = 70;
    public const float MaxAngle = 20;
}
