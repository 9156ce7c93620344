/*
 * Falling dead-body part. After the base preparation, left and right halves move to their own
 * fixed depth layers, while a Middle part keeps its depth.
 */
using UnityEngine;

public class MonsterDeadBehaviour : MonsterFallingPartBehaviour
{
	public override void Prepare(bool flipped)
	{
		base.Prepare(flipped);
		if (Type == PartType.Left)
		{
			Origin.Depth = Common.DepthLeftDead;
		}
		else if (Type == PartType.Right)
		{
			Origin.Depth = Common.DepthRightDead;
		}
	}
}
