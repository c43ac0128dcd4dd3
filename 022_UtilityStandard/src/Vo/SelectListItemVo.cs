/*
 * Holds a list entry's text and value, plus whether it is selected.
 */
using static Utility.Standard.Util.Constants;

namespace Utility.Standard.Vo;

public class SelectListItemVo
{
    public string Text { get; set; }

    public string Value { get; set; }

    public bool Selected { get; set; }
}
