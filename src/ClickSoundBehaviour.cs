/// <summary>
/// Plays the click sound when this object's tk2d UI item is pressed down; _added stops the handler
/// from being attached twice.
/// </summary>
public class ClickSoundBehaviour : BaseBehaviour
{
    private bool _added;

    protected override void Start()
    {
        base.Start();

        if (!_added)
        {
            var button = GetComponent<tk2dUIItem>();
            button.OnDown += Play;
            _added = true;
        }
    }

    public static void Play()
    {
        SoundManager.PlaySound("button_click");
    }
    
}
