// Stand-in for the game's web server: scores, flags, status text, promotions and the password service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public class GameServer
{
    readonly HttpListener mListener = new HttpListener();
    readonly string mDataFolder;
    readonly string mScoresFile;

    /// <summary>Serves files from the data folder and keeps scores in the scores file.</summary>
    public GameServer(int port, string dataFolder, string scoresFile)
    {
        mDataFolder = dataFolder;
        mScoresFile = scoresFile;
        mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        mListener.Start();
        Task.Run(Serve);
    }

    public void Stop() { mListener.Close(); }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        string data = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data");
        new GameServer(port, data, Environment.GetEnvironmentVariable("SCORES_FILE") ?? "scores.txt");
        Console.WriteLine("serving on http://127.0.0.1:" + port + "/ from " + data);
        Console.ReadLine();
        if (Console.IsInputRedirected) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    async Task Serve()
    {
        while (mListener.IsListening)
        {
            HttpListenerContext context;
            try { context = await mListener.GetContextAsync(); } catch { return; }
            try { Answer(context.Request, context.Response); }
            catch (Exception e) { Reply(context.Response, 500, Encoding.UTF8.GetBytes(e.Message)); }
        }
    }

    void Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
        var query = request.QueryString;
        if (path.EndsWith("/TopTenScore.aspx"))
        {
            string text = query["Score"] != null
                ? Submit(query["Gamecode"], query["Name"], query["Country"], int.Parse(query["Score"]))
                : TopScores(query["Gamecode"], int.Parse(query["ecount"] ?? "10"), query["order"]);
            Reply(response, 200, Encoding.UTF8.GetBytes(text));
        }
        else if (path.EndsWith("/Getflag.aspx"))
        {
            string flag = "http://" + request.Url.Authority + "/CountryFlag/flags/" + query["country"] + ".png";
            Reply(response, 200, Encoding.UTF8.GetBytes(flag));
        }
        else if (path.EndsWith("/psw.php"))
        {
            Reply(response, 403, new byte[0]);
        }
        else
        {
            string file = Path.Combine(mDataFolder, path.TrimStart('/'));
            // Every country's flag falls back to the blank one when the data folder has none.
            if (!File.Exists(file) && path.StartsWith("/CountryFlag/flags/"))
                file = Path.Combine(mDataFolder, "CountryFlag/flags/blank.png");
            if (File.Exists(file)) Reply(response, 200, File.ReadAllBytes(file));
            else Reply(response, 404, new byte[0]);
        }
    }

    static void Reply(HttpListenerResponse response, int status, byte[] body)
    {
        response.StatusCode = status;
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
    }

    /// <summary>That game code's scores, best first.</summary>
    List<string[]> Ranked(string gameCode)
    {
        if (!File.Exists(mScoresFile)) return new List<string[]>();
        return File.ReadAllLines(mScoresFile).Select(line => line.Split('\t'))
            .Where(fields => fields.Length == 4 && fields[0] == gameCode)
            .OrderByDescending(fields => int.Parse(fields[3])).ToList();
    }

    string TopScores(string gameCode, int count, string order)
    {
        var scores = Ranked(gameCode);
        if (order == "asc") scores.Reverse();
        var text = new StringBuilder();
        foreach (var fields in scores.Take(count))
            text.Append(fields[1] + "#" + fields[2] + "#" + fields[3] + "<br/>");
        return text.ToString();
    }

    /// <summary>
    /// Stores the score and answers with the top scorer and a status: 1 when the new score is the
    /// best, 2 when it is among the top ten, 0 otherwise.
    /// </summary>
    string Submit(string gameCode, string name, string country, int score)
    {
        lock (this)
            File.AppendAllLines(mScoresFile, new[] { gameCode + "\t" + name + "\t" + country + "\t" + score });
        var best = Ranked(gameCode);
        int rank = best.FindIndex(fields => fields[1] == name && fields[2] == country && int.Parse(fields[3]) == score);
        int status = rank == 0 ? 1 : rank < 10 ? 2 : 0;
        return best[0][1] + "#" + best[0][2] + "#" + best[0][3] + "#" + status + "<br/>";
    }
}
