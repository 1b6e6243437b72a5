// Stand-in for the Spine runtime (Spine, Spine.Unity): skeletal animation with real timing and
// events but no drawing. SkeletonData is the host's blank placeholder data: animation names,
// lengths, named events at given times, and bones.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class SkeletonData
    {
        internal readonly Dictionary<string, (float length, (string name, float time)[] events)> animations = new Dictionary<string, (float, (string, float)[])>();
        internal readonly List<(float x, float y)> bones = new List<(float, float)>();

        public SkeletonData Animation(string name, float length, params (string name, float time)[] events)
        {
            animations[name] = (length, events);
            return this;
        }
        public SkeletonData Bone(float x, float y)
        {
            bones.Add((x, y));
            return this;
        }
    }

    public class Event
    {
        readonly string name;
        internal Event(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public class AnimationState
    {
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
        public event CompleteDelegate Complete;
        public event EventDelegate Event;

        readonly Func<SkeletonData> data;
        string current;
        bool loop, held;
        float time;
        int loops;

        internal AnimationState(Func<SkeletonData> data) { this.data = data; }

        /// <summary>
        /// The track index is ignored, so only one animation plays at a time, where Spine keeps a
        /// separate entry for each track; nothing is returned, where Spine returns a TrackEntry.
        /// </summary>
        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            if (data() == null || !data().animations.ContainsKey(animationName)) throw new ArgumentException("Animation not found: " + animationName);
            current = animationName;
            this.loop = loop;
            held = false;
            time = 0;
            loops = 0;
        }

        internal void Update(float delta)
        {
            string playing = current;
            if (playing == null || held) return;
            var (length, events) = data().animations[playing];
            float from = time;
            time += delta;
            while (true)
            {
                float to = Math.Min(time, length);
                foreach (var e in events)
                    if (e.time > from && e.time <= to)
                    {
                        Event?.Invoke(this, 0, new Spine.Event(e.name));
                        if (current != playing || time == 0) return;
                    }
                if (time < length) return;
                loops++;
                if (!loop) held = true;
                Complete?.Invoke(this, 0, loops);
                if (current != playing || time == 0 || !loop) return;
                time -= length;
                from = 0;
                if (length <= 0) return;
            }
        }

        public override string ToString() { return current ?? ""; }
    }

    public class ExposedList<T> : List<T>
    {
        /// <summary>
        /// Each read gives a fresh copy of exactly Count items, where Spine's Items is the list's
        /// own backing array, so storing into an element of this array leaves the list unchanged.
        /// </summary>
        public T[] Items { get { return ToArray(); } }
    }

    public class Bone
    {
        public float x, y;
    }

    public class Skeleton
    {
        public bool FlipX;
        public ExposedList<Bone> bones = new ExposedList<Bone>();
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        SkeletonData data;
        public Spine.AnimationState state;
        public Skeleton skeleton = new Skeleton();

        public SkeletonAnimation() { state = new Spine.AnimationState(() => data); }

        /// <summary>Host: the placeholder data, set on the object or prefab as a scene would.</summary>
        public SkeletonData skeletonData
        {
            get { return data; }
            set
            {
                data = value;
                skeleton = new Skeleton();
                foreach (var (x, y) in value.bones) skeleton.bones.Add(new Bone { x = x, y = y });
            }
        }

        public string AnimationName
        {
            get { return state.ToString(); }
            // This always loops, where Spine's SkeletonAnimation uses its loop field.
            set { if (AnimationName != value) state.SetAnimation(0, value, true); }
        }

        internal protected override void OnCloned()
        {
            base.OnCloned();
            string playing = AnimationName;
            state = new Spine.AnimationState(() => data);
            skeleton = new Skeleton();
            if (data != null) skeletonData = data;
            if (playing != "") AnimationName = playing;
        }

        void Update() { state.Update(Time.deltaTime); }
    }
}
