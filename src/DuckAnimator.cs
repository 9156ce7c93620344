/*
 * Drives the duck's visuals: Animator clips for attack, eat, jump and fall, the slash trail, the
 * weapon and helmet views, and the horns frame. Start reads the session profile and bonuses to set
 * the initial look, and subscribes to soul and bonus events, which OnDestroy removes. SkinDemon
 * and SkinDuck flip the rage skin. UpdateWeaponView picks which weapon objects show from that flag
 * and the attack bonus.
 */
using System;
using UnityEngine;

public class DuckAnimator : BaseBehaviour
{
	public event Action StartKillHandler;

	private const int MaxSkins = 5;

	[SerializeField] private GameObject _trailPrototype;
	[SerializeField] private tk2dSprite _weaponView;
	[SerializeField] private GameObject _chainSaw;
	[SerializeField] private GameObject _weaponDemonView;
	[SerializeField] private GameObject _weaponDemon2xAttack;
	[SerializeField] private GameObject _weaponPoofEffect;

	[SerializeField] private GameObject[] _helmetParts;
	[SerializeField] private GameObject _helmetPoofEffect;

	[SerializeField] private DuckSkin _skin;

	private GameObject _trailInstance;
	private Animator _anim;

	private bool _rageSkin;

	/// <summary>
	/// Maps an attack upgrade level from 0 to 10 to a weapon sprite suffix. For example, level 3
	/// gives 2, so the frame is weapon_02.
	/// </summary>
	private static readonly int[] SkinsMapping = new[] { 1, 2, 2, 3, 3, 3, 4, 4, 4, 4, 5 };

	protected override void Awake()
	{
		base.Awake();
		_trailPrototype.SetActive(false);
		_anim = GetComponent<Animator>();
	}

	private void HelmetSetActive(bool value)
	{
		foreach (var helmetPart in _helmetParts)
		{
			helmetPart.SetActive(value);
		}
	}

	/// <summary>
	/// Without rage, the attack bonus swaps the normal weapon for the chainsaw. In rage, the demon
	/// weapon always shows and its 2x attack view follows the bonus.
	/// </summary>
	private void UpdateWeaponView()
	{
		var hasAttackBonus = GameSession.Instance.Bonuses.IsPresent("attack");
		if (!_rageSkin)
		{
			_chainSaw.SetActive(hasAttackBonus);
			_weaponView.gameObject.SetActive(!hasAttackBonus);

			_weaponDemonView.SetActive(false);
			_weaponDemon2xAttack.SetActive(false);
		}
		else
		{
			_chainSaw.SetActive(false);
			_weaponView.gameObject.SetActive(false);

			_weaponDemonView.SetActive(true);
			_weaponDemon2xAttack.SetActive(hasAttackBonus);
		}
	}

	protected override void Start()
	{
		base.Start();
		var session = GameSession.Instance;
		var profile = session.Profile;

		PrepareUpgradeView(_weaponView, "weapon_0", profile.UpgradeAttack.UnitValue());

		// The table has to cover the upgrade levels 0 to 10 that PrepareUpgradeView indexes with.
		if (SkinsMapping.Length != 11)
		{
			Log.Waning("Invalid skins mapping!");
		}

		UpdageHornsBySouls();
		UpdateWeaponView();
		HelmetSetActive(session.Bonuses.IsPresent("shield"));

		// These subscriptions are on session-wide objects. OnDestroy removes them so the events
		// stop calling into a destroyed animator.
		session.RageState.OnSoulCatched += UpdageHornsBySouls;
		session.Bonuses.BonusCollectedHanders += OnBonusCollected;
		session.Bonuses.BonusCompletedHandlers += OnBonusCompleted;
	}

	public void SkinDemon()
	{
		_rageSkin = true;
		_skin.SwitchToDemon();
		UpdateWeaponView();
	}

	public void SkinDuck()
	{
		_rageSkin = false;
		_skin.SwitchToDuck();
		// Refreshes the horns, which UpdageHornsBySouls leaves unchanged whenever the rage state
		// reports InRage.
		UpdageHornsBySouls();
		UpdateWeaponView();
	}

