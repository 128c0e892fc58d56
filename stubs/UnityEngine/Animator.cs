// Stand-in for UnityEngine.Animator and its controllers and clips (Unity engine): states play their clips and fire clip events at their times.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of animation assets.</summary>
    public class Motion : Object
    {
    }

    /// <summary>A clip with its length in seconds and the events added to it.</summary>
    public class AnimationClip : Motion
    {
        private List<AnimationEvent> mEvents = new List<AnimationEvent>();

        public float length;
        /// <summary>A looping clip starts over at its end; another one holds its last frame.</summary>
        public bool isLooping;

        public AnimationEvent[] events
        {
            get { return mEvents.ToArray(); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            mEvents.Add(evt);
        }
    }

    /// <summary>A call to a method of the animated object at a time in a clip.</summary>
    public class AnimationEvent
    {
        public string functionName;
        public float time;
        public Object objectReferenceParameter;
    }

    /// <summary>An animator's state machine; it knows the clips it plays.</summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    /// <summary>A clip of the wrapped controller.</summary>
    public class AnimationClipPair
    {
        public AnimationClip originalClip;
    }

    /// <summary>A controller that plays another controller's clips.</summary>
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public RuntimeAnimatorController runtimeAnimatorController;

        /// <summary>One pair per clip of the wrapped controller.</summary>
        public AnimationClipPair[] clips
        {
            get
            {
                List<AnimationClipPair> pairs = new List<AnimationClipPair>();
                if (runtimeAnimatorController != null)
                {
                    foreach (AnimationClip clip in runtimeAnimatorController.animationClips)
                        pairs.Add(new AnimationClipPair { originalClip = clip });
                }
                return pairs.ToArray();
            }
        }
    }

    /// <summary>
    /// Plays a controller's states, each the clip of its name: a cross-fade starts it at once (no blending);
    /// each frame after Update the clip advances and its events call their function on the object
    /// (SendMessage with the event's object parameter), once a loop.
    /// </summary>
    public class Animator : Behaviour
    {
        private static readonly List<Animator> sPlaying = new List<Animator>();
        private AnimationClip mClip;
        private float mTime;
        private bool mHeld;
        private int mPlays;

        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;

        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
        {
            AnimationClip clip = runtimeAnimatorController == null ? null : Array.Find(runtimeAnimatorController.animationClips, c => c.name == stateName);
            if (clip == null)
            {
                Debug.LogWarning("Animator has no state " + stateName + " on " + name);
                return;
            }
            mClip = clip;
            mTime = normalizedTime * mClip.length;
            mHeld = false;
            mPlays++;
            if (!sPlaying.Contains(this))
                sPlaying.Add(this);
        }

        /// <summary>Advances every playing animator (the engine loop calls it after Update).</summary>
        internal static void StepAll(float deltaTime)
        {
            sPlaying.RemoveAll(a => a == null);
            foreach (Animator a in sPlaying.ToArray())
            {
                if (a != null && a.enabled && a.gameObject.activeInHierarchy)
                    a.Step(deltaTime * a.speed);
            }
        }

        internal static void ResetState()
        {
            sPlaying.Clear();
        }

        private void Step(float deltaTime)
        {
            AnimationClip clip = mClip;
            int play = mPlays;
            float from = mTime;
            float to = from + deltaTime;
            while (clip != null && !mHeld)
            {
                bool end = to >= clip.length;
                foreach (AnimationEvent e in clip.events)
                {
                    if (e.time >= from && (e.time < to || (end && e.time <= clip.length)))
                    {
                        gameObject.SendMessage(e.functionName, e.objectReferenceParameter, SendMessageOptions.DontRequireReceiver);
                        // An event that played a state (even the same one again) ends this step.
                        if (play != mPlays || this == null)
                            return;
                    }
                }
                if (!end || clip.length <= 0f)
                {
                    mTime = Math.Min(to, Math.Max(clip.length, 0f));
                    mHeld = end;
                    return;
                }
                if (!clip.isLooping)
                {
                    mTime = clip.length;
                    mHeld = true;
                    return;
                }
                to -= clip.length;
                from = 0f;
                mTime = to;
            }
        }
    }
}
