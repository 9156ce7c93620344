/*
 * Base for projectiles that hurt the duck. When a collision with a DuckBehaviour is reported, it
 * plays a sound, applies _damage, spawns a hit effect and destroys itself. Subclasses add the
 * movement and call DestroyBullet once they leave the screen.
 */
using UnityEngine;

public class BulletBehaviour : CollidedActorBehaviour
{
	[SerializeField] private GameObject _hitEffectProto;
	[SerializeField] private ParticlesAutoDestroy _autoParticles;

	[SerializeField]
	private int _damage = 1;

	protected override void Awake()
	{
		base.Awake();

		Origin.Depth = Common.DepthBullets;
	}

	public int Damage { get { return _damage; } }

	public override bool OnCollidedWithOther(BaseActorBehaviour other)
	{
		var duck = other as DuckBehaviour;
		if (duck != null)
		{
			SoundManager.PlaySound("bullet_blast");
			duck.Damage(_damage);
			HitBlowUp();
			return false;
		}
		return true;
	}

	protected virtual void HitBlowUp()
	{
		// Falls back to the resource prefab when none is set in the inspector. The loaded prefab
		// stays in the field, so later hits skip the load.
		if (_hitEffectProto == null)
		{
			_hitEffectProto = Resources.Load<GameObject>("Effects/BulletHitEffect");
		}
		var effectPos = (Vector3)Origin.Pos;
		effectPos.z = Common.DepthEffects;
		
		var instanceEffect = (GameObject)Instantiate(_hitEffectProto, effectPos, Quaternion.identity);
		instanceEffect.SetActive(true);

		DestroyBullet();
	}

	public void DestroyBullet()
	{
		if (_autoParticles)
		{
			_autoParticles.StopAndDetach();
		}
		Destroy(TheObject);
	}

}
