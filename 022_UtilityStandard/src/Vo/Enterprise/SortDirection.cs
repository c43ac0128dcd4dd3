namespace Utility.Standard.Vo.Enterprise
{
    public enum SortDirection
    {
        Ascending
        , Descending
    }
}
