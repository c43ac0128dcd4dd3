/*
 * Decides which of the nine transaction tabs are enabled for the current supplement, records page
 * moves in the web session, and pushes the tab flags to a tab menu. setTabAction reads the
 * supplement through SupplementDao and may reroute the target program. It then walks the IRP
 * function's program sequence for the user's role up to the target tab and stores the flags in
 * webContext.TabArray. DoShowHide copies the nine flags from TabArray to an ITransactTabMenu.
 * GetNextLocation maintains the FromProgram, ToProgram, IsAync and HaveToForward fields that
 * setTabAction reads.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using System.Data.Common;
using System.Collections.Generic;
using System;

namespace IRPMvc.Core.Controllers
{
    public class TabAction
    {
        private readonly SupplementDao _supplementDao;

        public TabAction(SupplementDao supplementDao)
        {
            _supplementDao = supplementDao;
        }

        public void GetNextLocation(Utility.Core.Util.WebSessionContext webContext, String CurrentAction)
        {
            // PrevAction keeps the old FromProgram before it is replaced. In the async case it
            // becomes HaveToForward, unless ToProgram equals CurrentAction, which ends the async
            // flow and clears the forward.
            String PrevAction = webContext.FromProgram;
            webContext.FromProgram = CurrentAction;
            if (webContext.IsAync == false)
            {
                webContext.ToProgram = CurrentAction;
            }
            else
            {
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

        public void setTabAction(Utility.Core.Util.WebSessionContext webContext)
        {
            Utility.Standard.Util.SessionContext sCtx = webContext.ToSessionContext();
            var suppDto = this._supplementDao.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            // No supplement gives an empty state, which matches none of the state rules below.
            String suppStateInd = suppDto?.getSuppStateInd() ?? "";

            // Rerouting happens before ToProgram is read, so with state F a PAYMENT request is
            // indexed and bounded as BILLING.
            if (suppStateInd == "F" && webContext.ToProgram == "PAYMENT")
                webContext.ToProgram = "BILLING";
            //handle for false
            bool[] tabArry = new bool[9] { false, false, false, false, false, false, false, false, true };

            String fromProgram = webContext.FromProgram;

            String toProgram = webContext.ToProgram;

            int fromNum = ProgramPredictor.getProgramIndex(fromProgram);
            int toNum = ProgramPredictor.getProgramIndex(toProgram);
            // Both arms give toNum's value, so the walk covers tabs up to the target only.
            int maxNum = fromNum == toNum ? fromNum : toNum;

            // IrpFunction is reset from the supplement type before the program sequence is chosen.
            if (toProgram == "CREDENTIAL_ASSIGNMENT" && suppDto != null)
            {
                webContext.IrpFunction = suppDto.SuppTypeInd;
            }

            String IrpFunction = webContext.IrpFunction;
            List<string> irpFuns = null;

            // The sequence depends on function, role and intrastate status, and its order decides
            // where the walk stops.
            irpFuns = Utility.Standard.Util.Constants.GiveIrpFunctionSeq(IrpFunction, webContext.Role, webContext.IsIntrastateFleet);


            foreach (String program in irpFuns)
            {
                int selectedprogramNumber = ProgramPredictor.getProgramIndex(program);
                // The first program past the target ends the walk. Tabs not reached keep their
                // defaults, which are false except index 8.
                if (selectedprogramNumber > maxNum)
                {
                    break;
                }
                else
                {
                    // The first matching rule wins, and each index must lie in 0–8 or the array
                    // write throws. Example: with state C and no payment collection, every reached
                    // tab except PAYMENT is disabled. With state O, PAYMENT is disabled and, apart
                    // from the SFN rule, the other reached tabs are enabled.
                    if (sCtx.paymentcollectionflag && !(selectedprogramNumber == ProgramPredictor.getProgramIndex("PAYMENT")))
                    {
                        tabArry[selectedprogramNumber] = false;
                    }

                    else if ((suppStateInd == "I" || suppStateInd == "F") && selectedprogramNumber < ProgramPredictor.getProgramIndex("VEHICLE"))
                    {
                        tabArry[selectedprogramNumber] = false;
                    }
                    else if (suppStateInd == "I" && selectedprogramNumber == ProgramPredictor.getProgramIndex("VEHICLE"))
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
                    else if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "SFN") && maxNum != selectedprogramNumber && selectedprogramNumber == ProgramPredictor.getProgramIndex("FLEET"))
                    {
                        // For function SFN, FLEET is disabled unless it is itself the target tab.
                        tabArry[selectedprogramNumber] = false;
                    }
                    else if (suppStateInd == "P" && selectedprogramNumber == ProgramPredictor.getProgramIndex("PAYMENT"))
                    {
                        tabArry[selectedprogramNumber] = false;
                    }
                    else
                    {
                        tabArry[selectedprogramNumber] = true;
                    }


                }
            }

            webContext.TabArray = tabArry;
        }

        public void DoShowHide(ITransactTabMenu TransactTabMenu, Utility.Core.Util.WebSessionContext webContext)
        {
            // Flags map one to one from TabArray to menu positions 0–8, so TabArray needs at least
            // nine entries, which setTabAction provides.
            TransactTabMenu.SetEnableTrueFalse(0, webContext.TabArray[0]);
            TransactTabMenu.SetEnableTrueFalse(1, webContext.TabArray[1]);
            TransactTabMenu.SetEnableTrueFalse(2, webContext.TabArray[2]);
            TransactTabMenu.SetEnableTrueFalse(3, webContext.TabArray[3]);
            TransactTabMenu.SetEnableTrueFalse(4, webContext.TabArray[4]);
            TransactTabMenu.SetEnableTrueFalse(5, webContext.TabArray[5]);
            TransactTabMenu.SetEnableTrueFalse(6, webContext.TabArray[6]);
            TransactTabMenu.SetEnableTrueFalse(7, webContext.TabArray[7]);
            TransactTabMenu.SetEnableTrueFalse(8, webContext.TabArray[8]);
        }
    }
}
