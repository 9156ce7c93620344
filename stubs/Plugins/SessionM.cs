// Stand-in for the SessionM SDK (SessionM, ISessionM, ISessionMCallback, IAchievementData, AchievementData,
// ActivityType, SessionState, UserAction): prints what was asked and answers like a device without network:
// no unclaimed achievements, the portal does not open, the callback is never called.
using UnityEngine;

public enum SessionState
{
}

public enum ActivityType
{
}

public enum UserAction
{
}

public interface IAchievementData
{
    string GetIdentifier();
    string GetImportID();
}

public class AchievementData : IAchievementData
{
    public string GetIdentifier()
    {
        return null;
    }

    public string GetImportID()
    {
        return null;
    }
}

public interface ISessionMCallback
{
}

public interface ISessionM
{
}

public class SessionM : ISessionM
{
    private static SessionM _instance;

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
        Debug.Log("SessionM: SetCallback " + (callback == null ? "null" : callback.GetType().Name));
    }

    public void ShowPortal()
    {
        Debug.Log("SessionM: ShowPortal (offline, portal not shown)");
    }
}
