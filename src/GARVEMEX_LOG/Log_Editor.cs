/*
 * Editor fake of the log service that collects named values into one dictionary and, on SendLog,
 * writes them to the debug log as JSON instead of sending them anywhere.
 */
using System.Collections.Generic;
using LMiniJSON;
using UnityEngine;

namespace GARVEMEX_LOG
{
    class Log_Editor : ILog
    {
        Dictionary<string, object> logData;

        internal override void doInitLog()
        {
            
        }

        internal override void InitLog(LLogType type)
        {
            // Each InitLog starts a new, empty record; SendLog does not clear it, so values stay
            // until the next InitLog.
            logData = new Dictionary<string, object>();

        }
        
        internal override void SendLog(LLogType type)
        {
            if (logData == null)
            {
                LLog.d("日志信息为空?");
                return;
            }

            LLog.d("sendLog : " + Json.Serialize(logData));
        }

        internal override void CallMethod(string method, string param)
        {
            logData[method] = param;
        }

        internal override void CallMethod(string method, int param)
        {
            logData[method] = param;
        }
        internal override void CallMethod(string method, float param)
        {
            logData[method] = param;
        }
        
    }
}
