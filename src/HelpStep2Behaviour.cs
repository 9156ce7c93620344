/*
 * Starts the duck's eat animation with a 0.1 cross-fade and plays its ending state directly.
 */
using UnityEngine;

public class HelpStep2Behaviour : BaseBehaviour {
    [SerializeField]
    private Animator _duckAnimator;

    private void TriggerStartEat() {
        _duckAnimator.CrossFade("duck_eat_start", 0.1f);
    }

    private void TriggerEndEat() {
        _duckAnimator.Play("duck_eat_end");
    }
}
