/*
 * Falling, spinning boss bullet that, once below a fixed height, bursts into three coins and blows
 * up with a blast sound.
 */
using UnityEngine;

public class Boss04BulletBehaviour : DownShotBehaviour
{
    const float BottomEdge = 409.6f;
    const float RotationSpeed = 400;

    protected override void Move()
    {
        base.Move();

        // At 400 per second, a 0.02 s frame adds 8 to the angle.
        Origin.Angle += RotationSpeed * Time.deltaTime;

        if (Origin.Pos.y < BottomEdge)
        {
            // The coins go out straight and at 30 to either side.
            BulletsFactory.CreateCoin(Origin.Pos, 0);
            BulletsFactory.CreateCoin(Origin.Pos, -30);
            BulletsFactory.CreateCoin(Origin.Pos, 30);
            HitBlowUp();
        }
    }

    protected override void HitBlowUp()
    {
        base.HitBlowUp();

        SoundManager.PlaySound("big_blast");
    }
}
