// Stand-in for the game's account API: the routes of src/ApiRoutes.cs that ApiHandler calls, with
// the bodies it sends and the answers it reads (JSON, bare JSON values, MemoryPack). Answers are
// computed from the requests and the store; a bad or expired token gets 401.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using MemoryPack;

namespace Server;

public sealed class AccountApi
{
    /// <summary>The client version that is current; older clients are told to update.</summary>
    public const int CurrentClientVersion = 15;

    private readonly Store _store;
    private readonly HttpListener _listener = new();
    private readonly string _gameServerPort;

    public AccountApi(Store store, int port, int gameServerPort)
    {
        _store = store;
        _gameServerPort = gameServerPort.ToString();
        _listener.Prefixes.Add($"http://localhost:{port}/");
    }

    public void Start()
    {
        _listener.Start();
        new Thread(() =>
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }

                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }) { IsBackground = true }.Start();
    }

    private void Answer(HttpListenerContext context)
    {
        var request = context.Request;
        var path = request.Url!.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
        byte[] body;
        using (var buffer = new MemoryStream())
        {
            request.InputStream.CopyTo(buffer);
            body = buffer.ToArray();
        }

        (int Status, byte[] Body) answer;
        try
        {
            lock (_store.Lock)
            {
                answer = (request.HttpMethod, path) switch
                {
                    ("GET", ["verify-client-version", var version]) => VerifyClientVersion(version),
                    ("POST", ["register"]) => Register(body),
                    ("POST", ["sign-in"]) => SignIn(body),
                    ("GET", ["account", var accountId, "characters", var token]) => AccountCharacters(accountId, token),
                    ("POST", ["verify-character-name", var name]) => VerifyCharacterName(name, body),
                    ("POST", ["character", "create"]) => CreateCharacter(body),
                    ("POST", ["character", "delete"]) => DeleteCharacter(body),
                    ("GET", ["game-server-connection", var token]) => GameServerConnection(token),
                    ("POST", ["character", "report"]) => Report(body),
                    _ => (404, Json("Not found")),
                };
            }
        }
        catch (Exception exception) when (exception is JsonException or MemoryPackSerializationException or KeyNotFoundException)
        {
            answer = (400, Json("Malformed request"));
        }

        Console.WriteLine($"api: {request.HttpMethod} /{string.Join('/', path.Take(1))} -> {answer.Status}");
        context.Response.StatusCode = answer.Status;
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(answer.Body);
        context.Response.Close();
    }

    private static (int, byte[]) VerifyClientVersion(string version) =>
        int.TryParse(version, out var number) ? (200, Json(number >= CurrentClientVersion)) : (400, Json("Malformed version"));

    private (int, byte[]) Register(byte[] body)
    {
        var values = JsonSerializer.Deserialize<Dictionary<string, string>>(body)!;
        var email = values["email"];
        var password = values["password"];
        if (!AccountValidator.IsValidEmailFormat(email) || !AccountValidator.IsValidPasswordFormat(password))
            return (400, Json("Invalid email or password"));
        if (_store.FindAccount(email) != null) return (409, Json("An account with this email exists"));

        _store.AddAccount(email, password);
        return (200, Json(email));
    }

    private (int, byte[]) SignIn(byte[] body)
    {
        var values = JsonSerializer.Deserialize<Dictionary<string, string>>(body)!;
        var account = _store.FindAccount(values["email"]);
        if (account == null || account.Password != values["password"]) return (401, Json("Wrong email or password"));

        return (200, Json(new Dictionary<string, string> { ["accountId"] = account.Id, ["token"] = _store.IssueToken(account) }));
    }

    private (int, byte[]) AccountCharacters(string accountId, string token)
    {
        var account = _store.AccountOfToken(token);
        if (account == null || account.Id != accountId) return (401, Json("Unauthorized"));

        var accountData = new AccountData
        {
            CharacterList = account.Characters.Select(c => c.ToSelectionData()).ToList(),
            CharacterSlotCount = Store.CharacterSlotCount,
        };
        return (200, MemoryPackSerializer.Serialize(accountData));
    }

    private (int, byte[]) VerifyCharacterName(string name, byte[] body)
    {
        var values = JsonSerializer.Deserialize<Dictionary<string, string>>(body)!;
        if (_store.AccountOfToken(values.GetValueOrDefault("token")) == null) return (401, Json("Unauthorized"));

        var requested = values.GetValueOrDefault("name") ?? name;
        return (200, Json(CharacterNameValidator.IsValid(requested) && !_store.IsNameTaken(requested)));
    }

    private (int, byte[]) CreateCharacter(byte[] body)
    {
        var data = MemoryPackSerializer.Deserialize<CharacterCreationData>(body);
        var account = _store.AccountOfToken(data.Token);
        if (account == null || account.Id != data.AccountId) return (401, Json("Unauthorized"));
        if (!CharacterNameValidator.IsValid(data.Name)) return (400, Json("This name is not allowed"));
        if (_store.IsNameTaken(data.Name)) return (400, Json("This name is taken"));
        if (account.Characters.Count >= Store.CharacterSlotCount) return (400, Json("No free character slot"));

        account.Characters.Add(new Character
        {
            Id = Guid.NewGuid().ToString("N"),
            AccountId = account.Id,
            Name = data.Name,
            Class = CharacterClass.Mage,
            SkinTone = data.SkinTone,
            FaceStyle = data.FaceStyle,
            MouthStyle = data.MouthStyle,
            EyeColor = data.EyeColor,
            HairStyle = data.HairStyle,
            HairColor = data.HairColor,
        });
        return (200, Json(data.Name));
    }

    private (int, byte[]) DeleteCharacter(byte[] body)
    {
        var values = JsonSerializer.Deserialize<Dictionary<string, string>>(body)!;
        var account = _store.AccountOfToken(values["token"]);
        if (account == null || account.Id != values["accountId"]) return (401, Json("Unauthorized"));

        return account.Characters.RemoveAll(c => c.Id == values["characterId"]) > 0 ? (200, Json(true)) : (404, Json("No such character"));
    }

    private (int, byte[]) GameServerConnection(string token)
    {
        var account = _store.AccountOfToken(token);
        if (account == null) return (401, Json("Unauthorized"));

        return (200, Json(new Dictionary<string, string> { ["ip"] = "localhost", ["port"] = _gameServerPort, ["token"] = _store.IssueToken(account) }));
    }

    private (int, byte[]) Report(byte[] body)
    {
        var report = MemoryPackSerializer.Deserialize<PlayerReportData>(body);
        var account = _store.AccountOfToken(report.Token);
        if (account == null || account.Characters.All(c => c.Id != report.ReportingCharacterId)) return (401, Json("Unauthorized"));
        if (!_store.IsNameTaken(report.CharacterName)) return (404, Json("No such character"));

        _store.Reports.Add(report);
        return (200, Json(true));
    }

    private static byte[] Json<T>(T value) => Encoding.UTF8.GetBytes(JsonSerializer.Serialize(value));
}
