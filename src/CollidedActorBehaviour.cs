/*
 * Keeps a static registry of collidable actors: each is added in Awake and removed in OnDestroy.
 * Lookups run over this registry: first match by predicate, reverse iteration, and overlap tests
 * against each actor's collider rectangle. That rectangle is recomputed from the BoxCollider2D and
 * Origin on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class CollidedActorBehaviour : BaseActorBehaviour
{
	private BoxCollider2D _collider;

	private static readonly List<CollidedActorBehaviour> AllCollidedActors = new List<CollidedActorBehaviour>();
	private static readonly List<CollidedActorBehaviour> SearchResult = new List<CollidedActorBehaviour>();

	protected override void Awake()
	{
		base.Awake();

		_collider = GetComponent<BoxCollider2D>();
		if (!_collider)
		{
			Log.Info("_collider == null");
		}
		
		AllCollidedActors.Add(this);
	}

	public BoxCollider2D Collider { get { return _collider; } }

	public static CollidedActorBehaviour FindActor(Predicate<CollidedActorBehaviour> predicate)
	{
		// Returns the earliest registered match, or null when none matches.
		return AllCollidedActors.FirstOrDefault(actor => predicate(actor));
	}

	public static void Iterate(Action<CollidedActorBehaviour> iterator)
	{
		//iterate reversed to allow remove current
		for (int i = AllCollidedActors.Count-1; i >= 0; i--)
		{
			iterator(AllCollidedActors[i]);
		}
	}


	public static List<CollidedActorBehaviour> FindIntersections(Rect other)
	{
		// SearchResult is shared, so the returned list is cleared and refilled by the next call;
		// copy it before calling again.
		SearchResult.Clear();
		foreach (var actor in AllCollidedActors)
		{
			if (actor.ColliderRect.Overlaps(other))
			{
				SearchResult.Add(actor);
			}
		}
		return SearchResult;
	}

	public Rect ColliderRect
	{
		get { return URect.ComputeColliderRect(_collider, Origin); }
	}

	public abstract bool OnCollidedWithOther(BaseActorBehaviour other);

	protected override void DrawDebugInfo()
	{
		base.DrawDebugInfo();

		DebugDraw.DrawRect(ColliderRect);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		AllCollidedActors.Remove(this);
	}
}
