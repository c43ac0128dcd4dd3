namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Where the manufacture date and trailer type fields are defined: the screen (306, special
    /// vehicle configuration) and the user control (412) that the page gives them, passed as
    /// screen and control to getPermitSpecialFieldsDtosBySequenceNo.
    /// </summary>
    public enum PermitSpecialFieldNumbers
    {
        MONTH_OF_MANUFACTURE = 306,
        TRAILER_TYPE = 412
    }
}
