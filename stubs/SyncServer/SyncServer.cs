// Stand-in for the central sync server (http://www.sync-api.example/, see variablesGlobales.cs), which
// cannot be had here. It speaks the client's protocol: POST {"request":"<string>"} -> 200
// {"response":"<JSON text>"} (double JSON). "insertar" endpoints store the posted rows (upsert by the
// row's key, update date stamped with server time) and echo them; "obtener" endpoints return the
// stored rows of the paired kind whose update date is >= the watermark "yyyy/MM/dd HH:mm:ss.fff";
// the catalogue endpoints answer from a JSON file given at start. Any GET answers 200 (connectivity).
using System.Globalization;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SyncServer;

public sealed class Server : IDisposable
{
    /// <summary>A stored row kind: the update-date field the server stamps and filters on, its key fields
    /// (comma-separated) and, optionally, a field whose whole group "obtener" returns when any row of it changed.</summary>
    private sealed record Kind(string Name, string? Stamp, string KeyList, string? Group = null)
    {
        public string[] Keys { get; } = KeyList.Split(',');
    }

    private enum Op { Insert, Get }

    private static readonly Kind Activacion = new("activacion", null, "cve_dispositivo,cveEntidad,cveJurisdiccion");
    private static readonly Kind Acceso = new("acceso", "fecActualizacion", "cveEscuela");
    private static readonly Kind Brigadista = new("brigadista", "fecActualizacion", "cveOperador");
    private static readonly Kind BrigadistaRol = new("brigadistaRol", "fecActualizacion", "cveOperador");
    private static readonly Kind Tutor = new("tutor", "fechaActualizacion", "cveTutor");
    private static readonly Kind Nino = new("nino", "fecActualizacion", "cveNino");
    private static readonly Kind RelNinoEscuela = new("relNinoEscuela", "fecActualizacion", "cveEscuela,cveNino");
    private static readonly Kind Valoracion = new("valoracion", "fecActualizacion", "hashValoracion");
    private static readonly Kind HBrigada = new("hBrigadaPersonaEscuela", "fecActualizacion", "cveOperador,fecha");
    private static readonly Kind RBrigada = new("rBrigadaPersonaEscuela", "fecActualizacion", "cveEscuela,cveBrigada,cveOperador", Group: "cveBrigada");
    private static readonly Kind Resultado = new("resultado", "fecActualizacion", "cveEscuela,cveBrigada,cveOperador,cveNino,cveValoracion");
    private static readonly Kind RelNinoUS = new("relNinoUnidadSalud", "fecActualizacion", "clues,cveNino");
    private static readonly Kind Mediciones = new("valoracionMediciones", "fecActualizacion", "hashValoracion");
    private static readonly Kind Laboratorio = new("valoracionLaboratorio", "fecActualizacion", "hashValoracion");
    private static readonly Kind ResultadoUM = new("resultadoUM", "fecActualizacion", "clues,cveNiño,cveValoracion");
    // Catalogue kinds: filled only from the catalogue file, under these top-level names.
    private static readonly Kind Um = new("um", "fechaActualizacion", "clues");
    private static readonly Kind Jur = new("jur", "fechaActualizacion", "cveEntidad,cveJurisdiccion");
    private static readonly Kind Escuela = new("escuela", "fechaActualizacion", "cveEscuela");
    private static readonly Kind[] CatalogKinds = { Um, Jur, Escuela };

