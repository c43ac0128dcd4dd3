/*
 * Declares transaction back-out commands that return AppErrors, plus a void back-out keyed by
 * session number and service transaction id. The two backOut overloads differ only in a trailing
 * bool, and irpCorrBackOut has exactly the first overload's parameter list. addlParameters is a
 * non-generic Hashtable, so its keys and values are untyped objects that must be cast when read.
 */
using System;
using System.Collections;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IIrpTransLogCommandService
    {
        AppErrors backOut(int transId,
                                  string programGrpId, SessionContext irpSessionContext,
                                  string path, string baseJuris, Hashtable addlParameters);
        AppErrors backOut(int transId,
                                  string programGrpId, SessionContext irpSessionContext,
                                  string path, string baseJuris, Hashtable addlParameters,bool TranscationBackout);

        AppErrors irpCorrBackOut(int transId,
                                  string programGrpId, SessionContext irpSessionContext,
                                  string path, string baseJuris, Hashtable addlParameters);

        /// <summary>
        /// Takes raw identifiers and strings instead of a SessionContext, with isCartCleanUp as a
        /// final switch.
        /// </summary>
        AppErrors cancelPaymentFromWebService(Int32 phxSessionNbr, Int32 phxSrvcTransId,
            string userId, string workstationId, int invoiceNbr,
            string userLanguagePref, string ipaddress, string mainframeuserid, string officeId, bool isCartCleanUp);
        /// <summary>
        /// Takes its session number and service transaction id as Int64, while
        /// cancelPaymentFromWebService takes its session and service transaction ids as Int32.
        /// </summary>
        void transLogBackOut(Int64 sessionNbr, Int64 serviceTransID, string programGroupInd, SessionContext irpContext);
    }
}
