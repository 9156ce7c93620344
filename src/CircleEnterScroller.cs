/*
 * Shows a single sprite at the camera top each time the hell circle changes, writing the spawner's
 * level name into it. Spawning is turned off otherwise, so Start's first fill adds nothing. While
 * the sprite is on screen the named time scale is lowered when the duck is fast, and it goes back
 * to 1 once the sprite has scrolled away.
 */
using UnityEngine;

public class CircleEnterScroller : BackgroundTileScroller
{
	private TimeScale _timeScale;
	
	protected override void Start()
	{
		base.Start();
		
		_timeScale = TimeManager.Instance.GetScaleItem("circle_enter");
		GameSession.Instance.Events.HellCircleChanged += OnCircleChanged;
	}
	
	private void OnCircleChanged()
	{
		var wrapper = CreateNextSprite();
		wrapper.Origin.PosY = GameCamera.Instance.Top;
		if(GameSession.Instance.DuckSpeed > 500) {
			// The time scale becomes 500/DuckSpeed: at DuckSpeed 1000 it is 0.5, which caps the
			// effective speed at 500 while the banner passes.
			_timeScale.Scale = 500 / GameSession.Instance.DuckSpeed;
		}
		
		var textMesh = wrapper.Target.GetComponentInChildren<tk2dTextMesh>();
		var levelIndex = GameSession.Instance.MonsterSpawner.Index;
		textMesh.text = GameBalance.LevelNames[levelIndex];
	}
	
	protected override void OnDestroy()
	{
		GameSession.Instance.Events.HellCircleChanged -= OnCircleChanged;
		base.OnDestroy();
	}
	
	/// <summary>
	/// Left empty so that the only sprites are those created in OnCircleChanged.
	/// </summary>
	protected override void AppendStripSprites(float lastSpritePos)
	{
	}
	
	protected override void OnSpriteDestroyed(SpriteWrapper sprite)
	{
		_timeScale.Scale = 1;
	}
}
