/*
 * Accepts a character name only if it has 3 to 15 ASCII letters or digits and
 * Profanity.HasProfanity finds nothing; because of short-circuiting, the profanity check runs only
 * when the format already passes.
 */
using System.Text.RegularExpressions;

public class CharacterNameValidator
{
    public const int MaxLength = 15;
    public const int MinLength = 3;

    private static readonly Regex _characterNameRegex = new Regex(@"^[a-zA-Z0-9]+$", RegexOptions.Compiled);

    public static bool IsValid(string name)
    {
        return IsValidFormat(name) && !Profanity.HasProfanity(name);
    }

    public static bool IsValidFormat(string name)
    {
        int length = name.Length;
        return length >= MinLength && length <= MaxLength && _characterNameRegex.IsMatch(name);
    }
}
