using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;


public static class Profanity
{
    private const char CensorCharacter = '*';

    /// <summary>
    /// Entries are lowercase single words. Plurals are listed separately because removal only
    /// censors a word equal to an entry.
    /// </summary>
    private static readonly List<string> _profanities =
    [
        "assfuck", // Assfuck
        "asshole", // Asshole
        "assholes", // Assholes
        "bitch", // Bitch
        "bitches", // Bitches
        "buttfuck", // Butt fuck
        "cock", // Cock
        "cocks", // Cocks
        "cunt", // Cunt
        "cunts", // Cunts
        "dick", // Dick
        "dicks", // Dicks
        "fag", // Fag
        "fags", // Fags
        "faggot", // Faggot
        "faggots", // Faggots
        "homo", // Homo
        "homos", // Homos
        "fuck", // Fuck
        "fucked", // Fucked
        "fucker", // Fucker
        "fuckers", // Fuckers
        "fucking", // Fucking
        "hoe", // Hoe
        "nigga", // Nigga
        "niggas", // Niggas
        "nigger", // Nigger
        "niggers", // Niggers
        "niggerz", // Niggerz
        "pedo", // Pedo
        "pedophile", // Pedophile
        "penis", // Penis
        "penises", // Penises
        "pussies", // Pussies
        "pussy", // Pussy
        "queer", // Queer
        "queers", // Queers
        "rape", // Rape
        "raped", // Raped
        "rapist", // Rapist
        "rapists", // Rapists
        "slut", // Slut
        "sluts", // Sluts
        "shit", // Shit
        "shits", // Shits
        "tranny", // Tranny
        "vagina", // Vagina
        "vaginas", // Vaginas
        "whore", // Whore
        "whores" // Whores
    ];


