/*
 * Plays a sprite animation clip, grows the object's x and y scale every frame, and destroys the
 * object when the animator reports that the clip has finished. Create loads the
 * "Effects/BlastEffect" prefab, stores the clip name and position, and only then activates it, so
 * Start already has the clip name.
 */
using UnityEngine;

public class BlastEffect : BaseActorBehaviour {
	[SerializeField]
	tk2dSpriteAnimator _customAnimator;
	[SerializeField]
	float _scaleSpeed;

	string _clipName;

	protected override void Awake() {
		base.Awake();

		// Falls back to the base Animator when none is assigned in the inspector.
		if (!_customAnimator) {
			_customAnimator = Animator;
		}

		_customAnimator.AnimationCompleted += OnCompleted;
	}

	protected override void Start() {
		base.Start();

		if (_clipName != null) {
			_customAnimator.Play(_clipName);
		}
	}

	protected override void Move() {
		base.Move();

		var scale = Origin.Scale;
		// Growth is linear in time: with _scaleSpeed 2 and a 0.016 s frame, both axes grow by
		// 0.032.
		var scaleDelta = _scaleSpeed * Time.deltaTime;
		scale.x += scaleDelta;
		scale.y += scaleDelta;
		Origin.Scale = scale;
	}

	void OnCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
		OnCompleted();
	}

	/// <summary>
	/// Virtual so subclasses can replace the immediate destruction.
	/// </summary>
	protected virtual void OnCompleted() {
		Destroy(TheObject);
	}

	public static BlastEffect Create(string clipName, Vector2 pos) {
		var obj = (GameObject) Instantiate(Resources.Load("Effects/BlastEffect"));
		var component = obj.GetComponent<BlastEffect>();
		component._clipName = clipName;
		component.Origin.GlobalPos = pos;
		obj.SetActive(true);
		return component;
	}
}
