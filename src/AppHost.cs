/// <summary>
/// Counts the windows jumped to in this run; the count decides whether the licence dialog shows
/// at the list's start.
/// </summary>
internal sealed class AppHost
{
    static AppHost instance;

    int startCount;

    internal static AppHost GetInstance()
    {
        return instance;
    }

    internal static void SetInstance(AppHost value)
    {
        instance = value;
    }

    internal void OnWindowActivated()
    {
        startCount++;
    }

    internal int GetStartCount()
    {
        return startCount;
    }
}
