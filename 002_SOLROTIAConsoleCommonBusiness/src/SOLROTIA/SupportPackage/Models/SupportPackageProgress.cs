namespace SOLROTIA.SupportPackage.Models
{
    /// <summary>
    /// Progress report sent when a provider starts (IsStarting) and when it ends; CurrentIndex
    /// counts from 1.
    /// </summary>
    public class SupportPackageProgress
    {
        public SupportPackageProgress(string providerName, int currentIndex, int totalCount, bool isStarting)
        {
            ProviderName = providerName;
            CurrentIndex = currentIndex;
            TotalCount = totalCount;
            IsStarting = isStarting;
        }

        public int CurrentIndex { get; }

        public bool IsStarting { get; }

        public string ProviderName { get; }

        public int TotalCount { get; }
    }
}
