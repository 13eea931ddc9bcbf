/*
 * Base of the log back ends. The editor collects a record through CallMethod; the device SDK takes
 * the typed send calls. Both kinds are called for every log, so each back end overrides only its own.
 */
namespace GARVEMEX_LOG
{
    internal abstract class ILog
    {
        internal abstract void doInitLog();

        internal abstract void InitLog(LLogType type);

        internal abstract void SendLog(LLogType type);

        internal virtual void CallMethod(string method, string param)
        {
        }

        internal virtual void CallMethod(string method, int param)
        {
        }

        internal virtual void CallMethod(string method, float param)
        {
        }

        internal virtual void sendPlayLog(int code, int reviveCount, int distance, int level, int score,
            int gameTimeSeconds, int coinCollection)
        {
        }

        internal virtual void sendConsumeLog(bool isBuyItem, string baseData, int costItemId, int itemFor, int curLv,
            int costCoinOrDiamondCount, int pageName, int maxLv)
        {
        }

        internal virtual void sendPaymentLog(int chargeId, string baseData, float money, int curLv, int pageName,
            int maxLv)
        {
        }

        internal virtual void SendPageLog(bool isPage, string from, string to, string mark)
        {
        }

        internal virtual void send307ConsumeLog(bool isBuyItem, string detail, int costForItem, int costCount,
            int costItemId, int countAfterCost, int levelAfterCost, int pageId)
        {
        }

        internal virtual void send307PlayLog(int result, int costItemId, int itemCostCount, int modeName,
            int diamondNumRemain, string roleIds, int playerLevel, int gameTimeSeconds)
        {
        }

        internal virtual void send307ProductLog(int type, string items, string param1, string param2)
        {
        }
    }
}
