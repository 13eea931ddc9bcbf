/*
 * Keeps the player's daily best score and distance, stored LMD5Code-encoded through LPlayerUtils
 * and reset when the saved day is not today. All-time bests are kept in MaxScore and MaxDistance.
 * Initialize must run before HandlePlayerScoreOnGameOver so that highestScore holds today's value;
 * game-over scores at or above it are saved and submitted through LAldenia. GetGameRank requests
 * the leaderboard, and OnGotRankData parses the JSON reply into a fresh LRankData and hands it to
 * the stored callback.
 */
using UnityEngine;
using GARVEMEX;
using LMiniJSON;
using System.Collections.Generic;
using System;
public static class LRank
{
	
	internal static void Initialize ()
	{
		Read ();
	}
	private static void Read ()
	{
		
		// Compares the stored yyyyMMdd day with today's local date; on a new day both daily
		// records restart at an encoded "0".
		if (LPlayerUtils.GetString ("highestScoreDay", "") != DateTime.Now.ToString ("yyyyMMdd")) {
			LPlayerUtils.Save ("highestScoreDay", DateTime.Now.ToString ("yyyyMMdd"));
			LPlayerUtils.Save ("highestScore", LMD5Code.Encode ("0"));
			LPlayerUtils.Save ("highestDistance", LMD5Code.Encode ("0"));
			
		}
		// int.Parse throws if the decoded text is not a number.
		highestScore = int.Parse (LMD5Code.Decode (LPlayerUtils.GetString ("highestScore", LMD5Code.Encode ("0"))));
		highestDistance = int.Parse (LMD5Code.Decode (LPlayerUtils.GetString ("highestDistance", LMD5Code.Encode ("0"))));
	}
	internal static int highestScore = 0;
	internal static int highestDistance = 0;
	
	/**
	 * 玩家本次得分大于个人最高分纪录 保存最高分
	 * */
	private static bool SaveScore (int score)
	{
		
		int hs = int.Parse (LMD5Code.Decode (LPlayerUtils.GetString ("highestScore", LMD5Code.Encode ("0"))));
		LLog.d ("SaveScore: highestScore:" + hs + " new Score:" + score);
		// The all-time MaxScore rises whenever the score beats it, independent of the daily
		// comparison below.
		if (score > MaxScore) {
			MaxScore = score;
		}
		if (score > hs) {
			LLog.d ("New Record: " + score);
			LPlayerUtils.Save ("highestScoreDay", DateTime.Now.ToString ("yyyyMMdd"));
			LPlayerUtils.Save ("highestScore", LMD5Code.Encode (score.ToString ()));
			highestScore = score;
			
			return true;
		} else {
			
			return false;
		}
	}

	/**
	 * 玩家本次得分大于个人最高分纪录 保存最高分
	 * */
	public static float MaxScore {
		get{
			return LPlayerUtils.GetFloat("highestScore_keep", 0f);
		}internal set{

			LPlayerUtils.Save("highestScore_keep",value);
		}
		
	}

	public static float MaxDistance {
		get{
			return LPlayerUtils.GetFloat("highestDistance_keep", 0f);
		}internal set{
			
			LPlayerUtils.Save("highestDistance_keep",value);
		}
		
	}
	
	/**
	 * 玩家本次得分大于个人最高分纪录 保存最高分
	 * */
	public static bool SaveDistance (int dis)
	{
		
		int hs = int.Parse (LMD5Code.Decode (LPlayerUtils.GetString ("highestDistance", LMD5Code.Encode ("0"))));
		LLog.d ("SaveDistance: highestDistance:" + hs + " new Distance:" + dis);
		if (dis > MaxDistance) {
			MaxDistance = dis;
		}
		if (dis > hs) {
			LLog.d ("New Record: " + dis);
			LPlayerUtils.Save ("highestDistance", LMD5Code.Encode (dis.ToString ()));
			highestDistance = dis;
			
			return true;
		} else {
			
			return false;
		}
	}
	
	/**
	 * 提交本次成绩到服务器及存储本地
	 * 提交的是服务器保存的“最高分纪录”而非玩家本次得分，保证玩家总是提交最高纪录
	 * <param name="score">保存的最高分.</param>
	 * */
	public static void HandlePlayerScoreOnGameOver (int score)
	{
		// Ties also pass, so submitting the current best again, as OnGotRankData does, still saves
		// and submits.
		if (highestScore <= score) {
			LLog.d ("uploadScore:highestScore:" + highestScore + " score:" + score);
			SaveScore (score);
			LAldenia.Instance.submitRankScore (score);
		}
	}
	
