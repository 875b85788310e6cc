/*
 * Internal codes. LogOn, LoginOff and ModifyPassword match AppFunctionCode, and ValidateServer is
 * 999.
 */
namespace Zalrilia.Apis.Communication
{
    internal enum LinkerCheckFunctionCode
    {
        None = 0,
        LogOn = 4,
        LoginOff = 2,
        ValidateServer = 999,
        ModifyPassword = 0x26
    }
}
