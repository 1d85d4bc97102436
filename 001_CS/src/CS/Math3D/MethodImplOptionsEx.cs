/*
 * Holds 256, the value of MethodImplOptions.AggressiveInlining, as a short constant.
 */
namespace CS.Math3D
{
    static class MethodImplOptionsEx
    {
        public const short AggressiveInlining = 256;
    }
}
