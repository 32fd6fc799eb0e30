using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the Player's scene table on fresh saved data, with the server stand-in on a free port of this machine.</summary>
public static class Game
{
    static GameServer server;

    public static string Start(string prefs = "")
    {
        if (server == null)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string data = Path.Combine(Path.GetDirectoryName(Resources.Folder), "stubs", "Server", "data");
            server = new GameServer(port, data, Path.GetTempFileName());
            Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
        }
        // The once-a-launch flags start as a fresh launch has them.
        SetTextureOnAds.mIsSoundPopupShown = true;
        TextureLoader.mIsExecuteStart = false;
        GameModel._GameScene = GameModel.GameScene.SoundPopup;
        string file = Path.GetTempFileName();
        File.WriteAllText(file, prefs);
        Environment.SetEnvironmentVariable("PLAYER_PREFS", file);
        var output = new StringWriter();
        Engine.Out = output;
        Scenes.Register();
        Engine.Start();
        Engine.Run(1);
        return output + Run("wait 4");
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Run(params string[] commands)
    {
        var output = new StringWriter();
        Engine.Out = output;
        foreach (var command in commands)
            Commands.Run(command.EndsWith("TOP") ? "tap " + Wire(0) : command.EndsWith("BELOW") ? "tap " + Wire(1) : command);
        return output.ToString();
    }

    /// <summary>The screen point at the middle of a wire: depth 0 is the one with the highest number, drawn on top; 1 the one under it.</summary>
    static string Wire(int depth)
    {
        var wires = Regex.Matches(Engine.Describe(), @"\(obj(\d+)\) at (\d+),(\d+) to (\d+),(\d+)");
        var top = wires.OrderByDescending(m => int.Parse(m.Groups[1].Value)).Skip(depth).FirstOrDefault();
        int x = (int.Parse(top.Groups[2].Value) + int.Parse(top.Groups[4].Value)) / 2;
        int y = (int.Parse(top.Groups[3].Value) + int.Parse(top.Groups[5].Value)) / 2;
        return x + " " + y;
    }

    /// <summary>Sets the billing stand-in to a paid or an unpaid copy.</summary>
    public static void Paid(bool paid)
    {
        typeof(StartAdsHandler).GetField("mIsPaid", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, paid);
    }

    /// <summary>Runs the commands against a server that only counts the requests it gets (and answers none), and returns the count.</summary>
    public static int CountRequests(params string[] commands)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int count = 0;
        _ = listener.AcceptTcpClientAsync().ContinueWith(accepted => Interlocked.Increment(ref count), TaskContinuationOptions.OnlyOnRanToCompletion);
        string server = Environment.GetEnvironmentVariable("GAME_SERVER");
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        try { Run(commands); }
        finally { Environment.SetEnvironmentVariable("GAME_SERVER", server); listener.Stop(); }
        return count;
    }

    /// <summary>Plays level 1 of the given mode from the menu up to the first tap.</summary>
    public static string PlayLevel(int mode)
    {
        return Run("send ButtonPlay LoadScene 2", "send GameModeAndLevel modeSelected " + mode, "send GameModeAndLevel ButtonClicked 1", "send GamePlay closeAlertDialog");
    }
}
