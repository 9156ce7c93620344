/*
 * Runs the duck's jump attack. Enter tweens the duck up to the attack height and, when that
 * finishes, back down to its cruising height, after which the duck returns to flying. While the
 * duck is rising, each Move checks the attack rectangle for a monster; the first one found
 * triggers the slash, an early descent and a stored pending hit. The pending hit is applied when
 * the animator raises its kill event or, at the latest, in Exit, and it is cleared on use so it
 * lands only once.
 */
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;
using Random = UnityEngine.Random;

public class DuckAttackState : DuckBaseState
{
    /// <summary>
    /// Set once the descent starts; it stops further monster checks in Move and gates CanAttack.
    /// </summary>
    protected bool _flyDown;

    private MonsterBehaviour _monster;
    private Vector2 _hitPoint;

    public DuckAttackState(DuckBehaviour duck) : base(duck)
    {
    }

    protected virtual float AttackHeight
    {
        get { return DuckConsts.AttackHeight; }
    }

    protected virtual float StartAttackTime
    {
        get { return DuckConsts.AttackFlyTime; }
    }

    public override void Enter()
    {
        IPlatform.AchivSystem.LogAction("start_attack");

        _flyDown = false;

        AnimAttackPrepare();
        HOTween.To(Duck.Origin, StartAttackTime,
                   new TweenParms()
                       .Prop("PosY", AttackHeight)
                       .Ease(EaseType.EaseOutQuad)
                       .OnComplete(FlyDown));
        SoundManager.PlaySound("duck_start_attack");

        Duck.DuckAnimator.StartKillHandler += OnStartKill;
    }

    protected virtual void OnStartKill()
    {
        TryHitCurrentMonster();
    }

    protected virtual void FlyDown()
    {
        MoveDown(false);
    }

    public override void Exit()
    {
        Duck.DuckAnimator.StartKillHandler -= OnStartKill;
        TryHitCurrentMonster();
        HOTween.Kill(Duck.Origin);
    }

    protected void MoveDown(bool fromAttack)
    {
        _flyDown = true;

        // Stops the rising tween first, so two tweens never drive PosY at the same time.
        HOTween.Kill(Duck.Origin);
        HOTween.To(Duck.Origin, DuckConsts.AttackFlyTime,
            new TweenParms()
                .Prop("PosY", Duck.FlyVerticalPos)
                .Ease(EaseType.EaseInOutQuad)
                .OnComplete(Duck.StartFly));

        // After a slash the slash animation is already playing, so the idle transition plays only
        // on a descent with no hit.
        if (!fromAttack)
        {
            AnimAttackToIdle();
        }
    }

    public override void Move()
    {
        base.Move();

        // Monsters are only searched for while the duck is still rising.
        if (!_flyDown)
        {
            var attackRect = ComputeAttackRect();
            var collisions = CollidedActorBehaviour.FindIntersections(attackRect);

            //slash only if monster collide
            if (collisions.Count != 0)
            {
                foreach (var col in collisions)
                {
                    MonsterBehaviour monster = col as MonsterBehaviour;
                    if (monster)
                    {
                        SlashDown();
                        // The hit point is the centre of the overlap between the attack rectangle
                        // and the monster's collider.
                        var hitRect = URect.Intersection(attackRect, monster.ColliderRect);
                        BeginMonsterAttack(monster, hitRect.center);
                        // Only the first monster in the list is attacked.
                        break;
                    }
                }
            }
        }
    }

    protected virtual void BeginMonsterAttack(MonsterBehaviour monster, Vector2 hitPoint)
    {
        _monster = monster;
        _hitPoint = hitPoint;
    }

    protected void TryHitCurrentMonster()
    {
        // The field is cleared before the hit, so the kill event and Exit cannot damage the same
        // monster twice.
        var monster = _monster;
        _monster = null;

        if (monster)
        {
            monster.CollideWithHero(Duck);
            DamageMonster(monster, _hitPoint);
        }
    }

    protected virtual void SlashDown()
    {
        AnimSlash();
        MoveDown(true);
    }

    public override bool CanAttack
    {
        // A new attack can start only while the duck is descending and is below a Y of 307.2.
        get { return _flyDown && (Duck.Origin.Pos.y < 307.2f); }
    }

    protected virtual void AnimAttackPrepare()
    {
        Duck.DuckAnimator.AttackPrepare();
    }

    protected virtual void AnimAttackToIdle()
    {
        Duck.DuckAnimator.AttackToIdle();
    }

    protected virtual Rect ComputeAttackRect()
    {
        return Duck.ComputeAttackRect();
    }

    protected virtual void AnimSlash()
    {
        Duck.DuckAnimator.AttackSlash();
    }

    protected virtual void DamageMonster(MonsterBehaviour monster, Vector2 hitPoint)
    {
        monster.Damage(GameSession.Instance.DuckAttack, hitPoint, 70);
    }
}
