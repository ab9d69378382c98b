namespace Common.Managers
{
    /// <summary>
    /// The project has no translation files, so every text is its English default.
    /// </summary>
    public class TranslationsManager : Manager
    {
        public string GetText(string key, string defaultText)
        {
            return defaultText;
        }
    }
}
