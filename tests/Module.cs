/*
 * Shared test helpers. Start builds the LAldenia scene object once, against a local HTTP game
 * server. Device switches the back-end choice to a device run until it is disposed. Output
 * captures console text. Test parallelization is turned off because these helpers change
 * process-wide state: an environment variable, the static appId, Console.Out and the cached back
 * ends.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GARVEMEX;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the module once, as the example does, against the game server stand-in on this machine.
/// </summary>
static class Module
{
    internal static LAldenia Start()
    {
        if (LAldenia.Instance == null)
        {
            // Binding to port 0 lets the OS pick a free loopback port. The port is read and then
            // released so GameServer can bind it, and LAldenia's server url uses the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            GameServer.Start(port);

            // The fields are set before RunFrame so the component sees them when the frame runs.
            // LAldenia.Instance is set afterwards, so later calls skip this block.
            var aldenia = new GameObject("LAldenia").AddComponent<LAldenia>();
            aldenia.appId = 100001;
            aldenia.chanelId = "0000000";
            aldenia.testUidOnPC = "pc_uid";
            aldenia.UID = "u1";
            aldenia.NickName = "nick";
            aldenia.testServerUrl = "http://127.0.0.1:" + port + "/bear/";
            MonoBehaviour.RunFrame();
        }
        return LAldenia.Instance;
    }

    /// <summary>
    /// A device run (UNITY_EDITOR=0) with the back ends chosen anew, until disposed.
    /// </summary>
    internal static IDisposable Device(int appId = 100001)
    {
        Start();
        return new DeviceRun(appId);
    }

    sealed class DeviceRun : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body changes appId, so Dispose
        /// restores the value in force when the run began.
        /// </summary>
        readonly int savedAppId = LBaseData.appId;

        internal DeviceRun(int appId)
        {
            // UNITY_EDITOR=0 selects the device back ends. Setting the variable to null in Dispose
            // removes it again.
            Environment.SetEnvironmentVariable("UNITY_EDITOR", "0");
            LBaseData.appId = appId;
            ChooseAnew();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_EDITOR", null);
            LBaseData.appId = savedAppId;
            ChooseAnew();
        }
    }

    static void ChooseAnew()
    {
        // Clearing each non-enum private static field of GARVEMEXControl drops the cached back
        // ends, so the next getter chooses again under the current environment and appId. Enum
        // fields keep their values.
        foreach (var field in typeof(GARVEMEXControl).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            if (!field.FieldType.IsEnum)
                field.SetValue(null, null);
        }
    }

    /// <summary>
    /// Console.Out is restored in finally, so an exception from the action still leaves output
    /// going to the previous writer.
    /// </summary>
    internal static string Output(Action action)
    {
        var console = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return writer.ToString();
    }
}
