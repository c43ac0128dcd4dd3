/*
 * Declares vehicle credit reads. They look up one credit by refund transaction id, by a full key
 * set with UID1, or by max uid. Lists are read for GVW credit, cancel payment and account inquiry,
 * and a decimal external credit amount is also returned.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Errorcorrection;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIrVehCreditQueryService
    {
        McsIrVehCreditDto getMcsIrVehCreditDto(int refundTransId);
        /// <summary>
        /// This short overload filters by con_supnbr only; the long overload below adds invoice and
        /// vehicle keys for both the con_ and crd_ sides.
        /// </summary>
        List<McsIrVehCreditDto> getMcsIrVehCreditDtosForGVWCredit(int accountNbr, string crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, string CrdtStatusInd,int con_supnbr);

        List<McsIrVehCreditDto> getMcsIrVehCreditDtosForGVWCredit(int accountNbr, string crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, string CrdtStatusInd, int con_supnbr,
           int con_InvoiceNbr, int con_VehID, int crd_SupNbr, int crd_InvoiceNbr, int crd_VehId);
        /// <summary>
        /// getMcsIrVehCreditDtoByMaxUid and getMcsIrVehCreditDtoByMaxUidVehId take identical
        /// arguments, so only the name tells them apart.
        /// </summary>
        McsIrVehCreditDto getMcsIrVehCreditDtoByMaxUid(int accountNbr, string crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, string CrdtStatusInd, int supNbr, int invoiceNbr, int VehID);
        /// <summary>
        /// Fleet number and expiry year are int here, whereas the GVW methods take short.
        /// </summary>
        List<McsIrVehCreditDto> getMcsIrVehCreditDtosForcancelpayment(int accountNbr, int fleetNbr, int fltExpYr, string status,int supnbr);

        /// <summary>
        /// Returns a decimal amount for the account, fleet, year and status instead of the credit
        /// records.
        /// </summary>
        decimal getMcsIrVehCreditDtosForExtCreditAMT(int accountNbr, int fleetNbr, int fltExpYr, string status);

        List<McsIrVehCreditDto> getMcsIrVehCreditDtoForAccountInquiry(int accountNbr);

        /// <summary>
        /// Adds jur, vehicle id, status and UID1 to the key set and returns a single DTO.
        /// </summary>
        McsIrVehCreditDto getMcsIrVehCreditDto(int accountNbr, string crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, string jur, short supNbr, int vehId, string crdtStatInd, int UID1);

        McsIrVehCreditDto getMcsIrVehCreditDtoByMaxUidVehId(int accountNbr, string crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, string CrdtStatusInd, int supNbr, int invoiceNbr, int VehID);
    }
}
