namespace Google.Play.Games.Service.Launch
{
    /// <summary>
    /// Constants pertaining to the current product/app build in execution.
    /// </summary>
    internal static class BuildTimeConstants
    {
        // Prevent automatic updates in the LEN release build when we are in a non-official updatable channel (e.g. via AGI or Wahoo).
        internal const bool IsEngLocal = false;

        // Whether the current build type is an "internal" testing build or not.
        // Used to enable some additional features and diagnostic settings.
        internal const bool IsInternalBuild = false;

        // Whether the current build is for Nexus, and thus has Nexus update support.
        internal const bool IsNexus = false;

        // Path to build's sibling assets folder.
        internal static readonly string FlatHomeDir = null;

        // Suffix applied to Play's Application ids for internal testing builds
        internal const string ApplicationSuffix = "";
    }
}
