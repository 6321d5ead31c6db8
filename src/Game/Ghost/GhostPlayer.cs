/*
 * Replay state: an enumerator over frames and the callback run when they end.
 */
using System;
using System.Collections.Generic;

namespace Game.Ghost
{
    public class GhostPlayer
    {
        public Action EndAction;
        public IEnumerator<FrameProperties> Frames;
    }
}