	private void OnBonusCollected(ITimeBonusPolicy bonus)
	{
		if (bonus.Id == "attack")
		{
			UpdateWeaponView();
			UGameObject.CloneWithPos(_weaponPoofEffect);
		}
		else if (bonus.Id == "shield")
		{
			HelmetSetActive(true);
			UGameObject.CloneWithPos(_helmetPoofEffect);
		}
	}

	private void OnBonusCompleted(ITimeBonusPolicy bonus)
	{
		if (bonus.Id == "attack")
		{
			UpdateWeaponView();
			UGameObject.CloneWithPos(_weaponPoofEffect);
		}
		else if (bonus.Id == "shield")
		{
			HelmetSetActive(false);
			UGameObject.CloneWithPos(_helmetPoofEffect);
		}
	}

	protected override void OnDestroy()
	{
		var session = GameSession.Instance;
		session.Bonuses.BonusCollectedHanders -= OnBonusCollected;
		session.Bonuses.BonusCompletedHandlers -= OnBonusCompleted;
		session.RageState.OnSoulCatched -= UpdageHornsBySouls;
		base.OnDestroy();
	}

	private void UpdageHornsBySouls()
	{
		var rageState = GameSession.Instance.RageState;
		if (!rageState.InRage)
		{
			// Maps souls to horn frames 1 to 5 while Souls stays within 0 to 67. For example, 0
			// gives horns_01, 33 gives round(2.97) = 3 for horns_03, and 67 gives horns_05.
			var soulsCoef = rageState.Souls/67f;
			var frameNumber = Mathf.RoundToInt(4 * soulsCoef + 1);
			var hornsFrame = "horns_0" + frameNumber;
			_skin.HornsView.SetSprite(hornsFrame);
		}
	}

	private void PrepareUpgradeView(tk2dSprite sprite, string prefix, int unitValue)
	{
		var frame = prefix + SkinsMapping[unitValue].ToString();
		sprite.SetSprite(frame);
	}

	public void Idle()
	{
		TriggerStopSlash();
	}

	public void AttackPrepare()
	{
		TriggerStopSlash();

		_anim.CrossFade("duck_attack_prepare", 0.01f);
	}

	public void AttackSlash()
	{
		Log.Info("!!! attack slash");
		if (GameSession.Instance.Bonuses.IsPresent("attack"))
		{
			SoundManager.PlaySound("chainsaw_attack");
		}
		else
		{
			SoundManager.PlaySoundRandom("duck_scythe_attack", 1, 2);
		}
		_anim.Play("duck_attack_slash");

		// Each slash spawns a fresh trail under the same parent; TriggerStopSlash later releases
		// it.
		_trailInstance = UGameObject.CloneInParent(_trailPrototype);
	}

	private void TriggerStopSlash()
	{
		if (_trailInstance != null)
		{
			// Unparenting leaves the trail where it is in the world instead of following the duck.
			// The field is cleared so the next slash starts a new trail.
			_trailInstance.transform.parent = null;
			_trailInstance = null;
		}
	}

	/// <summary>
	/// Raises StartKillHandler; called by the event at the end of the duck_attack_slash animation.
	/// </summary>
	private void TirggerStartKill()
	{
		if (StartKillHandler != null)
		{
			StartKillHandler();
		}
	}

	public void AttackToIdle()
	{
		_anim.CrossFade("duck_attack_to_idle", 0.1f);
	}

	public void StartJumpToIdle()
	{
		_anim.CrossFade("duck_jump_to_idle", 0.1f);
	}

	public void EatStart()
	{
		_anim.CrossFade("duck_eat_start", 0.01f);
	}

	public void EatEnd()
	{
		_anim.Play("duck_eat_end");
	}

	public void StartFallUp()
	{
		_anim.CrossFade("duck_fall_up_start", 0.1f);
	}

	public void StartFallDown()
	{
		_anim.CrossFade("duck_fall_down_start", 0.1f);
	}
}
