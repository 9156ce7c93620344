/*
 * Keeps one angle changer per body part, all sharing one maximum velocity, and forwards the lock,
 * target-angle, velocity and move calls to each part in the order added. It also keeps each part's
 * GameObject so all parts can be shown or hidden together.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultipartBodyAnimator
{
	private readonly float _maxAngleVelocity;
	private readonly List<AngleByVelocityChanger> _partsVelocityChangers = new List<AngleByVelocityChanger>();
	private readonly List<GameObject> _objects = new List<GameObject>();

	public MultipartBodyAnimator(float maxAngleVelocity)
	{
		_maxAngleVelocity = maxAngleVelocity;
	}

	public void SetActiveObjects(bool active)
	{
		foreach (var item in _objects)
		{
			item.SetActive(active);
		}
	}

	public void AddBodyPart(GameObject obj, float maxAngle)
	{
		// Each part gets its own max angle, so at the same velocity a head and a body can tilt by
		// different amounts.
		_partsVelocityChangers.Add(new AngleByVelocityChanger(new Transform2D(obj),  _maxAngleVelocity, maxAngle));
		_objects.Add(obj);
	}

	public void LockAngle(bool locked)
	{
		foreach (var item in _partsVelocityChangers)
		{
			item.LockAngle(locked);
		}
	}

	public void SetAngleForAll(float angle)
	{
		foreach (var item in _partsVelocityChangers)
		{
			item.DesiredAngle = angle;
		}
	}

	public void Move(float deltaTime)
	{
		foreach(var item in _partsVelocityChangers)
		{
			item.Move(deltaTime);
		}
	}

	public void HorzVelocityChanged(float velocity)
	{
		foreach(var item in _partsVelocityChangers)
		{
			item.HorzVelocityChanged(velocity);
		}
	}
}
