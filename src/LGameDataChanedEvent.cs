/// <summary>
/// 游戏数据改变
/// </summary>
public class LGameDataChanedEvent : LGameEvent
{
    
    /// <summary>
    /// The constructor hands this to the base as _TAG, so listeners can pick out this event by it.
    /// </summary>
    public const string EVENT_TAG = "LGameDataChanedEvent";

    public int dataId;

    public LGameDataChanedEvent(int dataId)
        : base(EVENT_TAG)
    {
        this.dataId = dataId;
    }
}
