/// <summary>
/// Counts the kills made while the duck is a demon (in rage), over all games.
/// </summary>
public class AchievementDemonKillStrategy : AchievementStrategy
{
    public AchievementDemonKillStrategy(int kills) : base("kill", kills, null)
    {
    }

    public override void ProcessAction(string action)
    {
        if (action == "kill" && !GameSession.Instance.RageState.InRage)
        {
            return;
        }
        base.ProcessAction(action);
    }
}
