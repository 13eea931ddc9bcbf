/// <summary>
/// The game's side of the module, handed in through LAldenia.mInf.
/// </summary>
public interface IGameInterface
{
    string getPackageData();

    int GetGameLevel(bool isMax);

    void ShowAlertTip(string tip);
}
