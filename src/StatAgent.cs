/// <summary>
/// Analytics: the agent set by Init receives the game's events ("start_game", "die",
/// "game_over", "kill_boss_N").
/// </summary>
public abstract class StatAgent
{
    private static StatAgent _instance;

    public static StatAgent Instance
    {
        get { return _instance; }
    }

    public static void Init(StatAgent agent)
    {
        _instance = agent;
    }

    public abstract void LogEvent(string name);
}
