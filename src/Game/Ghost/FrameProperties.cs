/*
 * One recorded frame: X and Z position, Y rotation and an integer of flags.
 */
namespace Game.Ghost
{
    public record FrameProperties(float PositionX, float PositionZ, float RotationY, int Flags);
}
