/*
 * Enumerations shared by the module: game channel, log record types, printed log levels and the
 * platform whose name is sent to the test server.
 */
public enum LGameChannel
{
    默认
}

public enum LLogType
{
    死亡日志,
    消费日志,
    计费日志,
    页面跳转日志,
    产出日志
}

[System.Flags]
public enum PrintLogLevel
{
    Debug = 1,
    Warining = 2,
    Error = 4
}

namespace UCommonModule
{
    public enum UPlatType
    {
        Android,
        IOS
    }
}
