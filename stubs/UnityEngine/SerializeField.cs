// Stand-in for UnityEngine.SerializeField: marks a private field as serialized, so views set it
// and Instantiate copies it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
