/*
 * Monster actor with life, hit feedback and death handling. Awake builds skills, picks a fly
 * range, takes a depth slot from MonsterDepthStack and adds a health bar when life exceeds 1.
 * Damage subtracts life and then either flashes sprites, updates the bar and spawns a blood hit,
 * or calls Kill. Kill drops falling parts and blood when slashed, notifies IMonsterCharms
 * components and spawns souls, then ends in SilentKill, which logs stats, raises
 * MonsterKilledHandlers and destroys the object. OnDestroy returns the depth slot to the pool.
 */
using System;
using System.Collections;
using System.Linq;
using Holoville.HOTween;
using UnityEngine;
using System.Collections.Generic;

public class MonsterBehaviour : CollidedActorBehaviour
{
    [SerializeField] private GameObject[] _monsterParts;
    [SerializeField] private Transform _anchorBlood;
    [SerializeField] private int _skillLevel;
    [SerializeField] private MonsterFlyRange.RangeType _flyRange = MonsterFlyRange.RangeType.Default;
    [SerializeField] private bool _isBoss;
    [SerializeField] private Color _damageBodyColor = Color.red;

    private float _lifespanLeft;
    private HealthBarBehaviour _healthBar;
    private float _currentDepth;
    private EyeBehaviour[] _eyes;
    private MonsterSkills _skills;
    private MonsterFlyRange _monsterFlyRange;
    /// <summary>
    /// Contact cooldown counter: set to 2 on each hero collision and lowered by one in every
    /// LateUpdate.
    /// </summary>
    private int _prevCollidedHero;

    protected List<tk2dSprite> _hitDamageSprites = new List<tk2dSprite>();
    protected int _doDamage = 1;

    public event Action MonsterKilledHandlers;

    protected override void Awake()
    {
        // Skills are built before base.Awake runs; their Life seeds _lifespanLeft below.
        _skills = InitSkills(_skillLevel);

        base.Awake();

        // Bosses always use the Boss range, whatever the serialized _flyRange says.
        if (IsBoss) _monsterFlyRange = MonsterFlyRange.GetRange(MonsterFlyRange.RangeType.Boss);
        else _monsterFlyRange = MonsterFlyRange.GetRange(_flyRange);

        _lifespanLeft = _skills.Life;

        // With life 1, any hit of 1 or more goes straight to Kill, so such monsters get no bar and
        // Damage never reaches it.
        if (_lifespanLeft > 1)
        {
            _healthBar = HealthBarBehaviour.Create(Origin.Transform, Collider);
        }

        if (_monsterParts.Count() < 2)
        {
            Log.Waning("Invalid dead bodies for monster: " + this);
        }

        // Each slot taken here goes back in OnDestroy, so the pool refills as monsters are
        // destroyed.
        _currentDepth = MonsterDepthStack.Alloc();
        Origin.Depth = _currentDepth;
        _eyes = GetComponentsInChildren<EyeBehaviour>();

        if (Sprite)
            _hitDamageSprites.Add(Sprite);
    }

    public int TotalLife
    {
        get
        {
            return _skills.Life;
        }
    }

    public float LifespanLeft
    {
        get
        {
            return _lifespanLeft;
        }
    }

    protected virtual MonsterSkills InitSkills(int skillLevel)
    {
        return _isBoss
            ? new BossSkills(_skillLevel)
            : new MonsterSkills(_skillLevel);
    }

    public Transform AnchorBlood
    {
        get
        {
            return _anchorBlood;
        }
    }

    public MonsterFlyRange MonsterFlyRange
    {
        get
        {
            return _monsterFlyRange;
        }
    }

    public bool IsBoss
    {
        get
        {
            return _isBoss;
        }
    }

    public MonsterSkills Skills
    {
        get
        {
            return _skills;
        }
    }

    protected void AddDamageHitSprites(tk2dSprite[] sprites)
    {
        foreach (var sprite in sprites)
        {
            _hitDamageSprites.Add(sprite);
        }
    }

    public void ActivateEyes(bool value)
    {
        foreach (var eye in _eyes)
        {
            eye.Activate(value);
        }
    }

    public virtual bool IsDangerouse()
    {
        return false;
    }

    public override bool OnCollidedWithOther(BaseActorBehaviour other)
    {
        // Returns false when this contact damaged the duck, and true for any other actor or for a
        // harmless contact.
        var duck = other as DuckBehaviour;
        if (duck)
            return !CollideWithHero(duck);
        return true;
    }

    public virtual bool CollideWithHero(DuckBehaviour duck)
    {
        // Touching on consecutive frames keeps resetting the counter to 2 after LateUpdate lowered
        // it to 1, so a held contact hurts once. After two LateUpdates without contact it reaches
        // 0, and the next touch hurts again.
        var needForceDoDamage = (_prevCollidedHero <= 0);
        _prevCollidedHero = 2;
        if (IsDangerouse() && needForceDoDamage)
        {
            duck.Damage(_doDamage);
            return true;
        }
        return false;
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();
        _prevCollidedHero--;
    }

