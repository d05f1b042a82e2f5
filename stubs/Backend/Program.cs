// Stand-in for the shop's servers: runs the server replacement until it is stopped.
// dotnet run --project stubs/Backend -- http://127.0.0.1:5080
using Lanmerio.Backend;

var url = args.FirstOrDefault() ?? "http://127.0.0.1:5080";
var server = BackendServer.Start(url);
Console.WriteLine($"Server replacement listening on {server.Url}");
await server.App.WaitForShutdownAsync();
