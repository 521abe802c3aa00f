/// <summary>
/// Fixed empty implementation. It reports no value, returns null for label and caption, and ignores
/// SetCaption.
/// </summary>
internal sealed class NullContentSource
    : ITextSettings
{
    public string GetLabel()
    {
        return null;
    }

    public string GetCaption()
    {
        return null;
    }

    public void SetCaption(string caption)
    {
    }

    public bool HasValue()
    {
        return false;
    }
}
