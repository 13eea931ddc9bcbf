/*
 * Tests LItemManager: item counts and levels, the events it sends through LGameEventDispatcher,
 * the level and text data it saves, and its refusal of uses beyond the count. Both tests work on
 * the shared manager after Module.Start. Listeners are removed at the end because the dispatcher
 * is shared across tests.
 */
using System.Collections.Generic;
using Xunit;

public class ItemTests
{
    [Fact]
    public void ItemsAreAddedUsedUpgradedAndReported()
    {
        Module.Start();
        var items = LItemManager.Instance;
        var events = new List<string>();
        OnEvent handler = (sender, evt) => events.Add(evt is LItemCountChangeEvent change
            ? change.itemId + ":" + change.nums + ":" + change.isConsume
            : "upgrade:" + ((LItemUpgradeEvent) evt).itemId);
        // Changes coins when item 101 changes: the handler after it is still told of item 101.
        OnEvent reward = (sender, evt) =>
        {
            if (evt is LItemCountChangeEvent change && change.itemId == 101)
                items.AddItem(Constants.COIN, 1);
            if (evt is LItemUpgradeEvent upgrade && upgrade.itemId == 101)
                items.UpgradeItem(Constants.COIN, 0);
        };
        // reward is added before handler for both tags, so each coin change reward makes for item
        // 101 is recorded before the 101 event itself.
        LGameEventDispatcher.addListener(LItemCountChangeEvent.EVENT_TAG, reward);
        LGameEventDispatcher.addListener(LItemUpgradeEvent.EVENT_TAG, reward);
        LGameEventDispatcher.addListener(LItemCountChangeEvent.EVENT_TAG, handler);
        LGameEventDispatcher.addListener(LItemUpgradeEvent.EVENT_TAG, handler);
        // SynchronizeItem sets count 1 and level 1 and sends no event: the first recorded entry
        // comes from AddItem.
        items.SynchronizeItem(101, 1, 1);
        items.AddItem(101, 3);
        Assert.True(items.UseItem(101, 2, null));
        items.UpgradeItem(101, 2);
        items.UpgradeItemTo(101, 5);
        LGameEventDispatcher.removeListener(LItemCountChangeEvent.EVENT_TAG, handler);
        LGameEventDispatcher.removeListener(LItemUpgradeEvent.EVENT_TAG, handler);
        LGameEventDispatcher.removeListener(LItemCountChangeEvent.EVENT_TAG, reward);
        LGameEventDispatcher.removeListener(LItemUpgradeEvent.EVENT_TAG, reward);

        // Trace: AddItem(101,3) gives coin 2:1 then 101:3. UseItem(101,2) gives coin 2:1 then
        // 101:-2 marked as a consume. Each of the two upgrades gives upgrade:2 for the coin, then
        // upgrade:101.
        Assert.Equal(new[] { "2:1:False", "101:3:False", "2:1:False", "101:-2:True",
            "upgrade:2", "upgrade:101", "upgrade:2", "upgrade:101" }, events);
        // Count is 1 + 3 - 2 = 2. The level goes 1 + 2 = 3 and is then set to 5, which is saved
        // under item_level_101 and appears in the data string as id_count_level.
        Assert.Equal(2, items.GetItem(101).Count);
        Assert.Equal(5, LPlayerUtils.GetInt("item_level_101", -1));
        Assert.Equal(items.GetItem(101), Assert.Single(items.getItemsByTag("prop")));
        Assert.Contains("101_2_5,", items.GetItemDataString());
        items.SaveItemJsonData(101, "{\"skin\":2}");
        Assert.Equal("{\"skin\":2}", items.GetItemJsonData(101));
    }

    [Fact]
    public void UseBeyondTheCountIsRefusedAndSavedValuesComeBack()
    {
        Module.Start();
        var items = LItemManager.Instance;
        items.SynchronizeItem(101, 2, 4);
        // A use of 3 from a count of 2, and a use of an unknown id, both return false and leave
        // the count at 2.
        Assert.False(items.UseItem(101, 3, null));
        Assert.False(items.UseItem(999, 1, null));
        Assert.Equal(2, items.GetItem(101).Count);
        Assert.Null(items.CloneItem(999, 1));
        // CloneItem copies the item with the count given. Changing the clone's level leaves the
        // managed item at 4, and an unknown id gives null.
        var clone = items.CloneItem(101, 9);
        clone.Level = 0;
        Assert.Equal(9, clone.Count);
        Assert.Equal(4, items.GetItem(101).Level);

        // Init on a fresh LItem replaces its count and level with 2 and 4, the values from the
        // SynchronizeItem call above.
        var loaded = new LItem { itemId = 101, Count = 0, Level = 1 };
        loaded.Init();
        Assert.Equal(2, loaded.Count);
        Assert.Equal(4, loaded.Level);
    }
}
