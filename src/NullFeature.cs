/// <summary>
/// Stub feature: the override with the long generated name always reports false and GetFlags always
/// reports no bits set.
/// </summary>
internal sealed class NullFeature : ActivationBase {
    public override bool __neba2ae702a3c061f31128eae() {
        return false;
    }

    public override uint GetFlags() {
        return 0u;
    }
}
