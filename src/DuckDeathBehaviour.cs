/*
 * Animates the duck's corpse. On creation it plays a blast and a death sound; after 0.2 seconds it
 * starts a ballistic fall. When the corpse drops below the camera, the session's player-died event
 * fires once, because the fall flag is reset at that point.
 */
using UnityEngine;

public class DuckDeathBehaviour : BaseActorBehaviour
{
    public const float StartVel = 1000;
    public const float Gravity = 2000;
    public const float OutsidePadding = 200;

    private bool _fall;
    private float _currentVel = StartVel;

    protected override void Awake()
    {
        base.Awake();

        EffectUtils.MediumBlast(Origin.Pos);

        SoundManager.PlaySound("duck_die");
        ActionsQueue.AddAction(new TimeActionDeferred(0.2f, () =>
        {
	        _fall = true;
        }));
    }

    protected override void Move()
    {
        base.Move();

        if (_fall)
        {
            var isFall = FallStep(ref _currentVel, Origin);
            if (!isFall)
            {
                _fall = false;
                GameSession.Instance.Events.TriggerPlayerDied();
            }
        }
    }

    /// <summary>
    /// Gravity is applied to the velocity first, then the position moves by the new velocity.
    /// Starting at 1000 with a gravity of 2000, the body rises about 250 units over roughly 0.5 s
    /// before it falls. The method returns false once the body is more than 200 below the camera
    /// bottom.
    /// </summary>
    public static bool FallStep(ref float currentVel, Transform2D origin)
    {
        currentVel -= Gravity * Time.deltaTime;
        var pos = origin.Pos;
        pos.y += currentVel * Time.deltaTime;
        origin.Pos = pos;

        if (pos.y < GameCamera.Instance.Bottom - OutsidePadding)
        {
            return false;
        }

        return true;
    }
}
