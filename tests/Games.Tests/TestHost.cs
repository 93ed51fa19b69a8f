using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Shared by every test: one in-process game server on a free loopback port, the example's build settings,
// and a clean engine for each test (the engine is static, so tests run one at a time).
public abstract class TestHost : IDisposable
{
    public static readonly GameServer Server;

    static TestHost()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Server = GameServer.Start("http://127.0.0.1:" + port + "/");
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "games-tests-" + Environment.ProcessId));
        BuildSettings.Register();
    }

    protected TestHost() => Engine.Reset();

    public void Dispose() => Engine.Reset();

    protected static void Load(string scene, int frames = 2)
    {
        SceneManager.LoadScene(scene);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }
}
