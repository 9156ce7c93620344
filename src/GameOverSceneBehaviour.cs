/*
 * Runs the game-over screen. It converts the session's distance into gold and stores the new total
 * in the profile at once, then replays the result for show. After 2.5 s the time, distance and
 * kills fields appear one after another. A money counter then tweens from the old total to the new
 * one while a looping sound plays. When the counter finishes, a gold effect appears and a
 * rate-the-game prompt is tried half a second later. Start also triggers menu music, a banner, an
 * interstitial, dev stats and event logging.
 */
using System;
using Holoville.HOTween;
using UnityEngine;

public class GameOverSceneBehaviour : BaseUIBehaviour
{
    private const float MinTimeGoldCounter = 1f;
    private const float MaxTimeGoldCounter = 3f;

    [SerializeField]
    private tk2dTextMesh _fieldDistance;
    [SerializeField]
    private tk2dTextMesh _fieldMoney;
    [SerializeField]
    private tk2dTextMesh _fieldKills;
    [SerializeField]
    private tk2dTextMesh _fieldTime;
    [SerializeField]
    private GameObject _addGoldEffect;
    [SerializeField]
    private GameObject _showLabelEffect;

    private DisplayMoney _displayMoney;
    private AudioSource _counterVoice;

    protected override void Start()
    {
        base.Start();

        var session = GameSession.Instance;
        // If MetersToGold returns 40 for the run's meters, the platform factor of 2.5 gives 100
        // gold.
        var metersGold = GameBalance.MetersToGold(GameBalance.UnitsToMeters(session.Distance)) * IPlatform.Instance.MetersToGoldFactor();
        var prevGold = session.Profile.TotalMoney.Value;
        // The fractional part is dropped here. The profile is updated before any animation, so
        // leaving the scene early loses no gold.
        var currGold = (int)(session.Profile.TotalMoney.Value + metersGold);
        session.Profile.TotalMoney.Value = currGold;

        _fieldDistance.text = string.Empty;
        _fieldKills.text = string.Empty;
        _fieldTime.text = string.Empty;
        // The counter starts at the previous total and is tweened up to currGold later.
        _displayMoney = new DisplayMoney(_fieldMoney) { Value = prevGold };
        
        var maxMetersGold = GameBalance.MaxPotencialGoldPerDistance() * IPlatform.Instance.MetersToGoldFactor();
        // Counter duration grows with the share of the maximum possible distance gold earned: none
        // gives 1 s, half gives 2 s, and anything at or above the maximum is clamped to 3 s.
        var counterTime = Mathf.Lerp(MinTimeGoldCounter, MaxTimeGoldCounter, Mathf.Clamp01(metersGold / maxMetersGold));

        CallLater(2.5f, () =>
        {
            EnqueueCall(0.7f, () => ShowField(_fieldTime, UDate.TimeFormat(session.FlyTime)));
            EnqueueCall(0.7f, () => ShowField(_fieldDistance, Convert.ToString(GameBalance.UnitsToMeters(session.Distance)) + "m"));
            EnqueueCall(0.7f, () => ShowField(_fieldKills, Convert.ToString(session.TotalKills)));
            EnqueueCall(1f, () =>
            {
                _counterVoice = SoundManager.PlayLoop("gold_collect");
                HOTween.To(_displayMoney, counterTime, new TweenParms()
                    .Prop("Value", currGold)
                    .Ease(EaseType.EaseOutQuad)
                    .OnComplete(() =>
                    {
                        // Checks that the loop is still held before stopping it, since OnDestroy
                        // may also stop it and clear the field.
                        if (_counterVoice)
                        {
                            SoundManager.PlaySound("gold_buy");
                            SoundManager.StopLoop(_counterVoice);
                            _counterVoice = null;
                        }
                        UGameObject.CloneWithPos(_addGoldEffect);
                        CallLater(0.5f, () =>
                        {
                            RateGamePopup.TryToShow();
                        });
                    }));
            });
        });
        
        MusicManager.Instance.PlayMenuMusic();
        CommonAdsManager.Instance.ShowBanner();
        InterstitialAdManager.ShowAd(false, false);
        IPlatform.AchivSystem.ShowDevStats();
        MoneySceneBehaviour.OnGameStarted();
        StatAgent.Instance.LogEvent("game_over");
    }

    private void ShowField(tk2dTextMesh field, string text)
    {
        SoundManager.PlaySound("show_counter");
        field.text = text;
        var pos = field.transform.position;
        // The label effect is spawned one unit lower in z than the text it accompanies.
        pos.z--;
        UGameObject.Instantiate(_showLabelEffect, pos);
    }

    protected override void OnDestroy()
    {
        if (_counterVoice)
        {
            SoundManager.StopLoop(_counterVoice);
            _counterVoice = null;
        }
        // Stops the counter tween so it no longer writes into the text mesh after the scene object
        // is destroyed.
        HOTween.Kill(_displayMoney);
        base.OnDestroy();
    }

    private void OnClickPlay()
    {
        LevelDirector.Instance.RunLevel("UpgradesScene");
    }

    private void OnClickMenu()
    {
        LevelDirector.Instance.RunLevel("StartMenuScene");
    }

    public class DisplayMoney
    {
        private readonly tk2dTextMesh _field;
        private int _value;
        public DisplayMoney(tk2dTextMesh field)
        {
            _field = field;
        }

        /// <summary>
        /// This is the tween's target property: each assignment also rewrites the text, so the
        /// displayed figure follows every tweened step.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _field.text = Convert.ToString(_value);
            }
        }
    }
}
