/*
 * Base of the account back ends that GARVEMEXControl hands out. The defaults serve the back ends
 * whose SDK needs nothing more: on a device the package list arrives through the SDK's
 * OnGotPackageListDataEvent instead of a request.
 */
using System;
using UnityEngine;

namespace GARVEMEX_JOY
{
    internal abstract class IJoy
    {
        internal abstract void doInitJoy();

        /// <summary>
        /// Answers an account with this back end's uid and nickname.
        /// </summary>
        internal virtual void doInit(int logType, Action<SDKAccount> callback)
        {
            SDKAccount account = new SDKAccount();
            account.uid = getUID();
            account.nickname = GetNickName();
            callback?.Invoke(account);
        }

        internal virtual void getPackageListData(Action<string> callback)
        {
        }

        internal abstract string getChannelID();

        internal abstract string getUID();

        internal abstract string GetNickName();

        internal abstract void UpdateNickName(string nickName, string phoneNum, Action<string> callback);

        internal abstract void GetCDKeyData(string cdKey, Action<string> callback);

        internal virtual void OpenWebPage(string data, string linkType, string linkData)
        {
            Application.OpenURL(data);
        }

        internal abstract void ShowMailDialog(string linkType);

        internal abstract int GetUnReadMailNum();

        internal abstract void GetGameRank(Action<string> callBack);

        internal virtual string getDeviceId()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }
}
