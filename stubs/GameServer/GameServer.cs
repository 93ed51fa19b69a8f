// Stand-in for the game servers the terminal scripts call (shared/reference/server-contract.md); not the real servers.
// One small HTTP server on the loopback address it is given. It answers by Host header and path, always HTTP 200 with
// JSON in the shapes the scripts parse, from state kept in memory: retailers' balances, a draw schedule per game with
// a random result when a draw closes, tickets (issued, saved, deleted, claimed).
// Payout rule: a saved ticket wins, for each of its cells whose number is a result of its draw, that cell's points
// times the game's payout (horse x9, card x15, football x11, thousand, hockey and future x90). A cell's number is the trailing
// number of its name; its points are its qty scaled so that the cells add up to the ticket's totalpoints.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

public class GameServer
{
    public class Draw { public int Id; public DateTime Time; public int[] Result; } // Result is null while the draw is open

    public class Ticket
    {
        public string Number, Retailer, Game, State = "Issued"; // Issued, Saved, Deleted, Claimed
        public int DrawId; // 0 until bound to a draw (an advance ticket is bound when the first draw at or after At closes)
        public DateTime At, SavedAt, ClaimedAt;
        public List<(int Num, double Points)> Cells = new();
        public double Points, Win;
    }

    public class Game
    {
        public string Name;
        public int Range, Count = 1, Interval; // results per draw: Count numbers in 0..Range-1; Interval in seconds
        public double Payout;
        public Func<int[], string> Format; // the result text of the results-by-date answers
        public Func<int, string> CellName; // a result as the thousand, hockey and future cells name it (thousand-api host)
        public List<Draw> Draws = new(); // closed draws, then the open one
        public Draw Open => Draws[^1];
        internal int used;
    }

    public Dictionary<string, Game> Games = new();
    public Dictionary<string, (Game Game, bool Bare)> Hosts; // Bare: the host's clients wrap a bare array themselves
    public Dictionary<string, double> Balances = new();
    public double StartBalance = 10000, Commission = 5; // commission in percent of the points played
    public bool Verbose;
    const int TicketLength = 12;
    readonly List<Ticket> tickets = new();
    readonly object gate = new();
    readonly Random rng = new();
    long nextTicket = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 10; // 12 digits that keep growing across starts
    TcpListener listener;

    public GameServer()
    {
        int iv = int.TryParse(Environment.GetEnvironmentVariable("DRAW_INTERVAL_SECONDS"), out var v) && v > 0 ? v : 120;
        Add("horse", 10, 9, iv, r => r[0].ToString());
        Add("card", 16, 15, iv, r => "CRD-" + r[0].ToString("00"));
        Add("football", 12, 11, 900, r => "FTB-" + r[0].ToString("00"));
        Add("thousand", 10000, 90, iv, r => "," + string.Join(",", r.Select(n => n.ToString("0000"))), 3); // one per group A, B, C
        Add("hockey", 1000, 90, iv, r => "HK-" + r[0].ToString("0000"), 3);
        Add("future", 2000, 90, iv, r => string.Join(",", r.Select(n => Games["future"].CellName(n))), 3);
        Games["thousand"].CellName = n => n.ToString("0000");
        Games["hockey"].CellName = n => n.ToString("000");
        Games["future"].CellName = n => (char)('A' + n / 100) + (n % 100).ToString("00");
        Hosts = new()
        {
            ["api.drawserver.example"] = (Games["horse"], false),
            ["game-api.example"] = (Games["card"], false),
            ["api.example"] = (Games["football"], true),
            ["g1api15.results.example"] = (Games["thousand"], true),
            ["g2api15.results.example"] = (Games["hockey"], true),
            ["g3api15.results.example"] = (Games["football"], true),
            ["g5api15.results.example"] = (Games["card"], false),
            ["thousand-api.example"] = (Games["thousand"], false), // thousand, hockey and future: the game is the `game` argument
        };
        string[] reports = { "thousand", "hockey", "football", "horse", "card" };
        for (int i = 0; i < reports.Length; i++) Hosts[$"gt{i + 1}api15.reports.example"] = (Games[reports[i]], true);
    }

