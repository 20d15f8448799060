// Stands in for Unity's Animator. Not Unity: the host gives it clips; a trigger starts its clip,
// whose state name holds while it plays, and whose event is sent to the object at its end.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component, Engine.IClock
    {
        readonly Dictionary<string, (string state, float length, string animationEvent)> clips = new Dictionary<string, (string, float, string)>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly List<string> pending = new List<string>();
        string state;
        string animationEvent;
        float left;

        /// <summary>The host's: the clip that a trigger starts, with the method its event calls, if any.</summary>
        public void AddClip(string trigger, string stateName, float length, string eventMethod = null) =>
            clips[trigger] = (stateName, length, eventMethod);

        /// <summary>A trigger stays set until its clip can start: when no other clip plays.</summary>
        public void SetTrigger(string name)
        {
            Console.WriteLine($"[anim] {gameObject.name}: {name}");
            if (!pending.Contains(name)) pending.Add(name);
        }

        public void SetBool(string name, bool value) => bools[name] = value;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

        void Engine.IClock.Tick(float dt)
        {
            if (state != null && (left -= dt) <= 0)
            {
                state = null;
                if (animationEvent != null) Engine.SendMessage(gameObject, animationEvent);
            }
            while (state == null && pending.Count > 0)
            {
                var trigger = pending[0];
                pending.RemoveAt(0);
                if (clips.TryGetValue(trigger, out var clip)) (state, left, animationEvent) = clip;
            }
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) => this.state = state;
        public bool IsName(string name) => state == name;
    }
}
