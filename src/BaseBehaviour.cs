using UnityEngine;

/// <summary>
/// Base of the game's behaviours: the 2D transform helper and overridable engine messages.
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
	private Transform2D _origin;

	/// <summary>
	/// Created on first use, so it also works before Awake.
	/// </summary>
	public Transform2D Origin
	{
		get { return _origin ?? (_origin = new Transform2D(gameObject)); }
	}

	public GameObject TheObject
	{
		get { return gameObject; }
	}

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	protected virtual void OnLevelWasLoaded(int level)
	{
	}
}
