/*
 * Create loads a particle trail, attaches it to a Transform2D, rotates it to the given angle and
 * centres it on the parent. StopSpreding moves it under another transform and stops emission, and
 * Move destroys it once the particle system is no longer alive.
 */
using UnityEngine;

public class BloodTrailBehaviour : BaseActorBehaviour
{
	[SerializeField]
	private ParticleSystem _ps;

	public static BloodTrailBehaviour Create(float angle, Transform2D parent)
	{
		var obj = (GameObject)Instantiate(Resources.Load("Effects/BloodTrail"));
		var component = obj.GetComponent<BloodTrailBehaviour>();
        parent.AddChild(obj);

		obj.transform.eulerAngles = new Vector3(0, 0, angle);
		obj.transform.localPosition = new Vector3();
		obj.SetActive(true);
		return component;
	}

	protected override void Move()
	{
		base.Move();

		if (!_ps.IsAlive())
		{
			Destroy(TheObject);
		}
	}

	public void StopSpreding(Transform parent)
	{
		Origin.Transform.parent = parent;
		// Stopping ends emission, but the object lives on in Move until the remaining particles
		// are gone.
		_ps.Stop();
	}
}
