/*
 * Two members numbered in declaration order: NCard is 0 and RCard is 1.
 */
namespace Zalrilia.Apis.Data
{
    public enum CbbcType { NCard, RCard }
}
