using UnityEngine;

/// <summary>
/// A set of particle systems (on this object and its children) switched on and off together, as
/// one flame.
/// </summary>
public class MultiParticlesBehaviour : BaseBehaviour
{
	private ParticleSystem[] _particles;

	protected override void Awake()
	{
		base.Awake();
		_particles = GetComponentsInChildren<ParticleSystem>();
	}

	/// <summary>
	/// Stops emission; particles already out live on.
	/// </summary>
	public void Pause()
	{
		foreach (var ps in _particles)
		{
			ps.enableEmission = false;
		}
	}

	/// <summary>
	/// Emits again; replayAll also restarts every system from its beginning.
	/// </summary>
	public void Resume(bool replayAll)
	{
		foreach (var ps in _particles)
		{
			ps.enableEmission = true;
			if (replayAll)
			{
				ps.Stop();
				ps.Play();
			}
		}
	}
}
