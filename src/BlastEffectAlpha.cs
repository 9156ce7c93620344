/*
 * Replaces the base effect's destroy-on-finish with a fade. When the clip ends, a flag is set;
 * from then on Move lowers alpha each frame and destroys the object once alpha reaches zero.
 */
using UnityEngine;

public class BlastEffectAlpha : BlastEffect
{
    [SerializeField]
    private tk2dSprite _customSprite;
    [SerializeField]
    private float _alphaSpeed = 1f;

    Color _color = Color.white;
    bool _animCompleted;

    protected override void Awake()
    {
        base.Awake();

        if (!_customSprite)
        {
            _customSprite = Sprite;
        }
    }

    protected override void Move()
    {
        base.Move();

        if (_animCompleted)
        {
            // With _alphaSpeed 1 a fade from full alpha takes about one second, and the sprite's
            // tint is overwritten with white as it fades.
            _color.a -= Time.deltaTime*_alphaSpeed;

            if (_color.a <= 0f)
            {
                Destroy(TheObject);
            }
            else
            {
                _customSprite.color = _color;
            }
        }
    }

    protected override void OnCompleted()
    {
        _animCompleted = true;
    }
}
