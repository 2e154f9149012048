/// <summary>
/// Defines relative API route strings as constants; the templated ones carry brace placeholders
/// that the static Get helpers fill by plain text substitution to build concrete paths.
/// </summary>
public class ApiRoutes
{
    public const string CommunityServerUrl = "community-server-url";
    public const string Register = "register";
    public const string SignIn = "sign-in";
    public const string ResetPassword = "reset-password";
    public const string UpdatePassword = "update-password";
    public const string VerifyClientVersion = "verify-client-version/{version}";
    public const string AccountCharacters = "account/{accountId}/characters/{token}";
    public const string VerifyCharacterName = "verify-character-name/{characterName}";
    public const string CreateCharacter = "character/create";
    public const string DeleteCharacter = "character/delete";
    public const string GameServerConnection = "game-server-connection/{token}";
    public const string ReportCharacter = "character/report";
    public const string StripePaymentSucceeded = "webhook/stripe-payment-succeeded";

    /// <summary>
    /// Uses int.ToString, so 12 gives "verify-client-version/12"; the placeholder text must match
    /// the constant exactly, or Replace leaves it in the path.
    /// </summary>
    public static string GetVerifyClientVersionRoute(int version) =>
        VerifyClientVersion.Replace("{version}", version.ToString());

    /// <summary>
    /// Both arguments are inserted unescaped, accountId first and then token.
    /// </summary>
    public static string GetAccountCharactersRoute(string accountId, string token) =>
        AccountCharacters.Replace("{accountId}", accountId).Replace("{token}", token);

    public static string GetGameServerConnectionRoute(string token) =>
        GameServerConnection.Replace("{token}", token);
}
