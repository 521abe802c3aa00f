/// <summary>
/// Equality is by value over all seven fields, so instances with the same options are equal and
/// hash alike.
/// </summary>
internal sealed class JumpToRuntimeData {
    private string placement;
    private float fontSize;
    private int opacity;
    private int autoPreviewDelay;
    private bool enableAutoPreview;
    private bool enableAutoPreviewRdp;
    private bool centerOnActiveMonitor;

    internal string GetPlacement() {
        return placement;
    }

    internal void SetPlacement(string value) {
        placement = value;
    }

    internal float GetFontSize() {
        return fontSize;
    }

    internal void SetFontSize(float value) {
        fontSize = value;
    }

    internal int GetOpacity() {
        return opacity;
    }

    internal void SetOpacity(int value) {
        opacity = value;
    }

    internal int GetAutoPreviewDelay() {
        return autoPreviewDelay;
    }

    internal void SetAutoPreviewDelay(int value) {
        autoPreviewDelay = value;
    }

    internal bool GetEnableAutoPreview() {
        return enableAutoPreview;
    }

    internal void SetEnableAutoPreview(bool value) {
        enableAutoPreview = value;
    }

    internal bool GetEnableAutoPreviewRdp() {
        return enableAutoPreviewRdp;
    }

    internal void SetEnableAutoPreviewRdp(bool value) {
        enableAutoPreviewRdp = value;
    }

    internal bool GetCenterOnActiveMonitor() {
        return centerOnActiveMonitor;
    }

    internal void SetCenterOnActiveMonitor(bool value) {
        centerOnActiveMonitor = value;
    }

    public override bool Equals(object obj) {
        JumpToRuntimeData other = obj as JumpToRuntimeData;
        if (other != null) {
            // The string == compares by value, and two null placements count as equal.
            if (GetPlacement() == other.GetPlacement()) {
                // Font sizes compare with float ==, so a NaN size is never equal, not even to
                // itself.
                if (GetFontSize() == other.GetFontSize()) {
                    if (GetOpacity() == other.GetOpacity()) {
                        if (GetAutoPreviewDelay() == other.GetAutoPreviewDelay()) {
                            if (GetEnableAutoPreview() == other.GetEnableAutoPreview()) {
                                if (GetEnableAutoPreviewRdp() == other.GetEnableAutoPreviewRdp()) {
                                    return GetCenterOnActiveMonitor() == other.GetCenterOnActiveMonitor();
                                }
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    public override int GetHashCode() {
        // GetHashCode uses the same seven fields as Equals, so a new field must go into both. The
        // multiplications wrap silently, and a null placement hashes as 0.
        int hash = (2045332559 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(GetPlacement())) * -1521134295;
        hash = (hash + GetFontSize().GetHashCode()) * -1521134295;
        hash = (hash + GetOpacity().GetHashCode()) * -1521134295;
        hash = (hash + GetAutoPreviewDelay().GetHashCode()) * -1521134295;
        hash = (hash + GetEnableAutoPreview().GetHashCode()) * -1521134295;
        hash = (hash + GetEnableAutoPreviewRdp().GetHashCode()) * -1521134295;
        return hash + GetCenterOnActiveMonitor().GetHashCode();
    }
}
