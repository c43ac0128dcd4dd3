/*
 * Checks a total weight against one of three configured limits, chosen by a permit definition
 * property looked up for the current session's permit. Failures are added to the supplied
 * AppErrors and nothing is thrown.
 */
using System;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODLoadDimensionServiceImpl : ODLoadDimensionService
    {
        private static AppLogger logger = new AppLogger(typeof(ODLoadDimensionServiceImpl));
        public void validateWeightVCE(int totalWeight, AppErrors appErrors, string AxleDescriptionLabel, string GrossWeightHtaF)
        {
            SessionContext context = ODOWSettings.SessionContext;
            // The permit definition value for the base jurisdiction and the session's permit code
            // and sequence selects the branch. A value matching none of the three options adds no
            // error.
            string PermitNbrValidation = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;
            string weight = "";

            if (StringUtil.equalsIgnoreCase(PermitNbrValidation, "OPT-3"))
            {
                weight = ODOWSettings.ProjectWeightVCE.Trim();
                // An empty configured limit skips the check. A limit of "80000" flags 80001 with
                // GEN4099, while 80000 passes.
                if (!weight.Equals(string.Empty) && totalWeight > Convert.ToInt32(weight))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4099", weight));
                }
            }
            else if (StringUtil.equalsIgnoreCase(PermitNbrValidation, "OPT-2"))
            {
                weight = ODOWSettings.AnnualWeightVCE.Trim();
                if (!weight.Equals(string.Empty) && totalWeight > Convert.ToInt32(weight))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4101", AxleDescriptionLabel, weight));
                }
            }
            else if (StringUtil.equalsIgnoreCase(PermitNbrValidation, "OPT-1"))
            {
                bool isFishAndWildGross = false;

                // Only an exact match with Constants.YES bypasses the single-trip check.
                if (GrossWeightHtaF == Constants.YES)
                {
                    isFishAndWildGross = true;
                }
                if (!isFishAndWildGross)
                {
                    weight = ODOWSettings.SingleTripWeightVCE.Trim();
                    // Here the limit is a minimum: with "10000", a total of 9999 raises GEN4102.
                    if (!weight.Equals(string.Empty) && totalWeight < Convert.ToInt32(weight))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4102", weight));
                    }
                }
            }
        }
    }
}
