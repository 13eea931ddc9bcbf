/// <summary>
/// Dispatched by UpgradeItem after an item's level changes, carrying its id.
/// </summary>
public class LItemUpgradeEvent : LGameEvent
{
    
    public const string EVENT_TAG = "LItemUpgradeEvent";

    public int itemId;


    public LItemUpgradeEvent(int itemId)
        : base(EVENT_TAG)
    {
        this.itemId = itemId;
    }

}
