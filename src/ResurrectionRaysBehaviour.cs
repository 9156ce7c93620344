/*
 * Full-height rays effect. Awake stores each sprite's colour, places the effect at the stage's
 * horizontal centre below the bottom of the camera, stretches it vertically and starts the
 * fade-in. Hide fades the sprites out, stops particle emission and calls its callback once, after
 * the last sprite's fade finishes. Sprite tweens are killed on destroy.
 */
using Holoville.HOTween;
using UnityEngine;

public class ResurrectionRaysBehaviour : BaseBehaviour
{
    [SerializeField]
	private tk2dSprite[] _sprites;
    [SerializeField]
    private ParticleSystem _particleSystem;
    [SerializeField]
    private float _appearTime;

    private Color[] _colors;
    private int _hideCount;

    protected override void Awake()
    {
        base.Awake();

        // The original colours are kept so Hide can restart the fade from them.
        _colors = new Color[_sprites.Length];
        for (int i = 0; i < _sprites.Length; i++)
        {
            _colors[i] = _sprites[i].color;
        }

        var camera = GameCamera.Instance;
        // The first sprite's size is used, so at least one sprite is required.
        var size = USprite.GetSize(_sprites[0]);

        // With a sprite height of 100 and a camera height of 1000, normalHeight is 100 / 1200 and
        // ScaleY is 12. The scaled sprite is then 1200 tall: the camera height plus one sprite
        // height at each end.
        var normalHeight = size.y / (camera.Height + size.y * 2f);
        Origin.Pos = new Vector2(DuckLogic.HalfStageWidth, camera.Bottom - size.y);
        Origin.ScaleY = 1f / normalHeight;

        _particleSystem.enableEmission = false;
        Origin.Depth = 0;
        Show();
    }

    private void Show()
    {
        _particleSystem.enableEmission = true;

        for (int i = 0; i < _sprites.Length; i++)
        {
            var color = _colors[i];
            var spr = _sprites[i];
            // Each sprite starts fully transparent and tweens to opaque white.
            color.a = 0;
            spr.color = color;

            HOTween.To(spr, _appearTime, new TweenParms().
                Prop("color", Color.white).
                Ease(EaseType.Linear));
        }
    }

    public void Hide(System.Action onComplete)
    {
        // The counter reaches the sprite count before any fade can finish, and each completion
        // lowers it, so onComplete runs only when it returns to zero.
        _hideCount = 0;
        _particleSystem.enableEmission = false;

        for (int i = 0; i < _sprites.Length; i++)
        {
            _hideCount++;
            var color = _colors[i];
            var spr = _sprites[i];
            // The stored colour is restored before fading out, so the fade starts from the
            // original tint.
            spr.color = color;

            HOTween.To(spr, _appearTime, new TweenParms().
                Prop("color", new Color(1,1,1,0)).
                Ease(EaseType.Linear).
                OnComplete(() =>
                {
                    _hideCount--;
                    if (_hideCount == 0)
                    {
                        onComplete();
                    }
                }));
        }
    }

    protected override void OnDestroy()
    {
        foreach (var spr in _sprites)
        {
            HOTween.Kill(spr);
        }

        base.OnDestroy();
    }
}
