/*
 * Internal link states. Start, Error and Disconnect are negative and None is zero. The rest are
 * positive, from Connected at 100 up to End at 1000.
 */
namespace Zalrilia.Apis.Communication
{
    internal enum NetLinkerStatus
    {
        Start = -1000,
        End = 0x3e8,
        Error = -100,
        Disconnect = -1,
        None = 0,
        Connected = 100,
        Skip = 0x65,
        UserNotLogOn = 0x66,
        UserAlreadyLogOn = 0x67,
        UserLosed = 0x68,
        ServerLosed = 0x6f,
        ValidateSuccess = 0xc6,
        ValidateFailed = 0xc7
    }
}
