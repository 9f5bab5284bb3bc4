// Stand-in for the game's server api.php (not the real server): answers the game's six actions, state per imei in memory
// and, with a state file (--state), kept there: read at the start, written after each action.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class GameServer
{
    class Player { public string name = ""; public DateTime signed; public int days; public DateTime deal; public HashSet<string> used = new HashSet<string>(); }

    static readonly JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, IncludeFields = true };

    public static void Main(string[] args)
    {
        IConfiguration cfg = new ConfigurationBuilder().AddCommandLine(args).Build();
        string today = cfg["today"];
        WebApplication app = Start(cfg["urls"] ?? "http://127.0.0.1:5000", today == null ? null : () => DateTime.Parse(today), cfg["state"]);
        Console.WriteLine("game server stand-in on " + string.Join(" ", app.Urls));
        app.WaitForShutdown();
    }

    // today: the server's date (null: the local date); url "http://127.0.0.1:0" takes a free port, see app.Urls;
    // state: the file that keeps the players (null: memory only).
    public static WebApplication Start(string url, Func<DateTime> today = null, string state = null)
    {
        today ??= () => DateTime.Today;
        Dictionary<string, string[]> codes = new Dictionary<string, string[]>();
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "codes.txt")))
        {
            string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length == 3 && !f[0].StartsWith("#")) codes[f[0]] = f;
        }
        Dictionary<string, Player> players = state != null && File.Exists(state)
            ? JsonSerializer.Deserialize<Dictionary<string, Player>>(File.ReadAllText(state), json) : new Dictionary<string, Player>();

        WebApplicationBuilder builder = WebApplication.CreateBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.WebHost.UseUrls(url);
        WebApplication app = builder.Build();
        app.MapPost("/api.php", (HttpRequest req) =>
        {
            string Q(string k) => req.Query[k].ToString();
            string imei = Q("imei");
            DateTime day = today().Date;
            Dictionary<string, string> r = new Dictionary<string, string>();
            lock (players)
            {
                if (!players.TryGetValue(imei, out Player p)) players[imei] = p = new Player();
                switch (Q("action"))
                {
                    case "sign_in":
                        if (p.signed == day) { r["result"] = "1"; break; }
                        p.days = p.signed == day.AddDays(-1) ? p.days % 7 + 1 : 1;
                        p.signed = day;
                        r["result"] = "0"; r["days"] = p.days.ToString();
                        break;
                    case "checkuser":
                        r["name"] = p.name;
                        break;
                    case "savename":
                        string n = Q("name");
                        if (n == "") r["result"] = "2";
                        else if (!IsName(n)) r["result"] = "1";
                        else { p.name = n; r["result"] = "0"; }
                        break;
                    case "monthcard": // no card is ever sold: "0" = no card; check=1 claims nothing
                        r["result"] = Q("check") == "1" ? "1" : "0";
                        break;
                    case "preferential":
                        bool open = p.deal != day;
                        if (open && Q("sure") == "1") p.deal = day;
                        r["result"] = open ? "0" : "1";
                        break;
                    case "recvcompensation":
                        string c = Q("code");
                        if (c == "" || !IsCode(c)) r["result"] = "1";
                        else if (!codes.TryGetValue(c, out string[] f) || !p.used.Add(c)) r["result"] = "2";
                        else { r["result"] = "0"; r["price"] = f[1]; r["carid"] = f[2]; }
                        break;
                    default:
                        return Results.BadRequest();
                }
                if (state != null) File.WriteAllText(state, JsonSerializer.Serialize(players, json));
            }
            return Results.Json(r, json);
        });
        app.Start();
        return app;
    }

    static bool IsName(string s)
    {
        foreach (char ch in s) if (!char.IsLetterOrDigit(ch)) return false;
        return true;
    }

    static bool IsCode(string s)
    {
        foreach (char ch in s) if (!char.IsAsciiLetterOrDigit(ch)) return false;
        return true;
    }
}
