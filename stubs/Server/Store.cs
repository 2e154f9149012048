// Stand-in for the game's backend: the accounts, characters and tokens, in memory. The account
// API and the game server share them; every access holds the store's lock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server;

public sealed class Account
{
    public string Id;
    public string Email;
    public string Password;
    public bool IsAdmin;
    public readonly List<Character> Characters = new();
}

public sealed partial class Character
{
    public string Id;
    public string AccountId;
    public string Name;
    public CharacterClass Class;
    public int Level = 1;
    public SkinTone SkinTone;
    public FaceStyle FaceStyle;
    public MouthStyle MouthStyle;
    public EyeColor EyeColor;
    public HairStyle HairStyle;
    public HairColor HairColor;
}

public sealed class Store
{
    /// <summary>How many characters an account may have.</summary>
    public const int CharacterSlotCount = 4;

    private readonly Dictionary<string, Account> _accountsByEmail = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, (string AccountId, DateTime Expires)> _tokens = new();
    private readonly HashSet<string> _admins;
    private readonly TimeSpan _tokenLifetime;

    public Store(IEnumerable<string> admins, TimeSpan tokenLifetime)
    {
        _admins = new HashSet<string>(admins, StringComparer.OrdinalIgnoreCase);
        _tokenLifetime = tokenLifetime;
    }

    public object Lock { get; } = new();

    public List<PlayerReportData> Reports { get; } = new();

    public Account FindAccount(string email) => _accountsByEmail.GetValueOrDefault(email ?? string.Empty);

    public Account FindAccountById(string id) => _accountsByEmail.Values.FirstOrDefault(a => a.Id == id);

    public Account AddAccount(string email, string password)
    {
        var account = new Account { Id = Guid.NewGuid().ToString("N"), Email = email, Password = password, IsAdmin = _admins.Contains(email) };
        _accountsByEmail[email] = account;
        return account;
    }

    public IEnumerable<Character> Characters => _accountsByEmail.Values.SelectMany(a => a.Characters);

    public Character FindCharacter(string id) => Characters.FirstOrDefault(c => c.Id == id);

    public bool IsNameTaken(string name) => Characters.Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>A token for the signed-in routes and the game server.</summary>
    public string IssueToken(Account account)
    {
        var token = Guid.NewGuid().ToString("N");
        _tokens[token] = (account.Id, DateTime.UtcNow + _tokenLifetime);
        return token;
    }

    /// <summary>The account a token belongs to; null for an unknown or expired token.</summary>
    public Account AccountOfToken(string token)
    {
        if (token == null || !_tokens.TryGetValue(token, out var entry)) return null;
        if (entry.Expires >= DateTime.UtcNow) return FindAccountById(entry.AccountId);

        _tokens.Remove(token);
        return null;
    }

}
