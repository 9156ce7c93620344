/*
 * Monster piece thrown off on death. Prepare, called from the static Clone, sets a random spin and
 * a mostly upward launch velocity whose horizontal sign follows the part's side and flip.
 * StartFalling lets Move apply wind, gravity and fading until the piece drops below the camera and
 * is destroyed.
 */
using Holoville.HOTween;
using UnityEngine;

public class MonsterFallingPartBehaviour : BaseActorBehaviour
{
	private const float FlyMinVelocity = 600f;
	private const float FlyMaxVelocity = 400f;
	private const float AlphaSpeed = .7f;

	public enum PartType
	{
		Left = 0,
		Right,
		Middle
	}

	[SerializeField] private PartType _partType;

    private Vector2 _vel;
    private float _rotateVel;
    private bool _falling;
	private tk2dSprite[] _childrenSprites;
	private float _alpha = 1f;
	
    public virtual void Prepare(bool flipped)
    {
        // The int overload of Random.Range gives 50 to 199 degrees per second, with a random sign.
        _rotateVel = Random.Range(50, 200) * MathUtils.RandomSign();

		float side;
		if (_partType == PartType.Left)
		{
			side = -1;
		}
		else if (_partType == PartType.Right)
		{
			side = 1;
		}
		else
		{
			side = MathUtils.RandomRange(.1f);
		}
		
		if (flipped)
		{
			side = -side;
		}
		
		// The direction (side, 4) is normalised, so a Right part gives about (0.24, 0.97), then is
		// scaled by a random speed between 400 and 600.
		_vel = new Vector2(side, 4f);
		_vel = _vel.normalized * Random.Range(FlyMinVelocity, FlyMaxVelocity);
    }

    public PartType Type
    {
        get { return _partType; }
    }
	
	public void StartFalling()
	{
		_falling = true;
	}
	
	protected override void Awake()
	{
		base.Awake();
		_childrenSprites = TheObject.GetComponentsInChildren<tk2dSprite>();
	}

    protected override void Move()
    {
        if (!_falling) return;
        base.Move();

        _vel += Common.WindVelocity * Time.deltaTime;
        // Gravity is 1500 units per second squared; alpha drops 0.7 per second and reaches 0 after
        // about 1.43 seconds.
        _vel.y -= 1500f * Time.deltaTime;
        Origin.Pos += _vel * Time.deltaTime;
        Origin.Angle += _rotateVel * Time.deltaTime;
		
		_alpha -= AlphaSpeed * Time.deltaTime;
		if (_alpha < 0) _alpha = 0;
		var color = new Color(1, 1, 1, _alpha);
		foreach (var child in _childrenSprites)
		{
			child.color = color;
		}

        if (GameCamera.Instance.Bottom > Origin.Pos.y)
        {
            Destroy(TheObject);
        }
    }

    /// <summary>
    /// The instance version clones this object and starts it falling. The static one only prepares
    /// the clone, so its caller must call StartFalling, as MonsterBehaviour.Kill does.
    /// </summary>
    public void Clone(bool flipped)
    {
        Clone(TheObject, flipped).StartFalling();
    }

    public static MonsterFallingPartBehaviour Clone(GameObject prototype, bool flipped)
    {
        var go = UGameObject.CloneWithPos(prototype);
        var result = go.GetComponent<MonsterFallingPartBehaviour>();
        result.Prepare(flipped);
        return result;
    }
}
