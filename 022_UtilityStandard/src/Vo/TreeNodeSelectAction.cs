namespace Utility.Standard.Vo
{
    public enum TreeNodeSelectAction
    {
        SelectExpand,
        Select,
        Expand,
        None
    }
}
