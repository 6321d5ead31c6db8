/*
 * Marked serializable but declares no members.
 */
using System;

namespace Game.Racer
{
    [Serializable]
    public class DynamicPropertyPoints
    {
    }
}
