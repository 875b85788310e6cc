/*
 * Declares no members, so a default ExerciseWay is the unnamed value 0.
 */
namespace Zalrilia.Apis.Data
{
    public enum ExerciseWay { }
}
