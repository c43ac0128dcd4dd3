/*
 * Decides which page of a multi-page transaction comes next after the user leaves one, and ranks
 * page names by their position in that flow. getEditForward reads FromProgram, HaveToForward,
 * ToProgram, IrpFunction and IsAync from the session context and ranks them with getProgramIndex.
 * It then either picks between ToProgram and HaveToForward by rank, or asks
 * GetNextModuleForIrpFunction for the successor that the current page and IrpFunction lead to. The
 * chosen name goes to the injected IrpMainTransTabController's getActionResult. The two static
 * methods keep no state of their own; the successor table also reads flags from Constants and the
 * session context.
 */
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.Util;
using System;
using Utility.Standard;
using Utility.Standard.Util;
using IRPUICOutbound.Standard;
using Serilog;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Configuration;

namespace IRPMvc.Core.Controllers
{
    public class ProgramPredictor
    {
        #region Private Variables
        /// <summary>
        /// Set only by the one-argument constructor. getEditForward dereferences it, so an instance
        /// built with the parameterless constructor can rely only on the static methods.
        /// </summary>
        private readonly IrpMainTransTabController _irpMainTransTabController;
        #endregion

        public ProgramPredictor(IrpMainTransTabController irpMainTransTabController)
        {
            _irpMainTransTabController = irpMainTransTabController;
        }

        /// <summary>
        /// Leaves the controller field null; see the field for what that allows.
        /// </summary>
        public ProgramPredictor()
        {
        }

        #region This method get next view based on CurrentModule And iRPFunction
        /// <summary>
        /// The rank rule applies only when IsAync is set and ToProgram ranks no later than BILLING
        /// (5). Later targets such as PAYMENT (6) or CREDENTIAL_ASSIGNMENT (7), and all non-async
        /// requests, follow the successor table instead.
        /// </summary>
        public ActionResult getEditForward(WebSessionContext webContext)
        {
            IrpMainTransTabController Cont = _irpMainTransTabController;
            String FromProgram = webContext.FromProgram;
            String HaveToForward = webContext.HaveToForward;
            String IrpFunction = webContext.IrpFunction;
            String ToProgram = webContext.ToProgram;
            int FromProgramIndex = getProgramIndex(FromProgram);
            int HaveToForwardIndex = getProgramIndex(HaveToForward);
            int ToProgramIndex = getProgramIndex(ToProgram);

            String RedirectionLink = "";

            // An empty or unlisted ToProgram ranks -1 and so also passes the BILLING test.
            // Example: FromProgram VEHICLE_RENEWAL and HaveToForward DELETE_VEHICLE both rank 4,
            // and 4 >= 4, so the user goes to ToProgram. FromProgram FLEET (1) with HaveToForward
            // BILLING (5) goes to BILLING.
            if (webContext.IsAync && (ToProgramIndex <= getProgramIndex("BILLING")))
            {
                if (FromProgramIndex >= HaveToForwardIndex)
                {
                    RedirectionLink = ToProgram;
                }
                else
                {
                    RedirectionLink = HaveToForward;
                }
            }
            else
                RedirectionLink = GetNextModuleForIrpFunction(webContext, FromProgram);



            // When the successor table has no entry, the controller receives the empty string.
            return Cont.getActionResult(RedirectionLink);
        }

