/*
 * Checks email and password text for sign-up. Email checking rejects blank input, rewrites the
 * domain through DomainMapper, then applies a pattern with a time limit. A bad domain or a timeout
 * yields false rather than an exception.
 */
using System.Globalization;
using System.Text.RegularExpressions;


public static class AccountValidator
{
    public const int MinimumPasswordLength = 8;

    public static bool IsValidEmailFormat(string email)
    {
        if (string.IsNullOrWhiteSpace(email))
            return false;


        try
        {
            // The part after the first @ becomes its ASCII form before the pattern check. An
            // invalid domain throws ArgumentException, which counts as invalid.
            email = Regex.Replace(email, @"(@)(.+)$", DomainMapper, RegexOptions.None, TimeSpan.FromMilliseconds(200));
        }
        catch (RegexMatchTimeoutException e)
        {
            Console.Error.WriteLine(e);
            return false;
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e);
            return false;
        }


        try
        {
            return Regex.IsMatch(email,
                @"^[^@\s]+@[^@\s]+\.[^@\s]+$",
                RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
        }
        catch (RegexMatchTimeoutException)
        {
            return false;
        }
    }

    /// <summary>
    /// Only length is checked.
    /// </summary>
    public static bool IsValidPasswordFormat(string password) => password.Length >= MinimumPasswordLength;

    internal static string DomainMapper(Match match)
    {
        var idn = new IdnMapping();

        var domainName = idn.GetAscii(match.Groups[2].Value);

        // Group 1 is the "@" itself, so only the domain text changes and the local part keeps its
        // original form.
        return match.Groups[1].Value + domainName;
    }
}
