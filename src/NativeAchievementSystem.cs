/*
 * Local achievement system that maps each achievement id to a strategy and to a gold amount. A
 * strategy is given an unlock action, a required count and a list of negative actions.
 * CreateAchievement combines both entries for an id, so every id it is asked for must be present
 * in both dictionaries. UnlockedCount is computed lazily and recomputed after each unlock through
 * TriggerUnlocked. Each achievement is shown as a redeem-gold button.
 */
using System.Collections.Generic;
using UnityEngine;

public class NativeAchievementSystem : IAchievementSystem
{
    private readonly Dictionary<string, AchievementStrategy> _achievementStrategies;
    private readonly Dictionary<string, int> _goldMap;
    /// <summary>
    /// -1 means not computed yet; the first UnlockedCount read fills it.
    /// </summary>
    private int _unlockedCount = -1;

    public NativeAchievementSystem() : base(false)
    {
        // Example: "kill_X_nodamage" needs 100 "kill" actions, with "session_start" and "damage"
        // as negative actions. The "die_*" and "play_X" entries pass null negative actions, and
        // the "*_asdemon" entries use a separate strategy type that takes only a count.
        _achievementStrategies = new Dictionary<string, AchievementStrategy>
        {
            { "kill_1", Strategy("kill", 100, new[] { "session_start" }) },
            { "kill_2", Strategy("kill", 200, new[] { "session_start" }) },
            { "kill_3", Strategy("kill", 300, new[] { "session_start" }) },
            { "kill_X_bosses", Strategy("boss_kill", 5, new[] { "session_start" }) },

            { "eat_1", Strategy("eat", 10, new[] { "session_start" }) },
            { "eat_2", Strategy("eat", 20, new[] { "session_start" }) },
            { "eat_3", Strategy("eat", 30, new[] { "session_start" }) },

            { "kill_boss_1_nodamage", Strategy("boss_kill", 1, new[] { "session_start", "damage" }) },
            { "kill_boss_2_nodamage", Strategy("boss_kill", 2, new[] { "session_start", "damage" }) },

            { "get_damage_1", Strategy("damage", 5, new[] { "session_start" }) },
            { "get_damage_2", Strategy("damage", 10, new[] { "session_start" }) },
            { "get_damage_3", Strategy("damage", 15, new[] { "session_start" }) },
            { "get_damage_4", Strategy("damage", 20, new[] { "session_start" }) },

            // fly
            { "fly_1", Strategy("fly_10", 10, new[] { "session_start" }) },
            { "fly_2", Strategy("fly_10", 50, new[] { "session_start" }) },
            { "fly_3", Strategy("fly_10", 200, new[] { "session_start" }) },
            { "fly_4", Strategy("fly_10", 500, new[] { "session_start" }) },

            // demon
            { "demon_1", Strategy("demon", 2, new[] { "session_start" }) },
            { "demon_2", Strategy("demon", 3, new[] { "session_start" }) },
            { "demon_3", Strategy("demon", 5, new[] { "session_start" }) },

            // jumps
            { "jump_1", Strategy("start_attack", 100, new[] { "session_start" }) },
            { "jump_2", Strategy("start_attack", 200, new[] { "session_start" }) },
            { "jump_3", Strategy("start_attack", 300, new[] { "session_start" }) },

            // circles
            { "fly_hell_1", Strategy("next_circle", 2, new[] { "session_start" }) },
            { "fly_hell_2", Strategy("next_circle", 5, new[] { "session_start" }) },
            { "fly_hell_3", Strategy("next_circle", 7, new[] { "session_start" }) },

            { "fly_hell_X_nodamage", Strategy("next_circle", 3, new[] { "session_start", "damage" }) },
            { "kill_X_nodamage", Strategy("kill", 100, new[] { "session_start", "damage" }) },

            { "get_damage_X_nodie", Strategy("damage", 20, new[] { "session_start", "die" }) },

            // die
            { "die_1", Strategy("die", 2, null) },
            { "die_2", Strategy("die", 3, null) },
            { "die_3", Strategy("die", 5, null) },

            { "kill_1_asdemon", new AchievementDemonKillStrategy(50) },
            { "kill_2_asdemon", new AchievementDemonKillStrategy(100) },
            { "kill_3_asdemon", new AchievementDemonKillStrategy(200) },

            { "play_X", Strategy("session_start", 10, null) }
        };

        // Keys must match the strategy table; an id missing here makes CreateAchievement's indexer
        // throw KeyNotFoundException.
        _goldMap = new Dictionary<string, int>
        {
            { "kill_1", 100 },
            { "kill_2", 200 },
            { "kill_3", 300 },
            { "kill_X_bosses", 500 },
            
            { "eat_1", 300 },
            { "eat_2", 400 },
            { "eat_3", 500 },

            { "kill_boss_1_nodamage", 300 },
            { "kill_boss_2_nodamage", 500 },

            { "get_damage_1", 300 },
            { "get_damage_2", 400 },
            { "get_damage_3", 500 },
            { "get_damage_4", 1000 },

            { "fly_1", 100 },
            { "fly_2", 200 },
            { "fly_3", 300 },
            { "fly_4", 500 },

            { "demon_1", 200 },
            { "demon_2", 500 },
            { "demon_3", 700 },

            { "jump_1", 100 },
            { "jump_2", 200 },
            { "jump_3", 300 },

            { "fly_hell_1", 200 },
            { "fly_hell_2", 500 },
            { "fly_hell_3", 700 },

            { "fly_hell_X_nodamage", 1000 },
            { "kill_X_nodamage", 500 },

            { "get_damage_X_nodie", 1000 },

            { "die_1", 300 },
            { "die_2", 500 },
            { "die_3", 700 },

            { "kill_1_asdemon", 500 },
            { "kill_2_asdemon", 700 },
            { "kill_3_asdemon", 1000 },

            { "play_X", 1500 }
        };
    }

