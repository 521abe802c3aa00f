using Xunit;

// The registry, the user settings, AppInfo and the stand-in's desktop and hot keys are shared by
// the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JumpToWindow.Tests
{
    /// <summary>
    /// Gives AppInfo the names Program would set from its hidden strings, so the registry key and
    /// data folder are the tests' own.
    /// </summary>
    internal static class TestEnvironment
    {
        internal const string Company = "JumpToWindowTestCompany";
        internal const string Product = "JumpToWindowTestProduct";

        internal static void Init()
        {
            AppInfo.SetCompanyName(Company);
            AppInfo.SetProductName(Product);
        }
    }
}
