/*
 * Spawns bullet prefabs by resource path. Coin and lava bullets are aimed through
 * GravityBulletBehaviour after they are instantiated.
 */
using UnityEngine;
using System;

public static class BulletsFactory
{
	public static void CreateCoin(Vector2 pos, float directionAngle)
	{
		var clone = UGameObject.Instantiate("Bullets/BulletCoin");
		var bullet = clone.GetComponent<GravityBulletBehaviour>();
		bullet.Origin.Pos = pos;
		bullet.SetDirectionAngle(directionAngle);
	}

	public static void CreateBulletLava(Transform anchor, float addAngle = 0)
	{
		var clone = UGameObject.Instantiate("Bullets/BulletLava", anchor.position, 0f);
		var bullet = clone.GetComponent<GravityBulletBehaviour>();
		
		bullet.SetDirectionAngle(MathUtils.DirToAngle(anchor.up) + addAngle);

		// Integer Random.Range excludes the upper bound, so frame is 1 to 3, giving sprite names
		// shot05_01 to shot05_03.
		int frame = UnityEngine.Random.Range(1, 4);
		bullet.Sprite.SetSprite( "shot05_0" + frame);
	}
	
	public static void CreateBlade(Transform anchor)
	{
		var clone = UGameObject.Instantiate("Bullets/BulletBlade", anchor.position, 0f);
		clone.SetActive(true);
	}
}
