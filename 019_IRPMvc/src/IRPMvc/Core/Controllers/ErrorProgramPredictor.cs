/*
 * Chooses the next error-correction page to redirect to after a step is finished, and maps
 * error-correction page names to ordinal positions. getEditForwardErrorCorr reads FromProgram,
 * HaveToForward, ToProgram, IrpFunction and IsAync from the session context. In the async case it
 * compares page positions from getProgramIndexErrorCorr; otherwise it asks
 * GetNextModuleForIrpFunctionErrorCorr for a fixed successor. The chosen page name goes to the
 * injected IrpMainTransTabController's getActionResult, whose result is returned. The static
 * mapping methods hold no state and can be called without an instance.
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
using Microsoft.AspNetCore.Http;
using static System.Net.Mime.MediaTypeNames;

namespace IRPMvc.Core.Controllers
{
    public class ErrorProgramPredictor
    {
		#region Private Variables
		/// <summary>
		/// Supplied by the constructor and used in this class only to turn the chosen page name
		/// into an ActionResult.
		/// </summary>
		private readonly IrpMainTransTabController _irpMainTransTabController;
		#endregion

		public ErrorProgramPredictor(IrpMainTransTabController irpMainTransTabController)
		{
			_irpMainTransTabController = irpMainTransTabController;
        }

        #region This method get next view based on CurrentModule And iRPFunction
        /// <summary>
        /// Async requests move to ToProgram once FromProgram has reached or passed HaveToForward in
        /// page order, and to HaveToForward while FromProgram is still behind it; non-async
        /// requests follow the fixed successor table. Names that are null, empty or unknown index
        /// as -1.
        /// </summary>
        public ActionResult getEditForwardErrorCorr(WebSessionContext webContext)
        {
            IrpMainTransTabController Cont = _irpMainTransTabController;
            String FromProgram = webContext.FromProgram;
            String HaveToForward = webContext.HaveToForward;
            String IrpFunction = webContext.IrpFunction;
            String ToProgram = webContext.ToProgram;
            int FromProgramIndex = getProgramIndexErrorCorr(FromProgram);
            int HaveToForwardIndex = getProgramIndexErrorCorr(HaveToForward);
            int ToProgramIndex = getProgramIndexErrorCorr(ToProgram);

            String RedirectionLink = "";

            if (webContext.IsAync)
            {
                // Example: FromProgram ERROR_MILEAGE (2) and HaveToForward ERROR_BILLING (6) give
                // 2 < 6, so the redirect is ERROR_BILLING. An empty HaveToForward indexes as -1,
                // and every FromProgram index is at least -1, so ToProgram is chosen.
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
                RedirectionLink = GetNextModuleForIrpFunctionErrorCorr(IrpFunction, FromProgram);



            // If no branch produced a name, RedirectionLink is the empty string, and that is what
            // the controller receives.
            return Cont.getActionResult(RedirectionLink);
        }

        /// <summary>
        /// Gets the next module to forward using the IRP Function and the fromModule
        /// </summary>
        /// <param name="IrpFunction"></param>
        /// <param name="CurrentModule"></param>
        /// <returns></returns>
        public static string GetNextModuleForIrpFunctionErrorCorr(string IrpFunction, string CurrentModule)
        {
            string NextModule = "";

            // Module names are matched with exact, case-sensitive ==, while IrpFunction is checked
            // against AUD through StringUtil.equalsIgnoreCase. Only under AUD does ERROR_MILEAGE
            // lead to FEE_ADJUSTMENT. The fee, vehicle, weight and fleet pages all lead to
            // ERROR_BILLING, billing leads to payment, and payment leads to credential.
            if (CurrentModule == "ERROR_MILEAGE")
            {
                if (StringUtil.equalsIgnoreCase(IrpFunction, "AUD"))
                {
                    NextModule = "FEE_ADJUSTMENT";
                }
                else
                {
                    NextModule = "ERROR_BILLING";
                }
            }
            else if (CurrentModule == "FEE_ADJUSTMENT")
            {
                NextModule = "ERROR_BILLING";
            }
            else if (CurrentModule == "ERROR_VEHICLE")
            {
                NextModule = "ERROR_BILLING";
            }
            else if (CurrentModule == "ERROR_WEIGHT")
            {
                NextModule = "ERROR_BILLING";
            }
            else if (CurrentModule == "ERROR_FLEET")
            {
                NextModule = "ERROR_BILLING";
            }
            else if (CurrentModule == "ERROR_BILLING")
            {
                NextModule = "ERROR_PAYMENT";
            }
            else if (CurrentModule == "ERROR_PAYMENT")
            {
                NextModule = "ERROR_CREDENTIAL";
            }

            // ERROR_CREDENTIAL and any unlisted or null module fall through every branch and yield
            // the empty string.
            return NextModule;
        }


        /// <summary>
        /// Returns the Index of the page depending on the page name specified.
        /// </summary>
        /// <param name="fromProgram">Page Name.</param>
        /// <returns>Index based on the page name passed</returns>
        public static int getProgramIndex(string fromProgram)
        {
            // In this table FEE_ADJUSTMENT and ERROR_WEIGHT share position 3, and
            // ERROR_VEHICLE_CMV shares 4 with ERROR_VEHICLE, so pages at the same position compare
            // as equal; unknown names stay -1.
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
                else if (fromProgram == "ERROR_FLEET")
                {
                    Index = 1;
                }
                else if (fromProgram == "ERROR_MILEAGE")
                {
                    Index = 2;
                }
                else if (fromProgram == "FEE_ADJUSTMENT")
                {
                    Index = 3;
                }
                else if (fromProgram == "ERROR_WEIGHT")
                {
                    Index = 3;
                }
                else if (fromProgram == "ERROR_VEHICLE" || fromProgram == "ERROR_VEHICLE_CMV")
                {
                    Index = 4;
                }
                else if (fromProgram == "ERROR_BILLING")
                {
                    Index = 5;
                }
                else if (fromProgram == "ERROR_PAYMENT")
                {
                    Index = 6;
                }
                else if (fromProgram == "ERROR_CREDENTIAL")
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

        /// <summary>
        /// Returns the Index of the page depending on the page name specified.
        /// </summary>
        /// <param name="fromProgram">Page Name.</param>
        /// <returns>Index based on the page name passed</returns>
        public static int getProgramIndexErrorCorr(string fromProgram)
        {
            // This is the table getEditForwardErrorCorr uses. Every listed page has its own
            // position, from 0 (ACCOUNT) to 9 (MAIN MENU), with FEE_ADJUSTMENT at 3 ahead of
            // ERROR_WEIGHT at 4. ERROR_VEHICLE_CMV is not listed here and gets -1.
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
                else if (fromProgram == "ERROR_FLEET")
                {
                    Index = 1;
                }
                else if (fromProgram == "ERROR_MILEAGE")
                {
                    Index = 2;
                }
                else if (fromProgram == "FEE_ADJUSTMENT")
                {
                    Index = 3;
                }
                else if (fromProgram == "ERROR_WEIGHT")
                {
                    Index = 4;
                }
                else if (fromProgram == "ERROR_VEHICLE")
                {
                    Index = 5;
                }
                else if (fromProgram == "ERROR_BILLING")
                {
                    Index = 6;
                }
                else if (fromProgram == "ERROR_PAYMENT")
                {
                    Index = 7;
                }
                else if (fromProgram == "ERROR_CREDENTIAL")
                {
                    Index = 8;
                }                
                else if (fromProgram == "MAIN MENU")
                {
                    Index = 9;
                }
            }
            return Index;
        }
        #endregion

    }

}
