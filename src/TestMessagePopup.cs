using System.Collections.Generic;

/// <summary>
/// Test scene that opens a three-button popup at start.
/// </summary>
public class TestMessagePopup : BaseBehaviour
{
    protected override void Start()
    {
        base.Start();
        var message = "Congrats!";
        // The ^C sequence is colour markup understood by the popup text renderer.
        var text = "You got free money!\n^Cffff00ff100000000";
        var list= new List<ButtonInfo>();
        list.Add(new ButtonInfo("Nevel", () => Log.Info("Click1")));
        list.Add(new ButtonInfo("Later", () => Log.Info("Click2")));
        list.Add(new ButtonInfo("Yes", () => Log.Info("Click2")));
        MessagePopup.Show(message, text, list);
    }
}
