// The one shared test helper: a fresh game per test (own PlayerPrefs file and device id), booted through the host.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameFixture : IDisposable
{
    public readonly GameHost Host = new GameHost();
    public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

    /// <param name="proxy">the game-server stand-in's address; null: a closed loopback port (every request fails)</param>
    public GameFixture(string proxy = null, bool boot = true)
    {
        Environment.SetEnvironmentVariable("UNITY_PREFS", PrefsFile);
        Environment.SetEnvironmentVariable("UNITY_DEVICE_ID", "test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("http_proxy", proxy ?? ClosedPort());
        Engine.Reset();
        if (boot) Host.Boot();
    }

    /// <summary>The game-server stand-in, started once on a free loopback port; Today is its date.</summary>
    public static DateTime Today = DateTime.Today;
    static WebApplication server;
    public static string ServerUrl
    {
        get
        {
            if (server == null) server = GameServer.Start("http://127.0.0.1:0", () => Today);
            return server.Urls.First();
        }
    }

    static string ClosedPort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return "http://127.0.0.1:" + port;
    }

    /// <summary>A new start of the game on the same device and saved data.</summary>
    public void Restart()
    {
        Engine.Reset();
        Host.Boot();
    }

    /// <summary>Runs the commands in order; returns their output, one line each that says something.</summary>
    public string Run(params string[] commands)
    {
        var b = new StringBuilder();
        foreach (string c in commands)
        {
            string o = Host.Run(c);
            if (o.Length > 0) b.AppendLine(o);
        }
        return b.ToString();
    }

    public string Show() { return Host.Run("show"); }

    public void Dispose()
    {
        Engine.Reset();
        try { File.Delete(PrefsFile); } catch (IOException) { }
    }
}
