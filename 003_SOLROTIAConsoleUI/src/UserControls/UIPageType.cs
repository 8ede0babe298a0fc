namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// Ids of the wizard pages that name theirs through this class; a wizard finds a page by its id.
    /// </summary>
    public static class UIPageType
    {
        public const string RESPONSEFILE = "RESPONSEFILE";
        public const string SCHEDULERSERVICE = "SCHEDULERSERVICE";
    }
}
