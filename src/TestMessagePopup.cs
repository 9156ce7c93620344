/*
 * Shows a sample message popup on start, with a coloured amount in the text and three buttons
 * whose handlers only write to the log.
 */
using System.Collections.Generic;

public class TestMessagePopup : BaseBehaviour
{
    protected override void Start()
    {
        base.Start();
        var caption = "Congrats!";
        var message = "You got free money!\n^Cffff00ff100000000";
        var buttons= new List<ButtonInfo>();
        buttons.Add(new ButtonInfo("Nevel", () => Log.Info("Click1")));
        buttons.Add(new ButtonInfo("Later", () => Log.Info("Click2")));
        buttons.Add(new ButtonInfo("Yes", () => Log.Info("Click2")));
        MessagePopup.Show(caption, message, buttons);
    }
}
