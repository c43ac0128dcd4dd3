using GenUtil.Util.OO;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Where the manufacture date and trailer type fields are defined: the SVC screen (306) and
    /// its SVC details control (412), passed as screen and control to
    /// getPermitSpecialFieldsDtosBySequenceNo.
    /// </summary>
    public enum PermitSpecialFieldNumbers
    {
        MONTH_OF_MANUFACTURE = ODOWConstants.PermitDefPropertyID.SVC_SCREEN,
        TRAILER_TYPE = ODOWConstants.PermitDefPropertyID.SVC_DETAILS
    }
}
