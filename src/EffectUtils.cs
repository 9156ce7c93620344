/*
 * Static helpers that spawn effect prefabs at a position or under a parent. Most of them set z to
 * -10, or to Common.DepthEffects for the medium blast, before instantiating. BladeAppear and
 * ResurrectionRays return the spawned component so callers can drive it.
 */
using UnityEngine;

public static class EffectUtils
{
	public static void Shoot(Vector3 pos, float angle = 0)
	{
		pos.z = -10;
		UGameObject.Instantiate("Effects/ShootEffect2", pos, angle);
	}

	public static void Shoot(Transform t)
	{
		var pos = t.position;
		// Adding 180 turns the effect half a turn from the direction of the transform's up vector.
		var angle = MathUtils.DirToAngle(t.up) + 180;
		Shoot(pos, angle);
	}

	public static void MetalHit(Vector2 pos)
	{
		var objPos = (Vector3)pos;
		objPos.z = -10;
		UGameObject.Instantiate("Effects/MetalHitEffect", objPos, 0);
	}

	public static void AppearShield(Transform parent)
	{
		var obj = UGameObject.InstantiateAsset("Effects/AppearShieldEffect");
        var trans = obj.transform;

		// The parent is set first and the world position is then set to the parent's position with
		// z -10, so the shield follows its parent from there on.
		trans.parent = parent;
		var targetPos = parent.position;
		targetPos.z = -10;
		trans.position = targetPos;
		obj.SetActive(true);
	}

    public static void AppearEffect(Vector2 pos)
    {
        // Uses the same prefab as AppearShield, but leaves it unparented at a fixed point.
        var obj = UGameObject.InstantiateAsset("Effects/AppearShieldEffect");
        var targetPos = (Vector3)pos;
        targetPos.z = -10;
        obj.transform.position = targetPos;
        obj.SetActive(true);
    }

	public static void MediumBlast(Vector2 pos)
	{
		var objPos = (Vector3)pos;
		objPos.z = Common.DepthEffects;
		UGameObject.Instantiate("Effects/MediumBlast", objPos, 0);
	}

	public static BladeAppearBehaviour BladeAppear(Transform parent)
	{
		var obj = UGameObject.Instantiate("Effects/EffectBladeAppear");
		var result = obj.GetComponent<BladeAppearBehaviour>();
		var trans = obj.transform;

		trans.parent = parent;
		// A zero local position puts the blade on its parent's origin; the object is activated
		// only after it is placed.
		trans.localPosition = Vector3.zero;
		obj.SetActive(true);

		return result;
	}

	public static void SlowEffect(Vector2 pos)
	{
		UGameObject.Instantiate("Effects/SlowEffect", pos, 0);
	}

	public static ResurrectionRaysBehaviour ResurrectionRays()
	{
		var obj = UGameObject.Instantiate("Effects/ResurrectionEffect");
		return obj.GetComponent<ResurrectionRaysBehaviour>();
	}
}
