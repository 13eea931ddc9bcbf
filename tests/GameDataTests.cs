/*
 * Tests LGameDataManager and LGameEventDispatcher. LGameDataManager is a static store of int,
 * float and string values by id that tells listeners when a value changes. LGameEventDispatcher
 * calls handlers by event tag. Both are static and kept across tests, so each test removes the
 * listeners it adds. The tests pin the order in which handlers run, including when a handler sets
 * a value or changes the listener list during a dispatch.
 */
using System.Collections.Generic;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void GameDataHoldsValuesAndTellsListeners()
    {
        var changed = new List<int>();
        var told = new List<int>();
        OnEvent handler = (sender, evt) => changed.Add(((LGameDataChanedEvent) evt).dataId);
        // Told of 5, it sets 8, which is watched too: the listener after it is still told of 5.
        OnEvent setter = (sender, evt) =>
        {
            told.Add(((LGameDataChanedEvent) evt).dataId);
            if (((LGameDataChanedEvent) evt).dataId == 5)
                LGameDataManager.setVal(8, 1);
        };
        // setter is added for 5 before handler, so on a change of 5 setter runs first, and its
        // nested set of 8 is delivered before handler runs.
        LGameDataManager.addListener(5, setter);
        LGameDataManager.addListener(8, setter);
        LGameDataManager.addListener(5, handler);
        LGameDataManager.setVal(5, 3);
        LGameDataManager.addVal(5, 2);
        LGameDataManager.setVal(6, 1.5f);
        LGameDataManager.addVal(6, 1f);
        LGameDataManager.setVal(7, "seven");
        LGameDataManager.removeListener(5, handler);
        LGameDataManager.setVal(5, 9);
        LGameDataManager.removeListener(5, setter);
        LGameDataManager.removeListener(8, setter);

        Assert.Equal(new[] { 8, 5, 8, 5 }, changed);
        // Trace of told: setVal(5,3) gives 5, then 8 from the nested set. addVal(5,2) gives 5 and
        // 8 again, even though 8 is already 1. setVal(5,9) gives 5 and 8 after handler is gone.
        // Ids 6 and 7 have no listeners.
        Assert.Equal(new[] { 5, 8, 5, 8, 5, 8 }, told);
        // Id 5 ends at 9 because the last set replaces 3 + 2. Id 6 is 1.5 + 1 = 2.5, since addVal
        // on a float adds as a float. An id never set reads -1.
        Assert.Equal(9, LGameDataManager.getVali(5));
        Assert.Equal(2.5f, LGameDataManager.getValf(6));
        Assert.Equal("seven", LGameDataManager.getValstr(7));
        Assert.Equal(-1, LGameDataManager.getVali(99));
    }

    [Fact]
    public void StartGameClearsOnlyRunDataAndIndexedValuesGrowTheList()
    {
        // Id 10 survives OnStartGame while 1001 is cleared. The test shows this split for these
        // two ids only.
        LGameDataManager.setVal(10, 1);
        // With an index, setVal writes slot 2 of a list for 1001, growing it. Unset slots below it
        // read 0, and so does an index past the end.
        LGameDataManager.setVal(1001, 2, 4);
        LGameDataManager.addVal(1001, 2, 1f);
        // The int slot reads 4 + 1 = 5 while the float slot reads 0 + 1 = 1, so int and float
        // values in one slot are kept apart.
        LGameDataManager.addVal(1001, 2, 1);
        Assert.Equal(0, LGameDataManager.getVali(1001, 1));
        Assert.Equal(5, LGameDataManager.getVali(1001, 2));
        Assert.Equal(1f, LGameDataManager.getValf(1001, 2));
        Assert.Equal(0, LGameDataManager.getVali(1001, 5));

        LGameDataManager.OnStartGame();
        Assert.Equal(1, LGameDataManager.getVali(10));
        // After the clear, 1001 reads -1, like an id never set.
        Assert.Equal(-1, LGameDataManager.getVali(1001));
    }

    [Fact]
    public void DispatchCallsEachHandlerOnceInOrderUntilRemoved()
    {
        var calls = new List<string>();
        OnEvent a = (sender, evt) => calls.Add("a");
        OnEvent b = (sender, evt) => calls.Add("b");
        LGameEventDispatcher.addListener("order", a);
        LGameEventDispatcher.addListener("order", b);
        // a is added twice but runs once per dispatch, so a duplicate add is ignored, and one
        // remove takes a out entirely.
        LGameEventDispatcher.addListener("order", a);
        LGameEventDispatcher.dispatcherEvent(this, new LGameEvent("order"));
        LGameEventDispatcher.removeListener("order", a);
        LGameEventDispatcher.dispatcherEvent(this, new LGameEvent("order"));
        LGameEventDispatcher.removeListener("order", b);
        LGameEventDispatcher.dispatcherEvent(this, new LGameEvent("order"));
        Assert.Equal(new[] { "a", "b", "b" }, calls);
    }

    [Fact]
    public void AddsAndRemovesDuringADispatchApplyAfterIt()
    {
        var calls = new List<string>();
        OnEvent late = (sender, evt) => calls.Add("late");
        OnEvent once = null;
        // once removes itself and adds late during the walk. Neither change affects that walk:
        // once runs only on the first dispatch, and late first runs on the second.
        once = (sender, evt) =>
        {
            calls.Add("once");
            LGameEventDispatcher.removeListener("nested", once);
            LGameEventDispatcher.addListener("nested", late);
        };
        LGameEventDispatcher.addListener("nested", once);
        LGameEventDispatcher.dispatcherEvent(this, new LGameEvent("nested"));
        LGameEventDispatcher.dispatcherEvent(this, new LGameEvent("nested"));
        LGameEventDispatcher.removeListener("nested", late);

        // One that dispatches another event, then removes itself, leaves the walk it is in whole.
        OnEvent last = (sender, evt) => calls.Add("last");
        OnEvent first = null;
        // first dispatches inner, which has no listeners, and then removes itself in the middle of
        // the outer walk. last must still run in that same walk, which gives the single "last".
        first = (sender, evt) =>
        {
            LGameEventDispatcher.dispatcherEvent(this, new LGameEvent("inner"));
            LGameEventDispatcher.removeListener("outer", first);
        };
        LGameEventDispatcher.addListener("outer", first);
        LGameEventDispatcher.addListener("outer", last);
        LGameEventDispatcher.dispatcherEvent(this, new LGameEvent("outer"));
        LGameEventDispatcher.removeListener("outer", last);
        Assert.Equal(new[] { "once", "late", "last" }, calls);
    }
}
