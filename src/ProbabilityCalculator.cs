using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProbabilityCalculator < T > where T : IProbabilityItem
{
    private readonly List<T> _items = new List<T> ();

    public ProbabilityCalculator ( IEnumerable<T> items ) {
        foreach ( T item in items ) {
            _items.Add ( item );
        }
    }

    /// <summary>
    /// Each item owns the slice [range, range + Probability] of the summed total, a shared edge going
    /// to the first, so a roll of the whole total picks the last. Example: weights 1 and 3 give a
    /// total of 4, and a roll of 2.5 picks the second item. Zero-weight items are never picked.
    /// </summary>
    public T GetRandom () {
        // An empty list yields default(T).
        if ( _items.Count == 0 ) {
            return default(T);
        }

        float max = 0;
        foreach ( T item in _items ) {
            max += item.Probability;
        }

        float value = UnityEngine.Random.value * max;

        float range = 0;
        foreach ( T item in _items ) {
            if ( item.Probability > 0 && value >= range && value <= range + item.Probability ) {
                return item;
            }
            range += item.Probability;
        }

        throw new Exception ( "invalid probability: " + value + ", max: " + max );
    }
}


internal class RandomArray < T >
{
    private List < RandomItem > _items = new List < RandomItem > ();

    public RandomArray () {
    }

    public void Add ( T item ) {
        _items.Add ( new RandomItem ( item ) );
    }

    public T Get ( int index ) {
        return _items [ index ].Item;
    }

    public int Count {
        get {
            return _items.Count;
        }
    }

    /// <summary>
    /// Gives every item a fresh random key and sorts by it, so the order changes on each call. Keys
    /// are non-negative, so the subtraction stays in range.
    /// </summary>
    public void Mix () {
        foreach ( RandomItem item in _items ) {
            item.Value = (int)( UnityEngine.Random.value * int.MaxValue );
        }

        _items.Sort ( delegate ( RandomItem item1, RandomItem item2 ) 
        {
            return item1.Value - item2.Value;
        });
    }

    private class RandomItem {
        
        public readonly T Item;

        public int Value;

        public RandomItem ( T sourceItem ) {
            Item = sourceItem;
        }
    }
}
