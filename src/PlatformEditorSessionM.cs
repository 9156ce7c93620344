/// <summary>
/// Editor platform whose achievement system is a single SessionMAchievementSystem created along
/// with it.
/// </summary>
public class PlatformEditorSessionM : PlatformEditor
{
    private readonly SessionMAchievementSystem _session;

    public PlatformEditorSessionM()
    {
        _session = new SessionMAchievementSystem();
    }

    public override IAchievementSystem GetAchievementSystem()
    {
        return _session;
    }
}
