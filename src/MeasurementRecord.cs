internal sealed class MeasurementRecord {
    private string title;
    private float weight;
    private int count;
    private int index;
    private bool enabled;
    private bool visible;
    private bool locked;

    internal string GetTitle() {
        {
            return title;
        }
    }

    internal void SetTitle(string value) {
        title = value;
    }

    internal float GetWeight() {
        {
            return weight;
        }
    }

    internal void SetWeight(float value) {
        weight = value;
    }

    internal int GetCount() {
        {
            return count;
        }
    }

    internal void SetCount(int value) {
        count = value;
    }

    internal int GetIndex() {
        {
            return index;
        }
    }

    internal void SetIndex(int value) {
        index = value;
    }

    internal bool GetEnabled() {
        {
            return enabled;
        }
    }

    internal void SetEnabled(bool value) {
        enabled = value;
    }

    internal bool GetVisible() {
        {
            return visible;
        }
    }

    internal void SetVisible(bool value) {
        visible = value;
    }

    internal bool GetLocked() {
        {
            return locked;
        }
    }

    internal void SetLocked(bool value) {
        locked = value;
    }

    public override bool Equals(object obj) {
        MeasurementRecord other = obj as MeasurementRecord;
        if (other != null) {
            if (GetTitle() == other.GetTitle()) {
                if (GetWeight() == other.GetWeight()) {
                    if (GetCount() == other.GetCount()) {
                        if (GetIndex() == other.GetIndex()) {
                            if (GetEnabled() == other.GetEnabled()) {
                                if (GetVisible() == other.GetVisible()) {
                                    return GetLocked() == other.GetLocked();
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
        int hash = (2045332559 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(GetTitle())) * -1521134295;
        hash = (hash + GetWeight().GetHashCode()) * -1521134295;
        hash = (hash + GetCount().GetHashCode()) * -1521134295;
        hash = (hash + GetIndex().GetHashCode()) * -1521134295;
        hash = (hash + GetEnabled().GetHashCode()) * -1521134295;
        hash = (hash + GetVisible().GetHashCode()) * -1521134295;
        return hash + GetLocked().GetHashCode();
    }
}