    void Add(string name, int range, double payout, int interval, Func<int[], string> format, int count = 1)
    {
        var g = new Game { Name = name, Range = range, Payout = payout, Interval = interval, used = interval, Format = format, Count = count };
        var next = Grid(DateTime.Now, interval);
        for (int k = 10; k >= 0; k--) g.Draws.Add(new Draw { Id = 11 - k, Time = next.AddSeconds(-k * interval), Result = k > 0 ? Roll(g) : null });
        Games[name] = g;
    }

    // Draw interval in seconds of every game but football, whose client counts 15 minutes itself (set Games["football"].Interval for it).
    public int DrawInterval
    {
        get => Games["horse"].Interval;
        set { lock (gate) foreach (var g in Games.Values) if (g.Name != "football") g.Interval = value; }
    }

    public double Balance(string retailer) { lock (gate) return Bal(retailer); }
    public List<Draw> Draws(string game) { lock (gate) { Advance(DateTime.Now); return Games[game].Draws.ToList(); } }
    public List<Ticket> Tickets() { lock (gate) { Advance(DateTime.Now); return tickets.ToList(); } }

    public static GameServer Start(string prefix)
    {
        var u = new Uri(prefix);
        var s = new GameServer();
        s.listener = new TcpListener(u.Host == "localhost" ? IPAddress.Loopback : IPAddress.Parse(u.Host), u.Port);
        s.listener.Start();
        _ = s.Accept();
        return s;
    }

    public void Stop() => listener.Stop();

    public static void Main(string[] args)
    {
        int i = Array.IndexOf(args, "--urls");
        string url = i >= 0 && i + 1 < args.Length ? args[i + 1].Split(';')[0] : "http://127.0.0.1:5080";
        var s = Start(url);
        s.Verbose = true;
        Console.WriteLine($"Game-server stand-in listening on {url} (draw interval {s.DrawInterval} s, football {s.Games["football"].Interval} s)");
        Thread.Sleep(Timeout.Infinite);
    }

    // HTTP/1.1 on a plain socket, one request per connection. (HttpListener answers 404 itself to any Host header
    // other than its prefix's host unless it listens on every interface, and the scripts' hosts are not this one.)
    async Task Accept()
    {
        try { while (true) { var c = await listener.AcceptTcpClientAsync(); _ = Task.Run(() => Serve(c)); } }
        catch (ObjectDisposedException) { }
        catch (SocketException) { }
    }

