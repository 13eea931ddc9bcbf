/*
 * Keeps game values in memory keyed by int ids; each id holds an int, a float, a string and an
 * indexed list of child values. Ids below 1000 live in Items_Full, while ids of 1000 and above
 * live in Items_Gaming, which OnStartGame empties. Every setter fetches or creates the item
 * through GetData and then calls CheckEvent, which dispatches a change event for ids that have
 * listeners and logs ids marked for printing. GameDataItem stores its int and float shifted by a
 * random offset chosen for each item.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏数据的增删改查管理
/// </summary>
public class LGameDataManager
{
    /// <summary>
    /// 游戏数据对象保存
    /// 
    /// 游戏重新引导运行时清理游戏中数据，不会清除存档中数据（主要用于存档时的临时数据）
    /// </summary>
    private static Dictionary<int, GameDataItem> Items_Gaming = new Dictionary<int, GameDataItem>();
    /// <summary>
    /// 游戏全数据（临时）
    /// </summary>
    private static Dictionary<int, GameDataItem> Items_Full = new Dictionary<int, GameDataItem>();
    private static LGameDataChanedEvent mDataChangedEvt = new LGameDataChanedEvent(-1);
    /// <summary>
    /// The same id may appear several times, one entry per addListener call; CheckEvent only asks
    /// whether the id is present.
    /// </summary>
    private static List<int> listenerDataChanged = new List<int>();
    /// <summary>
    /// 打印数据变化情况
    /// 注：用于调试用。平时不用。
    /// </summary>
    /// <param name="dataId"></param>
    public static void PrintMsgWhenDataChanged(int dataId)
    {
        if (!printWhenChanged.Contains(dataId))
        {
            printWhenChanged.Add(dataId);
        }
    }
    private static List<int> printWhenChanged = new List<int>();

    /// <summary>
    /// 添加数据变化监听
    /// </summary>
    /// <param name="dataId"></param>
    /// <param name="evt"></param>
    public static void addListener(int dataId, OnEvent evt)
    {
        // The handler is registered under the one tag shared by all ids; dataId only goes into the
        // watch list that gates dispatch.
        LGameEventDispatcher.addListener(LGameDataChanedEvent.EVENT_TAG, evt);
        // 每个监听记一次，最后一个监听移除后才不再派发该数据的变化
        listenerDataChanged.Add(dataId);
    }

    /// <summary>
    /// 移除数据变化监听
    /// </summary>
    /// <param name="dataId"></param>
    /// <param name="evt"></param>
    public static void removeListener(int dataId, OnEvent evt)
    {
        LGameEventDispatcher.removeListener(LGameDataChanedEvent.EVENT_TAG, evt);
        // List.Remove drops only the first match: with [5, 5], one removal leaves [5]. An id that
        // was never added leaves the list as it is.
        listenerDataChanged.Remove(dataId);
    }

	/// <summary>
    /// 启动游戏新的一条Runner时重置游戏数据。
    /// </summary>
	public static void OnStartGame()
	{
        // Only ids of 1000 and above are dropped; ids below that stay in Items_Full. The next
        // write to a cleared id recreates it at zero.
        Items_Gaming.Clear();
    }
    public static class GameDatakeys
    {
        /// <summary>
        /// 游戏开始时，不清理的游戏数据类型
        /// </summary>
        public const int FLAG_NOT_CLEAR_GAMEING = 1000;
    }
    #region 整数
    public static void setVal(int key, int val)
    {
        // Because the item is created on write, a set or add on an unknown id starts from zero;
        // for example, addVal(7, 3) on a new id leaves 3.
        GetData(key, true).setVal(val);
        CheckEvent(key);
    }
    public static void addVal(int key, int val)
    {
        GetData(key, true).addVal(val);
        CheckEvent(key);
    }
    #endregion

    #region  浮点数
    public static void setVal(int key, float val)
    {
        GetData(key, true).setVal(val);
        CheckEvent(key);
    }
    public static void addVal(int key, float val)
    {
        GetData(key, true).addVal(val);
        CheckEvent(key);
    }
    #endregion

    #region 字符串
    public static void setVal(int key, string val)
    {
        GetData(key, true).setVal(val);
        CheckEvent(key);
    }
    #endregion

    /// <summary>
    /// Unlike the indexed overloads, these getters never create an item: a missing id reads as -1
    /// for int or float, or as "" for string.
    /// </summary>
    public static int getVali(int key)
    {
        GameDataItem Item = GetData(key);
        if (Item == null)
        {
            return -1;
        }
        return Item.getVali();
    }
    public static float getValf(int key)
    {
        GameDataItem Item = GetData(key);
        if (Item == null)
        {
            return -1;
        }
        return Item.getValf();
    }
    public static string getValstr(int key)
    {
        GameDataItem Item = GetData(key);
        if (Item == null)
        {
            return "";
        }
        return Item.getValstr();
    }

    private static void CheckEvent(int dataId)
    {
        if (listenerDataChanged.Contains(dataId))
        {
            // A new event carrying the id is built for each dispatch; the -1 instance only fills
            // the field until the first change.
            mDataChangedEvt = new LGameDataChanedEvent(dataId);
            LGameEventDispatcher.dispatcherEvent(null, mDataChangedEvt);
        }

        if (printWhenChanged.Contains(dataId))
        {
            Debug.Log(dataId + " 数据发生了变化！");
        }
    }
    /// <summary>
    /// 获取游戏数据对象
    /// </summary>
    /// <param name="dataId">数据ID</param>
    /// <param name="autoAdd">没有时是否自动添加</param>
    /// <returns></returns>
    private static GameDataItem GetData(int dataId, bool autoAdd = false)
    {
        GameDataItem Item = null;
        // The split at 1000 decides lifetime: id 999 goes to Items_Full and survives OnStartGame,
        // while id 1000 goes to Items_Gaming and is cleared.
        if (dataId < GameDatakeys.FLAG_NOT_CLEAR_GAMEING)
        {
            Items_Full.TryGetValue(dataId, out Item);
            if (Item == null && autoAdd)
            {
                Item = new GameDataItem();
                Items_Full[dataId] = Item;
            }
        }
        else
        {
            Items_Gaming.TryGetValue(dataId, out Item);
            if (Item == null && autoAdd)
            {
                Item = new GameDataItem();
                Items_Gaming[dataId] = Item;
            }
        }
        return Item;
    }
    /// <summary>
    /// 通过ID设置数据，数据类型为整数
    /// </summary>
    /// <param name="type">数据ID</param>
    /// <param name="num">数据值</param>
    public static void setVal(int type, int index, int num)
    {
        GameDataItem item = GetData(type, true);
        // A negative index skips the child list, and only the item's own value is written.
        if (index >= 0)
        {
            if (item.list.Count <= index)
            {
                // The list grows to index + 1 entries: with 1 child and index 3, children 1 to 3
                // are added at zero before child 3 is set.
                for (int i = item.list.Count; i <= index; i++)
                {
                    item.list.Add(new GameDataItem());
                }
            }
            item.list[index].setVal(num);
        }
        // The item's own int is also set to num, and this call is what runs CheckEvent for the
        // indexed write.
        setVal(type, num);
    }
    /// <summary>
    /// 通过ID增加数据，数据类型为整数
    /// </summary>
    /// <param name="type">数据ID</param>
    /// <param name="num">数据值</param>
    public static void addVal(int type, int index, int num)
    {
        GameDataItem item = GetData(type, true);
        if (index >= 0)
        {
            if (item.list.Count <= index)
            {
                for (int i = item.list.Count; i <= index; i++)
                {
                    item.list.Add(new GameDataItem());
                }
            }
            item.list[index].addVal(num);
        }
        // The same amount is also added to the item's own int, so it holds the sum of every
        // indexed add on top of any direct writes; adding 2 at index 0 and 3 at index 1 raises it
        // by 5.
        addVal(type, num);
    }

    /// <summary>
    /// 通过ID获取整型数据
    /// </summary>
    /// <param name="type">数据ID</param>
    /// <returns>数据值</returns>
    public static int getVali(int type, int index)
    {
        // autoAdd is true here, so reading an unknown id creates an empty item. An index past the
        // end of the list returns 0, not the -1 that the one-argument getter gives.
        GameDataItem item = GetData(type, true);
        if (index >= 0)
        {
            if (item.list.Count <= index)
            {
                return 0;
            }
            return item.list[index].getVali();
        }
        return item.getVali();
    }
    /// <summary>
    /// 通过ID设置数据，数据类型为浮点数
    /// </summary>
    /// <param name="type">数据ID</param>
    /// <param name="num">数据值</param>
    public static void setVal(int type, int index, float num)
    {
        GameDataItem item = GetData(type, true);
        if (index >= 0)
        {
            if (item.list.Count <= index)
            {
                for (int i = item.list.Count; i <= index; i++)
                {
                    item.list.Add(new GameDataItem());
                }
            }
            item.list[index].setVal(num);
        }
        setVal(type, num);
    }
    /// <summary>
    /// 通过ID增加数据，数据类型为浮点数
    /// </summary>
    /// <param name="type">数据ID</param>
    /// <param name="num">数据值</param>
    public static void addVal(int type, int index, float num)
    {
        GameDataItem item = GetData(type, true);
        if (index >= 0)
        {
            if (item.list.Count <= index)
            {
                for (int i = item.list.Count; i <= index; i++)
                {
                    item.list.Add(new GameDataItem());
                }
            }
            item.list[index].addVal(num);
        }
        addVal(type, num);
    }


    /// <summary>
    /// 通过ID获取浮点类型数据
    /// </summary>
    /// <param name="type">数据ID</param>
    /// <returns>数据值</returns>
    public static float getValf(int type, int index)
    {
        // This works like the int form: the item is created if missing, and an index past the end
        // yields 0.
        GameDataItem item = GetData(type, true);
        if (index >= 0)
        {
            if (item.list.Count <= index)
            {
                return 0;
            }
            return item.list[index].getValf();
        }
        return item.getValf();
    }

}
/// <summary>
/// 游戏数据对象
/// 游戏过程中包括累计类型的游戏数据都要放在游戏数据对象中（GameDataItem）
/// 
/// </summary>
class GameDataItem
{
    /// <summary>
    /// Holds the int plus this item's FLAG, not the int itself; only Ival reads or writes it.
    /// </summary>
    private int iVal = 0;
    private float fVal = 0;
    private string sVal = "";
    public List<GameDataItem> list = null;
    /// <summary>
    /// 用于反编译数值
    /// </summary>
    private int FLAG = 0;
    public GameDataItem()
    {
        // FLAG must be chosen before Reset runs, because Reset writes zero through Ival and Fval;
        // otherwise the stored zeros would read back as -FLAG.
        FLAG = Random.Range(124, 879);
        Reset();
    }

    /// <summary>
    /// 重设该数据
    /// </summary>
    public void Reset()
    {
        // Writing 0 through the property stores FLAG, so a reset item reads back 0. Children are
        // reset in place, so the list keeps its length.
        Ival = 0;
        Fval = 0;
        sVal = "";
        if (list == null)
        {
            list = new List<GameDataItem>();
        }
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Reset();
        }
    }

    /// <summary>
    /// 设置整型数据值
    /// </summary>
    /// <param name="val"></param>
    public void setVal(int val)
    {
        Ival = val;
    }
    private int Ival
    {
        set
        {
            // With FLAG 300, setting 5 stores 305, and the getter returns 305 - 300 = 5.
            this.iVal = value + FLAG;
        }
        get
        {
            return this.iVal - FLAG;
        }
    }
    private float Fval
    {
        set
        {
            this.fVal = value + FLAG;
        }
        get
        {
            return this.fVal - FLAG;
        }
    }
    /// <summary>
    /// 增加整型数据值（可以增加负数）
    /// </summary>
    /// <param name="val"></param>
    public void addVal(int val)
    {
        // Reads the unshifted value and writes back the shifted sum: with FLAG 300 and a value of
        // 5 (stored as 305), adding 3 stores 308, which reads as 8.
        Ival += val;
    }
    /// <summary>
    /// 设置浮点行数据值
    /// </summary>
    /// <param name="val"></param>
    public void setVal(float val)
    {
        Fval = val;
    }
    /// <summary>
    /// 增加浮点行数据值（可以增加负数）
    /// </summary>
    /// <param name="val"></param>
    public void addVal(float val)
    {
        Fval += val;
    }

    /// <summary>
    /// 设置字符串数据值
    /// </summary>
    /// <param name="val"></param>
    public void setVal(string val)
    {
        sVal = val;
    }


    /// <summary>
    /// 获取浮点数据值
    /// </summary>
    /// <returns></returns>
    public float getValf()
    {
        return Fval;
    }
    /// <summary>
    /// 获取整型数据值
    /// </summary>
    /// <returns></returns>
    public int getVali()
    {
        return Ival;
    }

    /// <summary>
    /// 获取字符串数据值
    /// </summary>
    /// <returns></returns>
    public string getValstr()
    {
        return sVal;
    }


}
/// <summary>
/// 人物游戏中的信息
/// </summary>
public class GamingRoleInfo
{
    public int roleId;
    /// <summary>
    /// 当前用于游戏中的宠物
    /// </summary>
    public int petId;
    /// <summary>
    /// 当前用于游戏中的魔兽
    /// </summary>
    public int riderId;
}
