/*
 * Keyboard debugging for the game scene, driven by Update, which its owner must call every frame.
 * Digit keys start level spawners 1 to 10, with 0 mapped to the tenth. Letter keys q to o start
 * single-boss spawners and b starts the bonus test bed; these come from their own dictionary.
 * Other keys trigger cheats through an InputBindingManager. RunCircle reloads "GameScene" and
 * installs the spawner through the level's callback.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameDebugger
{
    private bool _debugSlow;
    /// <summary>
    /// These spawners are built once and reused on every press, whereas the digit bindings build a
    /// new spawner on each press.
    /// </summary>
    private readonly Dictionary<string, BaseMonsterSpawner> _debugCirclesMap = new Dictionary<string, BaseMonsterSpawner>();
    private readonly InputBindingManager _inputMap = new InputBindingManager();

    public GameDebugger()
    {
        // The digit's ToString, such as "1", is the key name given to Input.GetKeyDown.
        _inputMap.BindKeyAction(1.ToString(), () => RunCircle(new CircleSpawner1()));
        _inputMap.BindKeyAction(2.ToString(), () => RunCircle(new CircleSpawner2()));
        _inputMap.BindKeyAction(3.ToString(), () => RunCircle(new CircleSpawner3()));
        _inputMap.BindKeyAction(4.ToString(), () => RunCircle(new CircleSpawner4()));
        _inputMap.BindKeyAction(5.ToString(), () => RunCircle(new CircleSpawner5()));
        _inputMap.BindKeyAction(6.ToString(), () => RunCircle(new CircleSpawner6()));
        _inputMap.BindKeyAction(7.ToString(), () => RunCircle(new CircleSpawner7()));
        _inputMap.BindKeyAction(8.ToString(), () => RunCircle(new CircleSpawner8()));
        _inputMap.BindKeyAction(9.ToString(), () => RunCircle(new CircleSpawner9()));
        _inputMap.BindKeyAction(0.ToString(), () => RunCircle(new CircleSpawner10()));

        _debugCirclesMap["q"] = new DevSingleMonsterSpawner("Characters/Boss01");
        _debugCirclesMap["w"] = new DevSingleMonsterSpawner("Characters/Boss02");
        _debugCirclesMap["e"] = new DevSingleMonsterSpawner("Characters/Boss03");
        _debugCirclesMap["r"] = new DevSingleMonsterSpawner("Characters/Boss04");
        _debugCirclesMap["t"] = new DevSingleMonsterSpawner("Characters/Boss05");
        _debugCirclesMap["y"] = new DevSingleMonsterSpawner("Characters/Boss06");
        _debugCirclesMap["u"] = new DevSingleMonsterSpawner("Characters/Boss07");
        _debugCirclesMap["i"] = new DevSingleMonsterSpawner("Characters/Boss08");
        _debugCirclesMap["o"] = new DevSingleMonsterSpawner("Characters/Boss09");
        _debugCirclesMap["b"] = new BonusesTestBedSpawner();

        // These are plain bindings, so they do nothing while Left Control is held: the manager
        // then runs only its ctrl map, and nothing is bound there.
        _inputMap.BindKeyAction("backspace", () => DebugDuckDamage());
        _inputMap.BindKeyAction("j", () => DebugBlackSoul());
        _inputMap.BindKeyAction("m", () => AddMoney());
        _inputMap.BindKeyAction("a", () => AchievementTest());
        _inputMap.BindKeyAction("k", () => KillDuck());
        _inputMap.BindKeyAction("g", () => GodMode());
        _inputMap.BindKeyAction("f", () => LowFood());
        _inputMap.BindKeyAction("d", () => CriticalFood());
    }

    void CriticalFood()
    {
        GameSession.Instance.DebugCritialFood();
    }

    void LowFood()
    {
        GameSession.Instance.DebugLowFood();
    }

    void GodMode()
    {
        if (DuckBehaviour.Instance)
        {
            DuckBehaviour.Instance.God = true;
        }
    }

    void KillDuck()
    {
        if (DuckBehaviour.Instance)
        {
            DuckBehaviour.Instance.Kill(true);
        }
    }

    void AchievementTest()
    {
        IPlatform.AchivSystem.DebugUnlocked();
    }

    void AddMoney()
    {
        // Adds 1,000,000 to the profile's total money on each press.
        GameSession.Instance.Profile.TotalMoney.Value += 1000000;
        Log.Info("money added");
    }

    void DebugBlackSoul()
    {
        GameSession.Instance.RageState.CatchSoul(100);
    }

    void DebugDuckDamage()
    {
        if (DuckBehaviour.Instance)
        {
            DuckBehaviour.Instance.Damage(1);
        }
    }

    public void Update()
    {
        // Only keys pressed this frame pass the filter, and the break runs just one of them. If
        // several are pressed together, which one runs depends on the dictionary's enumeration
        // order.
        foreach (var key in _debugCirclesMap.Keys.Where(Input.GetKeyDown))
        {
            RunCircle(_debugCirclesMap[key]);
            break;
        }

        // Order per frame: boss keys first, then the hard-coded S, X, PageDown and PageUp checks,
        // then the bound actions.
        DebugKeyActions();
        _inputMap.DoInputActions();
    }

    void RunCircle(BaseMonsterSpawner spawner)
    {
        LevelDirector.Instance.RunLevel("GameScene", () =>
        {
            GameSession.Instance.MonsterSpawner = spawner;
        }, true);
    }

	void DebugKeyActions()
	{
        // S toggles between 0.3 and normal time scale, which slows everything driven by
        // Time.deltaTime.
        if (Input.GetKeyDown(KeyCode.S))
        {
            _debugSlow = !_debugSlow;
            Time.timeScale = _debugSlow ? 0.3f : 1f;
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            GameSession.Instance.DebugImpossibleAttack();
        }

        if (Input.GetKeyDown(KeyCode.PageDown))
        {
            GameSession.Instance.DebugMinSpeed();
        }

        if (Input.GetKeyDown(KeyCode.PageUp))
        {
            GameSession.Instance.DebugMaxSpeed();
        }
	}
}
