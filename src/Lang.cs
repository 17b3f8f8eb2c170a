namespace Api
{
    using System.IO;
    using System.Text;
    using IniParser;
    using IniParser.Model;

    /// <summary>
    /// The translated texts, read once from Lang.ini beside the library's DLL.
    /// </summary>
    public static class Lang
    {
        private static readonly IniData Texts = new FileIniDataParser().ReadFile(
            Path.Combine(Path.GetDirectoryName(typeof(Lang).Assembly.Location), "Lang.ini"), Encoding.UTF8);

        /// <summary>
        /// Returns the text stored under key in the given section, or null if there is none.
        /// </summary>
        public static string Translate(string section, string key)
        {
            return Texts[section][key];
        }
    }
}
