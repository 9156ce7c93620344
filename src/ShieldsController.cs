/*
 * Manages a fixed number of shield slots around a center. CreateShield fills a free slot, and
 * Update advances a shared angle and moves each live shield's target onto a circle. Destroyed
 * shields clear their own slot through OnShieldDestroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ShieldsController : IShieldBulletListener
{
	private float _shieldAngle;

	private readonly float _shieldSpeed;
	private readonly float _shieldDistance;

	private readonly List<ShieldBulletBehaviour> _shields = new List<ShieldBulletBehaviour>();

	public ShieldsController(int maxShield, float shieldSpeed, float shieldDistance)
	{
		_shields.AddRange(Enumerable.Repeat<ShieldBulletBehaviour>(null, maxShield));
		_shieldSpeed = shieldSpeed;
		_shieldDistance = shieldDistance;
	}

	public int ShiledFreeIndex()
	{
		for (int i = 0; i < _shields.Count; i++)
		{
			// Unity's Object comparison treats null and destroyed shields alike, so either counts
			// as free. Returns -1 when every slot is taken.
			if (_shields[i] == false)
			{
				return i;
			}
		}
		return -1;
	}

	public void CreateShield(Vector2 globalPos, float depth, UnityEngine.Object proto)
	{
		var cloneBullet = (GameObject) UnityEngine.Object.Instantiate(proto);
		cloneBullet.SetActive(true);

		var shield = cloneBullet.GetComponent<ShieldBulletBehaviour>();
		shield.StartFrom(globalPos, this);
		shield.Origin.Depth = depth;

		_shields[ShiledFreeIndex()] = shield;
	}

	public void OnShieldDestroyed(ShieldBulletBehaviour shield)
	{
		var index = _shields.IndexOf(shield);
		_shields[index] = null;
	}

	public void Update(Vector2 shieldsCenter)
	{
		// Slot i aims at _shieldAngle plus 180 times i, counting empty slots too. x uses sine and
		// y uses cosine, so angle 0 puts a shield _shieldDistance straight above the center and 90
		// puts it to the right.
		_shieldAngle += _shieldSpeed * Time.deltaTime;
		float currentAngle = _shieldAngle;
		foreach (var shield in _shields)
		{
			if (shield)
			{
				var angle = MathUtils.DegToRad(currentAngle);
				var dirOffset = new Vector2(
					_shieldDistance * Mathf.Sin(angle),
					_shieldDistance * Mathf.Cos(angle));
				var destPos = shieldsCenter + dirOffset;

				shield.UpdateDestPos(destPos);
			}
			currentAngle += 180;
		}
	}

	public void KillProperly()
	{
		foreach (var shield in _shields)
		{
			if (shield)
			{
				EffectUtils.MediumBlast(shield.Origin.Pos);
				shield.DestroyBullet();
			}
		}
	}

	public int DeadShieldsAmount()
	{
		int count = 0;
		foreach (var shield in _shields)
		{
			// Null and destroyed entries both count, so a new controller reports maxShield dead
			// shields.
			if (!shield)
			{
				count++;
			}
		}
		return count;
	}
}
