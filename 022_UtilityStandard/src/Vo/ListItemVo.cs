/*
 * Holds one list entry as a display text and a value.
 */
using static Utility.Standard.Util.Constants;

namespace Utility.Standard.Vo;

public class ListItemVo
{
    public string Text { get; set; }
    public string Value { get; set; }
    public ListItemVo(string text, string value)
    {
        this.Text = text;
        this.Value = value;
    }
    /// <summary>
    /// Uses one string for both; new ListItemVo("A") gives Text "A" and Value "A".
    /// </summary>
    public ListItemVo(string value)
        : this(value, value)
    {

    }
}
