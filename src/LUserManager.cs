/*
 * Turns a JSON account string into an SDKAccount and maps the current channel ID to boolean flags.
 * Parse gives a default to each missing key. LChannelID reads the ID from LAldenia on every
 * access, and each Is* property compares it with fixed ID strings; IsOperators is true when any of
 * IsCT, IsCM, IsCMMM or IsCU is true.
 */
using LMiniJSON;
using GARVEMEX;
using System.Collections.Generic;
using UnityEngine;
using System.Timers;

public class SDKAccount
{
	public string uid;
	public string nickname;
	public int userType;
    public int isBlack = 0;
	public bool isUIDChanged;
	public string archiveJson;

	public static int USER_CACHE = -1;
	public static int USER_GUEST = 1;
	public static int USER_ACCOUNT = 2;
	public static int USER_THIRD = 3;

    //登录状态
    public int loginStatus = -1;

	public static SDKAccount Parse (string data)
	{
		Debug.LogError ("SDKAccount Parse >> " + data);

		// Null or empty input yields null rather than an account.
		if (string.IsNullOrEmpty (data))
				return null;
		SDKAccount acc = new SDKAccount ();
		Dictionary<string, object> json = Json.Deserialize (data) as Dictionary<string, object>;
		acc.uid = json.ContainsKey ("uid") ? json ["uid"].ToString () : "";
		acc.nickname = json.ContainsKey ("nickname") ? json ["nickname"].ToString () : "";
		// archive is serialized back to JSON, so archiveJson holds the nested object as text.
		acc.archiveJson = json.ContainsKey ("archive") ? Json.Serialize (json ["archive"]) : "";
		
		string t = json.ContainsKey ("userType") ? json ["userType"].ToString () : "-2";
		// A missing userType defaults to -2, and a non-numeric value makes TryParse leave 0.
		int.TryParse (t, out acc.userType);

        t = json.ContainsKey("is_black") ? json["is_black"].ToString() : "0";
        int.TryParse(t, out acc.isBlack);

		t = json.ContainsKey ("changed") ? json ["changed"].ToString () : "0";
		int chg = -1;
		int.TryParse (t, out chg);
		// Only the value 1 counts as changed; a missing key defaults to 0.
		acc.isUIDChanged = chg == 1;
		return acc;
	}

}

public static class LChannelID
{

	public static string Current {
		get {
			return LAldenia.Instance.getChannelID ();
		}
	}

	public static bool IsQihoo{
		get {
			return Current == "0000843";
		}
	}
	
	public static bool IsBaidu{
		get {
			switch (Current) {
			case "0001214":
			case "0002150":
			case "0000700":
				return true;
			default:
				return false;
			}
			
		}
	}
	public static bool IsOppo{
		get {
			return Current =="0002275" || Current == "0001142";
		}
	}

	public static bool IsCM{
		get {
			return Current == "1000000";
		}
	}

	public static bool IsCMMM{
		get {
			return Current == "0001582";
		}
	}

	public static bool IsCU{
		get {
			return Current == "2000000";
		}
	}

	public static bool IsCT{
		get {
			return Current == "3000000" || Current == "0002160";
		}
	}

	public static bool Is4399{
		get {
			return Current == "0001062";
		}
	}

	public static bool IsHuawei{
		get {
			return Current == "0000699";
		}
	}

	public static bool IsVIVO{
		get {
			return Current == "0002427";
		}
	}

	public static bool IsPPS{
		get {
			switch (Current) {
			case "0002195":
			case "0002196":
			case "0002197":
			case "0002341":
			case "0002343":
				return true;
			default:
				return false;
			}
		}
	}
	public static bool IsAliOS{
		get {
			return Current =="0002490";
		}
	}

	public static bool IsOperators
	{
		get{
			return IsCT || IsCM || IsCMMM || IsCU;
		}
	}
}
