/*
 * Turns the mouse into a position sensor: the pointer's world x gives the target position and a
 * move direction, and holding the left button counts as an attack only in the lower two-thirds of
 * the screen.
 */
using UnityEngine;

public class MouseSensor : BasePositionSensor {

	public MouseSensor(float padding,  float targetPointSpeed)
			: base(padding,  targetPointSpeed) {
	}
	
	protected override bool IsAttackPressed() {
		if (Input.GetMouseButton(0)) {
			Vector3 pos = tk2dCamera.Instance.ScreenCamera.ScreenToWorldPoint(Input.mousePosition);
			// Example: a camera height of 30 gives a limit of 20, so presses at or above Bottom +
			// 20 do not attack.
			float upperHeightLimitOfScreenForShooting = GameCamera.Instance.Height * 2f / 3f;
			return pos.y < GameCamera.Instance.Bottom + upperHeightLimitOfScreenForShooting;
		}
		return false;
	}

	public override float GetPosition() {
		var result = tk2dCamera.Instance.ScreenCamera.ScreenToWorldPoint(Input.mousePosition);
		return Mathf.Clamp(result.x, _padding, Common.ScreenWidth - _padding);
	}

	protected override float ComputeDirection() {
		var mpos = tk2dCamera.Instance.ScreenCamera.ScreenToWorldPoint(Input.mousePosition);
		float delta = mpos.x - GetCurrentPos();

		float deltaAbs = Mathf.Abs(delta);
		// Differences of one unit or less act as a dead zone and give 0, while larger ones reduce
		// to +1 or -1.
		if (deltaAbs > 1f)
			return delta / Mathf.Abs(delta);
		return 0;
	}

	public override string Name {
		get { return "Mouse"; }
	}

	public override string Desc {
		get { return "Move - mouse move\nAttack - left mouse button"; }
	}
}
