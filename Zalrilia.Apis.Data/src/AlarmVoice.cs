/*
 * Seven alarm voice choices, numbered 0 to 6 in declaration order.
 */
namespace Zalrilia.Apis.Data
{
    public enum AlarmVoice { Null, NoVoice, System, SystemAlarmVoice, Hokkien, Custom, UserDefine }
}
