// Stand-in for the agent that runs the MT4 terminals on each VPS (MT4 server). It answers the calls of
// 008_WebAPI's VpsTokenService (token/create), MT4ServerService (terminal/setefortcredentials),
// MT4TerminalService (Terminal/DiscoverTerminals, Terminal/RunCommand, Terminal/StartTerminal) and
// MT4ServerController's ping (GET /), and, through Plaid.cs, Plaid's two calls of 004's StripeService.
// Every answer is computed from the request and from the state earlier calls left in memory.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5080");
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null); // names as written
var app = builder.Build();

var credentials = new ConcurrentDictionary<string, Credentials>(StringComparer.OrdinalIgnoreCase); // by data folder
var terminals = new ConcurrentDictionary<string, Terminal>(StringComparer.OrdinalIgnoreCase);      // by data folder + instance
var tokens = new ConcurrentDictionary<string, int>();                                              // access token -> server id

Terminal Find(string path, string instance)
{
    if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(instance) || !Directory.Exists(Path.Combine(path, instance)))
        return null;
    var folder = Path.GetFullPath(path);
    return terminals.GetOrAdd(Path.Combine(folder, instance), _ => new Terminal { DataFolder = folder, Instance = instance });
}

// Token for the API: {ServerId, Secret} -> {AccessToken, IssuedAt, ExpiresAt} (the shape of Entities.VpsToken).
app.MapPost("/token/create", async (HttpRequest req) =>
{
    var body = await Body.Read(req);
    if (string.IsNullOrEmpty(body.Get("Secret")) || !int.TryParse(body.Get("ServerId"), out var serverId))
        return Results.BadRequest("ServerId and Secret are required");
    var issuedAt = DateTime.UtcNow;
    var token = Body.Hash(body.Get("Secret"), $"{serverId}|{issuedAt:O}");
    tokens[token] = serverId;
    return Results.Ok(new { AccessToken = token, IssuedAt = issuedAt, ExpiresAt = issuedAt.AddDays(1) });
});

// The API's credentials that the terminals use to call it, kept per data folder.
app.MapPost("/terminal/setefortcredentials", async (HttpRequest req) =>
{
    var body = await Body.Read(req);
    var c = new Credentials(body.Get("Username"), body.Get("Password"), body.Get("Path"));
    if (string.IsNullOrEmpty(c.Username) || string.IsNullOrEmpty(c.Password) || string.IsNullOrEmpty(c.Path))
        return Results.BadRequest("Username, Password and Path are required");
    credentials[c.Path] = c;
    return Results.Ok(new { c.Username, c.Path });
});

// The terminal instances installed in a data folder: the names of its sub-folders.
app.MapPost("/Terminal/DiscoverTerminals", async (HttpRequest req) =>
{
    var path = (await Body.Read(req)).Text;
    if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
        return Results.NotFound($"No data folder '{path}'");
    var found = Directory.GetDirectories(path).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToList();
    foreach (var instance in found) Find(path, instance);
    return Results.Ok(found);
});

// Stop, Pause or Resume the expert advisor of a terminal.
app.MapPost("/Terminal/RunCommand", async (HttpRequest req) =>
{
    var body = await Body.Read(req);
    var terminal = Find(body.Get("Path"), body.Get("TerminalIdentifier"));
    if (terminal == null)
        return Results.NotFound($"No terminal '{body.Get("TerminalIdentifier")}' in '{body.Get("Path")}'");
    lock (terminal)
    {
        var (from, to) = body.Get("Cmd") switch
        {
            "Stop" => (terminal.State, "Stopped"),
            "Pause" => ("Running", "Paused"),
            "Resume" => ("Paused", "Running"),
            _ => (null, null)
        };
        if (to == null) return Results.BadRequest($"Unknown command '{body.Get("Cmd")}'");
        if (terminal.State != from) return Results.Conflict($"Terminal '{terminal.Instance}' is {terminal.State}");
        terminal.State = to;
        return Results.Ok(new { TerminalIdentifier = terminal.Instance, terminal.State });
    }
});

// Start a terminal with an expert advisor; every parameter comes in the query string.
app.MapPost("/Terminal/StartTerminal", (HttpRequest req) =>
{
    var parameters = req.Query.ToDictionary(q => q.Key, q => q.Value.ToString(), StringComparer.OrdinalIgnoreCase);
    var terminal = Find(parameters.GetValueOrDefault("Datafolder"), parameters.GetValueOrDefault("TerminalInstance"));
    if (terminal == null)
        return Results.NotFound($"No terminal '{parameters.GetValueOrDefault("TerminalInstance")}' in '{parameters.GetValueOrDefault("Datafolder")}'");
    lock (terminal)
    {
        if (terminal.State != "Stopped") return Results.Conflict($"Terminal '{terminal.Instance}' is {terminal.State}");
        terminal.Runs.Add(parameters);
        terminal.State = "Running";
        return Results.Ok(new { TerminalInstance = terminal.Instance, terminal.State, Run = terminal.Runs.Count });
    }
});

// Ping on the server address: what this agent holds (no passwords).
app.MapGet("/", () => Results.Ok(new
{
    Agent = "VpsAgent stand-in",
    Tokens = tokens.Count,
    Credentials = credentials.Values.Select(c => new { c.Path, c.Username }),
    Terminals = terminals.Values.OrderBy(t => t.DataFolder).ThenBy(t => t.Instance).Select(t => new
    {
        t.DataFolder, t.Instance, t.State, Runs = t.Runs.Count,
        LastRun = t.Runs.LastOrDefault()?.Where(p => !p.Key.Contains("Password", StringComparison.OrdinalIgnoreCase))
            .ToDictionary(p => p.Key, p => p.Value)
    })
}));

app.MapPlaid();
app.Run();

record Credentials(string Username, string Password, string Path);

class Terminal
{
    public string DataFolder, Instance, State = "Stopped";
    public List<Dictionary<string, string>> Runs = new();
}

static class Body
{
    /// <summary>The request body: a JSON object as fields, or a JSON string or plain text as Text.</summary>
    public static async Task<Fields> Read(HttpRequest req)
    {
        var text = (await new StreamReader(req.Body).ReadToEndAsync()).Trim();
        var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        try
        {
            if (text.StartsWith('{'))
            {
                using var doc = JsonDocument.Parse(text);
                foreach (var p in doc.RootElement.EnumerateObject())
                    fields[p.Name] = p.Value.ValueKind switch
                    {
                        JsonValueKind.String => p.Value.GetString(),
                        JsonValueKind.Null => null,
                        _ => p.Value.GetRawText()
                    };
                text = null;
            }
            else if (text.StartsWith('"'))
                text = JsonSerializer.Deserialize<string>(text);
        }
        catch (JsonException e)
        {
            throw new BadHttpRequestException("Malformed body: " + e.Message);
        }
        return new Fields(text, fields);
    }

    /// <summary>A token derived from its input: HMAC-SHA256 of data under key, as lowercase hex.</summary>
    public static string Hash(string key, string data) =>
        Convert.ToHexStringLower(HMACSHA256.HashData(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(data)));
}

record Fields(string Text, Dictionary<string, string> Values)
{
    public string Get(string name) => Values.GetValueOrDefault(name);
}
