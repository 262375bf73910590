// Stand-in for the back-end servers the app calls: runs them on their own, on loopback, until
// stopped (Ctrl+C).
using Microsoft.Extensions.Hosting;
using StandIn.Backend;

BackendServer.Start(standalone: true).WaitForShutdown();
