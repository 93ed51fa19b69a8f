using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Shared by every test: one in-process game server on a free loopback port, the example's build settings,
// and a clean engine for each test (the engine is static, so tests run one at a time).
public abstract class TestHost : IDisposable
{
    public static readonly GameServer Server;
    // The checkout's data folder, copied for each test into a scratch one (ticket folders and card images), so that tests
    // neither see nor leave PDFs in the checkout.
    static readonly string Assets = Application.dataPath, Data = Path.Combine(Path.GetTempPath(), "games-tests-" + Environment.ProcessId, "data");

    static TestHost()
    {
        // Port 0 lets the system pick a free loopback port. It is released just before the server
        // binds it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Server = GameServer.Start("http://127.0.0.1:" + port + "/");
        // GAME_SERVER has no trailing slash, while the server prefix has one.
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
        // Scratch folders are named by process id, so two test runs do not share them.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "games-tests-" + Environment.ProcessId));
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Data);
        BuildSettings.Register();
    }

    protected TestHost()
    {
        Engine.Reset();
        kickStart.mainMoney = 0; // as on a fresh start: the static outlives Engine.Reset
        // Deleted before each test, so tickets from earlier tests never count in reprint lists.
        // The ticket folders are recreated empty.
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
        foreach (var folder in Directory.GetDirectories(Path.Combine(Assets, "printHistory")))
            Directory.CreateDirectory(Path.Combine(Data, "printHistory", Path.GetFileName(folder)));
        Directory.CreateDirectory(Path.Combine(Data, "Print_sprites"));
        foreach (var image in Directory.GetFiles(Path.Combine(Assets, "Print_sprites")))
            File.Copy(image, Path.Combine(Data, "Print_sprites", Path.GetFileName(image)));
    }

    /// <summary>
    /// Derived classes that list IDisposable again must call this themselves.
    /// </summary>
    public void Dispose() => Engine.Reset();

    // Writes twelve older tickets into the game's ticket folder, not in the order of their names (as a file system may list
    // them); returns the paths of the newest `keep` tickets there, newest first: those a reprint keeps and lists.
    protected static string[] OlderTickets(string game, int keep)
    {
        string folder = Application.dataPath + "/printHistory/" + game;
        // The names run 100000000000 to 100000000011. With only these in the folder, keep = 8
        // gives i = 11 down to 4.
        foreach (int i in new[] { 5, 0, 11, 3, 8, 1, 10, 6, 2, 9, 4, 7 })
            File.WriteAllText(folder + "/" + (100000000000 + i) + "(00_00(1(.pdf", "");
        // Ordinal order of the names, newest first, including any PDF saved before the call.
        return Directory.GetFiles(folder, "*.pdf").OrderByDescending(f => f, StringComparer.Ordinal).Take(keep).ToArray();
    }

    // A game server gone wrong: every request gets an error page (HTTP 500, HTML). GAME_SERVER points at it until Dispose.
    protected sealed class FailingServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string before = Environment.GetEnvironmentVariable("GAME_SERVER");

        public FailingServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The "+" prefix takes requests for any host name on that port.
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            Task.Run(async () =>
            {
                byte[] page = Encoding.UTF8.GetBytes("<html><body>500 Internal Server Error</body></html>");
                while (true)
                {
                    HttpListenerContext context;
                    // Closing the listener makes GetContextAsync throw, which ends the loop.
                    try { context = await listener.GetContextAsync(); } catch (Exception) { return; }
                    context.Response.StatusCode = 500;
                    context.Response.OutputStream.Write(page);
                    context.Response.Close();
                }
            });
            // Set only after the listener has started, so no request arrives before it listens.
            Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            // GAME_SERVER is restored before the listener closes.
            Environment.SetEnvironmentVariable("GAME_SERVER", before);
            listener.Close();
        }
    }

    protected static void Load(string scene, int frames = 2)
    {
        SceneManager.LoadScene(scene);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }
}