    /// <summary>Every endpoint the client calls (paths relative to the base URL).</summary>
    private static readonly Dictionary<string, (Kind Kind, Op Op)> Routes = new(StringComparer.OrdinalIgnoreCase)
    {
        ["activaciones/activarJurisdiccion"] = (Activacion, Op.Insert),
        ["acceso/insertarAcceso"] = (Acceso, Op.Insert),
        ["catalogos/obtenerUM"] = (Um, Op.Get),
        ["catalogos/obtenerJur"] = (Jur, Op.Get),
        ["escuela/obtenerEscuela"] = (Escuela, Op.Get),
        ["brigada/insertarBrigadistaNuevo"] = (Brigadista, Op.Insert),
        ["brigada/obtenerBrigadista"] = (Brigadista, Op.Get),
        ["brigada/insertarBrigadistaRol"] = (BrigadistaRol, Op.Insert),
        ["brigada/obtenerBrigadistaRol"] = (BrigadistaRol, Op.Get),
        ["tutor/insertarTutor"] = (Tutor, Op.Insert),
        ["tutor/obtenerTutor"] = (Tutor, Op.Get),
        ["nino/insertarNino"] = (Nino, Op.Insert),
        ["nino/obtenerNinos"] = (Nino, Op.Get),
        ["nino/insertarRelNinoEscuela"] = (RelNinoEscuela, Op.Insert),
        ["nino/obtenerRelNinoEscuela"] = (RelNinoEscuela, Op.Get),
        ["valoracion/insertarValoracion"] = (Valoracion, Op.Insert),
        ["valoracion/obtenerValoracion"] = (Valoracion, Op.Get),
        ["brigada/insertarHBrigadistaEscuelaPersonas"] = (HBrigada, Op.Insert),
        ["brigada/insertarRBrigadaPersonaEscuela"] = (RBrigada, Op.Insert),
        ["brigada/obtenerRBrigadaEscuelaPersona"] = (RBrigada, Op.Get),
        ["resultado/insertarResultado"] = (Resultado, Op.Insert),
        ["resultado/obtenerResultado"] = (Resultado, Op.Get),
        ["um/insertarRelacionCLUESNino"] = (RelNinoUS, Op.Insert),
        ["um/obtenerRelNinoUnidadSalud"] = (RelNinoUS, Op.Get),
        ["um/insertarValoracionMediciones"] = (Mediciones, Op.Insert),
        ["um/obtenerValoracionMediciones"] = (Mediciones, Op.Get),
        ["um/insertarValoracioLaboratorio"] = (Laboratorio, Op.Insert),   // sic, as the client spells it
        ["um/obtenerValoracionLaboratorio"] = (Laboratorio, Op.Get),
        ["um/insertarDEntregaResultados_UM"] = (ResultadoUM, Op.Insert),
        ["um/obtenerResultado_um"] = (ResultadoUM, Op.Get),
    };

    // The watermark as the client writes it (variablesGlobales.fotmatoFecha).
    private const string WatermarkFormat = "yyyy/MM/dd HH:mm:ss.fff";

    // Rows in: ISO strings become dates with no zone kind. Rows out: naive ISO, no fraction, no offset.
    private static readonly JsonSerializerSettings ReadSettings = new()
        { DateParseHandling = DateParseHandling.DateTime, DateTimeZoneHandling = DateTimeZoneHandling.Unspecified };
    private static readonly JsonSerializerSettings WriteSettings = new()
        { DateFormatString = "yyyy-MM-ddTHH:mm:ss", DateTimeZoneHandling = DateTimeZoneHandling.Unspecified };

    private readonly Dictionary<string, Dictionary<string, JObject>> _store = new();
    private HttpListener? _listener;
    private string _basePath = "/";
    private string? _catalogPath;

    /// <summary>One line per request, if set.</summary>
    public Action<string>? Log { get; set; }
    /// <summary>The base URL it listens on, ending in '/'.</summary>
    public string? Url { get; private set; }

