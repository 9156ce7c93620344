/*
 * Scrolls a background column vertically at the duck's speed and lays two fire columns side by
 * side. The fire columns drift sideways at a fixed speed and rise faster than the background. The
 * running offsets grow without limit, and BackTileLine.Arrange wraps each one by the tile size.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundBehaviour : BaseBehaviour
{
	[SerializeField] private GameObject _backProto;
	[SerializeField] private GameObject _fireProto;
	private float _backOffset;
	
	private float _fireOffsetX;
	private float _fireOffsetY;
	
	private const float FireSpeedX = 1000;
	private const float FireSpeedRation = 0.6f;
	
	private BackTileLine _backLine;
	private List<BackTileLine> _fireLines = new List<BackTileLine>();
	
	protected override void Awake()
	{
		base.Awake();
		_backLine = new BackTileLine(_backProto);
		
		_fireLines.Add(new BackTileLine(_fireProto));
		// The second fire line is built from a clone of the prototype, and each BackTileLine
		// clones its own input again, which gives four fire tiles in total.
		_fireLines.Add(new BackTileLine(UGameObject.CloneWithPos(_fireProto)));
	}
	
	protected override void Update()
	{
		_backOffset += Time.deltaTime * GameSession.Instance.DuckSpeed;
		_fireOffsetX += Time.deltaTime * FireSpeedX;
		_fireOffsetY += Time.deltaTime * (600 + GameSession.Instance.DuckSpeed);
		
		_backLine.Arrange(_backOffset, 0);
		
		var backWidth = _fireLines[0].BackSize.x;
		// The horizontal wrap works like the vertical one. With a width of 200 and _fireOffsetX at
		// 1050, the offset is 50, so the columns sit at x = -150 and x = 50 and together cover a
		// span two tiles wide.
		var offset = _fireOffsetX % backWidth;
		var xPos = offset - backWidth;
		foreach(var backLine in _fireLines) {
			backLine.Arrange(_fireOffsetY, xPos);
			xPos += backWidth;
		}
	}
}
