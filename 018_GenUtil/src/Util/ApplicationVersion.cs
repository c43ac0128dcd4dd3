namespace GenUtil.Util
{
    /// <summary>The version shown in the page headers: the release tag of the build.</summary>
    public static class ApplicationVersion
    {
        public static string getApplicationVersion()
        {
            return ThisAssembly.Git.Tag;
        }
    }
}
