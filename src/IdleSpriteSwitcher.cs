/// <summary>
/// Shows the left or right sprite by the sign of direction while InIdle is set; a zero direction,
/// or not being idle, leaves the current sprite unchanged.
/// </summary>
public class IdleSpriteSwitcher
{
	private readonly tk2dSprite _sprite;
	private readonly string _leftImage;
	private readonly string _rightImage;
	private bool _inIdle = true;

	public IdleSpriteSwitcher(tk2dSprite sprite, string leftImage, string rightImage)
	{
		_sprite = sprite;
		_leftImage = leftImage;
		_rightImage = rightImage;
	}

	public bool InIdle
	{
		get { return _inIdle; }
		set { _inIdle = value; }
	}

	public void UpdateView(int direction)
	{
		if (_inIdle)
		{
			if (direction > 0)
			{
				_sprite.SetSprite(_rightImage);
			}
			else if (direction < 0)
			{
				_sprite.SetSprite(_leftImage);
			}
		}
	}
}
