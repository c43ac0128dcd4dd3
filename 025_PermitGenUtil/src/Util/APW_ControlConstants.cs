/*
 * Declares small enums of control settings. AHFontStyle and AHFontWeight name 0 as Null; the
 * others have no zero member, so their default value is unnamed.
 */
namespace PermitGenUtil.Util
{
    public enum AHAbsolutePosition
    {
        Absolute = 1
    }

    public enum AHFont
    {
        Arial = 1
    }

    public enum AHControlType
    {
        Lebel = 1
    }

    public enum AHFontStyle
    {
        Italic = 1,

        Null = 0
    }

    public enum AHFontWeight
    {
        Bold = 1,

        Null = 0
    }

    public enum AHTextAlign
    {
        Start = 1,

        End = 2,

        Base = 3
    }

    public enum AHOverflow
    {
        Condense=1
    }
}
