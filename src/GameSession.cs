/*
 * Holds one run's player state behind a lazily created singleton: lives, attack, food, speed,
 * distance, fly time, bonuses and rage. Upgrade values are read from the profile once, in the
 * constructor. UpdatePlayerTimeStates runs each frame: it drains food, feeds the food fraction
 * into the speed model, adds to distance and logs distance achievements. OnPlayerStarted and
 * OnPlayerKilled switch the dead flag, and ComputePlayerSpeed reads that flag to pick the desired
 * speed.
 */
using UnityEngine;

public class GameSession {

    private static GameSession _instance;
    private readonly DuckSpeed _duckSpeed = new DuckSpeed();

    public BaseMonsterSpawner _monsterSpawner;
    private readonly PlayerProfile _profile = new PlayerProfile();
    private readonly GameEvents _events = new GameEvents();
    private readonly BonusCollection _bonuses = new BonusCollection();

    public float FlyTime;
    public float Distance;
    public int TotalKills;
    
    /// <summary>
    /// Starts as dead, so ComputePlayerSpeed asks for speed 0 until OnPlayerStarted runs.
    /// </summary>
    private bool _isPlayerDead = true;

    private int _duckAttack;
    private readonly int _totalLifes;
    private int _lifesLeft;
    private float _duckCurrentFood;

    RageState _rageState = new RageState();
    private readonly float _foodSpeed;
    private float _lastTrackMeters;

    public GameSession()
    {
        Log.Info("==== creating new session ===");
        _monsterSpawner = new CircleSpawner1();
        _totalLifes = (int) _profile.UpgradeLife.ComputeValue();
        _duckAttack = (int) _profile.UpgradeAttack.ComputeValue();
        _foodSpeed = _profile.UpgradeFoodSpeed.ComputeValue();
        GameBalance.DebugInfo();
    }

    public PlayerProfile Profile
    {
        get { return _profile; }
    }

    public RageState RageState
    {
        get { return _rageState; }
    }

    public BonusCollection Bonuses
    {
        get { return _bonuses; }
    }

    public void AddFoodPortion() {
        // Food stays between 0 and DuckTotalFood, so extra portions past a full stomach are lost.
        _duckCurrentFood = Mathf.Clamp(_duckCurrentFood + GameBalance.PotFoodPortion, 0, GameBalance.DuckTotalFood);
    }

    public float GetFoodPercent() {
        return _duckCurrentFood/GameBalance.DuckTotalFood;
    }

    public GameEvents Events
    {
        get { return _events; }
    }

    public int DuckAttack
    {
        get
        {
            int att = _duckAttack;
            // The attack bonus doubles the upgraded value, so 5 becomes 10; DuckBaseAttack leaves
            // the bonus out.
            if (_bonuses.IsPresent("attack"))
            {
                att = att*2;
            }

            return att;
        }
    }

    public int DuckBaseAttack
    {
        get { return _duckAttack; }
    }

    public float DuckSpeed
    {
        get
        {
            return _duckSpeed.CurrentSpeed;
        }
    }

    public void ApplySpeedMultiplier(float value) {
        // The multiplier is stored before the desired speed is recomputed, and a dead player still
        // gets 0.
        _duckSpeed.Multiplier = value;
        ComputePlayerSpeed();
    }

    public int TotalLifes
    {
        get { return _totalLifes; }
    }

    public int LifesLeft
    {
        get { return _lifesLeft; }
        set
        {
            // The event fires on every assignment, even when the value is unchanged.
            _lifesLeft = value;
            _events.TriggerLifeUpdated();
        }
    }

    public static GameSession Instance
    {
        get
        {
            // NewSession replaces this instance, so code holding the old one keeps its stale
            // state.
            return _instance ?? (_instance = new GameSession());
        }
    }

    public static void NewSession()
    {
        _instance = new GameSession();
    }

    public BaseMonsterSpawner MonsterSpawner
    {
        get { return _monsterSpawner; }
        set
        {
            _monsterSpawner = value;
            _events.TriggerHellCircleChanged();
        }
    }

    public void ShowStats()
    {
        Log.Info("========== GAME OVER ==========");
        Log.Info("total kills: " + TotalKills);
        Log.Info("========== GAME OVER ==========");

    }

   
    /// <summary>
    /// Per frame. Distance and food use scaled time, while FlyTime uses unscaled time and stops
    /// while the game is paused.
    /// </summary>
    public void UpdatePlayerTimeStates()
    {
        _duckSpeed.Update(GetFoodPercent());
        // Distance adds speed times scaled frame time, so it slows with the time scale, unlike
        // FlyTime.
        Distance += _duckSpeed.CurrentSpeed*Time.deltaTime;
        if (!TimeManager.Instance.IsPaused())
        {
            FlyTime += Time.unscaledDeltaTime;
        }
        
        // Food drains at _foodSpeed per scaled second, and the floor at 0 keeps GetFoodPercent
        // from going negative.
        _duckCurrentFood -= _foodSpeed * Time.deltaTime;
        if (_duckCurrentFood < 0)
        {
            _duckCurrentFood = 0;
        }
        _bonuses.UpdateTime();
        _rageState.Update();
		
		var meters = GameBalance.UnitsToMeters(Distance);
		// The remainder carries over: with _lastTrackMeters at 20 and meters at 47, portion is 2,
		// "fly_10" is logged twice and the mark moves to 40.
		if (_lastTrackMeters+10 <= meters) {
			var portion = (int)((meters-_lastTrackMeters)/10);
			for(int i=0;i<portion;++i)
            	IPlatform.AchivSystem.LogAction("fly_10");
			_lastTrackMeters += 10*portion;
		}
    }

    public void OnPlayerStarted()
    {
        // The flag has to be cleared before ComputePlayerSpeed, or it would set the desired speed
        // to 0.
        _isPlayerDead = false;
        // The LifesLeft setter is used here so the life-updated event fires.
        LifesLeft = _totalLifes;
        ComputePlayerSpeed();
        // Food starts each run full.
        _duckCurrentFood = GameBalance.DuckTotalFood;
    }

    private void ComputePlayerSpeed()
    {
        if (_isPlayerDead)
        {
            _duckSpeed.SetDesiredSpeed(0f);
        }
        else
        {
            _duckSpeed.SetDesiredSpeed(_profile.UpgradeSpeed.ComputeValue());
        }
    }

    public void DropSpeed() {
        _duckSpeed.SetDesiredSpeed(0f);
    }

    public void ForceMaxSpeed() {
        _duckSpeed.SetDesiredSpeed(_profile.UpgradeSpeed.ComputeValue(), true);
    }

    public void OnPlayerKilled()
    {
        // The flag is set first so ComputePlayerSpeed brings the desired speed down to 0.
        _isPlayerDead = true;
        ComputePlayerSpeed();
        ShowStats();
        RageState.OnKilled();
        IPlatform.AchivSystem.LogAction("die");
    }


    public void DebugImpossibleAttack() {
       // These debug helpers overwrite state directly and skip upgrades, clamps and events.
       _duckAttack = 1000;
    }

    public void DebugMinSpeed() {
        _duckSpeed.SetDesiredSpeed(GameBalance.MinDuckSpeed);
    }

    public void DebugMaxSpeed() {
        _duckSpeed.SetDesiredSpeed(GameBalance.MaxDuckSpeed);
    }

    public void DebugLowFood() {
        _duckCurrentFood = 0;
    }
    
    public void DebugCritialFood() {
        _duckCurrentFood = 31;
    }
}
