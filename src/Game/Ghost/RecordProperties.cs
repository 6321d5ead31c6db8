/*
 * Header of a recording, written first by GhostData's serializer.
 */
namespace Game.Ghost
{
    public record RecordProperties(int TrackId, string TrackName, string CarName, string PlayerName, int Time);
}
