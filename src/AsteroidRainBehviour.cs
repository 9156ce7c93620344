/*
 * Runs a timed asteroid-rain event. Start anchors the light overlay to the tk2d camera, starts a
 * camera quake and a looping quake sound, and queues in order a light fade-in, a randomly timed
 * asteroid spawner and a light fade-out. Update advances that queue each frame. The fade-out's
 * callback destroys the object, swaps the quake for a short blast quake and calls the handler
 * given to Create, and OnDestroy stops the sound and the light's tweens.
 */
using System;
using UnityEngine;

public class AsteroidRainBehviour : BaseBehaviour
{
	[SerializeField] private GameObject _asteroidProto;
	[SerializeField] private tk2dSprite _light;
	[SerializeField] private float _lightTime;
	[SerializeField] private int _minAsteroids;
	[SerializeField] private int _maxAsteroids;
	[SerializeField] private float _minInterval;
	[SerializeField] private float _maxInterval;
	[SerializeField] private float _paddings;
	[SerializeField] private float _quakeOffset;

	private CameraEarthQuake _quake;
	private Action _onCompleted;
	private AudioSource _quakeSound;

	private readonly TimeActionsQueue _actionsQueue = new TimeActionsQueue();

	protected override void Start()
	{
		base.Start();

		tk2dCamera camera = FindObjectsOfType<tk2dCamera>()[0];
		tk2dCameraAnchor[] anchors = _light.gameObject.GetComponentsInChildren<tk2dCameraAnchor>();
		foreach (tk2dCameraAnchor anchor in anchors)
		{
			anchor.AnchorCamera = camera.GetComponent<Camera>();
		}

		// Transparent white, which is also the target of the final fade-out.
		Color clearColor = new Color(1, 1, 1, 0);
		_light.color = clearColor;

		_quake = new CameraEarthQuake(_quakeOffset);
		GameCamera.Instance.StartQuake(_quake);

		_actionsQueue.AddAction(new HOTweenAction(
			_light, 
			_lightTime,
			new Holoville.HOTween.TweenParms().NewProp("color", Color.white).Ease(Holoville.HOTween.EaseType.Linear)));

		// Integer Random.Range excludes the maximum, so min 3 and max 6 give 3, 4 or 5 asteroids.
		int asteroids = UnityEngine.Random.Range(_minAsteroids, _maxAsteroids);
		_actionsQueue.AddAction(new TimeActionRandomInterval(() =>
		{
			float x = UnityEngine.Random.Range(_paddings, Common.ScreenWidth - _paddings);
			UGameObject.Instantiate(_asteroidProto, new Vector3(x, GameCamera.Instance.Top, -10), 0);
		}, _minInterval, _maxInterval, asteroids));

		_actionsQueue.AddAction(new HOTweenAction(
			_light,
			_lightTime,
			new Holoville.HOTween.TweenParms().NewProp("color", clearColor).Ease(Holoville.HOTween.EaseType.Linear),
			() =>
			{
				Destroy(TheObject);
				_quake.Active = false;
				GameCamera.Instance.StartQuake(new CameraBlastQuake(_quakeOffset, 0.3f));
				_onCompleted();
			}));

		_quakeSound = SoundManager.PlayLoop("earth_quake");
	}

	protected override void Update()
	{
		base.Update();
		_actionsQueue.Update(Time.deltaTime);
	}

	protected override void OnDestroy()
	{
		if (_quakeSound)
		{
			SoundManager.StopLoop(_quakeSound);
		}
		Holoville.HOTween.HOTween.Kill(_light);
		base.OnDestroy();
	}

	public static void Create(Action onCompleted)
	{
		// Start runs after this assignment, so the handler is set before the fade-out can call it.
		UGameObject.Instantiate("Effects/AsteroidRain").GetComponent<AsteroidRainBehviour>()._onCompleted = onCompleted;
	}
}