    void Serve(TcpClient client)
    {
        using (client)
            try
            {
                var net = client.GetStream();
                var st = new BufferedStream(net);
                var head = new List<string>();
                for (string line; !string.IsNullOrEmpty(line = Line(st));) head.Add(line);
                if (head.Count == 0) return;
                var h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in head.Skip(1).Select(x => x.Split(':', 2)).Where(p => p.Length == 2)) h[p[0].Trim()] = p[1].Trim();
                if (h.GetValueOrDefault("Expect", "").Contains("100")) Send(net, "HTTP/1.1 100 Continue\r\n\r\n");
                var body = new MemoryStream();
                if (h.GetValueOrDefault("Transfer-Encoding", "").Contains("chunked"))
                {
                    for (int n; (n = Convert.ToInt32(Line(st).Split(';')[0].Trim(), 16)) > 0; Line(st)) Read(st, body, n);
                    while (!string.IsNullOrEmpty(Line(st))) { }
                }
                else Read(st, body, int.Parse(h.GetValueOrDefault("Content-Length", "0")));
                var target = head[0].Split(' ')[1];
                string json;
                try { json = Handle(h.GetValueOrDefault("Host", ""), target, Encoding.UTF8.GetString(body.ToArray())); }
                catch (Exception e) { json = Json(new { Message = "error: " + e.Message }); Console.Error.WriteLine(e); }
                if (Verbose) Console.WriteLine($"{h.GetValueOrDefault("Host")} {target} -> {json}");
                var b = Encoding.UTF8.GetBytes(json);
                Send(net, $"HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: {b.Length}\r\nConnection: close\r\n\r\n");
                net.Write(b);
            }
            catch (IOException) { }
    }

    static string Line(Stream s)
    {
        var sb = new StringBuilder();
        for (int c; (c = s.ReadByte()) >= 0 && c != '\n';) if (c != '\r') sb.Append((char)c);
        return sb.ToString();
    }

    static void Read(Stream s, Stream to, int n) { var buf = new byte[n]; s.ReadExactly(buf); to.Write(buf); }
    static void Send(Stream s, string text) => s.Write(Encoding.ASCII.GetBytes(text));

    string Handle(string host, string target, string body)
    {
        int q = target.IndexOf('?');
        var path = (q < 0 ? target : target[..q]).Trim('/');
        var name = path[(path.LastIndexOf('/') + 1)..].ToLowerInvariant();
        var a = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var kv in (q < 0 ? "" : target[(q + 1)..]).Split('&').Concat(body.Split('&')).Select(x => x.Split('=', 2)).Where(x => x[0] != ""))
            a[Unescape(kv[0])] = kv.Length > 1 ? Unescape(kv[1]) : "";
        string Arg(string k) => a.TryGetValue(k, out var s) ? s : null;
        if (!Hosts.TryGetValue(host.Split(':')[0].ToLowerInvariant(), out var h)) return Json(new { Message = "unknown host " + host });
        var g = Arg("game") is string game && Games.ContainsKey(game) ? Games[game] : h.Game;
        object Wrap(object rows, string key) => h.Bare ? rows : new Dictionary<string, object> { [key] = rows };
        var now = DateTime.Now;
        lock (gate)
        {
            Advance(now);
            var open = g.Open;
            switch (name)
            {
                case "getsp_get_point_balance":
                    return Json(Wrap(new[] { new { BALANCE_POINTS = Bal(Arg("username")) } }, "api_result"));

                case "fun_sp_last5result": // horse
                case "fun_sp_last5result_mobile": // card
                case "fun_sp_lastresult": // football
                {
                    var r = Arg("PlayerID") ?? Arg("RETAILERID");
                    int count = tickets.Count(t => t.Game == g.Name && t.Retailer == r && t.State == "Saved" && t.DrawId == open.Id);
                    var rows = g.Draws.Take(g.Draws.Count - 1).TakeLast(5).Reverse().Select((d, i) => new Dictionary<string, object>
                    {
                        ["ID"] = d.Id.ToString(), ["last12records"] = "", ["RESULT"] = g.CellName == null ? Res(d) : string.Join(",", d.Result.Select(g.CellName)), ["result"] = Res(d),
                        ["drawtime"] = F(d.Time, "HH:mm"), ["drawtime1"] = F(d.Time, "HH:mm"),
                        ["winner"] = i == 0 ? Pending(g, d, r).Sum(t => t.Win) : 0, ["ServerTime"] = F(now), ["ticketcount"] = count,
                        ["DrawID"] = d.Id.ToString(), ["CURRENTDRAWID"] = open.Id.ToString(), ["CURRENTDRAWTIME"] = F(open.Time),
                        ["drawtimeFULL"] = F(open.Time.AddMinutes(-15)), ["WINTYPE"] = "N",
                    });
                    return Json(Wrap(rows.ToList(), "api_result"));
                }

                case "saveticket_generatenew2":
                {
                    var t = new Ticket { Number = (nextTicket++).ToString(), Retailer = Arg("username"), Game = g.Name };
                    tickets.Add(t);
                    return Json(new { SaveTicket_Generatenew2_result = new[] { new { Ticket_Number = t.Number } }, TicketNumber = t.Number });
                }

                case "saveticket_advance10":
                {
                    var r = Arg("retailerid");
                    var t = Find(Arg("ticketnumber"), g);
                    double points = Num(Arg("totalpoints"));
                    var at = DateTime.TryParse(Arg("drawtime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out var w) ? w : DateTime.MinValue;
                    bool advance = at > open.Time;
                    bool ok = t != null && t.State == "Issued" && t.Retailer == r && points > 0 && points <= Bal(r) && (advance || Arg("drawid") == open.Id.ToString());
                    if (ok)
                    {
                        var names = (Arg("number") ?? "").Split(',');
                        var qty = (Arg("qty") ?? "").Split(',').Select(Num).ToArray();
                        double sum = qty.Sum();
                        for (int i = 0; i < Math.Min(names.Length, qty.Length); i++)
                            if (qty[i] > 0) t.Cells.Add((Cell(names[i]), qty[i] * points / sum));
                        (t.State, t.Points, t.SavedAt, t.At, t.DrawId) = ("Saved", points, now, advance ? at : open.Time, advance ? 0 : open.Id);
                        Balances[r] = Bal(r) - points;
                    }
                    var status = ok ? "True" : "False";
                    return Json(new { api_result = new[] { new { Balance = Bal(r), Status = status } }, Balance = Bal(r), Status = status });
                }

                case "fun_delete_last_ticket":
                {
                    var r = Arg("retailerid");
                    var t = Find(Arg("drawid"), g); // the scripts send the ticket number as drawid
                    string m;
                    if (t == null || t.Retailer != r || t.State == "Issued") m = "Ticket not found";
                    else if (t.State == "Deleted") m = "Ticket already deleted";
                    else if (t.State == "Saved" && (t.DrawId == 0 || t.DrawId == open.Id))
                    {
                        t.State = "Deleted";
                        Balances[r] = Bal(r) + t.Points;
                        m = "Ticket deleted";
                    }
                    else m = "Draw time over";
                    return Json(Wrap(new[] { new { Message = m, Balance = Bal(r) } }, "api_result"));
                }

                case "gettakepoints":
                {
                    var r = Arg("PlayerID");
                    var won = Num(Arg("amount")) > 0 ? Pending(g, g.Draws[^2], r).ToList() : new();
                    foreach (var t in won) (t.State, t.ClaimedAt) = ("Claimed", now);
                    double sum = won.Sum(t => t.Win);
                    Balances[r] = Bal(r) + sum;
                    return Json(new { gettakepoints_Result = new[] { new { Result = sum > 0, PlayerID = r, WINAMOUNT = sum } } });
                }

                case "get_claimdetails": // card, horse
                case "fun_sp_update_ticket_desktop": // football
                {
                    var r = Arg("username") ?? Arg("retailerid");
                    var t = Find(Arg("TICKETNUMBER") ?? Arg("winval"), g);
                    bool ok = t != null && t.Retailer == r && t.State == "Saved" && t.Win > 0;
                    if (ok)
                    {
                        (t.State, t.ClaimedAt) = ("Claimed", now);
                        Balances[r] = Bal(r) + t.Win;
                    }
                    return Json(Wrap(new[] { new { Status = ok ? "True" : "False", BALANCE_POINTS = Bal(r), Balance = Bal(r) } }, "Get_ClaimDetails_Result"));
                }

                case "get_ticketdetails":
                {
                    var t = Find(Arg("TICKETNUMBER"), g);
                    var d = t == null ? null : g.Draws.FirstOrDefault(x => x.Id == t.DrawId && x.Result != null);
                    string n = t == null || t.State == "Issued" ? "INVALID TICKET"
                        : t.Retailer != Arg("username") ? "INVALID COUNTER"
                        : t.State == "Deleted" ? "DELETED"
                        : d == null ? "RESULT NOT DECLARED"
                        : t.State == "Claimed" ? "ALREADY CLAIMED,Claimed on " + F(t.ClaimedAt, "dd-MM-yyyy HH:mm:ss")
                        : t.Win > 0 ? "YOU WIN," + t.Cells.First(c => d.Result.Contains(c.Num)).Num
                        : "YOU LOSE";
                    return Json(new { Get_TICKETDETAILS_Result = new[] { new { WINAMOUNT = t?.Win ?? 0, STATUS = n.Split(',')[0], NARRATION = n } } });
                }

                case "fun_get_sp_searchresult_datewise":
                {
                    var p = (Arg("DRAWDATE1") ?? "").Split('-');
                    var day = p.Length == 3 ? Date(p[0], p[1], p[2]) : DateTime.MinValue;
                    var rows = g.Draws.Where(d => d.Result != null && d.Time.Date == day)
                        .Select(d => new { drawtime = F(d.Time, "hh:mm tt"), result = g.Format(d.Result) });
                    return Json(Wrap(rows.ToList(), "api_result"));
                }

                case "fun_get_sp_cashsummary_fromto":
                case "fun_get_sp_summarized_ledger":
                {
                    var r = Arg("RETAILERID");
                    DateTime from = Date(Arg("y1"), Arg("m1"), Arg("d1")), to = Date(Arg("y2"), Arg("m2"), Arg("d2"));
                    var days = tickets.Where(t => t.Game == g.Name && t.Retailer == r && (t.State == "Saved" || t.State == "Claimed")
                        && t.SavedAt.Date >= from && t.SavedAt.Date <= to).GroupBy(t => t.SavedAt.Date).OrderBy(x => x.Key);
                    var rows = days.Select(x =>
                    {
                        double play = x.Sum(t => t.Points), win = x.Sum(t => t.Win), com = Math.Round(play * Commission / 100), net = play - win - com;
                        string date = F(x.Key, "dd-MM-yyyy");
                        return name == "fun_get_sp_summarized_ledger"
                            ? (object)new
                            {
                                rDATE = date, POINT = N(play), Percentage = N(Commission), WINNING = N(win), cOMMISSION = N(com),
                                GrossPAY = N(play - win), Dateid = F(x.Key, "yyyyMMdd"), NetToPayPer = "0", NETTOPAYRetailer = N(net),
                                NETTOPAY = N(net), Purchase = N(play), OLDOUTSTANDING = "0", CURRENTOUTSTANDING = "0", CURRENTPAID = "0", NETOUTSTANDING = "0",
                            }
                            : new
                            {
                                RDATE = date, OEPNING_BALANCE = "0", Points = N(net), Play = N(play), Winning = N(win), COMMISSION = N(com),
                                NETAMOUNT = N(net), PAYABLEAMOUNT = N(net), PURCHASE = "0",
                            };
                    });
                    return Json(rows.ToList());
                }
            }
        }
        return Json(new { Message = "unknown request " + path });
    }

    // Closes every draw whose time has come (result drawn, its tickets settled) and opens the next on the game's grid.
    void Advance(DateTime now)
    {
        foreach (var g in Games.Values)
        {
            if (g.used != g.Interval) (g.Open.Time, g.used) = (Grid(now, g.Interval), g.Interval);
            while (now >= g.Open.Time)
            {
                var d = g.Open;
                d.Result = Roll(g);
                foreach (var t in tickets)
                    if (t.Game == g.Name && t.State == "Saved" && (t.DrawId == d.Id || t.DrawId == 0 && t.At <= d.Time))
                        (t.DrawId, t.Win) = (d.Id, t.Cells.Where(c => d.Result.Contains(c.Num)).Sum(c => c.Points) * g.Payout);
                g.Draws.Add(new Draw { Id = d.Id + 1, Time = d.Time.AddSeconds(g.Interval) });
            }
        }
    }

    // Saved, untaken winning tickets of this retailer in that draw.
    IEnumerable<Ticket> Pending(Game g, Draw d, string r) =>
        tickets.Where(t => t.Game == g.Name && t.Retailer == r && t.State == "Saved" && t.DrawId == d.Id && t.Win > 0);

    // Accepts the number with a prefix (card "15C", "C"; football "15F"): the number is its last TicketLength characters.
    Ticket Find(string number, Game g)
    {
        number = (number ?? "").Trim();
        if (number.Length > TicketLength) number = number[^TicketLength..];
        return tickets.FirstOrDefault(t => t.Number == number && t.Game == g.Name);
    }

    double Bal(string r) => Balances.TryGetValue(r ?? "", out var b) ? b : StartBalance;
    int[] Roll(Game g) => Enumerable.Range(0, g.Count).Select(_ => rng.Next(g.Range)).ToArray();
    static string Res(Draw d) => string.Join(",", d.Result);
    static int Cell(string name) { var m = Regex.Match(name, @"\d+$"); return m.Success ? int.Parse(m.Value) : -1; }
    static DateTime Grid(DateTime now, int interval) => now.Date.AddSeconds((Math.Floor((now - now.Date).TotalSeconds / interval) + 1) * interval);
    static string F(DateTime t, string format = "yyyy-MM-dd HH:mm:ss") => t.ToString(format, CultureInfo.InvariantCulture);
    static string N(double x) => Math.Round(x).ToString(CultureInfo.InvariantCulture);
    static string Json(object o) => JsonSerializer.Serialize(o);
    static string Unescape(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

    static double Num(string s) =>
        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) || double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out v) ? v : 0;

    // Month as a number or an English month name.
    static DateTime Date(string y, string m, string d)
    {
        m = (m ?? "").Trim();
        int month = int.TryParse(m, out var x) ? x : 1 + Array.FindIndex(CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedMonthNames,
            n => n != "" && m.StartsWith(n, StringComparison.OrdinalIgnoreCase));
        if (!int.TryParse(y, out var year) || !int.TryParse(d, out var day) || month < 1 || month > 12 || year < 1) return DateTime.MinValue;
        return new DateTime(year, month, Math.Clamp(day, 1, DateTime.DaysInMonth(year, month)));
    }
}