    /// <summary>
    /// Sums Points over unlocked achievements only.
    /// </summary>
    public override int UnclaimedGold
    {
        get
        {
            int gold = 0;
            for (int i = 0; i < Count; ++i)
            {
                BaseAchievement achiv = GetAchievement(i);
                if (achiv.Unlocked)
                {
                    gold += achiv.Points;
                }
            }
            return gold;
        }
    }

    /// <summary>
    /// Sums Points over every achievement, unlocked or not.
    /// </summary>
    public override int MaxEarnedGold
    {
        get
        {
            int gold = 0;
            for (int i = 0; i < Count; ++i)
            {
                BaseAchievement achiv = GetAchievement(i);
                gold += achiv.Points;
            }
            return gold;
        }
    }

    public int UnlockedCount
    {
        get { if (_unlockedCount < 0) ComputeUnlockedCount(); return _unlockedCount; }
    }

    /// <summary>
    /// A full pass over all achievements, so each unlock costs one pass over Count items.
    /// </summary>
    private void ComputeUnlockedCount()
    {
        _unlockedCount = 0;
        for (int i = 0; i < Count; ++i)
        {
            BaseAchievement achiv = GetAchievement(i);
            if (achiv.Unlocked)
            {
                _unlockedCount++;
            }
        }
        Log.Info("achiv count: " + Count);
        Log.Info("update unlocked count: " + _unlockedCount);
    }

    protected override void TriggerUnlocked(BaseAchievement achievement)
    {
        base.TriggerUnlocked(achievement);
        // Keeps the cached count, which NumGifts reads, current after each unlock.
        ComputeUnlockedCount();
    }

    private AchievementStrategy Strategy(string unlockAction, int unlockActionCount, string[] negativeActions = null)
    {
        return new AchievementStrategy(unlockAction, unlockActionCount, negativeActions);
    }

    public override void InitAchievementView(string id, Transform anchor)
    {
        // Clearing the anchor first keeps repeated calls from stacking views.
        UTransform.DestroyChildren(anchor);

        // The cast relies on achievements being created by CreateAchievement below, which builds
        // NativeAchievement instances.
        NativeAchievement achiv = (NativeAchievement)GetAchievement(id);

        var go = UGameObject.InstantiateInParent("UI/AchivRedeemGold", anchor, default(Vector3));
        var behaviour = go.GetComponent<AchivRedeemGoldButton>();
        behaviour.Init(achiv);
    }

    protected override BaseAchievement CreateAchievement(string id, string name, string desc)
    {
        return new NativeAchievement(id, name, desc, _achievementStrategies[id], _goldMap[id]);
    }    
}
