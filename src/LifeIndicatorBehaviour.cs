/*
 * Draws one sprite per life, cloned from a hidden prototype, and dims the lost ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class LifeIndicatorBehaviour : BaseUIBehaviour {
    [SerializeField]
    private tk2dSprite _lifeSpriteProto;

    [SerializeField]
    private float _step;

    private readonly List<tk2dSprite> _lifes = new List<tk2dSprite>();

    protected override void Awake() {
        base.Awake();
        _lifeSpriteProto.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each clone is offset by i times _step from the prototype's position, so with a step of 30,
    /// three lives sit at 0, 30 and 60. Calling this again appends more sprites.
    /// </summary>
    public void InitSprites(int maxLifes) {
        for (int i = 0; i < maxLifes; i++) {
            GameObject life = UGameObject.CloneInParentWithPos(_lifeSpriteProto.gameObject);
            Vector3 pos = life.transform.localPosition;
            pos.x += i * _step;
            life.transform.localPosition = pos;
            _lifes.Add(life.GetComponent<tk2dSprite>());
        }
    }

    public int LifesLeft {
        set {
            for (int i = 0; i < _lifes.Count; i++) {
                // Lives at indexes below value stay opaque and the rest drop to 20% alpha. For
                // example, 2 lives out of 3 dims only the last sprite.
                _lifes[i].color = (i < value) ? Color.white : new Color(1, 1, 1, 0.2f);
            }
        }
    }
}