    /// <summary>Starts listening on <paramref name="url"/> (e.g. http://127.0.0.1:5099/); catalogPath may be null (empty catalogues).</summary>
    public void Start(string url, string? catalogPath = null)
    {
        if (_listener != null) throw new InvalidOperationException("already started");
        url = url.EndsWith('/') ? url : url + "/";
        _catalogPath = catalogPath == null ? null : Path.GetFullPath(catalogPath);
        if (_catalogPath != null && !File.Exists(_catalogPath)) throw new FileNotFoundException("catalogue file not found", _catalogPath);
        LoadCatalog();
        _basePath = new Uri(url).AbsolutePath;
        _listener = new HttpListener();
        _listener.Prefixes.Add(url);
        _listener.Start();
        Url = url;
        var listener = _listener;
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); } catch { break; }
                _ = Task.Run(() => Handle(ctx));
            }
        });
    }

    /// <summary>Creates and starts a server.</summary>
    public static Server StartNew(string url, string? catalogPath = null)
    {
        var s = new Server();
        s.Start(url, catalogPath);
        return s;
    }

    public void Stop()
    {
        var l = _listener;
        _listener = null;
        if (l == null) return;
        try { l.Stop(); l.Close(); } catch (ObjectDisposedException) { }
    }

    public void Dispose() => Stop();

    /// <summary>A loopback URL on a port that was free a moment ago.</summary>
    public static string FreeLoopbackUrl()
    {
        var t = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        t.Start();
        int port = ((IPEndPoint)t.LocalEndpoint).Port;
        t.Stop();
        return $"http://127.0.0.1:{port}/";
    }

    /// <summary>Copies of the stored rows of a kind, by kind name (e.g. "nino", "um") or by endpoint path (e.g. "nino/insertarNino").</summary>
    public IReadOnlyList<JObject> Rows(string kindOrPath)
    {
        string name = Routes.TryGetValue(kindOrPath.Trim('/'), out var r) ? r.Kind.Name : kindOrPath;
        lock (_store)
            return _store.TryGetValue(name, out var d) ? d.Values.Select(o => (JObject)o.DeepClone()).ToList() : new List<JObject>();
    }

    private void Handle(HttpListenerContext ctx)
    {
        int status = 200;
        string body, path = "";
        try
        {
            path = ctx.Request.Url!.AbsolutePath;
            if (path.StartsWith(_basePath, StringComparison.OrdinalIgnoreCase)) path = path.Substring(_basePath.Length);
            path = Uri.UnescapeDataString(path).Trim('/');
            if (ctx.Request.HttpMethod == "GET") body = "SyncServer stand-in: OK";
            else if (ctx.Request.HttpMethod != "POST") (status, body) = (405, "method not allowed");
            else if (!Routes.TryGetValue(path, out var route)) (status, body) = (404, "unknown endpoint: " + path);
            else
            {
                string text;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
                var envelope = JsonConvert.DeserializeObject<JToken>(text, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) as JObject;
                if (envelope?["request"] is not JValue { Type: JTokenType.String or JTokenType.Null } req)
                    throw new BadRequest("body must be {\"request\":\"<string>\"}");
                var rows = route.Op == Op.Insert ? Insert(route.Kind, (string?)req) : Get(route.Kind, (string?)req);
                body = JsonConvert.SerializeObject(new JObject { ["response"] = JsonConvert.SerializeObject(rows, WriteSettings) });
                Log?.Invoke($"POST {path}: {rows.Count} row(s)");
            }
        }
        catch (Exception e) when (e is BadRequest or JsonException) { (status, body) = (400, e.Message); }
        catch (Exception e) { (status, body) = (500, e.ToString()); }
        if (status != 200) Log?.Invoke($"{ctx.Request.HttpMethod} {path}: {status} {body}");
        try
        {
            var bytes = new UTF8Encoding(false).GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = status == 200 && body.StartsWith('{') ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
        catch (Exception) { /* client went away */ }
    }

    /// <summary>"insertar": upsert each row by its key, stamp its update date, answer the accepted rows.</summary>
    private JArray Insert(Kind kind, string? request)
    {
        var accepted = new JArray();
        if (string.IsNullOrWhiteSpace(request) || request.Trim() == "null") return accepted;   // client sends "null" when its select failed
        if (JsonConvert.DeserializeObject<JToken>(request, ReadSettings) is not JArray list) throw new BadRequest("request must be a JSON list of rows");
        var stamp = Now();
        lock (_store)
        {
            var table = Table(kind.Name);
            foreach (var row in list.OfType<JObject>())
            {
                string? key = KeyOf(kind, row);
                if (key == null) continue;                    // a row without its key cannot be stored
                var stored = (JObject)row.DeepClone();
                if (kind.Stamp != null) stored[kind.Stamp] = new JValue(stamp);
                table[key] = stored;
                accepted.Add(stored.DeepClone());
            }
        }
        return accepted;
    }

    /// <summary>"obtener": the stored rows of the kind whose update date is >= the watermark.</summary>
    private JArray Get(Kind kind, string? request)
    {
        if (!DateTime.TryParseExact(request?.Trim(), WatermarkFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var mark))
            throw new BadRequest("request must be a watermark yyyy/MM/dd HH:mm:ss.fff, got: " + request);
        lock (_store)
        {
            var all = Table(kind.Name).Values.Select(r => (row: r, at: StampOf(kind, r))).ToList();
            var hits = all.Where(x => x.at == null || x.at >= mark).ToList();
            if (kind.Group != null)
            {
                // The client deletes each returned brigade locally and reinserts only what it got, so
                // a changed brigade is always sent whole (not just its changed rows).
                var groups = hits.Select(x => x.row[kind.Group]?.ToString()).ToHashSet();
                hits = all.Where(x => groups.Contains(x.row[kind.Group]?.ToString())).ToList();
            }
            return new JArray(hits.OrderBy(x => x.at ?? DateTime.MinValue).Select(x => x.row.DeepClone()));
        }
    }

    /// <summary>Loads the catalogue file, once at start. Rows with no update date get the load time.</summary>
    private void LoadCatalog()
    {
        if (_catalogPath == null) return;
        var root = JsonConvert.DeserializeObject<JToken>(File.ReadAllText(_catalogPath), ReadSettings) as JObject
                   ?? throw new BadRequest("catalogue must be a JSON object {\"um\":[...],\"jur\":[...],\"escuela\":[...]}");
        var stamp = Now();
        foreach (var kind in CatalogKinds)
        {
            var table = Table(kind.Name);
            foreach (var row in (root[kind.Name] as JArray ?? new JArray()).OfType<JObject>())
            {
                if (row[kind.Stamp!] is null or { Type: JTokenType.Null }) row[kind.Stamp!] = new JValue(stamp);
                table[KeyOf(kind, row) ?? throw new BadRequest($"catalogue '{kind.Name}' row without {string.Join("/", kind.Keys)}")] = row;
            }
        }
    }

    private Dictionary<string, JObject> Table(string name) =>
        _store.TryGetValue(name, out var t) ? t : _store[name] = new Dictionary<string, JObject>();

    private static string? KeyOf(Kind kind, JObject row)
    {
        var parts = kind.Keys.Select(k => row[k]).ToList();
        if (parts.Any(p => p is null or { Type: JTokenType.Null })) return null;
        return string.Join("\u001f", parts.Select(p => p!.Type == JTokenType.Date ? ((DateTime)p).ToString("s") : p.ToString(Formatting.None)));
    }

    private static DateTime? StampOf(Kind kind, JObject row) => kind.Stamp == null ? null : row[kind.Stamp] switch
    {
        JValue { Type: JTokenType.Date } v => (DateTime)v,
        JValue { Type: JTokenType.String } v when DateTime.TryParse((string?)v, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) => d,
        _ => null,
    };

    private DateTime Now()
    {
        var t = DateTime.Now;
        return new DateTime(t.Ticks - t.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Unspecified);
    }

    private sealed class BadRequest(string message) : Exception(message);
}

public static class Program
{
    /// <summary>SyncServer --url http://127.0.0.1:5099/ [--catalog catalog.json]</summary>
    public static int Main(string[] args)
    {
        string url = "http://127.0.0.1:5099/";
        string? catalog = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--url" && i + 1 < args.Length) url = args[++i];
            else if (args[i] == "--catalog" && i + 1 < args.Length) catalog = args[++i];
            else { Console.Error.WriteLine("usage: SyncServer --url http://127.0.0.1:<port>/ [--catalog <file.json>]"); return 2; }
        }
        using var server = new Server { Log = Console.WriteLine };
        server.Start(url, catalog);
        Console.WriteLine($"SyncServer listening on {server.Url}");
        var done = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
        AppDomain.CurrentDomain.ProcessExit += (_, _) => done.Set();
        done.Wait();
        return 0;
    }
}
