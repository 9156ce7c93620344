/*
 * Fades a blade sprite in over half a second on Awake; StopAppearAndHide unparents it and fades it
 * out, then detaches its particles and destroys it.
 */
using Holoville.HOTween;
using UnityEngine;

public class BladeAppearBehaviour : BaseActorBehaviour
{
    [SerializeField]
    ParticlesAutoDestroy _autoParticles;

    protected override void Awake()
    {
        base.Awake();
        Sprite.color = new Color(1, 1, 1, 0);
        HOTween.To(Sprite, 0.5f, new TweenParms().NewProp("color", Color.white));
    }

    public void DestroyProperly()
    {
        _autoParticles.StopAndDetach();
        Destroy(TheObject);
    }

    public void StopAppearAndHide()
    {
        Origin.Transform.parent = null;
        HOTween.To(Sprite, 0.5f, new TweenParms().NewProp("color", new Color(1, 1, 1, 0)).OnComplete(DestroyProperly));
    }

    protected override void OnDestroy()
    {
        // Stops any fade still running on the sprite, so its completion callback cannot fire after
        // destruction.
        HOTween.Kill(Sprite);
        base.OnDestroy();
    }
}
