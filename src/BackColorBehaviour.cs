/*
 * Keeps the color of every child background scroller in step with the monster spawner's back
 * color. Start reads the current color and subscribes to hell-circle changes, and each change
 * starts a fade. Update then moves the fade forward at a rate tied to the duck's speed, so nothing
 * changes color while the duck is stopped. OnDestroy removes the event handler that Start added.
 */
using UnityEngine;

public class BackColorBehaviour : BaseBehaviour
{
	private BackgroundTileScroller[] _backgrounds;
	private GameSession _session;
	private Color _debugColor;
	/// <summary>
	/// Fade progress from 0 to 1; it starts at 1 so that Update does nothing until the first circle
	/// change.
	/// </summary>
	private float _colorLerp = 1;
	private Color _currentColor = Color.white;
	private Color _nextColor = Color.white;
	
	protected override void Start()
	{
		base.Start();
		
		_session = GameSession.Instance;
		_backgrounds = GetComponentsInChildren<BackgroundTileScroller>();
		
		BackColor = 
		_currentColor = 
		_nextColor = _session.MonsterSpawner.BackColor;
		_colorLerp = 1;
		
		_session.Events.HellCircleChanged += OnHellCircleChanged;
	}
	
	protected override void OnDestroy()
	{
		_session.Events.HellCircleChanged -= OnHellCircleChanged;
		base.OnDestroy();
	}
	
	private void OnHellCircleChanged()
	{
		_colorLerp = 0;
		// The fade restarts from the previous target color, not from the blended color on screen,
		// so a change during a fade jumps to that target first.
		_currentColor = _nextColor;
		_nextColor = _session.MonsterSpawner.BackColor;
	}
	
	public Color BackColor {
		get {
			// Reads only the first scroller and assumes all scrollers share its color, because the
			// setter writes the same value to each of them.
			if(_backgrounds != null) {
				return _backgrounds[0].Color;
			}
			return Color.white;
		}
		set {
			foreach(var back in _backgrounds) {
				back.Color = value;
			}
		}
	}
	
	protected override void Update()
	{
		base.Update();
		float duckSpeed = GameSession.Instance.DuckSpeed;
		// The fade rate is DuckSpeed/1000 per second: at DuckSpeed 500 the progress gains 0.5 per
		// second, so a full fade takes 2 seconds.
		if (duckSpeed > 0.000000001f && _colorLerp < 1.0f) {
			float fadeSpeed = duckSpeed / 500.0f / 2.0f;
			_colorLerp = Mathf.Clamp01(_colorLerp + fadeSpeed * Time.deltaTime);
			BackColor = Color.Lerp(_currentColor, _nextColor, _colorLerp);
		}
	}
}
