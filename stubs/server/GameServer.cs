// Stand-in of the game's web servers (stats, multiplayer rooms, high scores): one HTTP server on
// 127.0.0.1 that the game reaches through http_proxy, so that requests arrive with the whole
// address. It answers by the file name in the path, from what it was told, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public class GameServer
{
    class Player { public int id; public string name; public string pos; public DateTime seen = DateTime.UtcNow; }
    class Room { public readonly List<Player> players = new List<Player>(); public readonly List<(int num, int shooter, string pos)> shots = new List<(int, int, string)>(); }
    class Score { public string name; public int score; public string mission; public bool vr; }

    readonly HttpListener listener = new HttpListener();
    readonly List<Room> rooms = new List<Room>();
    readonly List<Score> scores = new List<Score>();
    public readonly List<string> heard = new List<string>();
    static readonly TimeSpan Silence = TimeSpan.FromSeconds(5);

    public GameServer(int port) { listener.Prefixes.Add("http://+:" + port + "/"); }

    public void Start()
    {
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); } catch { return; }
                string answer;
                lock (this) answer = Answer(ctx.Request.Url);
                var bytes = Encoding.UTF8.GetBytes(answer);
                ctx.Response.ContentType = "text/plain; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes);
                ctx.Response.Close();
            }
        });
    }

    public void Stop() { listener.Stop(); listener.Close(); }

    static Dictionary<string, string> Query(string query)
    {
        var q = new Dictionary<string, string>();
        foreach (var part in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = part.IndexOf('=');
            string k = eq < 0 ? part : part.Substring(0, eq), v = eq < 0 ? "" : part.Substring(eq + 1);
            q[k] = Uri.UnescapeDataString(v.Replace('+', ' '));   // la dernière valeur d'un nom répété l'emporte
        }
        return q;
    }

    Room RoomOf(Dictionary<string, string> q) => int.TryParse(q.GetValueOrDefault("s"), out int s) && s >= 1 && s <= rooms.Count ? rooms[s - 1] : null;

    string Answer(Uri url)
    {
        string file = url.AbsolutePath.Substring(url.AbsolutePath.LastIndexOf('/') + 1);
        var q = Query(url.Query);
        heard.Add(file + url.Query);
        Console.WriteLine(file + url.Query);
        int.TryParse(q.GetValueOrDefault("id"), out int id);
        // un joueur qui ne demande plus rien depuis quelques secondes est parti
        foreach (var r in rooms) r.players.RemoveAll(p => DateTime.UtcNow - p.seen > Silence);
        var room = RoomOf(q);
        switch (file)
        {
            case "test.php": return "ok";
            case "t2.php": return "" + rooms.Sum(r => r.players.Count(p => p.pos == null || !p.pos.StartsWith("fin")));
            case "jd.php":
                room = rooms.FirstOrDefault(r => r.players.Count < 10);
                if (room == null) rooms.Add(room = new Room());
                var joined = new Player { id = Enumerable.Range(1, 10).First(i => room.players.All(p => p.id != i)), name = q.GetValueOrDefault("nom", "") };
                room.players.Add(joined);
                return joined.id + "|" + (rooms.IndexOf(room) + 1);
            case "t.php":
                if (room == null) return "rien";
                room.shots.Add((room.shots.Count + 1, id, q.GetValueOrDefault("pos", "")));
                return "ok";
            case "j.php":
                if (room == null) return "rien";
                var me = room.players.FirstOrDefault(p => p.id == id);
                if (me == null && id > 0) room.players.Add(me = new Player { id = id, name = q.GetValueOrDefault("nom", "") });   // de retour
                if (me != null) { me.pos = q.GetValueOrDefault("pos"); me.seen = DateTime.UtcNow; }
                int.TryParse(q.GetValueOrDefault("t"), out int last);
                var records = room.players.Where(p => p.id != id && p.pos != null).Select(p => p.id + "|" + p.pos)
                    .Concat(room.shots.Where(s => s.num > last && s.shooter != id).Select(s => "a|" + s.num + "|" + s.shooter + "|" + s.pos)).ToList();
                return records.Count == 0 ? "rien" : string.Join(";", records);
            case "n.php":
                string j = q.GetValueOrDefault("j", "");
                var other = room?.players.FirstOrDefault(p => "" + p.id == j);
                return j + "|" + (other == null || other.name == "" ? "xx" : other.name);
            case "scores.php":
                Score mine = null;
                if (int.TryParse(q.GetValueOrDefault("newscore"), out int n) && n > 0)
                    scores.Add(mine = new Score { name = q.GetValueOrDefault("nomjoueur", ""), score = n, mission = q.GetValueOrDefault("mission", ""), vr = q.GetValueOrDefault("tp", "").StartsWith("VR") });
                var best = scores.OrderByDescending(s => s.score).Take(5).ToList();
                var fields = new List<string>();
                for (int i = 0; i < 5; i++)
                    fields.AddRange(i < best.Count ? new[] { best[i].name, "" + best[i].score, best[i].mission, best[i].vr ? "1" : "0" } : new[] { "", "", "", "" });
                fields.Add(best.Contains(mine) ? "0" : "1");
                return string.Join("|", fields);
            default: return "rien";
        }
    }
}
