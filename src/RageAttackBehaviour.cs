/*
 * A rage projectile that rises at a set speed and damages each monster it overlaps once. It
 * removes itself when it is 100 units above the camera top.
 */
using System.Collections.Generic;
using UnityEngine;

public class RageAttackBehaviour : CollidedActorBehaviour
{
	[SerializeField]
	private float _speed;
    private readonly Dictionary<MonsterBehaviour, bool> _damagedMap = new Dictionary<MonsterBehaviour, bool>();

    public override bool OnCollidedWithOther(BaseActorBehaviour other)
    {
        // Returning true lets the duck's collision loop carry on past this actor.
        return true;
    }

    protected override void Move()
    {
        base.Move();

		var collisions = CollidedActorBehaviour.FindIntersections(ColliderRect);
		foreach (var col in collisions)
        {
            var monster = col as MonsterBehaviour;
            if (monster && !_damagedMap.ContainsKey(monster))
            {
                monster.Damage(GameSession.Instance.DuckAttack, Origin.GlobalPos, 0);
                // The monster is recorded so that one staying in the overlap is not damaged again
                // on later frames.
                _damagedMap.Add(monster, true);
            }
        }

        Origin.Pos += new Vector2(0, _speed * Time.deltaTime);

		if(Origin.Pos.y > GameCamera.Instance.Top + 100){
			Destroy(TheObject);
		}

    }
}
