using System.Collections.Generic;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void GameDataHoldsValuesAndTellsListeners()
    {
        var changed = new List<int>();
        OnEvent handler = (sender, evt) => changed.Add(((LGameDataChanedEvent) evt).dataId);
        LGameDataManager.addListener(5, handler);
        LGameDataManager.setVal(5, 3);
        LGameDataManager.addVal(5, 2);
        LGameDataManager.setVal(6, 1.5f);
        LGameDataManager.addVal(6, 1f);
        LGameDataManager.setVal(7, "seven");
        LGameDataManager.removeListener(5, handler);
        LGameDataManager.setVal(5, 9);

        Assert.Equal(new[] { 5, 5 }, changed);
        Assert.Equal(9, LGameDataManager.getVali(5));
        Assert.Equal(2.5f, LGameDataManager.getValf(6));
        Assert.Equal("seven", LGameDataManager.getValstr(7));
        Assert.Equal(-1, LGameDataManager.getVali(99));
    }

    [Fact]
    public void StartGameClearsOnlyRunDataAndIndexedValuesGrowTheList()
    {
        LGameDataManager.setVal(10, 1);
        LGameDataManager.setVal(1001, 2, 4);
        LGameDataManager.addVal(1001, 2, 1f);
        LGameDataManager.addVal(1001, 2, 1);
        Assert.Equal(0, LGameDataManager.getVali(1001, 1));
        Assert.Equal(5, LGameDataManager.getVali(1001, 2));
        Assert.Equal(1f, LGameDataManager.getValf(1001, 2));
        Assert.Equal(0, LGameDataManager.getVali(1001, 5));

        LGameDataManager.OnStartGame();
        Assert.Equal(1, LGameDataManager.getVali(10));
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
        Assert.Equal(new[] { "once", "late" }, calls);
    }
}
