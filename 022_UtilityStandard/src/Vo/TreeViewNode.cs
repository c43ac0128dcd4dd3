/*
 * Describes one tree view node with text, value, id, display flags and selection behaviour; its
 * children sit in List, which the constructor fills with an empty list so a new node can take
 * children at once.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo;

public class TreeViewNode
{
    public TreeViewNode()
    {
        list = new List<TreeViewNode>();
    }
    public string Text { get; set; }
    public string Value { get; set; }
    public string Id { get; set; }
    public string treeViewNodeData { get; set; }
    /// <summary>
    /// Initialized on declaration, so ApplyClassToOpenNode is not null on a new node.
    /// </summary>
    private string _applyClassToOpenNode = "";
    public TreeNodeSelectAction Action { get; set; }
    public bool IsPrevNext { get; set; }
    public TreeNodeSelectAction SelectAction { get; set; }
    public string HtmlSelector { get; set; }
    public string ApplyClassToOpenNode { get { return _applyClassToOpenNode; } set { _applyClassToOpenNode = value; } }
    public bool Expanded { get; set; }
    public bool PopulateOnDemand { get; set; }

    private IList<TreeViewNode> list;
    /// <summary>
    /// The setter replaces the whole child list and accepts null.
    /// </summary>
    public IList<TreeViewNode> List
    {
        get
        {
            return list;
        }
        set
        {
            list = value;
        }
    }
}
