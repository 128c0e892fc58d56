using System;
using System.Collections.Generic;

/// <summary>
/// Pool of reusable objects made by createObjectCallback. An empty pool makes extensionCount new
/// items at a time; a released item is kept while fewer than maxReleasedCount are free, otherwise
/// it is handed to destroyObjectCallback.
/// </summary>
public class ObjectPool<T> where T : class
{
    public Func<T> createObjectCallback;
    public Action<T> destroyObjectCallback;

    private int mExtensionCount;
    private int mMaxReleasedCount;
    private Stack<T> mFreeItems = new Stack<T>();

    /// <summary>
    /// Same sizes as AssetManager.PreloadAsset's defaults: grow by one, keep one free.
    /// </summary>
    public ObjectPool()
        : this(1, 1)
    {
    }

    public ObjectPool(int extensionCount, int maxReleasedCount)
    {
        this.mExtensionCount = Math.Max(1, extensionCount);
        this.mMaxReleasedCount = maxReleasedCount;
    }

    /// <summary>
    /// A free item, or a new one; null when the create callback gives nothing.
    /// </summary>
    public T Acquire()
    {
        if (this.mFreeItems.Count == 0)
        {
            this.AddFreeItems(this.mExtensionCount, true);
        }
        if (this.mFreeItems.Count == 0)
        {
            return null;
        }
        return this.mFreeItems.Pop();
    }

    public void Release(T obj)
    {
        if (obj == null)
        {
            return;
        }
        if (this.mFreeItems.Count < this.mMaxReleasedCount)
        {
            this.mFreeItems.Push(obj);
        }
        else
        {
            this.DestroyItem(obj);
        }
    }

    /// <summary>
    /// Creates count items into the free list. Without force it stops once maxReleasedCount
    /// items are free.
    /// </summary>
    public void AddFreeItems(int count, bool force)
    {
        if (this.createObjectCallback == null)
        {
            return;
        }
        for (int i = 0; i < count; i++)
        {
            if (!force && this.mFreeItems.Count >= this.mMaxReleasedCount)
            {
                return;
            }
            T item = this.createObjectCallback();
            if (item != null)
            {
                this.mFreeItems.Push(item);
            }
        }
    }

    /// <summary>
    /// Destroys every free item. Items still acquired are left to their holders.
    /// </summary>
    public void Clear()
    {
        while (this.mFreeItems.Count > 0)
        {
            this.DestroyItem(this.mFreeItems.Pop());
        }
    }

    void DestroyItem(T obj)
    {
        if (this.destroyObjectCallback != null)
        {
            this.destroyObjectCallback(obj);
        }
    }
}
