/*
 * A rarer variant of the normal attack that uses the eat collider, the eat animations and an eat
 * sound. It hits a monster as soon as the slash begins instead of waiting for the animator's kill
 * event.
 */
using UnityEngine;

public class DuckAttackEatState : DuckAttackState
{
    public DuckAttackEatState(DuckBehaviour duck) : base(duck)
    {
    }

    protected override Rect ComputeAttackRect()
    {
        return Duck.ComputeEatAttackRect();
    }

    protected override void AnimAttackPrepare()
    {
        Duck.DuckAnimator.EatStart();
    }

    protected override void AnimAttackToIdle()
    {
        Duck.DuckAnimator.EatEnd();
    }

    protected override void AnimSlash()
    {
        Duck.DuckAnimator.EatEnd();
        SoundManager.PlaySound("duck_eat");
    }

    /// <summary>
    /// Bosses take double the duck's attack value, and any other monster takes a thousandfold hit.
    /// </summary>
    protected override void DamageMonster(MonsterBehaviour monster, Vector2 hitPoint)
    {
        if (monster.IsBoss)
        {
            monster.Damage(GameSession.Instance.DuckAttack * 2, hitPoint, 0f);
        }
        else
        {
            monster.Damage(GameSession.Instance.DuckAttack * 1000, hitPoint, 0f);
        }
    }

    /// <summary>
    /// The hit lands at once, and TryHitCurrentMonster clears the pending monster, so the later
    /// kill event and Exit find nothing left to hit.
    /// </summary>
    protected override void BeginMonsterAttack(MonsterBehaviour monster, Vector2 hitPoint)
    {
        base.BeginMonsterAttack(monster, hitPoint);

        TryHitCurrentMonster();
    }

    /// <summary>
    /// Each call is a fresh roll with about a 5% chance of true.
    /// </summary>
    public static bool IsAvailable()
    {
        return Random.value < 0.05f;
    }
}
