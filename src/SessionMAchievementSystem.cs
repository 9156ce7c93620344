/*
 * Achievement system backed by SessionM and registered as its callback. Every logged action goes
 * to the base handling and to SessionM, and kills made in rage are also sent as "demon_kill". Five
 * achievements get a local strategy whose unlock logs an extra SessionM action. When SessionM
 * reports an unclaimed achievement, its import id is looked up locally and passed to
 * TriggerUnlocked. Gold totals are zero, and the gift count is SessionM's unclaimed count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SessionMAchievementSystem : IAchievementSystem, ISessionMCallback
{
    private readonly Dictionary<string, int> _pointsMap;
    private readonly Dictionary<string, SMAchievementStrategy> _achievementStrategies;
    private readonly Dictionary<string, int> _numActionsMap;

    public SessionMAchievementSystem() : base(true)
    {
        // Only these five ids get a strategy; CreateAchievement passes null for all others.
        _achievementStrategies = new Dictionary<string, SMAchievementStrategy>
        {
            { "kill_boss_1_nodamage", Strategy("boss_kill", 1, new[] { "session_start", "damage" }, "boss_1_kill_nodamage") },
            { "kill_boss_2_nodamage", Strategy("boss_kill", 2, new[] { "session_start", "damage" }, "boss_2_kill_nodamage") },

            { "fly_hell_X_nodamage", Strategy("next_circle", 3, new[] { "session_start", "damage" }, "circle_X1_nodamage") },
            { "kill_X_nodamage", Strategy("kill", 100, new[] { "session_start", "damage" }, "kill_X1_nodamage") },

            { "get_damage_X_nodie", Strategy("damage", 20, new[] { "session_start", "die" }, "damage_X1_nodie") },
        };

        // These counts only fill the description through string.Format in SMAchievement; they play
        // no part in unlocking.
        _numActionsMap = new Dictionary<string, int>
        {
            { "kill_1", 100 },
            { "kill_2", 200 },
            { "kill_3", 300 },
            { "kill_X_bosses", 5 },

            { "eat_1", 10 },
            { "eat_2", 20 },
            { "eat_3", 30 },

            { "kill_boss_1_nodamage", 1 },
            { "kill_boss_2_nodamage", 1 },

            { "get_damage_1", 5 },
            { "get_damage_2", 10 },
            { "get_damage_3", 15 },
            { "get_damage_4", 20 },

            { "fly_1", 10 },
            { "fly_2", 50 },
            { "fly_3", 200 },
            { "fly_4", 500 },

            { "demon_1", 2 },
            { "demon_2", 3 },
            { "demon_3", 5 },

            { "jump_1", 100 },
            { "jump_2", 200 },
            { "jump_3", 500 },

            { "fly_hell_1", 2 },
            { "fly_hell_2", 5 },
            { "fly_hell_3", 7 },

            { "fly_hell_X_nodamage", 1 },
            { "kill_X_nodamage", 1 },

            { "get_damage_X_nodie", 1 },

            { "die_1", 2 },
            { "die_2", 3 },
            { "die_3", 5 },

            { "kill_1_asdemon", 50 },
            { "kill_2_asdemon", 100 },
            { "kill_3_asdemon", 200 },

            { "play_X", 10 }
        };

        // Points passed to each SMAchievement and shown by MPointsAchivViewBehaviour. Every
        // created id must be present here and in _numActionsMap, or the indexers throw.
        _pointsMap = new Dictionary<string, int>
        {
            { "kill_1", 7 },
            { "kill_2", 8 },
            { "kill_3", 10 },
            { "kill_X_bosses", 10 },

            { "eat_1", 8 },
            { "eat_2", 9 },
            { "eat_3", 10 },

            { "kill_boss_1_nodamage", 9 },
            { "kill_boss_2_nodamage", 10 },

            { "get_damage_1", 7 },
            { "get_damage_2", 8 },
            { "get_damage_3", 9 },
            { "get_damage_4", 10 },

            { "fly_1", 5 },
            { "fly_2", 6 },
            { "fly_3", 8 },
            { "fly_4", 10 },

            { "demon_1", 8 },
            { "demon_2", 9 },
            { "demon_3", 10 },

            { "jump_1", 8 },
            { "jump_2", 9 },
            { "jump_3", 10 },

            { "fly_hell_1", 8 },
            { "fly_hell_2", 9 },
            { "fly_hell_3", 10 },

            { "fly_hell_X_nodamage", 10 },
            { "kill_X_nodamage", 10 },

            { "get_damage_X_nodie", 10 },

            { "die_1", 8 },
            { "die_2", 9 },
            { "die_3", 10 },

            { "kill_1_asdemon", 8 },
            { "kill_2_asdemon", 9 },
            { "kill_3_asdemon", 10 },

            { "play_X", 10 }
        };
    }

    private void OnNotifyUnclaimed(IAchievementData item)
    {
        // The cast throws if SessionM hands over another IAchievementData type.
        var data = (AchievementData) item;
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! unclaimed: " + item.GetImportID() + " --- " + item.GetIdentifier());
        // The SessionM import id is used as the local achievement id; a null result is skipped.
        var achiv = GetAchievement(data.GetImportID());
        if (achiv != null)
        {
            TriggerUnlocked(achiv);
        }
    }

    /// <summary>
    /// Both zero, so this system contributes no local gold.
    /// </summary>
    public override int UnclaimedGold { get { return 0; } }
    public override int MaxEarnedGold { get { return 0; } }

    public int NumGifts
    {
        // Asked from SessionM on every read, with no caching.
        get { return SessionM.GetInstance().GetUnclaimedAchievementCount(); }
    }

    protected override BaseAchievement CreateAchievement(string id, string name, string desc)
    {
        SMAchievementStrategy strat = null;
        if (_achievementStrategies.ContainsKey(id))
        {
            strat = _achievementStrategies[id];
        }

        return new SMAchievement(id, name, desc, _pointsMap[id], _numActionsMap[id], strat);
    }

    public override void InitAchievementView(string id, Transform anchor)
    {
        UTransform.DestroyChildren(anchor);

        // The cast relies on CreateAchievement having built an SMAchievement for this id.
        SMAchievement achiv = (SMAchievement)GetAchievement(id);

        var go = UGameObject.InstantiateInParent("UI/SessionMPointsView", anchor, default(Vector3));
        var behaviour = go.GetComponent<MPointsAchivViewBehaviour>();
        behaviour.Init(achiv);
    }

    public override void LogAction(string action)
    {
        // The base handling runs first, and then the same action name is sent to SessionM
        // unchanged.
        base.LogAction(action);
        SessionM.GetInstance().LogAction(action);

        // A kill during rage is logged to SessionM twice, as "kill" and as "demon_kill".
        if (action == "kill" && GameSession.Instance.RageState.InRage)
        {
            SessionM.GetInstance().LogAction("demon_kill");
        }
    }

    private SMAchievementStrategy Strategy(string unlockAction, int unlockActionCount, string[] negativeActions, string logUnlockAction)
    {
        return new SMAchievementStrategy(unlockAction, unlockActionCount, negativeActions, logUnlockAction);
    }

    /// <summary>
    /// The notifications below only write to the log, except NotifyUnclaimedAchievementDataUpdated.
    /// </summary>
    public void NotifySessionStateChanged(ISessionM sessionM, SessionState state)
    {
        Debug.Log("NotifySessionStateChanged: " + state);
    }

    public void NotifySessionError(ISessionM sessionM, int code, string description)
    {
        Debug.Log("NotifySessionError: " + description);
    }

    public void NotifyActivityPresented(ISessionM sessionM, ActivityType type)
    {
        Debug.Log("NotifyActivityPresented: "+ type);
    }

    public void NotifyActivityDismissed(ISessionM sessionM, ActivityType type)
    {
        Debug.Log("NotifyActivityDismissed: "+ type);
    }

    public void NotifyUserInfoChanged(ISessionM sessionM, IDictionary<string, object> info)
    {
        Debug.Log("NotifyUserInfoChanged: ");
    }

    public void NotifyUnclaimedAchievementDataUpdated(ISessionM sessionM, IAchievementData achievementData)
    {
        Debug.Log("NotifyUnclaimedAchievementDataUpdated()");
        // This is the only callback that changes local state, through TriggerUnlocked.
        OnNotifyUnclaimed(achievementData);
    }

    public void NotifyUserAction(ISessionM sessionM, UserAction userAction, IDictionary<string, object> data)
    {
        Debug.Log("NotifyUserAction");
    }
}
