namespace BrivaRix.Android
{
    using NLog;
    using NLog.Targets;

    /// <summary>
    /// An NLog target writing each message to the device's log (logcat) under Tag, at the
    /// priority matching its level, with the exception logged with it, as logcat shows a
    /// throwable after its message.
    /// </summary>
    [Target("LogCat")]
    public class LogCatTarget : TargetWithLayout
    {
        public string Tag { get; set; }

        protected override void Write(LogEventInfo logEvent)
        {
            var message = this.Layout.Render(logEvent);
            if (logEvent.Exception != null)
            {
                message += System.Environment.NewLine + logEvent.Exception;
            }
            global::Android.Util.Log.Println(GetPriority(logEvent.Level), this.Tag, message);
        }

        private static global::Android.Util.LogPriority GetPriority(LogLevel level)
        {
            if (level >= LogLevel.Fatal)
            {
                return global::Android.Util.LogPriority.Assert;
            }
            if (level >= LogLevel.Error)
            {
                return global::Android.Util.LogPriority.Error;
            }
            if (level >= LogLevel.Warn)
            {
                return global::Android.Util.LogPriority.Warn;
            }
            if (level >= LogLevel.Info)
            {
                return global::Android.Util.LogPriority.Info;
            }
            return level >= LogLevel.Debug ? global::Android.Util.LogPriority.Debug : global::Android.Util.LogPriority.Verbose;
        }
    }
}
