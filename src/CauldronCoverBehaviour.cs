/*
 * Animates a cauldron lid flying off. StartFly replaces this object with a clone at the same
 * position and opens the clone. The clone then spins, falls under _gravity each frame, and removes
 * itself and its smoke once it drops below y = -1024.
 */
using UnityEngine;

public class CauldronCoverBehaviour : BaseBehaviour
{
	[SerializeField]
	private Vector2 _direction;

	[SerializeField]
	private float _speed;

	[SerializeField]
	private float _gravity;

	[SerializeField]
	private float _rotation;

	[SerializeField]
	private GameObject _smoke;
	
	private bool _flying;
	private Vector2 _velocity;

	private ParticlesAutoDestroy _autoParticles;

	public void StartFly()
	{
		SoundManager.PlaySound("cauldron_open");
		UGameObject.CloneWithPos(TheObject).GetComponent<CauldronCoverBehaviour>().Open();
		Destroy(TheObject);
	}

	private void Open()
	{
		_flying = true;
		// A zero _direction normalizes to zero, so the lid starts at rest and only falls.
		_velocity = _direction.normalized*_speed;
		_smoke.SetActive(true);

		_autoParticles = _smoke.GetComponent<ParticlesAutoDestroy>();
	}

	protected override void Update ()
	{
		base.Update();

		if (_flying)
		{
			Origin.Angle += _rotation*Time.deltaTime;

			_velocity.y -= _gravity*Time.deltaTime;
			Origin.Pos += _velocity*Time.deltaTime;

			if (Origin.PosY <= -1024f)
			{
				_autoParticles.StopAndDetach();
				Destroy(TheObject);
			}
		}
	}
}
