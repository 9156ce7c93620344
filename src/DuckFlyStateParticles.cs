/*
 * Shows the duck's engine flames. DuckFlyParticles keeps two flame sets, a normal one and one for
 * the speed bonus, and switches the current set as speed bonuses begin and end, carrying over
 * whether the flames were on. Each DuckFlyStateParticles owns a left and a right flame and pauses
 * or resumes them based on its active flag and a blink phase. When food is low both sets blink:
 * each visible phase lasts 0.05 to 0.3 s and each hidden phase 0.05 to 0.1 s, timed by an action
 * queue that Update advances.
 */
using System.Collections.Generic;
using UnityEngine;

public class DuckFlyParticles
{
    private readonly DuckFlyStateParticles _flyState;
    private readonly DuckFlyStateParticles _speedState;

    private DuckFlyStateParticles _current;

    public DuckFlyParticles(Transform anchorLeft, Transform anchorRight, GameObject particlesProto, GameObject speedParticlesProto)
    {
        _flyState = new DuckFlyStateParticles(anchorLeft, anchorRight, particlesProto);
        _speedState = new DuckFlyStateParticles(anchorLeft, anchorRight, speedParticlesProto);

        BonusCollection bonuses = GameSession.Instance.Bonuses;
        // These subscriptions are removed in Destroy.
        bonuses.BonusCollectedHanders += OnBonusCollected;
        bonuses.BonusCompletedHandlers += OnBonusCompleted;

        // Starts with the speed set if the speed bonus is already running.
        if (bonuses.IsPresent("speed"))
        {
            _current = _speedState;
        }
        else
        {
            _current = _flyState;
        }
    }

    private void OnBonusCollected(ITimeBonusPolicy bonus)
    {
        if (bonus.Id == "speed")
        {
            if (_current != _speedState)
            {
                // The new set is switched on only if the old one was on; the speed set replays its
                // effects from the start.
                if (_current.IsActive)
                {
                    _speedState.Activate(true);
                }

                _current.Deactivate();
                _current = _speedState;
            }
        }
    }

    private void OnBonusCompleted(ITimeBonusPolicy bonus)
    {
        if (bonus.Id == "speed")
        {
            if (_current != _flyState)
            {
                if (_current.IsActive)
                {
                    // Going back to the normal flames resumes them without a replay.
                    _flyState.Activate(false);
                }

                _current.Deactivate();
                _current = _flyState;
            }

        }
    }

    public void Destroy()
    {
        BonusCollection bonuses = GameSession.Instance.Bonuses;
        bonuses.BonusCollectedHanders -= OnBonusCollected;
        bonuses.BonusCompletedHandlers -= OnBonusCompleted;
    }

    public void Activate()
    {
        _current.Activate(true);
    }

    public void Deactivate()
    {
        _current.Deactivate();
    }

    public void Update()
    {
        var foodPersent = GameSession.Instance.GetFoodPercent();
        // Food counts as low at 31% or less. Both sets get the flag, so a set swapped in later
        // already has the right value.
        var isLow = foodPersent <= 0.31f;
        _flyState.Blinking = isLow;
        _speedState.Blinking = isLow;

        // Only the current set advances its blink timers.
        _current.Update();
    }
}

public class DuckFlyStateParticles
{
    private const float MinBlinkTime = 0.05f;
    private const float MaxBlinkTime = 0.1f;

    private const float MinFireTime = 0.05f;
    private const float MaxFireTime = 0.3f;

    private bool _isActive;

    private bool _blinking;
    /// <summary>
    /// True during a hidden blink phase.
    /// </summary>
    private bool _blinkActive;

    private readonly List<MultiParticlesBehaviour> _stateParticles = new List<MultiParticlesBehaviour>();

    private TimeActionsQueue _actions = new TimeActionsQueue();

    public DuckFlyStateParticles(Transform anchorLeft, Transform anchorRight, GameObject particlesProto)
    {
        var flames = UGameObject.InstantiateInParent(particlesProto, anchorLeft);
        var leftFlames = flames.GetComponent<MultiParticlesBehaviour>();
        _stateParticles.Add(leftFlames);

        flames = UGameObject.InstantiateInParent(particlesProto, anchorRight);
        var rightFlames = flames.GetComponent<MultiParticlesBehaviour>();
        _stateParticles.Add(rightFlames);

        _isActive = false;
    }

    public void Destroy()
    {
    }

    public bool IsActive
    {
        get { return _isActive; }
    }

    public bool Blinking
    {
        // Assigned every frame; only a change acts, so true starts one blink chain and false clears
        // it and shows the flames again.
        set
        {
            if (_blinking == value)
            {
                return;
            }
            _blinking = value;
            if (_blinking)
            {
                EnqueueBlink();
            }
            else
            {
                _blinkActive = false;
                _actions.StopAndClear();
                UpdateState(false);
            }
        }
    }

    private void EnqueueBlink()
    {
        float phaseTime;
        if (!_blinkActive)
        {
            phaseTime = Random.Range(MinFireTime, MaxFireTime);
        }
        else
        {
            phaseTime = Random.Range(MinBlinkTime, MaxBlinkTime);
        }


        // Each phase flips visibility and schedules the next one, so the chain continues until
        // Blinking turns false and the queue is cleared.
        _actions.AddAction(new TimeActionDeferred(phaseTime, () =>
        {
            _blinkActive = !_blinkActive;
            EnqueueBlink();
            UpdateState(false);
        }));
    }

    public void Activate(bool replayAll)
    {
        _isActive = true;
        // Starting in a visible phase shows the flames at once.
        _blinkActive = false;
        UpdateState(replayAll);
    }

    public void Deactivate()
    {
        _isActive = false;
        UpdateState(false);
    }

    public void Update()
    {
        _actions.Update(Time.deltaTime);
    }

    private void UpdateState(bool replayAll)
    {
        // The flames show only when the set is active and not in a hidden blink phase.
        var active = !_blinkActive && _isActive;
        if (active)
        {
            foreach (var child in _stateParticles)
            {
                child.Resume(replayAll);
            }
        }
        else
        {
            foreach (var child in _stateParticles)
            {
                child.Pause();
            }
        }
    }

    
}
