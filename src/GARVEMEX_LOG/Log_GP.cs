/*
 * Implements ILog by forwarding play, consume and page logs to the SDK; doInitLog, InitLog and
 * SendLog do nothing. Both consume-log methods map onto the same SDK call and pass on only some of
 * their arguments.
 */
using GMGSDK;

namespace GARVEMEX_LOG
{
	internal class Log_GP:ILog
	{
		internal override void doInitLog()
		{
		}

		internal override void InitLog(LLogType type)
		{
			
		}

		internal override void SendLog(LLogType type)
		{
			
		}

		internal override void sendPlayLog(int code, int reviveCount, int distance, int level, int score,
			int gameTimeSeconds, int coinCollection)
		{
			
            // A code of -100 marks the start of a run. Any other code is a game over that counts
            // as a success only when it is above zero, so 0 and other negatives report failure.
            if (code == -100)
            {
                GMGSDK.GMGSDK.SendStartGameLog();
			}
			else
			{
                GMGSDK.GMGSDK.SendGameOverLog(code > 0, reviveCount, distance, score, gameTimeSeconds, coinCollection);
			}
		}

		internal override void sendConsumeLog(bool isBuyItem, string baseData, int costItemId, int itemFor, int curLv,
			int costCoinOrDiamondCount, int pageName, int maxLv)
		{
            GMGSDK.GMGSDK.SendConsumeLog(isBuyItem, costCoinOrDiamondCount, costItemId, itemFor, pageName);
		}

		internal override void SendPageLog(bool isPage, string from, string to, string mark)
		{
            GMGSDK.GMGSDK.SendPageLog(isPage, from, to, mark);
		}

		internal override void send307ConsumeLog(bool isBuyItem, string detail, int costForItem, int costCount,
			int costItemId, int countAfterCost, int levelAfterCost, int pageId)
		{
            GMGSDK.GMGSDK.SendConsumeLog(isBuyItem, costCount, costItemId, costForItem, pageId);
		}
	}
}
