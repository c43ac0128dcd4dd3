/*
 * Holds one table cell's text together with an identifier.
 */
using static Utility.Standard.Util.Constants;

namespace Utility.Standard.Vo;

public class TableCellVo
{
    public string Text { get; set; }

    public string ID { get; set; }
}
