/*
 * Serializable data pairing an integer point count with a DynamicPropertyPoints instance.
 */
using System;
using Game.Racer;
using UnityEngine;

namespace Game.Player
{
    [Serializable]
    public class SerializableUpgradePoints
    {
        public int pointsAvailable;
        /// <summary>
        /// Initialized inline, so a newly constructed object starts with a non-null instance.
        /// </summary>
        public DynamicPropertyPoints points = new DynamicPropertyPoints();
    }
}
