/*
 * Hands out one shared back end each for payment, server settings, logging and account services.
 * Each getter creates its back end on first request and returns the cached instance afterwards. In
 * the editor every getter builds the editor fake. On a device, getPay always builds PAY_GP, while
 * the other three choose between a CN and a GP variant by the app id that LAldenia.Instance
 * reports. Because the choice is cached in static fields, whichever call comes first fixes it for
 * the rest of the session.
 */
using GARVEMEX_JOY;
using UCommonModule;
using UnityEngine;
using GARVEMEX_LOG;
using GARVEMEX_PAY;
using GARVEMEX_SERVERDATA;

namespace GARVEMEX
{
    class GARVEMEXControl
    {
        static IPay mPayImpl;
        static IServerData mServerDataImpl;
        static ILog mLogImpl;
        static IJoy mJoyImpl;
        /// <summary>
        /// Read fresh on each access, but consulted only the first time each getter builds its
        /// instance.
        /// </summary>
        static bool Is100100 => LAldenia.Instance.appId == 100100;

        /// <summary>
        /// Holds the enum's default value unless assigned elsewhere; Joy_Editor sends its
        /// ToString() as the platform name.
        /// </summary>
        internal static UPlatType PLAT = default(UPlatType);

        internal static IPay getPay()
        {
            if (mPayImpl != null)
                return mPayImpl;

            if (Application.isEditor)
            {
                mPayImpl = new PAY_Editor();
            }
            else
            {
                mPayImpl = new PAY_GP();
            }
            return mPayImpl;
        }

        internal static IServerData getServerData()
        {
            if (mServerDataImpl != null)
                return mServerDataImpl;

            if (Application.isEditor)
            {
                mServerDataImpl = new ServerData_Editor();
            }
            else
            {
                if (Is100100)
                {
                    mServerDataImpl = new ServerData_CN_IOS();
                }
                else
                {
                    mServerDataImpl = new ServerData_GP();
                }
            }
            return mServerDataImpl;
        }

        internal static ILog getLog()
        {
            if (mLogImpl != null)
                return mLogImpl;

            if (Application.isEditor)
            {
                mLogImpl = new Log_Editor();
            }
            else
            {
                if (Is100100)
                {
                    mLogImpl = new Log_CN();
                }
                else
                {
                    mLogImpl = new Log_GP();
                }
            }
            return mLogImpl;
        }

        internal static IJoy getJoy()
        {
            if (mJoyImpl != null)
                return mJoyImpl;

            if (Application.isEditor)
            {
                mJoyImpl = new Joy_Editor();
            }
            else
            {
                if (Is100100)
                {
                    mJoyImpl = new Joy_CN();
                }
                else
                {
                    mJoyImpl = new Joy_GP();
                }
            }
            return mJoyImpl;
        }
    }
}
