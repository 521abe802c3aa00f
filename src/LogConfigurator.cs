using System.Globalization;
using System.Text;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

internal static class LogConfigurator
{
    internal static void Initialize()
    {
        ConfigureRollingFile();
    }

    private static void ConfigureRollingFile()
    {
        // The format string receives the product name as its only argument.
        string logPath = AppInfo.GetDataFilePath(string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString(2015094018), AppInfo.GetProductName()), true);
        RollingFileAppender appender = new RollingFileAppender();
        appender.File = logPath;
        // 10,240,000 bytes, about 9.8 MiB, per file. With two backups, at most three log files
        // exist at once.
        appender.MaxFileSize = 10240000L;
        appender.MaxSizeRollBackups = 2;
        appender.RollingStyle = RollingFileAppender.RollingMode.Size;
        appender.Layout = new PatternLayout(ResourceStrings.GetString(2015094065));
        appender.Encoding = Encoding.UTF8;
        appender.ActivateOptions();
        BasicConfigurator.Configure(appender);
    }
}
