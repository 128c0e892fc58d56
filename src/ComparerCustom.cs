using System;
using System.Collections.Generic;

/// <summary>
/// Orders items by an int key taken from each item, ascending (for List&lt;T&gt;.Sort).
/// </summary>
public class ComparerCustom<T> : IComparer<T>
{
    private Func<T, int> mKeySelector;

    public ComparerCustom(Func<T, int> keySelector)
    {
        this.mKeySelector = keySelector;
    }

    public int Compare(T x, T y)
    {
        return this.mKeySelector(x).CompareTo(this.mKeySelector(y));
    }
}
