/// <summary>
/// An activation variant that is always disabled, with its flags fixed at 20.
/// </summary>
internal sealed class PreviewTimer : ActivationBase
{
    public override bool IsEnabled()
    {
        return false;
    }

    public override uint GetFlags()
    {
        return 20u;
    }
}
