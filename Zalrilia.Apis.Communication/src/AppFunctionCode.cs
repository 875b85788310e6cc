/*
 * A smaller set of function codes that shares AppFunction's numbers, except for End.
 */
namespace Zalrilia.Apis.Communication
{
    public enum AppFunctionCode
    {
        Unknow = 0,
        LogOn = 4,
        LoginOff = 2,
        End = 0x3e8,
        UserInfoQuery = 9,
        ModifyPassword = 0x26
    }
}
