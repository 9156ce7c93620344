/*
 * A fly whose indicator pulses its alpha between 0 and 1 along a sine wave, and which drops a
 * random bonus where it is killed.
 */
using UnityEngine;

public class FlyBonusBehaviour : FlyBehaviour
{
	[SerializeField] private tk2dSprite _indicator;
	[SerializeField] private float _blinkFreq;

	private float _angle;
	
	protected override void Move ()
	{
		base.Move ();
		
		_angle += _blinkFreq * Time.deltaTime;
		float alpha = Mathf.Sin(_angle) * 0.5f + 0.5f;
		_indicator.color = new Color(1f, 1f, 1f, alpha);
	}

	protected override void OnKilled ()
	{
		BonusManager.Instance.CreateRandomBonus(Origin.Pos);
	}
}
