/*
 * Works out which of the nine error-flow tabs are enabled for the current supplement, and records
 * page moves in the web session. setTabAction loads the supplement through the billing query
 * service and may reroute the target program. It then walks the IRP function's error program
 * sequence up to the target tab's index, sets one flag per tab and stores the array in
 * webContext.TabArray. GetNextLocation updates FromProgram, ToProgram, IsAync and HaveToForward,
 * the session fields that setTabAction reads to find the from and target tabs.
 */
using System;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    public class ErrorTabAction
    {
        private readonly IBillingQueryService _iBillingQueryService;

        public ErrorTabAction(IBillingQueryService iBillingQueryService)
        {
            _iBillingQueryService = iBillingQueryService;
        }

        public void setTabAction(Utility.Core.Util.WebSessionContext webContext)
        {
            Utility.Standard.Util.SessionContext sCtx = webContext.ToSessionContext();
            var suppDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber,
                webContext.FleetNumber,
                webContext.FleetExpCcYy,
                webContext.FleetExpMm,
                webContext.SupplementNbr);

            // A missing supplement gives an empty state, which matches none of the state letters
            // below, so only the payment-collection, ERROR_PAYMENT and default branches can apply.
            string suppStateInd = suppDto?.getSuppStateInd() ?? "";

            // The reroute happens before ToProgram is copied into toProgram, so with state P a
            // request for ERROR_PAYMENT is indexed and bounded as BILLING.
            if (suppStateInd == "P" && webContext.ToProgram == "ERROR_PAYMENT")
                webContext.ToProgram = "BILLING";
            //handle for false
            bool[] tabArry = new bool[9] { false, false, false, false, false, false, false, false, true };

            string fromProgram = webContext.FromProgram;
            string toProgram = webContext.ToProgram;

            int fromNum = ErrorProgramPredictor.getProgramIndex(fromProgram);
            int toNum = ErrorProgramPredictor.getProgramIndex(toProgram);
            // Both arms yield toNum's value, so maxNum is the target tab's index and the walk
            // below covers only tabs up to it.
            int maxNum = fromNum == toNum ? fromNum : toNum;

            // IrpFunction is replaced before it is read below, so for ERROR_CREDENTIAL the
            // supplement's type decides which program sequence is walked.
            if (toProgram == "ERROR_CREDENTIAL" && suppDto != null)
            {
                webContext.IrpFunction = suppDto.SuppTypeInd;
            }

            string IrpFunction = webContext.IrpFunction;
            string OperationLevel = webContext.OperationLevel;

            var irpFuns = Constants.GiveIrpFunctionSeqError(IrpFunction, OperationLevel, webContext.IsIntrastateFleet);


            foreach (string program in irpFuns)
            {
                int selectedprogramNumber = ErrorProgramPredictor.getProgramIndex(program);
                // The first program past the target ends the walk, and later entries are skipped
                // even if their index is lower. Example: indexes 0, 2, 5, 1 with maxNum 2 set tabs
                // 0 and 2 only.
                if (selectedprogramNumber > maxNum)
                {
                    break;
                }
                else
                {
                    // Branches are tested in order and the first match wins, so payment collection
                    // outranks every state rule. Slots never reached keep their initial value:
                    // false, except index 8, which stays true. Each index must lie in 0–8 or the
                    // array write throws.
                    if (sCtx.paymentcollectionflag && !(selectedprogramNumber == ErrorProgramPredictor.getProgramIndex("ERROR_PAYMENT")))
                    {
                        tabArry[selectedprogramNumber] = false;
                    }
                    else if ((suppStateInd == "I" || suppStateInd == "F") && selectedprogramNumber < ErrorProgramPredictor.getProgramIndex("ERROR_VEHICLE"))
                    {
                        tabArry[selectedprogramNumber] = false;
                    }
                    else if (suppStateInd == "I" && selectedprogramNumber == ErrorProgramPredictor.getProgramIndex("ERROR_VEHICLE"))
                    {
                        tabArry[selectedprogramNumber] = false;
                    }
                    else if ((suppStateInd == "C" || suppStateInd == "P") && (!(selectedprogramNumber == ProgramPredictor.getProgramIndex("PAYMENT"))))
                    {
                        tabArry[selectedprogramNumber] = false;
                    }
                    else if ((suppStateInd == "O" || suppStateInd == "F") && (selectedprogramNumber == ProgramPredictor.getProgramIndex("PAYMENT")))
                    {
                        tabArry[selectedprogramNumber] = false;
                    }
                    else if (suppStateInd == "P" && selectedprogramNumber == ProgramPredictor.getProgramIndex("PAYMENT"))
                    {
                        tabArry[selectedprogramNumber] = false;
                    }
                    else if (maxNum == ErrorProgramPredictor.getProgramIndex("ERROR_PAYMENT") && selectedprogramNumber < ErrorProgramPredictor.getProgramIndex("ERROR_VEHICLE"))
                    {
                        // Do Nohing
                    }
                    else
                    {
                        // Reached only when no rule above matched. The empty branch before it
                        // leaves tabs below ERROR_VEHICLE at their prior value when the target is
                        // ERROR_PAYMENT.
                        tabArry[selectedprogramNumber] = true;
                    }
                }
            }

            webContext.TabArray = tabArry;
        }

        /// <summary>
        /// PrevAction is read before FromProgram is overwritten, because it is the only copy kept
        /// for HaveToForward.
        /// </summary>
        public void GetNextLocation(Utility.Core.Util.WebSessionContext webContext, String CurrentAction)
        {
            String PrevAction = webContext.FromProgram;
            webContext.FromProgram = CurrentAction;
            if (webContext.IsAync == false)
            {
                webContext.ToProgram = CurrentAction;
            }
            else
            {
                // FromProgram already equals CurrentAction here, so this tests whether the pending
                // target has been reached. If it has, the forward is cleared; otherwise
                // HaveToForward points back at the previous page.
                if (webContext.ToProgram == webContext.FromProgram)
                {
                    webContext.IsAync = false;
                    webContext.HaveToForward = null;
                }
                else
                {
                    webContext.HaveToForward = PrevAction;
                }
            }
        }
    }
}
