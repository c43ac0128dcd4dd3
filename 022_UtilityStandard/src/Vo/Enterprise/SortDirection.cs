namespace Utility.Standard.Vo.Enterprise
{
    public enum SortDirection
    {
        Ascending
        , Descending
        // The other names the callers write for the same two directions, and no sort order.
        , ASC = Ascending, ASCENDING = Ascending, Asc = Ascending
        , DESC = Descending, DESCENDING = Descending, Desc = Descending, Descend = Descending
        , NONE
        , asc = Ascending
        , desc = Descending
    }
}
