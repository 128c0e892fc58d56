// Stand-in for UnityEngine.Animator and its controllers and clips (Unity engine): animation data as plain state.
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

    /// <summary>Plays a controller's states. Playback and clip events are the battle issue's.</summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;

        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
        {
            throw new NotImplementedException("[battle]");
        }
    }
}
