/// <summary>
/// Upper-cases the first character with the current culture; an empty string comes back unchanged.
/// </summary>
public static class StringExtensions
{
    public static string FirstLetterUpper(this string s)
    {
        return s.Length == 0 ? s : char.ToUpper(s[0]) + s.Substring(1);
    }
}
