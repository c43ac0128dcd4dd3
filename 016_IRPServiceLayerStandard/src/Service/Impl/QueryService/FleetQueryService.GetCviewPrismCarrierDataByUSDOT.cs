/*
 * Looks up carrier data for a USDOT number by building a CVIEW request, wrapping it in a UIC
 * connector input and passing it to the connector's execute call. The session supplies the office
 * and user ids, and the result stays null unless the number is positive and the settings check
 * allows the call.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class FleetQueryService : IFleetQueryService
    {
        public UICOutput getCviewPrismCarrierDataByUSDOT(Int32 usdot, SessionContext irpSessionContext)
        {
            // Stays null when usdot is zero or negative.
            UICOutput cviewOutput = null;
            if (usdot > 0)
            {
                CviewRequestObj cviewInput = new CviewRequestObj();
                cviewInput.USDOT = usdot > 0 ? usdot.ToString() : string.Empty;
                cviewInput.TIN = string.Empty;
                cviewInput.VIN = string.Empty;
                cviewInput.APPTYPE = "IRP";
                // irpSessionContext is dereferenced here, so it must not be null.
                cviewInput.OFFICEID = irpSessionContext.OfficeId;

                UICInput uiccInputData = new UICInput();
                uiccInputData.ParameterDto = cviewInput;
                uiccInputData.InterfaceName = "CVIEW";
                uiccInputData.UNAME = irpSessionContext.UserId;
                uiccInputData.OperationName = "GetSingleUSDOTSearchData";

                // The request is sent only when equalsIgnoreCaseAnd with "N" and both settings
                // returns false.
                if (!StringUtil.equalsIgnoreCaseAnd("N", UtilSettings.IsCVIEWPrismAvailable, UtilSettings.CViewValidationCheckFlag))
                {
                    cviewOutput = _iUICConnectorQueryService.execute(uiccInputData, irpSessionContext);
                    
                }
            }
            return cviewOutput;

        }
    }
}
