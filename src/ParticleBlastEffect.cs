/*
 * Plays its particle system on Start and destroys the object in Move once the system is no longer
 * alive. Create instantiates any prefab by resource name, places it and activates it.
 */
using UnityEngine;

public class ParticleBlastEffect : BaseActorBehaviour
{
	[SerializeField]
	ParticleSystem _ps;

	protected override void Awake()
	{
		base.Awake();
		// Drawn at the effects depth, like the other blast effects.
		Origin.Depth = Common.DepthEffects;
	}

	protected override void Start()
	{
		base.Start();
		_ps.Play();
	}

	protected override void Move()
	{
		base.Move();
		if (!_ps.IsAlive())
		{
			Destroy(TheObject);
		}
	}

	public static void Create(string prefabName, Vector2 pos)
	{
		// The prefab is loaded by the given name and no component is looked up or returned.
		var effect = (GameObject)Instantiate(Resources.Load(prefabName));
		effect.transform.position = pos;
		effect.SetActive(true);
	}
}
