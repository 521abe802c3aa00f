using System;
using System.IO;

/// <summary>
/// Product details set once at startup by Program, and the registry key, data folder and web
/// addresses derived from them.
/// </summary>
internal static class AppInfo
{
    static string productName;
    static string companyName;
    static string updateUrl;
    static string homeUrl;

    internal static void SetProductName(string value)
    {
        productName = value;
    }

    internal static string GetProductName()
    {
        return productName;
    }

    internal static void SetCompanyName(string value)
    {
        companyName = value;
    }

    internal static void SetUpdateUrl(string value)
    {
        updateUrl = value;
    }

    internal static void SetHomeUrl(string value)
    {
        homeUrl = value;
    }

    internal static string GetVersion()
    {
        return typeof(AppInfo).Assembly.GetName().Version.ToString();
    }

    /// <summary>
    /// The key below HKLM and HKCU that holds the program's values, such as "Software\Company\Product".
    /// </summary>
    internal static string GetRegistryKey()
    {
        return @"Software\" + companyName + @"\" + productName;
    }

    /// <summary>
    /// A file in the user's application data folder for this company and product; with create
    /// true the folder is made when missing.
    /// </summary>
    internal static string GetDataFilePath(string name, bool create)
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), companyName, productName);
        if (create)
        {
            Directory.CreateDirectory(folder);
        }

        return Path.Combine(folder, name);
    }

    /// <summary>
    /// The home page without its query, so page names can be appended.
    /// </summary>
    internal static string GetBaseURL()
    {
        int query = homeUrl.IndexOf('?');
        return query < 0 ? homeUrl : homeUrl.Substring(0, query);
    }

    /// <summary>
    /// The purchase page.
    /// </summary>
    internal static string GetPurchaseUrl()
    {
        return homeUrl;
    }

    /// <summary>
    /// The page opened after a successful activation.
    /// </summary>
    internal static string GetUpdateUrl()
    {
        return updateUrl;
    }
}
