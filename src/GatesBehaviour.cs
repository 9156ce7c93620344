/*
 * Animates a two-part gate used for scene transitions. On Awake both halves are pushed half a
 * camera height plus 100 units away from their placed positions, the upper half up and the lower
 * half down, so the placed positions form the closed state. Close drops both halves back with a
 * bounce. Open waits 0.2 s, fades the eyes sprite from full to zero alpha over 1 s, then slides
 * the halves apart. Callers are notified only through the lower half's tween.
 */
using System;
using Holoville.HOTween;
using UnityEngine;

public class GatesBehaviour : BaseUIBehaviour
{
	private const float OpenOffset = 100f;
	
	[SerializeField]
	private GameObject _upper;
	[SerializeField]
	private GameObject _lower;
    [SerializeField]
    private GameObject _eyes;

    private GatePart _upperGate;
	private GatePart _lowerGate;
    private GateEyes _gateEyes;
	private float _openDistance;

	protected override void Awake()
	{
		base.Awake();
		// For example, a camera height of 768 gives an open distance of 484 units.
		_openDistance = GameCamera.Instance.Height / 2 + OpenOffset;
		_upperGate = new GatePart(new Transform2D(_upper), _openDistance);
		_lowerGate = new GatePart(new Transform2D(_lower), -_openDistance);
	    _gateEyes = new GateEyes(_eyes);
	}

	public void Close(Action onClosed)
    {
        SoundManager.PlaySound("gates_close2");
        _upperGate.Close(null);
        // Only the lower half reports completion; both halves share the same 0.7 s tween, so the
        // upper half finishes at the same moment.
        _lowerGate.Close(() => onClosed());
	}

	public void Open(Action onOpened)
    {
        CallLater(0.2f, () =>
        {
            SoundManager.PlaySound("gates_eyes");
            _gateEyes.Flash(() =>
            {
                SoundManager.PlaySound("gates_open");
                _upperGate.Open(null);
                _lowerGate.Open(() => onOpened());
            });
        });
		
	}

	private class GatePart
	{
		private Transform2D _origin;
		private Vector2 _closedPos;
		private Vector2 _openedPos;

		public GatePart(Transform2D origin, float openOffset)
		{
			_origin = origin;
			_closedPos = _origin.Pos;
			_origin.Pos = _openedPos = _closedPos + new Vector2(0f, openOffset);
		}

		public void Close(TweenDelegate.TweenCallback onCompleted)
		{
			// Snaps to the open position first, so every close starts from the same place even if
			// an open tween was running.
			_origin.Pos = _openedPos;
			HOTween.Kill(_origin);
            HOTween.To(_origin, 0.7f, new TweenParms().Prop("Pos", _closedPos).Ease(EaseType.EaseOutBounce).OnComplete(onCompleted).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		}

		public void Open(TweenDelegate.TweenCallback onCompleted)
		{
            HOTween.Kill(_origin);
		    HOTween.To(_origin, 0.5f, new TweenParms().Prop("Pos", _openedPos).Ease(EaseType.EaseInSine).OnComplete(onCompleted).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		}
	}

    public class GateEyes
    {
        private tk2dSprite _sprite;

        public GateEyes(GameObject eyes)
        {
            _sprite = eyes.GetComponent<tk2dSprite>();
            Alpha = 0;
        }

        public float Alpha
        {
            get
            {
                return _sprite.color.a;
            }     
            set
            {
                _sprite.color = new Color(1, 1, 1, value);
            }
        }

        public void Flash(TweenDelegate.TweenCallback onCompleted)
        {
            // Kills any running flash before resetting alpha, so two tweens never fight over
            // Alpha.
            HOTween.Kill(this);
            Alpha = 1;
            HOTween.To(this, 1, new TweenParms().Prop("Alpha", 0).Ease(EaseType.EaseOutCubic).OnComplete(onCompleted).UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
    }
}
