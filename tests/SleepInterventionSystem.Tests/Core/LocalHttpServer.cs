using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace SleepInterventionSystem.Tests.Core
{
    /// <summary>
    /// A listener on 127.0.0.1 for the download tests: answers one path with the given bytes,
    /// every other path with 404, and counts the requests.
    /// </summary>
    internal sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _path;
        private readonly byte[] _body;
        private int _requests;

        public LocalHttpServer(string path, byte[] body)
        {
            _path = path;
            _body = body;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUri = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(BaseUri);
            _listener.Start();
            Task.Run(Serve);
        }

        public string BaseUri { get; }

        public int Requests => Volatile.Read(ref _requests);

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                Interlocked.Increment(ref _requests);
                if (context.Request.Url.AbsolutePath == _path)
                {
                    context.Response.StatusCode = 200;
                    context.Response.ContentLength64 = _body.Length;
                    await context.Response.OutputStream.WriteAsync(_body, 0, _body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener.Close();
        }
    }
}
