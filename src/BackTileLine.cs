/*
 * Stacks the prototype sprite and one clone of it in a vertical column and wraps them so that the
 * column appears to scroll endlessly.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackTileLine {
	private Vector2 _backSize;
	private readonly List<GameObject> _backSprites = new List<GameObject>();
	private readonly List<Transform2D> _transforms = new List<Transform2D>();
	
	public BackTileLine(GameObject backProto)
	{
		var size = USprite.GetSize(backProto.GetComponent<tk2dSprite>());
		Log.Info("back size: " + size);
		_backSize = size;
		
		// The prototype itself becomes the first tile, so it is moved by Arrange.
		_backSprites.Add(backProto);
		_backSprites.Add(UGameObject.CloneWithPos(backProto));
		foreach(var backSprite in _backSprites) {
			_transforms.Add(new Transform2D(backSprite));
		}
	}
	
	public Vector2 BackSize {
		get { return _backSize; }
	}
	
	public void Arrange(float verticalPos, float offsetX)
	{
		// Only the remainder modulo the tile height matters. With a height of 100 and verticalPos
		// 250, the offset is 50, so the tiles sit at Bottom-50 and Bottom+50.
		float offset = verticalPos % _backSize.y;
		
		var yPos = GameCamera.Instance.Bottom - offset;
		foreach(var transform in _transforms) {
			transform.GlobalPos = new Vector2(offsetX, yPos);
			yPos += _backSize.y;
		}
	}
}
