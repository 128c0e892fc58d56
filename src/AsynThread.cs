using System;
using System.Collections.Concurrent;

/// <summary>
/// Background thread for work that runs beside the game, such as sending data: Init starts it,
/// Post queues work for it in order, Close stops it after the queued work.
/// </summary>
public class AsynThread : Singleton<AsynThread>
{
    private BlockingCollection<Action> mQueue;
    private System.Threading.Thread mThread;

    public void Init()
    {
        if (mThread != null)
        {
            return;
        }
        mQueue = new BlockingCollection<Action>();
        BlockingCollection<Action> queue = mQueue;
        mThread = new System.Threading.Thread(() =>
        {
            foreach (Action work in queue.GetConsumingEnumerable())
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.LogError("AsynThread: " + ex.Message);
                }
            }
        });
        mThread.IsBackground = true;
        mThread.Start();
    }

    public void Post(Action work)
    {
        mQueue.Add(work);
    }

    public void Close()
    {
        if (mThread == null)
        {
            return;
        }
        mQueue.CompleteAdding();
        mThread.Join();
        mThread = null;
        mQueue = null;
    }
}
