/*
 * Implements IPay by forwarding charge, exit, more-games, about and help requests to the SDK; only
 * startPayment has logic of its own.
 */
using System;
using GMGSDK;

namespace GARVEMEX_PAY
{
	internal class PAY_GP:IPay
	{
		internal override void doInitPay()
		{
		}
        internal override void startPayment(int _chargeIndex)
        {
            LogData mLogData = LPayment.Instance.mCurLogData;
            // With no pending log data, a default of LPayReason.购买物品 with ids -1 is used, so the
            // purchase flag sent on the next line is true.
            if (mLogData == null)
                mLogData = LogData.Get(LPayReason.购买物品, -1, -1, -1);
            GMGSDK.GMGSDK.DoCharge(_chargeIndex, mLogData.type == (int) LPayReason.购买物品, mLogData.forItemId, mLogData.pageName, (bool buyResult) =>
            {
                // The SDK's bool result reaches LJavaInterface as the string "1" or "0".
                string result = (buyResult ? 1 : 0) + "";
                LJavaInterface.self.handleResult(result);
            });
        }

        internal override void exitGame()
        {
            GMGSDK.GMGSDK.ExitGame();
        }

        internal override void StartMoreGame()
        {
            GMGSDK.GMGSDK.startMoreGame();
        }

        internal override string GetAbout()
		{
            return GMGSDK.GMGSDK.user.getAbout();
		}

		internal override string GetHelp()
		{
            return GMGSDK.GMGSDK.user.getHelp();
		}
	}
}
