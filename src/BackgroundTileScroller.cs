/*
 * Fills the screen with a vertical strip of randomly chosen sprites separated by random gaps. Each
 * frame it moves them down by DuckSpeed times _speedScale, destroys those that have passed fully
 * below the camera bottom and adds new ones above until the camera top is covered. Subclasses can
 * change the spawning through AppendStripSprites and react to removals through OnSpriteDestroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundTileScroller : BaseBehaviour
{
	[SerializeField] private GameObject[] _sourceSprites;
	[SerializeField] private float _minDistance;
	[SerializeField] private float _maxDistance;
	[SerializeField] private float _speedScale = 1;
	private Color _color = Color.white;
	
	private readonly List<SpriteWrapper> _currentSprites = new List<SpriteWrapper>();
	
	protected override void Start()
	{
		base.Start();
		
		// An offset of zero only fills the visible area with the first sprites.
		UpdateByOffset(0);
	}
	
	public virtual Color Color {
		get { return _color; }
		set
		{
			_color = value;
			foreach(var sprite in _currentSprites) {
				sprite.SetColor(_color);
			}
		}
	}
	
	protected virtual void UpdateByOffset(float offset)
	{
		var screenBottom = GameCamera.Instance.Bottom;
		var lastSpritePos = screenBottom;
		// Moves every sprite down by the same amount, so the gaps between sprites are kept.
		for(int i = _currentSprites.Count - 1; i >= 0; --i) {
			var sprite = _currentSprites[i];
			sprite.Origin.PosY -= offset;
		}
		
		// The last list entry is the most recently appended sprite and so the highest one. Its top
		// edge is read before the removal pass, and appending continues from there.
		if(_currentSprites.Count > 0) {
			var last = _currentSprites[_currentSprites.Count - 1];
			lastSpritePos = last.Origin.PosY + last.GetSize().y;
		}
		
		// Runs backwards so that RemoveAt does not shift entries that have not been checked yet.
		for(int i = _currentSprites.Count - 1; i >= 0; --i) {
			
			var sprite = _currentSprites[i];
			
			// A sprite is removed only when its top edge falls below the bottom of the screen,
			// which means it is no longer visible at all.
			if(sprite.Origin.PosY + sprite.GetSize().y < screenBottom) {
				OnSpriteDestroyed(sprite);
				
				sprite.Destroy();
				_currentSprites.RemoveAt(i);
			}
		}
		
		AppendStripSprites(lastSpritePos);
	}
	
	protected virtual void OnSpriteDestroyed(SpriteWrapper sprite)
	{
	}
	
	protected virtual void AppendStripSprites(float lastSpritePos)
	{
		var screenTop = GameCamera.Instance.Top;
		
		// Example: if lastSpritePos is -500, the gap drawn is 40 and the sprite height is 100, the
		// sprite goes at -460 and the next one starts after -360.
		while(lastSpritePos < screenTop) {
			
			var spriteWrapper = CreateNextSprite();
			var delta = Random.Range(_minDistance, _maxDistance);
			spriteWrapper.Origin.PosY = lastSpritePos + delta;
			lastSpritePos += spriteWrapper.GetSize().y + delta;
		}
	}
	
	protected SpriteWrapper CreateNextSprite()
	{
		var proto = _sourceSprites[Random.Range(0, _sourceSprites.Length)];
		// The new sprite gets the current color, so sprites added after a Color change already
		// match.
		var wrapper = new SpriteWrapper(UGameObject.CloneInParent(proto));
		wrapper.Origin.Scale = new Vector2(1, 1);
		wrapper.SetColor(_color);
		_currentSprites.Add(wrapper);
		return wrapper;
	}
	
	protected override void Update()
	{
		base.Update();
		Move();
	}
	
	protected virtual void Move()
	{
		UpdateByOffset(GameSession.Instance.DuckSpeed * Time.deltaTime * _speedScale);
	}
}