        /// <summary>
        /// Gets the next module to forward using the IRP Function and the fromModule
        /// </summary>
        /// <param name="webContext"></param>
        /// <param name="CurrentModule"></param>
        /// <returns></returns>
        public static string GetNextModuleForIrpFunction(WebSessionContext webContext, string CurrentModule)
        {
            string NextModule = "";
            String IrpFunction = webContext.IrpFunction;

            // Module names and function codes are compared with exact, case-sensitive ==. Any
            // module and code pair not listed leaves NextModule as the empty string.
            if (CurrentModule == "ACCOUNT")
            {
                if (IrpFunction == "AAC" || IrpFunction == "RWC")
                {
                    NextModule = "FLEET";
                }
                else if (IrpFunction == "update_account")
                {
                    NextModule = "MAIN MENU";
                }
            }
            else if (CurrentModule == "FLEET")
            {
                if (IrpFunction == "AAC" || IrpFunction == "AFL" || IrpFunction == "RWC")
                {
                    // Skipping mileage and weight needs both an intrastate fleet and
                    // Constants.SkipMilageAndWeightPageForIntrastate. In that case RWC goes to
                    // VEHICLE_RENEWAL and AAC or AFL goes to VEHICLE; otherwise all three go to
                    // MILEAGE.
                    if (webContext.IsIntrastateFleet && Constants.SkipMilageAndWeightPageForIntrastate)
                    {
                        if (IrpFunction == "RWC")
                        {
                            NextModule = "VEHICLE_RENEWAL";
                        }
                        else
                        {
                            NextModule = "VEHICLE";
                        }
                    }
                    else
                    {
                        NextModule = "MILEAGE";
                    }
                }
                else if (IrpFunction == "SFN" || IrpFunction == "CFN" || IrpFunction == "CFF")
                {
                    // The fleet-vehicle page here needs both Constants.IsDisplayFleetVehPage and
                    // an internal user; otherwise SFN, CFN and CFF go straight to BILLING.
                    if (Constants.IsDisplayFleetVehPage && webContext.IsInternal)
                    {
                        NextModule = "FLEET_VEHICLE";
                    }
                    else
                    {
                        NextModule = "BILLING";
                    }
                }
            }
            else if (CurrentModule == "MILEAGE")
            {
                // From MILEAGE, AJU takes the weight-group selection page, while REI and RNC skip
                // to BILLING.
                if (IrpFunction == "AAC" || IrpFunction == "AFL" || IrpFunction == "RWC")
                {
                    NextModule = "WEIGHT_GROUP_DETAILS";
                }
                else if (IrpFunction == "REI" || IrpFunction == "RNC")
                {
                    NextModule = "BILLING";
                }
                else if (IrpFunction == "AJU")
                {
                    NextModule = "WEIGHT_GROUP_SELECTION";
                }

            }
            else if (CurrentModule == "WEIGHT_GROUP_DETAILS")
            {
                if (IrpFunction == "AAC" || IrpFunction == "AFL" || IrpFunction == "AVE" || IrpFunction == "AXV" || IrpFunction == "CVF" || IrpFunction == "CVN")
                {
                    NextModule = "VEHICLE";
                }
                else if (IrpFunction == "CWT")
                {
                    // Unlike the FLEET case, CWT reaches FLEET_VEHICLE on the Constants flag
                    // alone, without checking IsInternal.
                    if (Constants.IsDisplayFleetVehPage)
                    {
                        NextModule = "FLEET_VEHICLE";
                    }
                    else
                    {
                        NextModule = "BILLING";
                    }
                }
                else if (IrpFunction == "AJU")
                {
                    NextModule = "BILLING";
                }
                else if (IrpFunction == "XFF")
                {
                    NextModule = "FROM_FLEET_VEHICLE_SELECTION";
                }
                else if (IrpFunction == "RWC")
                {
                    NextModule = "VEHICLE_RENEWAL";
                }
            }
            else if (CurrentModule == "VEHICLE")
            {
                // Codes outside these three groups, for example DEV, return the empty string from
                // VEHICLE.
                if (IrpFunction == "AAC" || IrpFunction == "AFL" || IrpFunction == "AVE" || IrpFunction == "AXV" || IrpFunction == "CVF" || IrpFunction == "CVN" || IrpFunction == "XFF"
                    || IrpFunction == "VRE")
                {
                    NextModule = "BILLING";
                }
                else if (IrpFunction == "RWC" || IrpFunction == "CMB")
                {
                    NextModule = "VEHICLE_RENEWAL";
                }
                else if (IrpFunction == "VCV")
                {
                    NextModule = "VIN_COR_VEH_SELECTION";
                }
            }
            else if (CurrentModule == "BILLING")
            {
                // Every code in this list leads to PAYMENT, as does RST below; REI ends the flow
                // at MAIN MENU instead.
                if (IrpFunction == "AAC" || IrpFunction == "AFL" || IrpFunction == "AVE" || IrpFunction == "DEV" || IrpFunction == "AXV" || IrpFunction == "CVF" || IrpFunction == "CVN"
                    || IrpFunction == "XFF" || IrpFunction == "CFF" || IrpFunction == "CFN" || IrpFunction == "AJU" || IrpFunction == "CWT" || IrpFunction == "RWC" || IrpFunction == "RTG" || IrpFunction == "RCC"
                    || IrpFunction == "DEV" || IrpFunction == "XFF" || IrpFunction == "RNC" || IrpFunction == "SFN" || IrpFunction == "VCV" || IrpFunction == "CMB" || IrpFunction == "VRE")
                {
                    NextModule = "PAYMENT";
                }
                else if (IrpFunction == "REI")
                {
                    NextModule = "MAIN MENU";
                }
                else if (IrpFunction == "RST")
                {
                    NextModule = "PAYMENT";
                }

            }
            else if (CurrentModule == "QUARTER PAYMENT")
            {
                // QUARTER PAYMENT returns itself, so forwarding from it stays on the same page.
                NextModule = "QUARTER PAYMENT";
            }
            else if (CurrentModule == "REPLACETAGVEHICLE")
            {
                NextModule = "BILLING";
            }
            else if (CurrentModule == "RCC")
            {
                NextModule = "BILLING";
            }
            else if (CurrentModule == "VIN_COR_VEH_SELECTION")
            {
                NextModule = "BILLING";
            }
            else if (CurrentModule == "DELETE_VEHICLE")
            {
                // DELETE_VEHICLE goes to BILLING for DEV and to VEHICLE_RENEWAL for RWC or CMB;
                // other codes give the empty string.
                if (IrpFunction == "DEV")
                {
                    NextModule = "BILLING";
                }
                else if (IrpFunction == "RWC")
                {
                    NextModule = "VEHICLE_RENEWAL";
                }
                else if (IrpFunction == "CMB")
                {
                    NextModule = "VEHICLE_RENEWAL";
                }
            }
            else if (CurrentModule == "VEHICLE_REINSTATEMENT")
            {
                NextModule = "BILLING";
            }

            return NextModule;
        }

