namespace SOLROTIA.Console.Common.Business.Options
{
    /// <summary>
    /// The options that take effect only at the next start (language and theme); two snapshots
    /// with different text mean a restart is needed.
    /// </summary>
    public class OptionRestart
    {
        private readonly string currentLanguage;
        private readonly Daldevel.RemoteDesktopManager.WindowsUITheme theme;

        public OptionRestart(Options options)
        {
            currentLanguage = options.CurrentLanguage;
            theme = options.Theme;
        }

        public override string ToString()
        {
            return $"{currentLanguage}|{theme}";
        }
    }
}
