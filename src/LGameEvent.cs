/// <summary>
/// 游戏事件基类, _TAG 为事件监听的标签
/// </summary>
public delegate void OnEvent(object sender, LGameEvent evt);

public class LGameEvent
{
    public string _TAG;

    public LGameEvent(string tag)
    {
        _TAG = tag;
    }
}
