// Stands in for SQL Server (for these programs' tests and runs): a TDS 7.4 server on 127.0.0.1 keeping each database in a SQLite file.
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: dotnet SqlServer.dll <port> <dataFolder> [script.sql ...]");
            return 2;
        }
        Engine.Init(Path.GetFullPath(args[1]));
        foreach (var script in args.Skip(2)) RunScript(script);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        Console.Out.Flush();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() =>
            {
                try { new TdsConn(client).Serve(); }
                catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
                catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
                finally { client.Close(); }
            }) { IsBackground = true }.Start();
        }
    }

    /// <summary>Runs a .sql file batch by batch (split on lines holding only GO). "Already exists" errors are skipped
    /// and the batch goes on, so running the same scripts on an existing data folder is harmless; other errors are printed.</summary>
    static void RunScript(string path)
    {
        var session = new Session { Script = true };
        session.Out = new ConsoleOut(path);
        foreach (var batch in Regex.Split(File.ReadAllText(path), @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            if (!string.IsNullOrWhiteSpace(batch))
                lock (Engine.Lock) Engine.RunBatch(session, batch);
    }

    sealed class ConsoleOut : IOut
    {
        readonly string file;
        public ConsoleOut(string file) => this.file = file;
        public void Result(List<Col> cols, List<object[]> rows) { }
        public void Done(long count, bool hasCount) { }
        public void Database(string db) { }
        public void Error(SqlErr e)
        {
            if (!(e.Num is 1801 or 2714 or 2705 or 1781 or 15578 or 15232 or 15282))
                Console.Error.WriteLine($"{file}: Msg {e.Num}: {e.Message}");
        }
    }
}
