/// <summary>
/// Item个数改变
/// </summary>
public class LItemCountChangeEvent : LGameEvent
{
    
    /// <summary>
    /// Passed to the base LGameEvent constructor for every instance.
    /// </summary>
    public const string EVENT_TAG = "LItemCountChangeEvent";

    public int itemId;
    /// <summary>
    /// true-减少了 ; false-增加了
    /// </summary>
    public bool isConsume;
    /// <summary>
    /// 操作个数
    /// </summary>
    public int nums;
    /// <summary>
    /// Filled in by DealChangeItem after construction; it is null when the change came from
    /// AddItem.
    /// </summary>
    public LogData mLogData;

    public LItemCountChangeEvent(int itemId, int nums, bool isConsume)
        : base(EVENT_TAG)
    {
        this.itemId = itemId;
        // DealChangeItem passes the signed change, which is negative for a consumption.
        this.nums = nums;
        this.isConsume = isConsume;
    }
}
