/*
 * Packs a recorded ghost into bytes with BinaryWriter, header fields first and then every frame in
 * list order; SerializeToString compresses those bytes and encodes the result as Base64 text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TelvoRia;

namespace Game.Ghost
{
    public record GhostData(RecordProperties Properties, List<FrameProperties> Frames)
    {
        public byte[] SerializeToRaw()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(Properties.TrackId);
            writer.Write(Properties.TrackName);
            writer.Write(Properties.CarName);
            writer.Write(Properties.PlayerName);
            writer.Write(Properties.Time);
            // No frame count is written. Each frame adds 16 bytes (three floats and an int), so
            // the number of frames is the length left after the header divided by 16.
            foreach (var frame in Frames)
            {
                writer.Write(frame.PositionX);
                writer.Write(frame.PositionZ);
                writer.Write(frame.RotationY);
                writer.Write(frame.Flags);
            }
            return stream.ToArray();
        }

        public string SerializeToString() => Convert.ToBase64String(CompressLZFHelper.CompressBytes(SerializeToRaw()));
    }
}
