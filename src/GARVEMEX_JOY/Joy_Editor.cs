/*
 * Editor fake of the account service that answers logins, package lists, nickname changes and
 * player pages without a device SDK. Answers come from LAldenia.Instance settings or fixed values
 * and reach the caller synchronously through its callback. The exceptions are package lists and
 * nickname updates, which are handed to TestHelper and LServerTest.
 */
using GARVEMEX;
using UCommonModule;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace GARVEMEX_JOY
{
    class Joy_Editor : IJoy
    {
        internal override void doInitJoy()
        {
           
        }

        /// <summary>
        /// Builds the account from LAldenia's UID and nickname and calls back before returning;
        /// logType 3 gives userType 1, any other value gives 2.
        /// </summary>
        internal override void doInit(int logType, System.Action<SDKAccount> callback)
        {
            SDKAccount account = new SDKAccount();
            account.uid = LAldenia.Instance.UID;
            account.nickname = LAldenia.Instance.NickName;

            if (logType == 3)
            {
                account.userType = SDKAccount.USER_GUEST;
            }
            else
            {
                account.userType = SDKAccount.USER_ACCOUNT;
            }

            callback?.Invoke(account);
        }

        internal override void getPackageListData(System.Action<string> callback)
        {
            // Two app ids request getPacksList_SG and all others request getPacksList, both
            // passing the platform name.
            if (100100 == LAldenia.Instance.appId || 100030 == LAldenia.Instance.appId)
            {
                TestHelper.invoke("getPacksList_SG", GARVEMEXControl.PLAT.ToString(), null, callback);
            }
            else
            {
                TestHelper.invoke("getPacksList", GARVEMEXControl.PLAT.ToString(), null,
                    callback);
            }
        }

        internal override string getChannelID()
        {
            return LAldenia.Instance.chanelId;
        }


        /// <summary>
        /// Returns the configured test uid, not the UID that doInit puts into the account.
        /// </summary>
        internal override string getUID()
        {
            return LAldenia.Instance.testUidOnPC;
        }

        internal override string GetNickName()
        {
            // Falls back to PC_ plus the machine name when nothing has been saved under the
            // nickname key.
            return LPlayerUtils.GetString("nickname",
                "PC_" + SystemInfo.deviceName);
        }

        internal override void UpdateNickName(string nickName, string phoneNum, System.Action<string> callback)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param["nickname"] = nickName;
            param["phone"] = phoneNum;
            LServerTest.Instance.getFromServer_("user/updateUser", param,
                callback);
        }
        internal override void GetCDKeyData(string cdKey, System.Action<string> callback)
        {
            callback?.Invoke("");
        }

        /// <summary>
        /// Opens the player page in the system browser with the app id, a fixed uid and the channel
        /// id appended as query parameters.
        /// </summary>
        internal override void OpenWebPage(string data, string linkType, string linkData)
        {
            string topUrl = "http://games.example:8100/bear/index.php?m=Top";
            topUrl += "&appid=" + LAldenia.Instance.appId;
            topUrl += "&uid=100000001";
            topUrl += "&channel_id=" + getChannelID();
            Application.OpenURL(topUrl);
        }

        internal override void ShowMailDialog(string linkType)
        {
            Debug.Log("显示邮箱");
        }

        internal override int GetUnReadMailNum()
        {
            return 1;
        }

        internal override void GetGameRank(System.Action<string> callBack)
        {
            callBack?.Invoke("");
        }

        internal override string getDeviceId()
        {
            return "device_pc";
        }

        WWWForm GetBasicForm()
        {
            var form = new WWWForm();
            form.AddField("app_id", LAldenia.Instance.appId);
            form.AddField("channel_id", getChannelID());
            // Without mInf the data field is left out of the form and an error is logged instead
            // of an exception being thrown.
            if (LAldenia.Instance.mInf == null)
            {
                Debug.LogError("mInf == null");
            }
            else
            {
                form.AddField("data", LAldenia.Instance.mInf.getPackageData());
            }
            form.AddField("payLimit",
                (int) LPayment.Instance.TodayPay);
            form.AddField("uid", "100000001");
            return form;
        }


        internal IEnumerator TestOnPC(string url, Dictionary<string, string> extParam, System.Action<string> callback)
        {
            var form = GetBasicForm();
            // Extra parameters are appended after the basic fields; a key that repeats a basic
            // field is sent twice rather than replacing it.
            if (extParam != null)
            {
                foreach (var key in extParam.Keys)
                {
                    form.AddField(key, extParam[key]);
                }
            }

            var www = new WWW(url, form);
            // Resumes once the request finishes and passes the response body to the callback,
            // which must not be null.
            yield return www;
            callback(www.text);
        }
    }
}
