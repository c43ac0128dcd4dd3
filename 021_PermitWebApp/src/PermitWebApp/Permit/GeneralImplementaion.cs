using System.Collections.Generic;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using WebApp.UserControl;

namespace PermitWebApp.Permit
{
    /// <summary>
    /// Checks a renewal (RWC) as a whole before it is written: the edit rules of every step
    /// screen of the permit definition, run on the values of the supplement being renewed.
    /// </summary>
    public class GeneralImplementaion
    {
        private static readonly int[] RenewalScreens =
        {
            ODOWConstants.PermitDefPropertyID.PERMIT_SCREEN,
            ODOWConstants.PermitDefPropertyID.LOAD_AND_DIMENSION_SCREEN,
            ODOWConstants.PermitDefPropertyID.AXLE_SCREEN,
            ODOWConstants.PermitDefPropertyID.ROUTING_SCREEN,
            ODOWConstants.PermitDefPropertyID.SVC_SCREEN,
            ODOWConstants.PermitDefPropertyID.BILLING_SCREEN
        };

        private readonly System.Web.UI.Page page;

        public GeneralImplementaion(System.Web.UI.Page page)
        {
            this.page = page;
        }

        /// <summary>
        /// Hard stops go to appErrors, warnings to appWarnings and overridable errors to
        /// appErrorsOverridable. Once an override was authorised, both total-requested-weight
        /// flags hold YES and the overridable errors are not raised again.
        /// </summary>
        public void validateAllForRenewal(ODSupplementDto supplementDto, AppErrors appErrors, AppErrors appWarnings, AppErrors appErrorsOverridable,
            string totalReqWeight1, string totalReqWeight2, CustomValidator customValidator, OverrideAuthenticator overrideAuthenticator)
        {
            if (supplementDto == null)
            {
                return;
            }
            SessionContext context = ODOWSettings.SessionContext;
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            List<PermitRuleParamVo> parameters = new List<PermitRuleParamVo>();
            parameters.AddRange(odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(null));
            parameters.AddRange(specialConditionService.getStaticParameters(context, supplementDto));

            AppErrors overridable = new AppErrors();
            foreach (int screen in RenewalScreens)
            {
                specialConditionService.validateEdits(appErrors, overridable, appWarnings, context, parameters, supplementDto.PermitDefSeqNbr, screen, null, null, null);
            }

            bool overrideDone = StringUtil.equalsIgnoreCase(totalReqWeight1, Constants.YES) && StringUtil.equalsIgnoreCase(totalReqWeight2, Constants.YES);
            if (!overrideDone)
            {
                appErrorsOverridable.addAppErrors(overridable);
            }
        }
    }
}
