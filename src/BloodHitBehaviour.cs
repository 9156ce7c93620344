/*
 * On Awake, starts three 0.3 s tweens together: scale from 0.5 to 1.5, sprite colour to
 * transparent white, and position 50 units to the left. When the scale tween completes, the effect
 * kills all of them and destroys the object.
 */
using Holoville.HOTween;
using UnityEngine;

public class BloodHitBehaviour : BaseActorBehaviour
{
	/// <summary>
	/// Inside this class the name Time refers to this constant, not to UnityEngine.Time.
	/// </summary>
	private const float Time = 0.3f;
	private const float MaxScale = 1.5f;
	private const float LeftOffset = 50f;

	protected override void Awake()
	{
		base.Awake();

		var minScale = new Vector2(0.5f, 0.5f);
		var maxScale = new Vector2(MaxScale, MaxScale);

		Origin.Scale = minScale;
		HOTween.To(Origin, Time, new TweenParms().
				NewProp("Scale", maxScale).
				Ease(EaseType.EaseOutQuad).
				OnComplete(OnCompleted));


		var targetColor = new Color(1, 1, 1, 0);
		HOTween.To(Sprite, Time, new TweenParms().
				NewProp("color", targetColor).
				Ease(EaseType.Linear));

		var targetPos = Origin.Pos;
		targetPos.x -= LeftOffset;

		HOTween.To(Origin, Time, new TweenParms().
				NewProp("Pos", targetPos).
				Ease(EaseType.EaseOutCubic));
	}

	void OnCompleted()
	{
		// Killing by target stops the position tween on Origin and the colour tween on Sprite,
		// which have the same duration, before the object is destroyed.
		HOTween.Kill(Origin);
		HOTween.Kill(Sprite);
		Destroy(TheObject);
	}

	public static void Create(Vector3 pos)
	{
		UGameObject.Instantiate("Effects/BloodHit", pos, 0);
	}
}
