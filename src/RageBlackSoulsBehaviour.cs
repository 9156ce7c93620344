/*
 * A black soul that flies from above the screen straight toward the duck at a fixed speed. When it
 * arrives, it spawns a poof, turns the duck's rage look on, plays a sound and destroys itself. If
 * the duck is gone, it simply stops.
 */
using UnityEngine;

public class RageBlackSoulsBehaviour : BaseActorBehaviour
{
    private const float StartOffset = 500;

    [SerializeField]
    private float _speed;

    [SerializeField]
    private GameObject _poofEffect;

    private bool _stopped;

    protected override void Move()
    {
        base.Move();

        if (!_stopped)
        {
            var duck = DuckBehaviour.Instance;
            if (!duck)
            {
                // With no duck, the soul stops moving and never turns rage on.
                _stopped = true;
            }
            else
            {
                Vector2 pos;
                // When MoveVector returns false, the soul stops, and the arrival steps below run
                // in the same frame.
                var moving = MathUtils.MoveVector(Origin.Pos, duck.Origin.Pos, _speed * Time.deltaTime, out pos);
                if (!moving)
                {
                    _stopped = true;
                }

                Origin.Pos = pos;

                if (_stopped)
                {
                    // выпускаем облако
                    var poofPos = duck.Origin.Transform.position;
                    // The poof is placed one minimal depth step lower on Z than the duck.
                    poofPos.z -= Common.DepthMinStep;
                    UGameObject.Instantiate(_poofEffect, poofPos, 0f);
                    // включаем ярость
                    duck.InRage = true;
                    SoundManager.PlaySound("duck_to_demon");
                    Destroy(TheObject);
                }

            }

        }
        
    }


    public static void Spawn()
    {
        var duck = DuckBehaviour.Instance;
        if (duck)
        {
            // Spawned StartOffset units above the camera top at the duck's X, and at the effects
            // depth to draw in front.
            UGameObject.Instantiate("Effects/BlackSoulEffect",
                                    new Vector3(duck.Origin.Pos.x, GameCamera.Instance.Top + StartOffset, Common.DepthEffects),
                                    0f);
        }
    }
}
