[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal sealed class ImageResources {
    private static System.Resources.ResourceManager resourceManager;
    private static System.Globalization.CultureInfo resourceCulture;

    internal static System.Resources.ResourceManager GetResourceManager() {
        if (resourceManager == null) {
            resourceManager = new System.Resources.ResourceManager(ResourceStrings.GetString(2015088826), typeof(ImageResources).Assembly);
        }
        return resourceManager;
    }

    internal static System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }

    internal static void SetCulture(System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }

    internal static System.Drawing.Bitmap GetBitmapOne() {
        return (System.Drawing.Bitmap)GetResourceManager().GetObject(ResourceStrings.GetString(2015088817), resourceCulture);
    }

    internal static System.Drawing.Bitmap GetBitmapTwo() {
        return (System.Drawing.Bitmap)GetResourceManager().GetObject(ResourceStrings.GetString(2015088803), resourceCulture);
    }

    internal static System.Drawing.Bitmap GetBitmapThree() {
        return (System.Drawing.Bitmap)GetResourceManager().GetObject(ResourceStrings.GetString(2015088857), resourceCulture);
    }

    internal static System.Drawing.Bitmap GetBitmapFour() {
        return (System.Drawing.Bitmap)GetResourceManager().GetObject(ResourceStrings.GetString(2015088844), resourceCulture);
    }

    internal static System.Drawing.Icon GetIcon() {
        return (System.Drawing.Icon)GetResourceManager().GetObject(ResourceStrings.GetString(2015088895), resourceCulture);
    }
}
