/*
 * Shooting boss: each shot plays a spit sound, shows a shot effect at the shoot anchor, and clones
 * the bullet prototype.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Boss04Behaviour : MultipartBodyShooterBehaviour
{
    public const string PrefabName = "Characters/Boss04";

    [SerializeField]
    Transform _anchorShoot;

    [SerializeField]
    GameObject _bulletProto;

    protected override void MakeShoot()
    {
        SoundManager.PlaySound("boss_spit");

        EffectUtils.Shoot(_anchorShoot.position, 0);

        UGameObject.CloneWithPos(_bulletProto);
    }
}
