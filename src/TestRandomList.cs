/*
 * Fills a RandomArray with 0 to 9, calls Mix on it, then logs every item in index order.
 */
using UnityEngine;

public class TestRandomList : BaseBehaviour
{

    protected override void Awake()
    {
        base.Awake();
        var list = new RandomArray<int>();
        for (int i = 0; i < 10; i++)
        {
            list.Add(i);
        }
        list.Mix();
        for (int i = 0; i < list.Count; i++)
        {
            Log.Info("item: " + list.Get(i));
        }
    }
}
