/*
 * Sends the client's account, character, report and version-check calls to a web API and turns
 * each reply into game events or scene-controller calls. Each public method, and the
 * character-selected handler, creates a new HttpRequest child node, wires a completion callback to
 * it and sends either a JSON body or MemoryPack bytes. If a request cannot even be started,
 * failure is reported at once through the same channel its callback would use. Sign-in stores the
 * account id and token in Global, and the later authenticated calls read them back, returning
 * silently when they are missing. Each callback frees its request node first, then maps the status
 * code and body to a result, sending a 401 to session expiry wherever the callback checks for it.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Net;
using Godot;
using MemoryPack;

public partial class ApiHandler : Node
{
    /// <summary>
    /// Chosen once at type initialization from the development flag. Every route below is appended
    /// directly to it, and literal routes such as sign-in have no leading slash, so the base keeps
    /// its trailing one.
    /// </summary>
    private static readonly string _apiBaseUrl = General.IsDevelopment
            ? "http://localhost:5198/"
            : "https://api.game-service.example/";
    /// <summary>
    /// These header arrays are shared by all requests: the JSON one goes with serialized string
    /// dictionaries, and the MessagePack one with MemoryPack byte payloads sent through RequestRaw.
    /// </summary>
    private static readonly string[] _jsonHeader = ["Content-Type: application/json"];
    private static readonly string[] _msgpackHeader = ["Content-Type: application/x-msgpack"];


    /// <summary>
    /// Subscribing here makes picking a character start the server-info lookup. _ExitTree removes
    /// the same handler so the static event stops calling into a node that has left the tree.
    /// </summary>
    public override void _Ready()
    {
        Events.CharacterSelected += OnCharacterSelected;
    }

    public override void _ExitTree()
    {
        Events.CharacterSelected -= OnCharacterSelected;
    }

    /// <summary>
    /// Credentials go out as a JSON object with email and password keys. The outcome reaches
    /// listeners only through AuthenticationCompleted, raised either by the start check below or by
    /// OnSignInRequestCompleted, which fills Global before raising success.
    /// </summary>
    public void SignIn(string email, string password)
    {
        var loginData = new Dictionary<string, string>
        {
            { "email", email },
            { "password", password },
        };
        var payload = JsonSerializer.Serialize(loginData);

        var httpRequest = new HttpRequest();
        // The lambda captures httpRequest so the callback can free this node. The status arrives
        // as a long and is narrowed to int before the cast, so 200 becomes HttpStatusCode.OK.
        httpRequest.RequestCompleted += (_, responseCode, _, body) =>
            OnSignInRequestCompleted((HttpStatusCode)(int)responseCode, body, httpRequest);
        // The node joins the tree before Request is called, because an HttpRequest outside the
        // scene tree cannot send.
        AddChild(httpRequest);
        var error = httpRequest.Request(_apiBaseUrl + "sign-in", _jsonHeader, HttpClient.Method.Post, payload);
        // A non-Ok error means the request never started and no completion callback will come, so
        // failure has to be raised here.
        if (error != Error.Ok)
            Events.InvokeAuthenticationCompleted(false);
    }

    /// <summary>
    /// The body has the same shape as in SignIn. Only failure is raised here; success is raised
    /// from the callback with the server's string reply.
    /// </summary>
    public void RegisterAccount(string email, string password)
    {
        var loginData = new Dictionary<string, string>
        {
            { "email", email },
            { "password", password },
        };
        var payload = JsonSerializer.Serialize(loginData);

        var httpRequest = new HttpRequest();
        httpRequest.RequestCompleted += (_, responseCode, _, body) =>
            OnRegisterAccountRequestCompleted((HttpStatusCode)(int)responseCode, body, httpRequest);
        AddChild(httpRequest);
        var error = httpRequest.Request(_apiBaseUrl + "register", _jsonHeader, HttpClient.Method.Post, payload);
        if (error != Error.Ok)
            Events.InvokeRegistrationFailed();
    }

    /// <summary>
    /// Returns without any event or scene call when either argument is null, so the caller gets no
    /// answer in that case. Both values travel in the route, so this is a GET with no body.
    /// </summary>
    public void SendAccountCharactersRequest(string accountId, string token)
    {
        if (accountId is null || token is null)
            return;

        var httpRequest = new HttpRequest();
        httpRequest.RequestCompleted += (_, responseCode, _, body) =>
            OnAccountCharactersRequestCompleted((HttpStatusCode)(int)responseCode, body, httpRequest);
        AddChild(httpRequest);
        var error = httpRequest.Request(_apiBaseUrl + ApiRoutes.GetAccountCharactersRoute(accountId, token));
        if (error != Error.Ok)
            Nodes.SceneController?.ProcessAccountCharactersResponse(null);
    }

    /// <summary>
    /// Needs the current character id and token from Global. Without them nothing is sent and no
    /// completion event fires.
    /// </summary>
    public void ReportPlayer(string characterName, bool bottingOrHacking, bool inappropriateLanguage, bool harassment, bool other)
    {
        var reportingCharacterId = Global.CharacterId;
        var token = Global.AuthorizationToken;
        if (reportingCharacterId == null || token == null)
            return;

        var httpRequest = new HttpRequest();
        httpRequest.RequestCompleted += (_, responseCode, _, _) =>
            OnReportPlayerRequestCompleted((HttpStatusCode)(int)responseCode, httpRequest);
        AddChild(httpRequest);
        var playerReportData = new PlayerReportData
        {
            BottingOrHacking = bottingOrHacking,
            CharacterName = characterName,
            InappropriateLanguage = inappropriateLanguage,
            Harassment = harassment,
            Other = other,
            ReportingCharacterId = reportingCharacterId,
            Token = token,
        };
        // The report is serialized with MemoryPack into raw bytes, which is why RequestRaw is used
        // here instead of Request with a string body.
        var error = httpRequest.RequestRaw(_apiBaseUrl + "character/report", _msgpackHeader, HttpClient.Method.Post, MemoryPackSerializer.Serialize(in playerReportData));
        if (error != Error.Ok)
            Events.InvokePlayerReportCompleted(false);
    }

    /// <summary>
    /// The name goes both into the route, replacing the {characterName} placeholder, and into the
    /// JSON body alongside the token. Without a token, nothing is sent and no event fires.
    /// </summary>
    public void VerifyCharacterName(string characterName)
    {
        if (Global.AuthorizationToken == null)
            return;

        var requestData = new Dictionary<string, string>
        {
            { "name", characterName },
            { "token", Global.AuthorizationToken },
        };

        var httpRequest = new HttpRequest();
        // The name is captured so a successful verification can hand it back to listeners.
        httpRequest.RequestCompleted += (_, responseCode, _, body) =>
            OnVerifyCharacterNameRequestCompleted((HttpStatusCode)(int)responseCode, body, httpRequest, characterName);
        AddChild(httpRequest);
        var error = httpRequest.Request(_apiBaseUrl + ApiRoutes.VerifyCharacterName.Replace("{characterName}", characterName), _jsonHeader, HttpClient.Method.Post, JsonSerializer.Serialize(requestData));
        if (error != Error.Ok)
            Events.InvokeCharacterNameVerificationCompleted(false);
    }

    /// <summary>
    /// Needs no sign-in, since only the client version goes into the route. A failure to start is
    /// reported as ServerOffline, not as an outdated client.
    /// </summary>
    public void VerifyClientVersion()
    {
        var httpRequest = new HttpRequest();
        httpRequest.RequestCompleted += (_, responseCode, _, body) =>
            OnVerifyClientVersionRequestCompleted((HttpStatusCode)(int)responseCode, body, httpRequest);
        AddChild(httpRequest);
        var error = httpRequest.Request(_apiBaseUrl + ApiRoutes.GetVerifyClientVersionRoute(Client.Version));
        if (error != Error.Ok)
            Events.InvokeClientVersionVerificationCompleted(Global.ClientVersionCheckResponse.ServerOffline);
    }

    /// <summary>
    /// Account id and token come from Global, and the appearance choices come from the caller. All
    /// of them are packed into one MemoryPack payload.
    /// </summary>
    public void SendCharacterCreationRequest(string characterName, SkinTone skinTone, FaceStyle faceStyle, MouthStyle mouthStyle, EyeColor eyeColor, HairStyle hairStyle, HairColor hairColor)
    {
        var accountId = Global.AccountId;
        var token = Global.AuthorizationToken;
        if (accountId == null || token == null)
            return;

        var httpRequest = new HttpRequest();
        httpRequest.RequestCompleted += (_, responseCode, _, body) =>
            OnCharacterCreationRequestCompleted((HttpStatusCode)(int)responseCode, body, httpRequest);
        AddChild(httpRequest);
        var characterCreationData = new CharacterCreationData
        {
            AccountId = accountId,
            Name = characterName,
            SkinTone = skinTone,
            FaceStyle = faceStyle,
            MouthStyle = mouthStyle,
            EyeColor = eyeColor,
            HairStyle = hairStyle,
            HairColor = hairColor,
            Token = token,
        };
        var error = httpRequest.RequestRaw(_apiBaseUrl + "character/create", _msgpackHeader, HttpClient.Method.Post, MemoryPackSerializer.Serialize(in characterCreationData));
        if (error != Error.Ok)
            Events.InvokeCharacterCreationFailed("Failed to create character");
    }

    /// <summary>
    /// The captured characterId lets the scene controller match each result, success or failure, to
    /// the character it concerns.
    /// </summary>
    public void SendCharacterDeletionRequest(string characterId)
    {
        if (Global.AccountId == null || Global.AuthorizationToken == null)
            return;

        var httpRequest = new HttpRequest();
        httpRequest.RequestCompleted += (_, responseCode, _, _) =>
            OnCharacterDeletionRequestCompleted((HttpStatusCode)(int)responseCode, httpRequest, characterId);
        AddChild(httpRequest);
        var requestData = new Dictionary<string, string>
        {
            { "accountId", Global.AccountId },
            { "characterId", characterId },
            { "token", Global.AuthorizationToken },
        };
        var error = httpRequest.Request(_apiBaseUrl + "character/delete", _jsonHeader, HttpClient.Method.Post, JsonSerializer.Serialize(requestData));
        if (error != Error.Ok)
            Nodes.SceneController?.ProcessCharacterDeletionResponse(false, characterId);
    }

    /// <summary>
    /// Runs on the CharacterSelected event and needs a token. The route is built from the token
    /// alone, and a good reply leads to a game-server connection.
    /// </summary>
    private void OnCharacterSelected(string characterId)
    {
        if (Global.AuthorizationToken == null)
            return;

        var httpRequest = new HttpRequest();
        httpRequest.RequestCompleted += (_, responseCode, _, body) =>
            OnGameServerInfoRequestCompleted((HttpStatusCode)(int)responseCode, body, httpRequest);
        AddChild(httpRequest);
        var error = httpRequest.Request(_apiBaseUrl + ApiRoutes.GetGameServerConnectionRoute(Global.AuthorizationToken));
        if (error != Error.Ok)
            Events.InvokeCharacterSelectionFailed();
    }

    private static void OnSignInRequestCompleted(HttpStatusCode responseCode, byte[] body, HttpRequest httpRequest)
    {
        // QueueFree is called before any check so that every exit path below frees the node. Every
        // callback in this class uses the same order.
        httpRequest.QueueFree();
        if (responseCode != HttpStatusCode.OK)
        {
            Events.InvokeAuthenticationCompleted(false);
            return;
        }

        // A body holding the JSON literal null deserializes to null, which is caught here.
        var json = JsonSerializer.Deserialize<Dictionary<string, string>>(body);
        if (json == null)
        {
            Events.InvokeAuthenticationCompleted(false);
            return;
        }

        var accountId = json.GetValueOrDefault("accountId");
        var token = json.GetValueOrDefault("token");
        // Both fields must be non-empty. For example, a reply with a token but an empty accountId
        // fails sign-in and leaves Global unchanged.
        if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(token))
        {
            Events.InvokeAuthenticationCompleted(false);
            return;
        }

        Global.AccountId = accountId;
        Global.AuthorizationToken = token;

        Events.InvokeAuthenticationCompleted(true);
    }

    private static void OnRegisterAccountRequestCompleted(HttpStatusCode responseCode, byte[] body, HttpRequest httpRequest)
    {
        httpRequest.QueueFree();
        if (responseCode != HttpStatusCode.OK)
        {
            Events.InvokeRegistrationFailed();
            return;
        }

        // The body is read as a JSON string literal, so a reply of "abc", quotes included, yields
        // abc for RegistrationSucceeded. An empty string or JSON null counts as failure.
        var json = body.GetStringFromUtf8();
        var result = JsonSerializer.Deserialize<string>(json);
        if (string.IsNullOrEmpty(result))
        {
            Events.InvokeRegistrationFailed();
            return;
        }

        Events.InvokeRegistrationSucceeded(result);
    }

    private static void OnReportPlayerRequestCompleted(HttpStatusCode responseCode, HttpRequest httpRequest)
    {
        httpRequest.QueueFree();
        // A 401 goes to session expiry instead of a completion event. Every other status, server
        // errors included, becomes a flag that is true only for 200.
        if (responseCode == HttpStatusCode.Unauthorized)
        {
            Nodes.SceneController?.HandleSessionExpired();
            return;
        }

        Events.InvokePlayerReportCompleted(responseCode == HttpStatusCode.OK);
    }

    private static void OnVerifyCharacterNameRequestCompleted(HttpStatusCode responseCode, byte[] body, HttpRequest httpRequest, string name)
    {
        httpRequest.QueueFree();
        // The 401 check comes before the generic non-OK branch so an expired session is not shown
        // as a rejected name.
        if (responseCode == HttpStatusCode.Unauthorized)
        {
            Nodes.SceneController?.HandleSessionExpired();
            return;
        }

        if (responseCode != HttpStatusCode.OK)
        {
            Events.InvokeCharacterNameVerificationCompleted(false);
            return;
        }

        var json = body.GetStringFromUtf8();
        // The reply must be a bare JSON boolean. Only true passes the name along, and false
        // reports rejection without it.
        var result = JsonSerializer.Deserialize<bool>(json);
        if (!result)
            Events.InvokeCharacterNameVerificationCompleted(false);
        else
            Events.InvokeCharacterNameVerificationCompleted(true, name);
    }

    private static void OnVerifyClientVersionRequestCompleted(HttpStatusCode responseCode, byte[] body, HttpRequest httpRequest)
    {
        httpRequest.QueueFree();
        if (responseCode != HttpStatusCode.OK)
        {
            Events.InvokeClientVersionVerificationCompleted(Global.ClientVersionCheckResponse.ServerOffline);
            return;
        }

        var json = body.GetStringFromUtf8();
        // A bare JSON true maps to UpToDate and false maps to OutdatedClient. ServerOffline is
        // reserved for transport or status failures.
        var isVersionAccepted = JsonSerializer.Deserialize<bool>(json);
        Events.InvokeClientVersionVerificationCompleted(isVersionAccepted ? Global.ClientVersionCheckResponse.UpToDate : Global.ClientVersionCheckResponse.OutdatedClient);
    }

    private static void OnAccountCharactersRequestCompleted(HttpStatusCode responseCode, byte[] body, HttpRequest httpRequest)
    {
        httpRequest.QueueFree();
        // The switch has three outcomes: 401 ends the session, 200 decodes the MemoryPack body
        // into AccountData, and any other status passes null, matching the start-failure path.
        switch (responseCode)
        {
            case HttpStatusCode.Unauthorized:
                Nodes.SceneController?.HandleSessionExpired();
                break;
            case HttpStatusCode.OK:
                var accountData = MemoryPackSerializer.Deserialize<AccountData>(body);
                Nodes.SceneController?.ProcessAccountCharactersResponse(accountData);
                break;
            default:
                Nodes.SceneController?.ProcessAccountCharactersResponse(null);
                break;
        }
    }

    private static void OnCharacterCreationRequestCompleted(HttpStatusCode responseCode, byte[] body, HttpRequest httpRequest)
    {
        httpRequest.QueueFree();
        switch (responseCode)
        {
            case HttpStatusCode.Unauthorized:
                Nodes.SceneController?.HandleSessionExpired();
                break;
            case HttpStatusCode.OK:
                // On success the body is not read and the scene moves straight to character
                // selection.
                Nodes.SceneController?.StartTransitionToCharacterSelection();
                break;
            default:
                // For error statuses other than 401, the body is read as a JSON string holding the
                // message to show. A body that holds none gives null, the generic message.
                string message = null;
                try
                {
                    message = JsonSerializer.Deserialize<string>(body);
                }
                catch (JsonException)
                {
                }
                Events.InvokeCharacterCreationFailed(message);
                break;
        }
    }

    private static void OnCharacterDeletionRequestCompleted(HttpStatusCode responseCode, HttpRequest httpRequest, string characterId)
    {
        httpRequest.QueueFree();
        // A 401 ends the session; every other status reports the captured id with a flag that is
        // true only for 200.
        switch (responseCode)
        {
            case HttpStatusCode.Unauthorized:
                Nodes.SceneController?.HandleSessionExpired();
                break;
            case HttpStatusCode.OK:
                Nodes.SceneController?.ProcessCharacterDeletionResponse(true, characterId);
                break;
            default:
                Nodes.SceneController?.ProcessCharacterDeletionResponse(false, characterId);
                break;
        }
    }

    private static void OnGameServerInfoRequestCompleted(HttpStatusCode responseCode, byte[] body, HttpRequest httpRequest)
    {
        httpRequest.QueueFree();
        // As in the other authenticated callbacks, 401 is checked before the generic non-OK
        // branch, so an expired token never appears as a failed selection.
        if (responseCode == HttpStatusCode.Unauthorized)
        {
            Nodes.SceneController?.HandleSessionExpired();
            return;
        }

        if (responseCode != HttpStatusCode.OK)
        {
            // Connection-info failures are reported as a failed character selection, which
            // re-enables the selection screen.
            Events.InvokeCharacterSelectionFailed();
            return;
        }

        // Same shape as the sign-in reply: a JSON object of string values, where a JSON null body
        // yields null and fails the selection.
        var json = JsonSerializer.Deserialize<Dictionary<string, string>>(body);
        if (json == null)
        {
            Events.InvokeCharacterSelectionFailed();
            return;
        }

        var ip = json.GetValueOrDefault("ip");
        var port = json.GetValueOrDefault("port");
        var token = json.GetValueOrDefault("token");
        // All three fields must be non-empty before a connection is attempted. Otherwise the
        // attempt is reported as a failed character selection.
        if (string.IsNullOrEmpty(ip) || string.IsNullOrEmpty(port) || string.IsNullOrEmpty(token))
        {
            Events.InvokeCharacterSelectionFailed();
            return;
        }

        // The connection uses the ip and the token returned by the API, not the sign-in token. If
        // no game server node exists, the null-conditional call does nothing and no failure event
        // fires.
        Nodes.GameServer?.ConnectToServer(ip, token);
    }
}
