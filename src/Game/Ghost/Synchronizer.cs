/*
 * Drives ghost recording and replay from a component on its own GameObject. When the countdown
 * runs out, FixedUpdate appends the provider's frame to the ghost unless a modifier is registered.
 * Each modifier then steps its GhostPlayer's enumerator, unregistering itself and calling
 * EndAction when the frames run out. SetProvider must come before a recording step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game.Ghost
{
    // Each interval, records the provider's frame or plays a replay's.
    public class Synchronizer : MonoBehaviour
    {
        private float _interval;
        private float _wait;
        private GhostData _ghost;
        private Func<FrameProperties> _provider;
        private Dictionary<string, Action> _modifiers = new Dictionary<string, Action>();

        public static Synchronizer CreateSynchronizer(float interval, RecordProperties properties)
        {
            var synchronizer = new GameObject().AddComponent<Synchronizer>();
            synchronizer._interval = interval;
            synchronizer._ghost = new GhostData(properties, new List<FrameProperties>());
            return synchronizer;
        }

        public static void DestroySynchronizer(Synchronizer synchronizer) => Destroy(synchronizer.gameObject);

        public void SetProvider(Func<FrameProperties> provider) => _provider = provider;

        public GhostData GetGhost() => _ghost;

        public GhostPlayer GetReplay() => _ghost.Frames.Count == 0 ? null : new GhostPlayer { Frames = _ghost.Frames.GetEnumerator() };

        public void AddModifier(string name, GhostPlayer player, Action<FrameProperties> modifier)
        {
            _modifiers[name] = delegate()
            {
                if (player.Frames.MoveNext())
                {
                    modifier(player.Frames.Current);
                    return;
                }
                _modifiers.Remove(name);
                player.EndAction();
            };
        }

        private void FixedUpdate()
        {
            _wait -= Time.deltaTime;
            if (_wait > 0)
                return;
            // Adding the interval keeps the overshoot, so steps average one per interval. With an
            // interval of 0.05 and ticks of 0.02, _wait goes from -0.02 to 0.03, then 0.01, then
            // from -0.01 to 0.04.
            _wait += _interval;
            if (_modifiers.Count == 0)
                _ghost.Frames.Add(_provider());
            // Copied because a finishing modifier removes itself during the loop.
            foreach (var modifier in _modifiers.Values.ToList())
                modifier();
        }
    }
}
