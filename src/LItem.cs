/// <summary>
/// 道具信息, 数量与等级保存在本地存档中
/// </summary>
public class LItem
{
    public int itemId;
    public string name;
    public string spriteName;
    public string description;
    public string tag;
    public int Count;
    public int Level;

    /// <summary>
    /// 读取存档中的数量与等级, 没有存档时使用配置值
    /// </summary>
    public void Init()
    {
        // Both keys embed itemId, so it must be set before Init; the current Count and Level are
        // kept as defaults when no value was saved.
        Count = LPlayerUtils.GetInt("item_count_" + itemId, Count);
        Level = LPlayerUtils.GetInt("item_level_" + itemId, Level);
    }

    public void Save()
    {
        LPlayerUtils.Save("item_count_" + itemId, Count);
        LPlayerUtils.Save("item_level_" + itemId, Level);
    }
}
