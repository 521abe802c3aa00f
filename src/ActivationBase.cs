internal class ActivationBase : IStorage
{
    protected string userName, licenseKey;
    private int flushCount;

    public virtual bool IsActivated()
    {
        return false;
    }

    public virtual bool IsEnabled()
    {
        return false;
    }

    public virtual bool __neba2ae702a3c061f31128eae()
    {
        return false;
    }

    public virtual string GetDisplayName()
    {
        return string.Empty;
    }

    public virtual string GetName()
    {
        return string.Empty;
    }

    public virtual string GetPath()
    {
        return ResourceStrings.GetString(2015093367);
    }

    public ActivationResult Activate(string user, string key)
    {
        // Any key of exactly six characters is accepted and stored, with no check of its content.
        // A null key throws.
        if (key.Length == 6)
        {
            userName = user;

            licenseKey = key;
            return new ActivationResult(true, string.Empty);
        }
        return new ActivationResult(false, ResourceStrings.GetString(2015093354));
    }

    public bool Exists(string value)
    {
        return value.Length == 6;
    }

    /// <summary>
    /// Always reports unsaved changes.
    /// </summary>
    public bool IsDirty()
    {
        return true;
    }

    public virtual uint GetFlags()
    {
        return 0u;
    }

    /// <summary>
    /// Flush only counts calls, and GetCount returns that count.
    /// </summary>
    public void Flush()
    {
        flushCount++;
    }

    public int GetCount()
    {
        return flushCount;
    }
}
