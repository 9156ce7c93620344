/// <summary>
/// Agent without an analytics service: it only logs each event.
/// </summary>
public class StatAgentStub : StatAgent
{
    public override void LogEvent(string name)
    {
        Log.Info("StatAgent: " + name);
    }
}