	public static void GetGameRank (Action<LRankData> callBack)
	{
		// Each request replaces the previous result object and callback, so only the latest caller
		// gets the reply.
		mData = new LRankData ();
		OnGotRankDataCB = callBack;
		LAldenia.Instance.GetGameRank (OnGotRankData);
	}
	
	private static Action<LRankData> OnGotRankDataCB;
	private static LRankData mData;
	
	private static void OnGotRankData (string data)
	{
		
		LLog.d ("data:" + data);
		// An empty reply returns without calling the callback.
		if (string.IsNullOrEmpty (data))
			return;
		
		Dictionary<string, object> json = Json.Deserialize (data) as Dictionary<string, object>;
		// Any status other than "1" skips parsing, and the callback still receives the empty
		// LRankData.
		if (json ["status"].ToString () == "1") {
			json = json ["data"] as Dictionary<string, object>;
			
			mData.overTime = string.Concat (json ["time"]);
			{
				
				int t = 0;
				// time is in seconds; a non-numeric value leaves overTime empty.
				if (int.TryParse (mData.overTime, out t)) {
					mData.overTime = GetTimeFormatStr (t);
				} else {
					mData.overTime = "";
				}
			}
			try {
				mData.userCount = string.Concat (json ["count"]);
			} catch {
				// A missing count key makes the dictionary indexer throw, and "100000+" is shown
				// instead.
				mData.userCount = "100000+";
			}
			mData.imageUrl = json ["images"].ToString ();
			
			
			Dictionary<string, object> self = json ["myrank"] as Dictionary<string, object>;
			
			List<object> allrank = json ["rank"] as List<object>;
			mData.mSelf = new LRankUser ();
			if (self != null) {
				mData.mSelf.mySelf = true;
				mData.mSelf.nickName = "我";
				mData.mSelf.score = string.Concat (self ["score"]);
				mData.mSelf.rank = int.Parse (string.Concat (self ["rank"]));
			}else
			{
				// When the reply has no own rank entry, today's stored best is submitted again.
				HandlePlayerScoreOnGameOver(highestScore);
			}
				
			if (allrank.Count > 0) {
				
				mData.rankUsers = new List<LRankUser> ();
				
				// A malformed entry ends the loop, but users parsed before it stay in rankUsers.
				try {
					LRankUser u;
					Dictionary<string, object> one = null;
					for (int i = 0; i < allrank.Count; i++) {
						one = allrank [i] as Dictionary<string, object>;
						u = new LRankUser ();
						u.userId = string.Concat (one ["uid"]);
						u.nickName = string.Concat (one ["nickname"]);
						u.score = string.Concat (one ["score"]);
						u.rank = int.Parse (string.Concat (one ["rank"]));
						mData.rankUsers.Add (u);
					}
					
				} catch {
					Debug.Log ("allRankJson error.");
				}
				
				
			}
		}
		if (OnGotRankDataCB != null)
			OnGotRankDataCB (mData);
		
		
	}
	
	private static string GetTimeFormatStr (int time)
	{
		// For 90061 seconds this gives day 1 and hour 1, and 90061 % 3600 = 61 gives minute 1, so
		// the result is "1天1时1分". Anything under 60 seconds returns an empty string.
		int day = time / (60 * 60 * 24);
		int hour = (time - day * 60 * 60 * 24) / (60 * 60);
		int minute = time % (60 * 60) / 60;
		string str = "";
		if (day > 0 || hour > 0 || minute > 0) {
			str = "" + day + "天" + hour + "时" + minute + "分";
		}
		return str;
	}
	
}

public class LRankData
{
	public string overTime;
	public string userCount;
	public string imageUrl;
	public LRankUser mSelf;
	public List<LRankUser> rankUsers;
}

public class LRankUser
{
	public string nickName = "--";
	public string userId = "";
	public string score = "0";
	public int rank = 0;
	public bool mySelf = false;
	
	
	public void LogShow ()
	{
		LLog.d ("nickName:" + nickName + " userId:" + userId + " rank:" + rank + " score:" + score);
		
	}
	
	
}
