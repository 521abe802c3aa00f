/// <summary>
/// Where the installation code is kept: the label read at validation, the caption written after a
/// licence installs.
/// </summary>
internal interface ITextSettings
{
    string GetLabel();

    string GetCaption();

    void SetCaption(string caption);

    bool HasValue();
}

internal interface IStorage
{
}

/// <summary>
/// Whether an activation licensed the copy, and the message to show for it.
/// </summary>
internal sealed class ActivationResult
{
    readonly bool activated;
    readonly string message;

    internal ActivationResult(bool success, string text)
    {
        activated = success;
        message = text;
    }

    internal bool IsActivated()
    {
        return activated;
    }

    internal string GetMessage()
    {
        return message;
    }
}
