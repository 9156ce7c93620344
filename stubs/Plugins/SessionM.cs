// Stand-in for the SessionM SDK (SessionM, ISessionM, ISessionMCallback, IAchievementData, AchievementData,
// ActivityType, SessionState, UserAction): prints what was asked and answers like a device without network:
// no unclaimed achievements, the portal does not open, the callback is never called.
using System.Collections.Generic;
using UnityEngine;

public enum SessionState
{
    Stopped,
    StartedOnline,
    StartedOffline
}

public enum ActivityType
{
    Achievement,
    Portal
}

public enum UserAction
{
    AchievementViewAction,
    AchievementEngagedAction,
    AchievementDismissedAction,
    PortalDismissedAction
}

public interface IAchievementData
{
    string GetIdentifier();
    string GetImportID();
}

public class AchievementData : IAchievementData
{
    private readonly string _identifier;
    private readonly string _importId;

    public AchievementData(string identifier, string importId)
    {
        _identifier = identifier;
        _importId = importId;
    }

    public string GetIdentifier()
    {
        return _identifier;
    }

    public string GetImportID()
    {
        return _importId;
    }
}

public interface ISessionMCallback
{
    void NotifySessionStateChanged(ISessionM sessionM, SessionState state);
    void NotifySessionError(ISessionM sessionM, int code, string description);
    void NotifyActivityPresented(ISessionM sessionM, ActivityType type);
    void NotifyActivityDismissed(ISessionM sessionM, ActivityType type);
    void NotifyUserInfoChanged(ISessionM sessionM, IDictionary<string, object> info);
    void NotifyUnclaimedAchievementDataUpdated(ISessionM sessionM, IAchievementData achievementData);
    void NotifyUserAction(ISessionM sessionM, UserAction userAction, IDictionary<string, object> data);
}

public interface ISessionM
{
    int GetUnclaimedAchievementCount();
    void LogAction(string action);
    void SetCallback(ISessionMCallback callback);
    void ShowPortal();
}

public class SessionM : ISessionM
{
    private static SessionM _instance;
    private ISessionMCallback _callback;

    private SessionM()
    {
    }

    public static SessionM GetInstance()
    {
        if (_instance == null)
        {
            _instance = new SessionM();
        }
        return _instance;
    }

    public int GetUnclaimedAchievementCount()
    {
        return 0;
    }

    public void LogAction(string action)
    {
        Debug.Log("SessionM: LogAction " + action + " (offline, not sent)");
    }

    public void SetCallback(ISessionMCallback callback)
    {
        _callback = callback;
        Debug.Log("SessionM: SetCallback " + (callback == null ? "null" : callback.GetType().Name));
    }

    public void ShowPortal()
    {
        Debug.Log("SessionM: ShowPortal (offline, portal not shown)");
    }
}
