using System;

namespace Slots.Common.Analytics
{
    /// <summary>
    /// The analytics SDK of the platform, which Analytics hands its hits to.
    /// </summary>
    public interface IAnalyticsService
    {
        void LogScreen(string screen);

        void LogEvent(AnalyticsEvent aEvent, string label, int value);

        void LogError(string message);

        void LogException(Exception ex);

        void ReportUserAgent();
    }
}
