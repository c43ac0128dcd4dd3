/*
 * Groups workflow flags as public string fields, each defaulting to "N", with a super load
 * category and two error collections.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO.Vo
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
        public string ForwardToBridgeEngineeringFlag = "N";
        public string SuperLoadCategory = String.Empty;
        /// <summary>
        /// Each object gets its own two AppErrors instances, so errors added to one are not shared
        /// with the other or with other objects.
        /// </summary>
        public AppErrors apperrorsForwardToHO = new AppErrors();
        public AppErrors appErrorsForwardToIssuer = new AppErrors();
    }
}
