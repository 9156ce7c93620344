/*
 * Shows one randomly chosen blood image and animates its material's "_AlphaThreshold" shader float
 * from 0 to _maxThreshold while tweening the scale from a minimum to a maximum over the same
 * _time. The object is destroyed when the threshold tween completes. Non-hit variants also rise
 * with a decaying jump speed. CreateSplash and CreateHit instantiate the prefabs and start the
 * tweens, and all tweens are killed on destroy.
 */
using Holoville.HOTween;
using UnityEngine;
using Random = UnityEngine.Random;

public class BloodAlphaTestBehaviour : BaseBehaviour
{
	[SerializeField]
	private GameObject[] _images;
	[SerializeField]
	private float _time;
	[SerializeField]
	private EaseType _thresholdEase;
	[SerializeField]
	private float _minScale;
	[SerializeField]
	private float _maxScale;
	[SerializeField]
	private EaseType _scaleEase;
	[SerializeField]
	private float _maxThreshold;
	[SerializeField]
	private float _jumpSpeed;
	[SerializeField]
	private float _gravity;
	[SerializeField]
	private bool _isHit;

    private float _threshold;
    private Renderer _renderer;
    /// <summary>
    /// Static, so it is shared by every instance: consecutive non-hit images never repeat, even
    /// across objects. Because it starts at 0, the first non-hit pick is never image 0.
    /// </summary>
    private static int _lastIndex = 0;
    private readonly System.Collections.Generic.List<int> _indexes = new System.Collections.Generic.List<int>();

	/// <summary>
	/// HOTween animates this property by name, and each set writes the value to the current
	/// renderer's material, so _renderer must be assigned before the first set.
	/// </summary>
	public float Threshold
	{
		get
		{
			return _threshold;
		}
		set
		{
			_threshold = value;
			_renderer.material.SetFloat("_AlphaThreshold", _threshold);
		}
	}

	protected override void Awake()
	{
		base.Awake();

		foreach (var image in _images)
		{
			image.SetActive(false);
		}
	}

	protected override void Update()
	{
		base.Update();

		if (!_isHit)
		{
			// Speed falls by _gravity per second and is clamped at zero, so the object rises,
			// slows and then stays: with _jumpSpeed 100 and _gravity 200 it rises for 0.5 s.
			_jumpSpeed -= _gravity*Time.deltaTime;
			if (_jumpSpeed < 0f)
				_jumpSpeed = 0f;
			Origin.PosY += _jumpSpeed*Time.deltaTime;
		}
	}

	private void StartTween(float scale)
	{
		var image = GetRandomImage();
		image.SetActive(true);

		// The renderer is taken from the chosen image before Threshold is set on the next lines.
		_renderer = image.GetComponent<Renderer>();
		KillTweens();

		// The random scale multiplies both bounds: min 0.5, max 1 and scale 1.02 give a tween from
		// 0.51 to 1.02.
		var min = _minScale * scale;
		var max = _maxScale * scale;
		Threshold = 0f;
		Origin.Scale = new Vector2(min, min);

		HOTween.To(this, _time, new TweenParms().
			NewProp("Threshold", _maxThreshold).
			Ease(_thresholdEase).
			OnComplete(OnCompleted));
		
		HOTween.To(Origin, _time, new TweenParms().
			NewProp("Scale", new Vector2(max, max)).
			Ease(_scaleEase));
	}

	private GameObject GetRandomImage()
	{
		if (_isHit)
		{
			return _images[Random.Range(0, _images.Length)];
		}

		// Builds every index except the last one used. This needs at least two images, otherwise
		// the list can be empty.
		_indexes.Clear();
		for (int i = 0; i < _images.Length; i++)
		{
			if (i != _lastIndex)
			{
				_indexes.Add(i);
			}
		}

		_lastIndex = _indexes[Random.Range(0, _indexes.Count)];
		return _images[_lastIndex];
	}

	private void KillTweens()
	{
		HOTween.Kill(this);
		HOTween.Kill(Origin);
	}

	private void OnCompleted()
	{
		Destroy(TheObject);
	}

	protected override void OnDestroy()
	{
		KillTweens();
		base.OnDestroy();
	}

	public static void CreateSplash(Vector3 pos, float angle, float scale)
	{
		// The integer overload excludes its upper bound, so the offset is -5 to 4 degrees, added
		// to the angle minus 70.
		var randAngle = Random.Range(-5, 5);
		var obj = UGameObject.Instantiate("Effects/BloodSplashAlphaTest", pos, angle - 70 + randAngle);
		scale += Random.Range(-0.05f, 0.05f);
		obj.GetComponent<BloodAlphaTestBehaviour>().StartTween(scale);
	}

	public static void CreateHit(Vector3 pos, float angle)
	{
		var obj = UGameObject.Instantiate("Effects/BloodHitAlphaTest", pos, angle - 70);
		obj.GetComponent<BloodAlphaTestBehaviour>().StartTween(1f + Random.Range(-0.05f, 0.05f));
	}
}