        /// <summary>
        /// Returns the Index of the page depending on the page name specified.
        /// </summary>
        /// <param name="fromProgram">Page Name.</param>
        /// <returns>Index based on the page name passed</returns>
        public static int getProgramIndex(string fromProgram)
        {
            // Ranks 0 to 8 mirror the tab order TransTab builds, from ACCOUNT to MAIN MENU. All
            // vehicle-related pages share rank 4, so they compare as one step. Names such as
            // WEIGHT_GROUP_SELECTION or QUARTER PAYMENT, which the successor table can produce or
            // accept, rank -1 like null and empty.
            int Index = -1;
            if (fromProgram == null || fromProgram == "")
            {
                Index = -1;
            }
            else
            {
                if (fromProgram == "ACCOUNT")
                {
                    Index = 0;
                }
                else if (fromProgram == "FLEET")
                {
                    Index = 1;
                }
                else if (fromProgram == "MILEAGE")
                {
                    Index = 2;
                }
                else if (fromProgram == "WEIGHT_GROUP_DETAILS")
                {
                    Index = 3;
                }
                else if (fromProgram == "VEHICLE" || fromProgram == "REPLACETAGVEHICLE" || fromProgram == "DELETE_VEHICLE" || fromProgram == "VEHICLE_RENEWAL" || fromProgram == "FROM_FLEET_VEHICLE_SELECTION" || fromProgram == "VIN_COR_VEH_SELECTION" || fromProgram == "VEHICLE_REINSTATEMENT" || fromProgram == "FLEET_VEHICLE")
                {
                    Index = 4;
                }
                else if (fromProgram == "BILLING")
                {
                    Index = 5;
                }
                else if (fromProgram == "PAYMENT")
                {
                    Index = 6;
                }
                else if (fromProgram == "CREDENTIAL_ASSIGNMENT")
                {
                    Index = 7;
                }
                else if (fromProgram == "MAIN MENU")
                {
                    Index = 8;
                }
            }
            return Index;
        }
        #endregion

    }
}
