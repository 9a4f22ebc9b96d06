/*
 * Serves in-memory files over HTTP on the loopback address so update checks and downloads need no
 * real server. The constructor picks a free port, starts an HttpListener on the /updates/ prefix
 * and starts a background thread. That thread answers each request with the entry of Files named
 * by the path after the prefix, or 404. Tests may change Files between requests; Dispose closes
 * the listener, which ends the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.AutoUpdate
{
    // Serves fixed files over HTTP on 127.0.0.1 for the update checks and downloads.
    public sealed class UpdateServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public string Url { get; private set; }

        public UpdateServer()
        {
            // Port 0 lets the system choose a free port; the probe is stopped so that HttpListener
            // can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/updates/";
            m_listener.Prefixes.Add(Url);
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                // After Dispose closes the listener, GetContext throws, and the thread returns.
                try { ctx = m_listener.GetContext(); } catch { return; }
                byte[] data;
                // For example, "/updates/App/1_1_0_0.zip" looks up the key "App/1_1_0_0.zip".
                string name = ctx.Request.Url.AbsolutePath.Substring("/updates/".Length);
                if (Files.TryGetValue(name, out data))
                {
                    ctx.Response.ContentLength64 = data.Length;
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                    ctx.Response.StatusCode = 404;
                // Closing the response sends it, after both a file and a 404.
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }
}
