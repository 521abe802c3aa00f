/// <summary>
/// Creates the program's AppHost before anything asks for it.
/// </summary>
internal static class AppInitializer
{
    internal static void Initialize()
    {
        AppHost.SetInstance(new AppHost());
    }
}
