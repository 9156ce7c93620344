/*
 * Health bar that follows a monster. Create instantiates the prefab above the parent's collider,
 * and setting Percents clips the bar, shows it and restarts a fade timer. Update keeps the bar
 * level at the parent's position plus the stored offset. MonsterDefaultFlyPolicy, also here,
 * returns every input unchanged.
 */
using Holoville.HOTween;
using UnityEngine;

public class HealthBarBehaviour : BaseBehaviour
{
    private const float TopOffset = 40;
    [SerializeField] private tk2dSprite _back;
    [SerializeField] private tk2dClippedSprite _bar;
    [SerializeField] private float _paddings;

    private float _offset;
    private Transform _parent;
    private readonly TimeActions _actions = new TimeActions();

    protected override void Awake()
    {
        base.Awake();
        // Starts transparent, so the bar is unseen until the first Percents assignment.
        Alpha = 0;
        Origin.Depth = Common.DepthHealthBar;
    }

    public float Percents
    {
        set
        {
            TheObject.SetActive(true);
            // Maps 0..1 into the span between the two paddings; with _paddings 0.1 and value 0.6
            // the clip edge is 0.8 × 0.6 + 0.1 = 0.58.
            var fraction = ((1 - _paddings * 2) * value) + _paddings;
            _bar.clipTopRight = new Vector2(fraction, 1);

            // Killing a running fade and clearing the pending timer means each new hit keeps the
            // bar fully visible for another second before the half-second fade begins.
            HOTween.Kill(this);
            Alpha = 1;
            _actions.Clear();
            _actions.AddAction(new TimeActionDeferred(1, () =>
            {
                HOTween.To(this, .5f, new TweenParms()
                .NewProp("Alpha", 0)
                .Ease(EaseType.Linear));
            }));
        }
    }

    public float Alpha
    {
        get
        {
            return _back.color.a;
        }
        set
        {
            _back.color = new Color(1, 1, 1, value);
            _bar.color = new Color(1, 1, 1, value);
        }
    }

    protected override void Update()
    {
        base.Update();
        _actions.Update();

        var pos = _parent.position;
        pos.y += _offset;
        // A zero global angle keeps the bar level even while the parent rotates.
        Origin.GlobalAngle = 0;
        Origin.GlobalPos = pos;
    }

    protected override void OnDestroy()
    {
        HOTween.Kill(this);
        base.OnDestroy();
    }

    public static HealthBarBehaviour Create(Transform parent, BoxCollider2D collider)
    {
        var go = UGameObject.Instantiate("Characters/Elements/HealthBar");
        var res = go.GetComponent<HealthBarBehaviour>();
        // Top edge of the collider plus 40; a collider with offset y 10 and height 100 gives 10 +
        // 50 + 40 = 100 above the parent.
        res._offset = collider.offset.y + (collider.size.y / 2) + TopOffset;
        res._parent = parent;
        res.Origin.Transform.parent = parent;
        return res;
    }
}

/// <summary>
/// MonsterSplineFly falls back to this pass-through policy when it is given none.
/// </summary>
public class MonsterDefaultFlyPolicy : IMonsterFlyPolicy
{
    public Vector2 ComputeNextPos(Vector2 defaultPos)
    {
        return defaultPos;
    }

    public float ComputeNextSpeed(float defaultSpeed)
    {
        return defaultSpeed;
    }

    public void OnNextPosComputed()
    {
    }

    public Vector2 CorrectPos(Vector2 computedPos)
    {
        return computedPos;
    }
}
