using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

// The game keeps its state in statics, as the engine's scripts do: one run at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new run of the example, with progress of its own in a fresh folder.</summary>
sealed class Session : IDisposable
{
    public readonly string Folder = Directory.CreateTempSubdirectory().FullName;
    public readonly GameHost Host;
    public readonly string Output;

    /// <param name="progress">Saved progress to start from, as Key=Value.</param>
    public Session(params string[] progress)
    {
        File.WriteAllLines(Path.Combine(Folder, "PlayerPrefs.txt"), progress);
        GameHome.ad_load = true;
        Host = new GameHost(Folder);
        Output = Host.Start();
    }

    /// <summary>Starts level n of pack 1.</summary>
    public static Session AtLevel(int n, params string[] progress)
    {
        Session session = new Session(progress);
        session.Run("press GameHome.PlayGame", "press LevelPackSelectScript.LoadLevelPack 1", "tap " + n);
        return session;
    }

    /// <summary>Runs the commands and returns all that they printed.</summary>
    public string Run(params string[] commands) { return string.Concat(commands.Select(Host.Run)); }

    public string Saved { get { return File.ReadAllText(Path.Combine(Folder, "PlayerPrefs.txt")); } }

    public void Dispose() { Directory.Delete(Folder, true); }
}

/// <summary>
/// The web for the connectivity check, on this machine: http_proxy points at it, and it answers
/// every request with 200; or, made closed, at a port where nothing listens.
/// </summary>
sealed class LocalWeb : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    public int Requests;

    public LocalWeb(bool closed = false)
    {
        listener.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        if (closed) listener.Stop();
        else _ = Serve();
    }

    async Task Serve()
    {
        while (true)
        {
            using (TcpClient client = await listener.AcceptTcpClientAsync())
            using (NetworkStream stream = client.GetStream())
            {
                string request = string.Empty;
                byte[] buffer = new byte[4096];
                while (!request.Contains("\r\n\r\n")) request += Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer));
                Requests++;
                await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
            }
        }
    }

    public void Dispose()
    {
        listener.Stop();
        Environment.SetEnvironmentVariable("http_proxy", null);
    }
}
