using System;
using UnityEngine;

/// <summary>
/// Destroys its object once none of its particle systems (on it or its children) has live
/// particles, and raises ParticlesDestroyed just before.
/// </summary>
public class ParticlesAutoDestroy : BaseBehaviour
{
	public event Action ParticlesDestroyed;

	private ParticleSystem[] _particles;

	protected override void Awake()
	{
		base.Awake();
		_particles = GetComponentsInChildren<ParticleSystem>();
	}

	/// <summary>
	/// Stops emitting and leaves the parent at the current world position, so the owner can be
	/// destroyed while the live particles fade out; the object then removes itself.
	/// </summary>
	public void StopAndDetach()
	{
		Origin.Transform.parent = null;
		foreach (var ps in _particles)
		{
			ps.Stop();
		}
	}

	protected override void Update()
	{
		base.Update();
		foreach (var ps in _particles)
		{
			if (ps.IsAlive())
			{
				return;
			}
		}
		if (ParticlesDestroyed != null)
		{
			ParticlesDestroyed();
		}
		Destroy(TheObject);
	}
}
