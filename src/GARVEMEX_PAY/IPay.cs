/*
 * Base of the pay back ends. A back end reports each result code to LJavaInterface.self.
 */
using UnityEngine;

namespace GARVEMEX_PAY
{
    internal abstract class IPay
    {
        internal abstract void doInitPay();

        internal abstract void startPayment(int _chargeIndex);

        internal abstract string GetAbout();

        internal abstract string GetHelp();

        internal virtual void StartLargePayment(int chargeId, string channel)
        {
            startPayment(chargeId);
        }

        internal virtual bool HasLargeCharge()
        {
            return false;
        }

        internal virtual void exitGame()
        {
            Application.Quit();
        }

        internal virtual void StartMoreGame()
        {
        }
    }
}
