/// <summary>
/// Calls Common.SetupEvirounment on Awake, after the base Awake.
/// </summary>
public class TestSceneBehaviour : BaseBehaviour
{
    protected override void Awake()
    {
        base.Awake();
        Common.SetupEvirounment();
    }
}
