using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using QQ.Common.Function;
using Stubs;
using Xunit;

// The windows share one UI thread and the static settings, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QQ.Tests
{
    static class Helpers
    {
        /// <summary>
        /// Starts the stand-in server on a free port and points the client's settings at it.
        /// </summary>
        public static FarmServer StartServer(string seedJson)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            FarmServer server = new FarmServer(seedJson);
            server.Start(port);
            WebConfig.ServerUrl = "http://localhost:" + port + "/";
            WebConfig.UserId = server.State.userId;
            return server;
        }

        /// <summary>
        /// Runs the UI thread's messages until the condition holds; fails after 20 s.
        /// </summary>
        public static void PumpUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 20, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
