/*
 * Carries workflow flags as public string fields, each starting as N, and two AppErrors objects
 * for the forward cases.
 */
using GenUtil.Util;

namespace GenUtil.Dto.OO.Vo
{
    public class WorkflowParamVo
    {
        public string ForwardToHOFlag = "N";
        public string ForwardToIssuerFlag = "N";

        public string AlwaysAutoIssuerFlag = "N";
        public string AlwaysAutoIssuerRenewalFlag = "N";
        public string AlwaysAutoIssuerReplacementFlag = "N";
        public string AlwaysToHOFalg = "N";
        public string SublectToReviewFlag = "N";
        public string AlwaysToThunderBayFalg = "N";
        public string SuperLoadAutoIssuance = "N";

        public string NoOfElementsExceeded = "N";

        /// <summary>
        /// Each instance creates its own AppErrors objects, so two parameter sets never share them.
        /// </summary>
        public AppErrors apperrorsForwardToHO = new AppErrors();
        public AppErrors appErrorsForwardToIssuer = new AppErrors();
    }
}
