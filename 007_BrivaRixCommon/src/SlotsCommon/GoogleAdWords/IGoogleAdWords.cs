namespace Slots.Common.GoogleAdWords
{
    /// <summary>
    /// The ad conversion reporter.
    /// </summary>
    public interface IGoogleAdWords
    {
        void Initialize();

        void ReportInstall();

        void ReportPurchase(double cost);
    }
}
