/*
 * Editor fake of the payment service that reports results straight to LJavaInterface.self, which
 * must already exist.
 */
using UCommonModule;
using GARVEMEX_PAY;
using UnityEngine;

namespace GARVEMEX_PAY
{
    class PAY_Editor : IPay
    {
        internal override void doInitPay()
        {
        }

        internal override void startPayment(int _chargeIndex)
        {
            // Every ordinary purchase reports result 1 at once, whatever the charge index.
            LJavaInterface.self.handleResult("" + 1);
        }


        internal override string GetAbout()
        {
            return "about-pc";
        }

        internal override string GetHelp()
        {
            return "help-pc";
        }

        internal override void StartLargePayment(int chargeId, string channel)
        {
            LTestPayConfirm.Show("是否确认购买大额计费点:" + chargeId, result =>
            {
                // The confirm dialog reports 1 when accepted and 4 when declined.
                var cmd = "" + (result ? 1 : 4);
                LJavaInterface.self.handleResult(cmd);
            });
        }


        internal override bool HasLargeCharge()
        {
            return true;
        }
    }
}
