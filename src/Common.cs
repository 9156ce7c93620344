/*
 * Holds game-wide constants such as screen size, depth layers and wind velocity. SetupEvirounment
 * is a one-time startup that installs the scene transition, popup config, resources, a statistics
 * stub and key options.
 */
using UnityEngine;

public class Common
{
	public const float Epsilon = 0.000000001f;

	public const float ScreenWidth = 768;
	public const float ScreenHeight = 1024; // 768 x 1024

	/// <summary>
	/// Height over width: 1024 / 768 ≈ 1.333.
	/// </summary>
	public const float ScreenAspect = ScreenHeight/ScreenWidth;
	
	public const int GameTweensId = 1;

	public const float DepthBonuses = -20;
	public const float DepthHealthBar = -5;
	public const float DepthBullets = -10;
	public const float DepthEffects = -50;
	public const float DepthRightDead = -100;
	public const float DepthLeftDead = 100;

	public const float DepthPlayer = 0;
	public const float DepthSouls = 10;

	public const float DepthMinStep = 0.1f;
	/// <summary>
	/// 0.01 per monster layer, so 1000 layers span 10 depth units.
	/// </summary>
	public const float MonsterDepthStep = DepthMinStep/10;
	public const int MonsterDepthLayers = 1000;

	public const string FacebookPage = "http://www.facebook.com/pages/Example-Studio/000000000000000";
	public const string TwitterPage = "http://twitter.com/ExampleStudio";
	public const string AndroidDevUrl = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public const string IOSDevUrl = "itms-apps://itunes.apple.com/us/artist/example-studio/id000000000";
	public const string DeveloperURL = "http://studio.example";


	private static bool _initialized;
	private static readonly Vector2 _windVelocity = new Vector2(1000, -600);
	public static Vector2 WindVelocity{get { return _windVelocity; }}

	public static void SetupEvirounment()
	{
		// The static flag turns every later call into a no-op.
		if (_initialized)
		{
			return;
		}
		_initialized = true;

		LevelDirector.Instance.SetTransition(GatesSceneTransition.Create());

		PopupManager.Instance.Configure(new DuckPopupConfig());

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;

		IPlatform platform = IPlatform.Instance;
		DuckResources.Init();

        StatAgent.Init(new StatAgentStub());

		TaskManager.Instance.AddAction(new GameKeyOptions());
	}

	public static bool IsEditor()
	{
		return false;
	}
}
