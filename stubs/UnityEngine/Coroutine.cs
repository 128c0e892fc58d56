// Stand-in for UnityEngine.Coroutine and the yield instructions (Unity engine): the coroutine scheduler.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of the objects a coroutine can yield to wait.</summary>
    public class YieldInstruction
    {
    }

    /// <summary>Resumes the coroutine once this many seconds of game time have passed.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    /// <summary>Resumes the coroutine after LateUpdate of the frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A running coroutine. Yielding it from another coroutine waits until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        private static readonly List<Coroutine> sRunning = new List<Coroutine>();

        private readonly MonoBehaviour mOwner;
        private readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal readonly IEnumerator mRoutine;
        private bool mFinished;
        private object mWait;
        private int mWaitFrame;
        private bool mWaitInEndPhase;
        private float mResumeTime;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            mOwner = owner;
            mRoutine = routine;
            mStack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
                return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine);
            sRunning.Add(c);
            c.Step(false);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in sRunning.ToArray())
            {
                if (ReferenceEquals(c.mOwner, owner) && match(c))
                    c.Finish();
            }
        }

        internal static void ResetAll()
        {
            sRunning.Clear();
        }

        /// <summary>Resumes every coroutine whose wait is over: the after-Update pass or the end-of-frame pass.</summary>
        internal static void RunPhase(bool endOfFrame)
        {
            foreach (Coroutine c in sRunning.ToArray())
            {
                if (c.mFinished)
                    continue;
                // Here only the owner's destruction ends a coroutine. Unity also stops a
                // behaviour's coroutines when its game object is deactivated.
                if (c.mOwner.mDestroyed)
                {
                    c.Finish();
                    continue;
                }
                if (c.IsReady(endOfFrame))
                    c.Step(endOfFrame);
            }
        }

        private bool IsReady(bool endOfFrame)
        {
            bool laterFrame = Time.frameCount > mWaitFrame;
            if (mWait is WaitForEndOfFrame)
                return endOfFrame && (laterFrame || !mWaitInEndPhase);
            if (endOfFrame)
                return false;
            if (mWait is WaitForSeconds)
                return laterFrame && Time.time >= mResumeTime;
            if (mWait is Coroutine)
                return ((Coroutine)mWait).mFinished;
            if (mWait is AsyncOperation)
                return laterFrame && ((AsyncOperation)mWait).isDone;
            if (mWait is WWW)
                return laterFrame && ((WWW)mWait).isDone;
            return laterFrame;
        }

        private void Step(bool endOfFrame)
        {
            while (!mFinished)
            {
                IEnumerator top = mStack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (mFinished)
                    return;
                if (!moved)
                {
                    mStack.Pop();
                    if (mStack.Count == 0)
                    {
                        Finish();
                        ResumeWaiters(endOfFrame);
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    mStack.Push((IEnumerator)current);
                    continue;
                }
                mWait = current;
                mWaitFrame = Time.frameCount;
                mWaitInEndPhase = endOfFrame;
                if (current is WaitForSeconds)
                    mResumeTime = Time.time + ((WaitForSeconds)current).mSeconds;
                return;
            }
        }

        /// <summary>A coroutine that yielded this one goes on at once, as in Unity.</summary>
        private void ResumeWaiters(bool endOfFrame)
        {
            foreach (Coroutine c in sRunning.ToArray())
            {
                if (ReferenceEquals(c.mWait, this) && !c.mFinished && !c.mOwner.mDestroyed)
                    c.Step(endOfFrame);
            }
        }

        private void Finish()
        {
            mFinished = true;
            sRunning.Remove(this);
        }
    }

    /// <summary>A background operation a coroutine can wait for.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool mDone;

        public bool isDone
        {
            get { return mDone; }
        }

        public float progress
        {
            // This stub jumps straight from 0 to 1 when the operation finishes. Unity reports
            // progress values in between while the operation runs.
            get { return mDone ? 1f : 0f; }
        }
    }

    /// <summary>An asynchronous Resources load; the asset is there once done.</summary>
    public sealed class ResourceRequest : AsyncOperation
    {
        internal Object mAsset;

        public Object asset
        {
            get { return mAsset; }
        }
    }
}
