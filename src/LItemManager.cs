/*
 * Holds the item table loaded from the "items" config and applies count and level changes to it.
 * The lazily created single instance must have Initialize called before any lookup, or every
 * GetItem returns null. Count and level changes save the item and dispatch a count-change or
 * upgrade event, while SynchronizeItem saves without an event. Lookups hand out the stored
 * instances, so callers that change them change the table; CloneItem gives a detached copy.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item模块管理器
/// </summary>
public class LItemManager
{
    private static LItemManager instance = null;

    public static LItemManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LItemManager();
            }

            return instance;
        }
    }
    private Dictionary<int, LItem> itemMaps = new Dictionary<int, LItem>();
    private LItemCountChangeEvent mItemCountChangeEvent = new LItemCountChangeEvent(-1, -1, false);
    private LItemUpgradeEvent mItemUpgradeEvent = new LItemUpgradeEvent(-1);

    private LItemManager()
    {
    }

    internal void Initialize()
    {
        LoadConfig();
    }

    private void LoadConfig()
    {
        List<LItem> itemConfigs = new List<LItem>();
        // The list is passed by ref and may be replaced, hence the null check below.
        LFileUtil.loadConfig<List<LItem>>("items", ref itemConfigs);
        if (itemConfigs != null)
        {
            int itemId = 0;
            for (int i = 0; i < itemConfigs.Count; i++)
            {
                itemConfigs[i].Init();
                itemId = itemConfigs[i].itemId;
                // A repeated itemId only produces a warning; the later entry overwrites the
                // earlier one.
                if (itemMaps.ContainsKey(itemId))
                {
                    Debug.LogWarning("存在相同的物品信息 : " + itemId);
                }
                itemMaps[itemId] = itemConfigs[i];
            }
        }
    }

    /// <summary>
    /// 获取一个道具
    /// </summary>
    /// <param name="itemId">道具Id</param>
    /// <returns></returns>
    public LItem GetItem(int itemId)
    {
        if (itemMaps.ContainsKey(itemId))
        {
            return itemMaps[itemId];
        }
        return null;
    }

    /// <summary>
    /// 返回一个全新的道具数据对象, 与直接获取道具的差异在于导致游戏静态数据的变化，
    /// 直接修改由此函数生产出来的道具数据不会引起游戏运行时静态数据的变化；而直接获取
    /// 的道具信息则会改变游戏静态数据与本地存档数据。
    /// 
    /// 该函数用于返回一个道具的新配置， 数量与等级都是指定的
    /// </summary>
    /// <param name="itemId">道具Id</param>
    /// <param name="count">道具数量</param>
    /// <param name="level">道具等级</param>
    /// <returns></returns>
    public LItem CloneItem(int itemId, int count, int level = -1)
    {
        LItem dataSource = GetItem(itemId);
        if (dataSource == null)
            return null;
        // A negative count or level copies the source's value, so CloneItem(id, -1) duplicates the
        // stored item. The new object is not added to itemMaps.
        return new LItem()
        {
            itemId = dataSource.itemId,
            Level = level < 0 ? dataSource.Level : level,
            name = dataSource.name,
            spriteName = dataSource.spriteName,
            Count = count < 0 ? dataSource.Count : count,
            description = dataSource.description,
            tag = dataSource.tag
        };
    }

	/// <summary>
	/// 增加货币
	/// </summary>
	/// <param name="itemId"></param>
	/// <param name="num"></param>
	public void AddItem(int itemId, int num)
	{
        DealChangeItem(itemId, num);
	}

	/// <summary>
	/// 使用货币
	/// </summary>
	/// <param name="itemId"></param>
	/// <param name="num"></param>
	/// <returns></returns>
	public bool UseItem(int itemId, int num, LogData logData)
	{
        if (itemId == Constants.COIN || itemId == Constants.DIAMOND)
        {
            // Using coins or diamonds without log data only logs an error and still goes ahead.
            if (logData == null)
            {
                LLog.e("金币/钻石的消耗需要附加物品消耗原因");
            }
        }

        // num is negated so that DealChangeItem sees a decrease.
        return DealChangeItem(itemId, -num, logData);
	}

    /// <summary>
    /// 改变道具数量， 道具数量增加则nums为正数
    /// 该函数同时执行物品数量的存储
    /// </summary>
    /// <param name="itemId">完整的物品Id</param>
    /// <param name="nums">增加的数量</param>
    /// <returns></returns>
    private bool DealChangeItem(int itemId, int nums, LogData logData = null)
    {
        LItem item = GetItem(itemId);
        if (item == null)
        {
            Debug.LogError("没有找到 " + itemId + " 的物品信息");
			return false;
        }
		// A decrease larger than the stock fails without any change: with Count 3, -5 returns
		// false, while -3 leaves 0. Increases are not checked.
		if(nums < 0 && item.Count < -nums) {
			return false;
		}

        item.Count += nums;
        item.Save();
        // isConsume is true only for a negative nums, so a zero change still saves and is reported
        // as an increase.
        mItemCountChangeEvent = new LItemCountChangeEvent(itemId, nums, nums < 0);
        mItemCountChangeEvent.mLogData = logData;
        LGameEventDispatcher.dispatcherEvent(null, mItemCountChangeEvent);
		return true;
    }
    /// <summary>
    /// 升级一个道具
    /// </summary>
    /// <param name="itemId">道具Id</param>
    /// <param name="upgradeLevel">要增加的道具级别</param>
    public void UpgradeItem(int itemId, int upgradeLevel)
    {
        LItem item = GetItem(itemId);
        if (item == null)
            return;
        // upgradeLevel is added as given, so a negative value lowers the level.
        item.Level += upgradeLevel;
        item.Save();

        mItemUpgradeEvent = new LItemUpgradeEvent(itemId);
        LGameEventDispatcher.dispatcherEvent(null, mItemUpgradeEvent);
    }

    /// <summary>
    /// 升级道具到某一级
    /// </summary>
    /// <param name="itemId">道具Id</param>
    /// <param name="levelTo">要升级到的等级</param>
    public void UpgradeItemTo(int itemId, int levelTo)
    {
        // itemId must exist, because Level is read without a null check; with level 2 and levelTo
        // 5, the item is upgraded by 3.
        int currentLv = GetItem(itemId).Level;
        UpgradeItem(itemId, levelTo - currentLv);
    }

    public List<LItem> getItemsByTag(string tag)
    {
        List<LItem> datas = new List<LItem>();
        LItem item;
        foreach(int key in itemMaps.Keys)
        {
            item = itemMaps[key];
            // The returned list holds the stored items, not copies.
            if(item.tag == tag)
            {
                datas.Add(item);
            }
        }
        return datas;
    }

    /// <summary>
    /// _id表示道具id; _num: 表示道具所属的个数；_level: 道具等级 return人物ID_数量_等级,人物ID_数量
    /// </summary>
    public string GetItemDataString()
    {
        string ids = "";
        LItem item;
        foreach (int key in itemMaps.Keys)
        {
            item = itemMaps[key];
            // Items with zero or negative count are left out. Item 7 with count 2 and level 1 adds
            // "7_2_1,", so the result ends with a comma, and it is "" when nothing is held.
            if (item.Count > 0)
            {
                ids += item.itemId + "_" + item.Count + "_" + item.Level + ",";
            }
        }
        return ids;
    }

    public Dictionary<int,LItem> getItems()
    {
        // The live map is returned, so changes made through it affect every later lookup.
        return itemMaps;
    }
    public void SaveItemJsonData(int itemId, string jsonData)
    {
        // Each item's JSON is stored under its own player key, "item_json_" followed by the id.
        LPlayerUtils.Save("item_json_" + itemId, jsonData);
    }

    public string GetItemJsonData(int itemId, string defaultVal = "")
    {
        return LPlayerUtils.GetString("item_json_" + itemId, defaultVal);
    }

    /// <summary>
    /// 同步物品信息
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="count"></param>
    /// <param name="level"></param>
    public void SynchronizeItem(int itemId, int count, int level)
    {
        LItem item = GetItem(itemId);
        if (item == null)
            return;
        // Overwrites both values and saves, but dispatches no event.
        item.Count = count;
        item.Level = level;
        item.Save();
    }

}
