// Stand-in for HOTween's TweenParms, EaseType, UpdateType and TweenDelegate (Holoville.HOTween):
// the fluent description of a tween that HOTween.To takes, with the members the game's callers use.
using System.Collections.Generic;

namespace Holoville.HOTween
{
    /// <summary>The ease curves the game uses (Penner's formulas in Tweener.Ease).</summary>
    public enum EaseType
    {
        Linear,
        EaseInSine,
        EaseInOutSine,
        EaseInQuad,
        EaseOutQuad,
        EaseInOutQuad,
        EaseOutCubic,
        EaseInOutCubic,
        EaseOutQuart,
        EaseOutBack,
        EaseOutBounce
    }

    /// <summary>Update ticks on scaled time; TimeScaleIndependentUpdate on unscaled time.</summary>
    public enum UpdateType
    {
        Update,
        TimeScaleIndependentUpdate
    }

    /// <summary>
    /// The callback type. HOTween keeps this in Holoville.HOTween.Core; the callers (GatesBehaviour.cs)
    /// look for it in Holoville.HOTween, so it lives here.
    /// </summary>
    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }

    public class TweenParms
    {
        internal sealed class PropData
        {
            public readonly string Name;
            public readonly object EndValue;

            public PropData(string name, object endValue)
            {
                Name = name;
                EndValue = endValue;
            }
        }

        internal readonly List<PropData> props = new List<PropData>();
        // HOTween's default ease.
        internal EaseType easeType = EaseType.EaseOutQuad;
        internal UpdateType updateType;
        internal TweenDelegate.TweenCallback onComplete;

        /// <summary>Adds a property to tween to the given absolute end value.</summary>
        public TweenParms Prop(string p_propName, object p_endVal)
        {
            props.Add(new PropData(p_propName, p_endVal));
            return this;
        }

        /// <summary>Drops the properties added so far and tweens the given one to the absolute end value.</summary>
        public TweenParms NewProp(string p_propName, object p_endVal)
        {
            props.Clear();
            return Prop(p_propName, p_endVal);
        }

        public TweenParms Ease(EaseType p_easeType)
        {
            easeType = p_easeType;
            return this;
        }

        public TweenParms UpdateType(UpdateType p_updateType)
        {
            updateType = p_updateType;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
        {
            onComplete = p_function;
            return this;
        }
    }
}
