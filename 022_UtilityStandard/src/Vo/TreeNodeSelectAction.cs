/*
 * Tree node action names, numbered 0 to 11 in declaration order, so SelectExpand is the default
 * and None is 3.
 */
namespace Utility.Standard.Vo
{
    public enum TreeNodeSelectAction
    {
        SelectExpand,
        Select,
        Expand,
        None,
        Nothing,
        GetDetails,
        DoNothing,
        Navigate,
        Folder,
        FolderOpen,
        File,
        SetChecked
    }
}