    public virtual void Damage(int amount, Vector2 point, float hitAngle)
    {
        // Life may go below zero; any result of 0 or less kills. For example, 5 life and a hit of
        // 2 leaves 3, and the bar shows 3 / 5 = 0.6.
        _lifespanLeft -= amount;

        if (_lifespanLeft <= 0)
        {
            Kill(true, hitAngle);
        }
        else
        {
            SoundManager.PlaySoundRandom("monster_damage", 1, 3);
            foreach (var sprite in _hitDamageSprites)
            {
                sprite.color = _damageBodyColor;
                // Killing the previous tween lets a new hit restart the one-second fade from the
                // damage colour back to white.
                HOTween.Kill(sprite);
                HOTween.To(sprite, 1, new TweenParms()
                    .NewProp("color", Color.white)
                    .Ease(EaseType.EaseOutQuad));
            }
            _healthBar.Percents = _lifespanLeft / _skills.Life;

            var pointMod = (Vector3)point;
            // Places the hit effect 0.01 lower on z than the hit point.
            pointMod.z -= .01f;
            BloodAlphaTestBehaviour.CreateHit(pointMod, hitAngle);
        }
    }

	protected virtual void CreateBloodSplash(Vector3 pos, float hitAngle)
	{
		var scale = IsBoss ? 1.2f : 1;
		BloodAlphaTestBehaviour.CreateSplash(pos, hitAngle, scale);
	}

    public virtual void Kill(bool slashed = true, float hitAngle = 0)
    {
        // A non-slashed kill skips the parts, blood splash and death sound, but still notifies
        // charms, spawns souls and runs SilentKill.
        if (slashed)
        {
            foreach (var item in _monsterParts)
            {
                MonsterFallingPartBehaviour.Clone(item, Origin.IsFlipped).StartFalling();
            }

			CreateBloodSplash(_anchorBlood.position, hitAngle);
			SoundManager.PlaySoundRandom("monster_die", 1, 2);
        }

        var components = TheObject.GetComponentsInChildren<IMonsterCharms>();
        if (components != null)
        {
            foreach (var item in components)
            {
                item.OnKilled(slashed, hitAngle);
            }
    	}

        OnKilled();

        SilentKill();
    }

    /// <summary>
    /// Called directly, this skips parts, charms and souls, yet still counts the kill, fires the
    /// event and destroys the object.
    /// </summary>
    public virtual void SilentKill()
    {
        IPlatform.AchivSystem.LogAction("kill");

        if (IsBoss)
        {
            IPlatform.AchivSystem.LogAction("boss_kill");
            StatAgent.Instance.LogEvent("kill_boss_" + Skills.MonsterLevel);
        }
        GameSession.Instance.TotalKills++;
        if (MonsterKilledHandlers != null)
            MonsterKilledHandlers();
        Destroy(TheObject);
    }


    protected virtual void OnKilled()
    {
        // No souls drop while rage is active.
        if (!GameSession.Instance.RageState.InRage)
        {
            var souls = IsBoss ? GameBalance.BossSouls() : GameBalance.MonsterSouls();
            for (var i = 0; i < souls; ++i)
            {
                UGameObject.Instantiate("Items/Soul", AnchorBlood.position, 0);
            }
        }
    }

    protected override void OnDestroy()
    {
        foreach (var sprite in _hitDamageSprites)
        {
            HOTween.Kill(sprite);
        }
        MonsterDepthStack.Free(_currentDepth);
        base.OnDestroy();
    }
}

/// <summary>
/// Fixed pool of draw depths shared by all monsters, so live monsters sit on distinct layers.
/// </summary>
public class MonsterDepthStack
{
    private static Stack<float> _stack;

    /// <summary>
    /// Fills the pool lazily with MonsterDepthLayers values 0, step, 2×step and so on. As a stack,
    /// the largest comes out first: 3 layers with step 0.1 pop as 0.2, 0.1, 0.
    /// </summary>
    private static void EnsureData()
    {
        if (_stack == null)
        {
            _stack = new Stack<float>();

            var depth = 0f;
            for (var i = 0; i < Common.MonsterDepthLayers; ++i)
            {
                _stack.Push(depth);
                depth += Common.MonsterDepthStep;
            }
        }
    }

    public static float Alloc()
    {
        EnsureData();
        // Pop on an empty Stack throws InvalidOperationException, so allocating more slots than
        // layers fails here.
        return _stack.Pop();
    }

    public static void Free(float depth)
    {
        EnsureData();
        // Pushes back without checking for duplicates or for values that did not come from the
        // pool.
        _stack.Push(depth);
    }

    public static void DebugInfo()
    {
        EnsureData();
        Log.Info("===================== MonsterDepthStack =====================");
        Log.Info("stack total size: " + _stack.Count);
        Log.Info("=============================================================");
    }
}