    /// <summary>
    /// Checks if the text provided has any profanity.
    /// </summary>
    /// <param name="text">Text to check.</param>
    /// <returns>True/False pending.</returns>
    public static bool HasProfanity(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return false;


        // If no entry fits within the text, return early, because an empty alternation would match
        // every string.
        var relevantProfanities = _profanities.Where(word => word.Length <= text.Length).ToList();

        if (relevantProfanities.Count == 0)
            return false;


        // This matches inside longer words and ignores case.
        var regex = new Regex($@"(?:{string.Join("|", relevantProfanities).Replace("$", "\\$")})",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        return regex.IsMatch(text);
    }


    /// <summary>
    /// Removes profanity from the text provided if any.
    /// </summary>
    /// <param name="text">Text to remove profanities from.</param>
    /// <returns>The provided text, with profanities censored.</returns>
    public static string RemoveProfanities(string text)
    {
        if (string.IsNullOrEmpty(text))
            return string.Empty;

        // 1. Clean the input
        var cleanedInput = text.Trim().ToLower();
        // The cleaned copy only picks candidate entries. Censoring uses positions in the original
        // text.
        cleanedInput = Regex.Replace(cleanedInput, @"[^\w\s]", string.Empty);

        // 2. Find matching profanities
        var profanityList = new List<string>();
        AddContainedProfanities(profanityList, cleanedInput);

        // 3. Start Censoring
        var censored = new StringBuilder(text);
        // tracker matches censored index for index. It stars every occurrence already visited,
        // while censored gets only exact-word matches.
        var tracker = new StringBuilder(text);

        return CensorStringByProfanityList(CensorCharacter, profanityList, censored, tracker).ToString();
    }


    /// <summary>
    /// Gets the complete word in a sentence where the provided profanity is found.
    /// </summary>
    /// <param name="toCheck">Text to check in.</param>
    /// <param name="profanity">Profanity used to find the relevant word in a sentence.</param>
    /// <returns>
    /// A tuple containing:
    /// 1. The start index of the word inside the sentence.
    /// 2. The end index of the word inside the sentence.
    /// 3. The complete found word.
    /// If the provided argument is null, empty, or the profanity not found, they will return null.
    /// </returns>
    private static (int, int, string)? GetCompleteWord(string toCheck, string profanity)
    {
        if (string.IsNullOrEmpty(toCheck))
            return default;


        var lowerProfanity = profanity.ToLower(CultureInfo.InvariantCulture);
        var lowerToCheck = toCheck.ToLower(CultureInfo.InvariantCulture);


        if (!lowerToCheck.Contains(lowerProfanity))
            return null;


        var start = lowerToCheck.IndexOf(lowerProfanity, StringComparison.Ordinal);
        var end = start;

        // Only a space or punctuation ends a word, not a tab or newline. '*' is punctuation, so
        // earlier stars stop the scan.
        while (start > 0)
        {
            if (toCheck[start - 1] == ' ' || char.IsPunctuation(toCheck[start - 1]))
                break;

            start--;
        }

        // Searching "xyz" in "you xyzs!" gives start 4, end 8, and the word "xyzs".
        while (end < toCheck.Length)
        {
            if (toCheck[end] == ' ' || char.IsPunctuation(toCheck[end]))
                break;

            end++;
        }


        return (start, end, lowerToCheck[start..end].ToLower(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Censors the text based on the given profanity.
    /// </summary>
    /// <param name="censorCharacter">Character to replace the censored profanity with.</param>
    /// <param name="profanityList">List of profanities to replace.</param>
    /// <param name="censored">Text to have thier profanities censored.</param>
    private static StringBuilder CensorStringByProfanityList(char censorCharacter, List<string> profanityList,
        StringBuilder censored, StringBuilder tracker)
    {
        // Entries run longest first. A shorter entry run first would star a longer listed word in
        // tracker without censoring it, hiding it from the longer entry.
        foreach (var profanity in profanityList.OrderByDescending(x => x.Length))
        {
            var profanityWords = profanity.Split(' ');

            if (profanityWords.Length == 1)
            {
                (int, int, string)? word;

                do
                {
                    // Starred occurrences in tracker are skipped, so each pass finds a new one
                    // until none remain.
                    word = GetCompleteWord(tracker.ToString(), profanity);

                    if (!word.HasValue)
                        continue;

                    var (start, end, curWord) = word.Value;

                    if (curWord == profanity)
                        for (var i = start; i < end; i++)
                        {
                            censored[i] = censorCharacter;
                            tracker[i] = censorCharacter;
                        }
                    else
                        for (var i = start; i < end; i++)
                            tracker[i] = censorCharacter;
                } while (word.HasValue);
            }
            else
            {
                // Only entries containing a space reach this branch. The Replace is case-sensitive
                // on the original text.
                censored = censored.Replace(profanity, CreateCensoredString(profanity, censorCharacter));
            }
        }

        return censored;
    }


    /// <summary>
    /// Adds multi-word profanities from the provided text and puts them on the list.
    /// </summary>
    /// <param name="profanityList">Profanity list container.</param>
    /// <param name="text">Text to grab multi-word profanity.</param>
    private static void AddContainedProfanities(List<string> profanityList, string text)
    {
        // Every entry found as a substring is added, single words included. Whole-word checks
        // happen later.
        profanityList.AddRange(_profanities
            .Where(profanity => text.ToLower(CultureInfo.InvariantCulture).Contains(profanity)));
    }


    /// <summary>
    /// Creates the censored version of a profanity.
    /// </summary>
    /// <param name="word">Profanity word to have censored.</param>
    /// <param name="censorCharacter">Character used for the censor.</param>
    private static string CreateCensoredString(string word, char censorCharacter)
    {
        var censoredString = string.Empty;

        // Spaces are kept, so "ab cd" becomes "** **" with the same length.
        foreach (var @char in word)
        {
            if (@char == ' ')
                censoredString += " ";
            else
                censoredString += censorCharacter;
        }

        return censoredString;
    }
}
