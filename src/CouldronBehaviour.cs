/*
 * Scrolls the cauldron down at the duck speed. Open starts its particles and lid, and the cauldron
 * is destroyed once those particles report they are destroyed.
 */
using UnityEngine;

public class CouldronBehaviour : BaseBehaviour
{
	[SerializeField] private GameObject _particles;
	[SerializeField] private CauldronCoverBehaviour _cover;

	public void Open()
	{
		_particles.SetActive(true);
		_particles.GetComponent<ParticlesAutoDestroy>().ParticlesDestroyed += () => Destroy(TheObject);

		_cover.StartFly();
	}

	protected override void Update()
	{
		base.Update();
		Origin.PosY -= GameSession.Instance.DuckSpeed*Time.deltaTime;
	}
}
