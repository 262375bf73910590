using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace prinevio.Tests.Net
{
    /// <summary>
    /// A small HTTP server on loopback: each request is recorded and answered by the handler
    /// (status, JSON body); a handler may also wait before answering.
    /// </summary>
    sealed class LoopbackServer : IDisposable
    {
        public sealed class Request
        {
            public string Method;
            public string Path;
            public string Authorization;
            public string Body;
        }

        readonly HttpListener _listener = new HttpListener();
        readonly Func<Request, Task<(int Status, string Body)>> _handler;

        public ConcurrentQueue<Request> Requests { get; } = new ConcurrentQueue<Request>();

        public string Url { get; }

        public LoopbackServer(Func<Request, (int Status, string Body)> handler)
            : this(r => Task.FromResult(handler(r)))
        {
        }

        public LoopbackServer(Func<Request, Task<(int Status, string Body)>> handler)
        {
            _handler = handler;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://localhost:{port}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            Task.Run(Loop);
        }

        async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch
                {
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        async Task Answer(HttpListenerContext context)
        {
            var request = new Request
            {
                Method = context.Request.HttpMethod,
                Path = context.Request.Url.AbsolutePath,
                Authorization = context.Request.Headers["Authorization"],
                Body = new StreamReader(context.Request.InputStream).ReadToEnd(),
            };
            Requests.Enqueue(request);
            try
            {
                var (status, body) = await _handler(request);
                var bytes = Encoding.UTF8.GetBytes(body ?? "");
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch
            {
                context.Response.Abort();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
