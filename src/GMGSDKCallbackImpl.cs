/*
 * Answers the SDK's callbacks by reading from or forwarding to the game singleton LAldenia and its
 * mInf member, or the static LRank.highestScore. When those are missing, queries return 0 or an
 * empty string and notifications return doing nothing. Page jumps and UI modes are accepted
 * without effect.
 */
using UnityEngine;
using System.Collections.Generic;

internal class GMGSDKCallbackImpl : SDKCallback
{
	// 获取当前游戏等级
	public int GetGameLevel(bool isMax)
	{
		// Before the game has set up its singleton or mInf, the SDK gets level 0.
		if (LAldenia.Instance == null || LAldenia.Instance.mInf == null)
			return 0;
		return LAldenia.Instance.mInf.GetGameLevel (isMax);
	}
	
	// 获取最大积分排行信息
	public int GetMaxScore()
	{
		return LRank.highestScore;
	}
	
	// 获取玩家存档数据
	public string GetUserData()
	{
		if (LAldenia.Instance == null || LAldenia.Instance.mInf == null)
			return "";
		// The empty string above is what the SDK receives when no save data is reachable yet.
		return LAldenia.Instance.mInf.getPackageData();
	}
	
	// 跳转到游戏指定界面事件接口，data为SDK提供的配置参数
	public void JumpPage(string data)
	{
	}
	
	// 接收到服务器数据结果
	public void OnGotServerData(string data, List<GRewardItem> items)
	{
		if (LAldenia.Instance == null)
			return;
		LAldenia.Instance.giveUserReward (data);
	}
	
	// 收到新邮件
	public void OnMailCountChanged(int count)
	{
		if (LAldenia.Instance == null)
			return;
		LAldenia.Instance.GetNeverReadMailNum();
	}
	
	public void ShowTips(string tip)
	{
		if (LAldenia.Instance == null || LAldenia.Instance.mInf == null)
			return;
		LAldenia.Instance.mInf.ShowAlertTip(tip);
	}
	
	public void UseUIMode(int modeId)
	{
	}
}
