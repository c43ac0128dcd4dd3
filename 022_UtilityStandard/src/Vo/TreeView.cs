using System.Collections.Generic;

namespace Utility.Standard.Vo;

public class TreeView
{
    /// <summary>
    /// Initialized on construction, so Nodes is never null on a new tree, which starts hidden.
    /// </summary>
    public List<TreeNode> Nodes { get; set; } = new List<TreeNode>();
    public bool Visible { get; set; } = false;
}

public class TreeNode
{
    public string Text { get; set; }
    public string Value { get; set; }
    public TreeNodeSelectAction SelectAction { get; set; }
    /// <summary>
    /// Not initialized, so it stays null until assigned.
    /// </summary>
    public List<TreeNode> ChildNodes { get; set; }
}
