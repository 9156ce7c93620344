/*
 * Pulses the sprite's alpha between 0 and MaxAlpha as a sine wave at 0.7 cycles per second. It
 * uses unscaled delta time, so Time.timeScale does not affect the blink.
 */
using UnityEngine;

public class ButtonBlickBehaviour : BaseUIBehaviour
{
    private const float MaxAlpha = 1;
    private const float BlinkSpeed = 0.7f;

    private tk2dBaseSprite _blick;
    private float _angle;

    protected override void Awake()
    {
        base.Awake();
        _blick = GetComponent<tk2dBaseSprite>();
    }

    protected override void Update()
    {
        _angle += Time.unscaledDeltaTime * Mathf.PI * 2 * BlinkSpeed;
        _blick.color = new Color(1, 1, 1, (Mathf.Sin(_angle) + 1) / 2 * MaxAlpha);
    }
}
