/*
 * Adapts the IJoy interface to the SDK. Most methods forward to a single call on the SDK's user
 * object and return its result unchanged. doInitJoy attaches
 * LAldenia.Instance.onGotPackageListData to the SDK's package-list event before calling Init, so
 * the handler is already attached when initialization begins.
 */
using System;
using GMGSDK;
using UnityEngine;

namespace GARVEMEX_JOY
{
	internal class Joy_GP:IJoy
	{
        internal override void doInitJoy()
        {
            GMGSDK.GMGSDK.OnGotPackageListDataEvent += LAldenia.Instance.onGotPackageListData;
            GMGSDK.GMGSDK.Init(new GMGSDKCallbackImpl());
        }
        internal override string getChannelID()
		{
            return GMGSDK.GMGSDK.user.getChannelId ();
		}

		internal override string getUID()
		{
            return GMGSDK.GMGSDK.user.getUid();
		}

		internal override string GetNickName()
		{
            return GMGSDK.GMGSDK.user.getNickName();
		}

		internal override void UpdateNickName(string nickName, string phoneNum, Action<string> callback)
		{
            // The SDK's ret value is dropped and only data reaches callback. callback must be
            // non-null, because it is invoked directly.
            GMGSDK.GMGSDK.user.updateUserInfo(nickName, phoneNum, (ret, data) =>
			{
                callback(data);
			});
		}

		internal override void GetCDKeyData(string cdKey, Action<string> callback)
		{
            GMGSDK.GMGSDK.user.getCDKey(cdKey);
		}

		internal override void ShowMailDialog(string linkType)
		{
            GMGSDK.GMGSDK.user.showMailDialog();
		}

		internal override int GetUnReadMailNum()
		{
            return GMGSDK.GMGSDK.user.getNeverReadMailNum();
		}

		internal override void GetGameRank(Action<string> callBack)
		{
            GMGSDK.GMGSDK.user.getGameRank(callBack);
		}
	}
}
