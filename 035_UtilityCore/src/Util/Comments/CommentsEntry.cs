namespace Utility.Core.Util.Comments
{
    /// <summary>
    /// The comment grid of a page the comments view component shows (the clearing house details
    /// page has one, Tab1).
    /// </summary>
    public enum CommentsEntry
    {
        Tab1,
    }
}
