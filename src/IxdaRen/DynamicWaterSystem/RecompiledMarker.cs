/*
 * Declares an empty plain class with no members.
 */
namespace IxdaRen.DynamicWaterSystem {
    public class RecompiledMarker {
    }
}
