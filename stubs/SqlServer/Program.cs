// Stand-in for SQL Server (see TdsServer.cs): PORT DBFILE [SCRIPT.sql ...]
using SqlServerStub;

TdsServer server = new TdsServer(int.Parse(args[0]), args[1]);
foreach (string script in args.Skip(2))
    server.RunScript(File.ReadAllText(script));
server.Start();
Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + server.Port + ", database " + args[1]);
Thread.Sleep(Timeout.Infinite);
