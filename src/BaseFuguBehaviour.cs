/*
 * Inherits all of MonsterSplineBehaviour's behaviour unchanged.
 */
using UnityEngine;

public class BaseFuguBehaviour : MonsterSplineBehaviour
{
}
