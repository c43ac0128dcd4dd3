/*
 * Sets per-field flags for the vehicle details page from the selected body style, fleet kind, IRP
 * function and base jurisdiction, and blanks or restores the view-model values those flags cover.
 * setBodyStyle writes true or false entries into the bkc and bkb collections, each keyed by the
 * string id that _VehicleDetailsVMHelper.cIdForController returns for a view-model property. Its
 * sections run in a fixed order: body style, county plate and permit, axle and fuel type, then the
 * WY, DC and color adjustments. Several keys are written more than once, so the last write decides
 * the final state. It ends by recomputing combined axles and passing the previous dropdown body
 * style to loadWeightGroupDdl.
 */
using GenDataLayer.Standard;
using GenServiceLayer.Standard;
using IRPDataLayer.Standard;
using IRPServiceLayer.Standard;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Standard.Util;
using Utility.Core.Util;
using Utility.Standard.Extensions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Configuration;
using Serilog;
using System.Security.Claims;
using Utility.Core.Models.Vehicle;
using Utility.Core.Models.Document;
using IRPMvc.Core.Models;
using GenOutbound.Standard;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Mutates the view model and the two flag collections in place and returns nothing; every
        /// branch reads webContext and Constants.UtilSettings.BaseJuris, so both must be populated
        /// before this runs.
        /// </summary>
        private void setBodyStyle(VehicleDetailsVM vehicleDetailsVM)
        {
            #region Body Style
            // Only the exact, case-sensitive code "BS" takes this branch; for an intrastate fleet
            // it changes nothing here, so those flags keep whatever state they already had.
            if (vehicleDetailsVM.VehDtlBodyStyle == "BS")
            {
                if (!webContext.IsIntrastateFleet)
                {
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlSeats).ToString()] = true;
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.FactoryPrice).ToString()] = false;
                    // For a non-intrastate fleet this false never survives, because the Axle &
                    // Fuel Type section below sets the same bkc key to true on both of its paths.
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = false;
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.HorsePowerBuses).ToString()] = false;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = false;
                    // For the CVN function the seats, horsepower and luggage bkb entries are left
                    // untouched.
                    if (!webContext.IrpFunction.Equals("CVN"))
                    {
                        bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlSeats).ToString()] = false;
                        bkb[_VehicleDetailsVMHelper.cIdForController(m => m.HorsePowerBuses).ToString()] = false;
                        bkb[_VehicleDetailsVMHelper.cIdForController(m => m.Luggage).ToString()] = false;
                    }
                }
            }
            else
            {
                // Any other body style, including a blank or null one, lands here, and these three
                // writes happen whatever the fleet kind.
                bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlSeats).ToString()] = false;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlSeats).ToString()] = true;
                bkc[_VehicleDetailsVMHelper.cIdForController(m => m.HorsePowerBuses).ToString()] = false;

                if (!webContext.IsIntrastateFleet)
                {
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = true;
                }
                // Only "TT" gets a false bkb combined-axles entry and a single-space value; that
                // value is replaced anyway when LoadCombineAxle runs at the end of the method.
                if (vehicleDetailsVM.VehDtlBodyStyle == "TT")
                {
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = false;
                    vehicleDetailsVM.VehDtlCombinedAxles = " ";
                }
                else
                {
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = true;
                }
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.HorsePowerBuses).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.Luggage).ToString()] = true;
                vehicleDetailsVM.VehDtlSeats = " ";
                vehicleDetailsVM.HorsePowerBuses = " ";
                vehicleDetailsVM.Luggage = "";
            }
            #endregion
            #region County plate and permit fields
            // Any one of these is enough: a body style in the trailer list (case-insensitive), a
            // trailer fleet, a non-internal context, the vehicle reinstatement action, or CVF or
            // CVN as either the vehicle supplement or the IRP function; VehSupp is null-checked
            // before ToString is called on it.
            if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes.ToArray()) || webContext.IsTrailerFleet
                    || !webContext.IsInternal || StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT")
                    || (webContext.VehSupp != null && StringUtil.equalsIgnoreCaseOr(webContext.VehSupp.ToString(), "CVF", "CVN")) || StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF", "CVN"))
            {
                // In ID the bkb entries are not set, but the values below are still cleared.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCountyPlate).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCountyPlateType).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCountyWeight).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CountyFee).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CountyStateFeeAmount).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CountyPlateExpiration).ToString()] = true;

                    //Permit
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitNo1).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CreditPermitAmount1).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitIssueDate1).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitNo2).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CreditPermitAmount2).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitIssueDate2).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitNo3).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CreditPermitAmount3).ToString()] = true;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitIssueDate3).ToString()] = true;
                }
                // The chained assignment empties all five strings at once; of the permit values
                // only OldVehCurrentPermitNo and the first permit's credit amount and issue date
                // are cleared, while PermitNo1 and the second and third permits keep their values.
                vehicleDetailsVM.VehDtlCountyPlate = vehicleDetailsVM.VehDtlCountyPlateType = vehicleDetailsVM.CountyFee
                    = vehicleDetailsVM.CountyStateFeeAmount = vehicleDetailsVM.CountyPlateExpiration = string.Empty;
                vehicleDetailsVM.VehDtlCountyWeight = 0;
                vehicleDetailsVM.OldVehCurrentPermitNo = vehicleDetailsVM.CreditPermitAmount1 = vehicleDetailsVM.PermitIssueDate1 = string.Empty;
            }
            else if (!webContext.IsIntrastateFleet || StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.FltType, Constants.CMVFleetTypes.Full_Fee_Fleet, Constants.CMVFleetTypes.Full_Fee_Power))
            {
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCountyPlate).ToString()] = false;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCountyPlateType).ToString()] = false;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCountyWeight).ToString()] = false;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CountyFee).ToString()] = false;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CountyStateFeeAmount).ToString()] = false;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CountyPlateExpiration).ToString()] = false;
            }
            #endregion
            // Axle & Fuel Type
            if (StringUtil.isBlank(vehicleDetailsVM.PrevBodystyle))
            {
                vehicleDetailsVM.PrevBodystyle = vehicleDetailsVM.VehDtlBodyStyle;
            }
            // hasBodyStyle carries the dropdown value from the previous pass to
            // loadWeightGroupDdl: null on the first pass, otherwise the old value. Example:
            // prvDdlBodyStyle "TT" and a new choice "BS" give hasBodyStyle "TT" and leave
            // prvDdlBodyStyle as "BS".
            string hasBodyStyle = string.Empty;
            if (StringUtil.isBlank(vehicleDetailsVM.prvDdlBodyStyle))
            {
                hasBodyStyle = null;
                vehicleDetailsVM.prvDdlBodyStyle = vehicleDetailsVM.VehDtlBodyStyle;
            }
            else
            {
                hasBodyStyle = vehicleDetailsVM.prvDdlBodyStyle; // start out with whatever value we had for body style on the page
                vehicleDetailsVM.prvDdlBodyStyle = vehicleDetailsVM.VehDtlBodyStyle;
            }
            // A trailer fleet with no body style chosen yet is treated the same as a body style
            // from the trailer list.
            if ((vehicleDetailsVM.FltType == Constants.FleetTypes.Trailer && StringUtil.isBlank(vehicleDetailsVM.VehDtlBodyStyle))
                        || StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes))
            {
                bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlFuleType).ToString()] = false;
                bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = true;
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = false;
                    // The fuel type is parked in prvFuleType before being emptied so the
                    // non-trailer branch can put it back. Example: "D" moves to prvFuleType and
                    // VehDtlFuleType becomes empty.
                    vehicleDetailsVM.prvFuleType = vehicleDetailsVM.VehDtlFuleType;

                    vehicleDetailsVM.VehDtlFuleType = string.Empty;
                }
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlFuleType).ToString()] = true;
                    vehicleDetailsVM.prvFuleType = vehicleDetailsVM.VehDtlFuleType;
                    vehicleDetailsVM.VehDtlFuleType = string.Empty;
                }
            }
            else
            {
                if (!webContext.IsIntrastateFleet)
                {
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCombinedAxles).ToString()] = true;
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlFuleType).ToString()] = true;
                }

                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    if (!webContext.IsIntrastateFleet)
                    {
                        bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = true;
                    }
                    // Restores only when something was parked; prvFuleType is then emptied so a
                    // later pass does not restore it a second time.
                    if (StringUtil.isNotBlank(vehicleDetailsVM.prvFuleType))
                    {
                        vehicleDetailsVM.VehDtlFuleType = vehicleDetailsVM.prvFuleType;
                        vehicleDetailsVM.prvFuleType = string.Empty;
                    }
                }
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    if (!webContext.IsIntrastateFleet)
                    {
                        bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlFuleType).ToString()] = false;
                    }
                    if (StringUtil.isNotBlank(vehicleDetailsVM.prvFuleType))
                    {
                        vehicleDetailsVM.VehDtlFuleType = vehicleDetailsVM.prvFuleType;
                        vehicleDetailsVM.prvFuleType = string.Empty;
                    }
                }
            }
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
            {
                // WY uses its own trailer test, either body style "ST" or a trailer fleet with a
                // blank body style, rather than the trailer list used above; the fuel value is
                // parked and restored the same way as in ID and MO.
                if ((vehicleDetailsVM.FltType == Constants.FleetTypes.Trailer && StringUtil.isBlank(vehicleDetailsVM.VehDtlBodyStyle)) || vehicleDetailsVM.VehDtlBodyStyle == "ST")
                {
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlColor).ToString()] = false;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlFuleType).ToString()] = true;
                    vehicleDetailsVM.prvFuleType = vehicleDetailsVM.VehDtlFuleType;

                    vehicleDetailsVM.VehDtlFuleType = string.Empty;
                }
                else
                {
                    // The color entry follows the jurisdiction's required-field setting instead of
                    // a fixed value.
                    bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlColor).ToString()] = RequiredFieldsForJur.VehicleDetailColor;
                    bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlFuleType).ToString()] = false;

                    if (StringUtil.isNotBlank(vehicleDetailsVM.prvFuleType))
                    {
                        vehicleDetailsVM.VehDtlFuleType = vehicleDetailsVM.prvFuleType;
                        vehicleDetailsVM.prvFuleType = string.Empty;
                    }
                }
            }
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
            {
                // DC sets these bkb entries to true after the county section, overriding any false
                // written there for county fee, plate expiration and county plate; plate type,
                // county weight and state fee amount are not touched here.
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CountyFee).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CountyPlateExpiration).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlCountyPlate).ToString()] = true;

                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitNo1).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CreditPermitAmount1).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitIssueDate1).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitNo2).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CreditPermitAmount2).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitIssueDate2).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitNo3).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.CreditPermitAmount3).ToString()] = true;
                bkb[_VehicleDetailsVMHelper.cIdForController(m => m.PermitIssueDate3).ToString()] = true;
            }

            // Runs after the WY block; outside WY the bkc color flag is always false when the
            // method returns.
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
            {
                bkc[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlColor).ToString()] = false;
            }

            // Runs after every branch, so any combined-axles value assigned earlier, including the
            // single space for "TT", is replaced by the value derived from the axle count and body
            // style.
            vehicleDetailsVM.VehDtlCombinedAxles = LoadCombineAxle(vehicleDetailsVM.VehDtlAxles, vehicleDetailsVM.VehDtlBodyStyle);

            // Must come after the hasBodyStyle step, since it receives the previous dropdown body
            // style, or null on the first pass.
            loadWeightGroupDdl(vehicleDetailsVM, hasBodyStyle);
        }
    }
}
