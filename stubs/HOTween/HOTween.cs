// Stand-in for HOTween (Holoville.HOTween.HOTween, Tweener): a small working tween engine.
// HOTween.To tweens named fields or properties (public or not) of type float, int, Vector2, Vector3 and Color
// by reflection; the engine's frame loop calls HOTween.Tick once per frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public static class HOTween
    {
        private static readonly List<Tweener> _tweens = new List<Tweener>();

        public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
        {
            var tweener = new Tweener(p_target, p_duration, p_parms);
            _tweens.Add(tweener);
            return tweener;
        }

        /// <summary>Kills every tween of the target; returns how many were killed.</summary>
        public static int Kill(object p_target)
        {
            var count = 0;
            foreach (var tweener in _tweens.ToArray())
            {
                if (ReferenceEquals(tweener.target, p_target))
                {
                    Remove(tweener);
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Called by the frame loop once per frame: normal tweens advance by the scaled delta time,
        /// TimeScaleIndependentUpdate tweens by the unscaled one. Tweens made during the tick start next frame.
        /// </summary>
        public static void Tick(float scaledDeltaTime, float unscaledDeltaTime)
        {
            if (_tweens.Count == 0)
            {
                return;
            }
            foreach (var tweener in _tweens.ToArray())
            {
                if (tweener.killed)
                {
                    continue;
                }
                if (tweener.TargetGone())
                {
                    Remove(tweener);
                    continue;
                }
                try
                {
                    tweener.Advance(tweener.updateType == UpdateType.TimeScaleIndependentUpdate ? unscaledDeltaTime : scaledDeltaTime);
                    if (tweener.completed)
                    {
                        _tweens.Remove(tweener);
                        tweener.RunOnComplete();
                    }
                }
                catch (Exception e)
                {
                    // Game code in a setter or callback threw: print it as the frame loop does and go on.
                    _tweens.Remove(tweener);
                    if (e is TargetInvocationException && e.InnerException != null)
                    {
                        e = e.InnerException;
                    }
                    var stack = e.StackTrace ?? string.Empty;
                    var top = stack.Split('\n')[0].Trim();
                    Debug.LogError("HOTween: " + e.GetType().Name + ": " + e.Message + " " + top);
                }
            }
        }

        internal static void Remove(Tweener tweener)
        {
            tweener.killed = true;
            _tweens.Remove(tweener);
        }
    }

    public class Tweener
    {
        internal bool completed;
        internal bool killed;

        private sealed class Channel
        {
            public MemberInfo Member;
            public object Start;
            public object End;
        }

        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly TweenParms _parms;
        private readonly float _duration;
        private float _elapsed;
        private List<Channel> _channels;
        internal readonly UpdateType updateType;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            this.target = target;
            _duration = duration;
            _parms = parms;
            updateType = parms.updateType;
        }

        public object target { get; private set; }

        internal bool TargetGone()
        {
            if (target == null)
            {
                return true;
            }
            var unityObject = target as UnityEngine.Object;
            return !ReferenceEquals(unityObject, null) && unityObject == null;
        }

        internal void Advance(float deltaTime)
        {
            if (_channels == null)
            {
                Startup();
            }
            _elapsed += deltaTime;
            var t = _duration > 0 ? _elapsed / _duration : 1f;
            // The tolerance absorbs float drift from summing frame times (60 frames of 1/60 s end a 1 s tween).
            if (t >= 1f - 1e-5f)
            {
                foreach (var channel in _channels)
                {
                    SetValue(channel.Member, channel.End);
                }
                completed = true;
                return;
            }
            var e = Ease(_parms.easeType, t);
            foreach (var channel in _channels)
            {
                SetValue(channel.Member, Interpolate(channel.Start, channel.End, e));
            }
        }

        internal void RunOnComplete()
        {
            if (_parms.onComplete != null)
            {
                _parms.onComplete();
            }
        }

        // The start values are read when the tween starts (its first tick).
        private void Startup()
        {
            _channels = new List<Channel>();
            foreach (var prop in _parms.props)
            {
                var member = FindMember(target.GetType(), prop.Name);
                if (member == null)
                {
                    Debug.Log("HOTween: " + target.GetType().Name + " has no field or property " + prop.Name);
                    continue;
                }
                var type = member is PropertyInfo ? ((PropertyInfo)member).PropertyType : ((FieldInfo)member).FieldType;
                object end;
                if (type == typeof(float))
                {
                    end = Convert.ToSingle(prop.EndValue);
                }
                else if (type == typeof(int))
                {
                    end = Convert.ToInt32(prop.EndValue);
                }
                else if ((type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color)) && prop.EndValue != null && prop.EndValue.GetType() == type)
                {
                    end = prop.EndValue;
                }
                else
                {
                    // Only float, int, Vector2, Vector3 and Color members are tweened here. Other
                    // types, such as Quaternion, which HOTween tweens through its plugins, are
                    // logged and skipped.
                    Debug.Log("HOTween: cannot tween " + prop.Name + " of type " + type.Name + " to " + prop.EndValue);
                    continue;
                }
                _channels.Add(new Channel { Member = member, Start = GetValue(member), End = end });
            }
        }

        private static MemberInfo FindMember(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperty(name, Members);
                if (property != null && property.CanRead && property.CanWrite)
                {
                    return property;
                }
                var field = t.GetField(name, Members);
                if (field != null)
                {
                    return field;
                }
            }
            return null;
        }

        private object GetValue(MemberInfo member)
        {
            var property = member as PropertyInfo;
            return property != null ? property.GetValue(target) : ((FieldInfo)member).GetValue(target);
        }

        private void SetValue(MemberInfo member, object value)
        {
            var property = member as PropertyInfo;
            if (property != null)
            {
                property.SetValue(target, value);
            }
            else
            {
                ((FieldInfo)member).SetValue(target, value);
            }
        }

        private static object Interpolate(object start, object end, float e)
        {
            if (start is float)
            {
                var a = (float)start;
                return a + ((float)end - a) * e;
            }
            if (start is int)
            {
                var a = (int)start;
                return (int)Math.Round(a + ((int)end - a) * (double)e);
            }
            if (start is Vector2)
            {
                var a = (Vector2)start;
                var b = (Vector2)end;
                return new Vector2(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e);
            }
            if (start is Vector3)
            {
                var a = (Vector3)start;
                var b = (Vector3)end;
                return new Vector3(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.z + (b.z - a.z) * e);
            }
            var c0 = (Color)start;
            var c1 = (Color)end;
            return new Color(c0.r + (c1.r - c0.r) * e, c0.g + (c1.g - c0.g) * e, c0.b + (c1.b - c0.b) * e, c0.a + (c1.a - c0.a) * e);
        }

        /// <summary>Penner's ease equations on normalized time t in [0, 1).</summary>
        internal static float Ease(EaseType ease, float t)
        {
            switch (ease)
            {
                case EaseType.EaseInSine:
                    return 1f - (float)Math.Cos(t * Math.PI / 2);
                case EaseType.EaseInOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case EaseType.EaseInQuad:
                    return t * t;
                case EaseType.EaseOutQuad:
                    return -t * (t - 2f);
                case EaseType.EaseInOutQuad:
                    t *= 2f;
                    if (t < 1f)
                    {
                        return 0.5f * t * t;
                    }
                    t -= 1f;
                    return -0.5f * (t * (t - 2f) - 1f);
                case EaseType.EaseOutCubic:
                    t -= 1f;
                    return t * t * t + 1f;
                case EaseType.EaseInOutCubic:
                    t *= 2f;
                    if (t < 1f)
                    {
                        return 0.5f * t * t * t;
                    }
                    t -= 2f;
                    return 0.5f * (t * t * t + 2f);
                case EaseType.EaseOutQuart:
                    t -= 1f;
                    return -(t * t * t * t - 1f);
                case EaseType.EaseOutBack:
                    const float s = 1.70158f;
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                case EaseType.EaseOutBounce:
                    if (t < 1f / 2.75f)
                    {
                        return 7.5625f * t * t;
                    }
                    if (t < 2f / 2.75f)
                    {
                        t -= 1.5f / 2.75f;
                        return 7.5625f * t * t + 0.75f;
                    }
                    if (t < 2.5f / 2.75f)
                    {
                        t -= 2.25f / 2.75f;
                        return 7.5625f * t * t + 0.9375f;
                    }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default:
                    return t;
            }
        }
    }
}
