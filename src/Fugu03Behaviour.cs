/*
 * Puffer monster that loops through idle, a light blink that inflates it, an AttackTime window,
 * deflation and a light fade. While inflated it is dangerous and takes no damage. A hit or any
 * hero collision only sets _blast; the next unpaused move then plays a blast sound, spawns the
 * boom prototype and silently kills it.
 */
using System;
using UnityEngine;
using Extensions;
using Random = UnityEngine.Random;

public class Fugu03Behaviour : MonsterSplineBehaviour
{
    public const string PrefabName = "Characters/Fugu03";

    [SerializeField]
    tk2dSprite _light;

    [SerializeField]
    GameObject _attackView;

    [SerializeField]
    GameObject _idleView;

    [SerializeField]
    GameObject _boomProto;

    bool _attaking;
    bool _blast;

    protected override void Awake()
    {
        base.Awake();

        TurnOffLight();

        StartLoop();
        // This is set after base.Awake, so it overrides any value the base assigns there.
        _doDamage = 2;
    }

    void TurnOffLight()
    {
        _light.color = new Color(1, 1, 1, 0);
    }

    public override bool IsDangerouse()
    {
        return _attaking;
    }

    void StartLoop()
    {
        StartIdle();

        ActionsQueue.AddAction(new TimeActionDeferred(Skills.IdleTime));
        ActionsQueue.AddAction(new BlinkingUpAction(_light, () =>
        {
            SoundManager.PlaySound("fugu03_inflate");
            TurnOffLight();
            SwitchAttack(true);
        }, Skills.BlinkTime));
        ActionsQueue.AddAction(new TimeActionDeferred(Skills.AttackTime, () =>
        {
            SoundManager.PlaySound("fugu03_deflate");
            SwitchAttack(false);
        }));
        ActionsQueue.AddAction(new TimeHideAction(_light, StartLoop));
    }

    protected void StartIdle()
    {
        TurnOffLight();
        SwitchAttack(false);
    }

    void SwitchAttack(bool attack)
    {
        _attackView.SetActive(attack);
        _idleView.SetActive(!attack);

        _attaking = attack;

        // Eyes are shown only while the monster is not inflated.
        ActivateEyes(!attack);
    }

    public override void Damage(int amount, Vector2 point, float hitAngle)
    {
        if (!_attaking)
        {
            base.Damage(amount, point, hitAngle);
        }
        else
        {
            // No health is lost while inflated; the blast is deferred to MoveUnpaused instead of
            // happening inside the damage call.
            _blast = true;
        }
    }

    protected override void MoveUnpaused()
    {
        base.MoveUnpaused();
        // Handling the blast here places the effect and the kill on the next unpaused frame.
        if (_blast)
        {
            SoundManager.PlaySound("fugu03_blast");
            
            UGameObject.CloneWithPos(_boomProto);

            SilentKill();
        }
    }

    public override bool CollideWithHero(DuckBehaviour @duck)
    {
        // Any collision the base accepts triggers the blast, whether the monster is inflated or
        // not.
        if (base.CollideWithHero(duck))
        {
            _blast = true;
            return true;
        }

        return false;
    }
}
