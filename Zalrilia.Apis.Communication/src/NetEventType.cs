/*
 * Network event kinds. Attempt is negative and the rest count up from zero.
 */
namespace Zalrilia.Apis.Communication
{
    public enum NetEventType
    {
        Attempt = -3,
        ConnectTimeout = 0,
        Enabled = 1,
        Disabled = 2,
        UserLogOn = 3,
        ReLoginSusscess = 4
    }
}
