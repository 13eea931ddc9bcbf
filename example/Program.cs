/*
 * The host's part, in place of Unity and a game: sets the scene settings, adds LAldenia to a
 * GameObject, hands in the game's interface and runs the first frame, so that the module starts.
 * Usage: dotnet run --project example -- [testServerUrl]
 */
using UnityEngine;

class ExampleGame : IGameInterface
{
    public string getPackageData()
    {
        return LItemManager.Instance.GetItemDataString();
    }

    public int GetGameLevel(bool isMax)
    {
        return 1;
    }

    public void ShowAlertTip(string tip)
    {
        Debug.Log("tip: " + tip);
    }
}

static class Program
{
    static void Main(string[] args)
    {
        LAldenia aldenia = new GameObject("LAldenia").AddComponent<LAldenia>();
        aldenia.appId = 100001;
        aldenia.chanelId = "0000000";
        aldenia.testUidOnPC = "100000001";
        if (args.Length > 0)
            aldenia.testServerUrl = args[0];
        aldenia.mInf = new ExampleGame();
        MonoBehaviour.RunFrame();
    }
}
