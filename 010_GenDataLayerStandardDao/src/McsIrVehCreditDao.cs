/*
 * Declares data access for McsIrVehCreditDto vehicle credits. A single credit is identified by
 * account, credit type, fleet year and month, fleet, jurisdiction, supplement, vehicle and UID1.
 * Lookups also filter by credit status, refund transaction, invoice numbers or account alone. One
 * member returns a decimal total.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
   public interface McsIrVehCreditDao
    {       
       void insertMcsIrVehCreditDto(McsIrVehCreditDto mcsIrVehCreditDto);

       /// <summary>
       /// Includes crdtStatInd among its key values; deleteMcsIrVehCreditDto uses the same values
       /// without it.
       /// </summary>
       McsIrVehCreditDto getMcsIrVehCreditDto(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm,
                                              Int16 flNbr, string jur, Int16 supNbr, int vehId,
                                              string crdtStatInd, int UID1);
       void updateMcsIrVehCreditDto(McsIrVehCreditDto mcsIrVehCreditDto);

       void deleteMcsIrVehCreditDto(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm,
                                              Int16 flNbr, string jur, Int16 supNbr, int vehId, int UID1);
       /// <summary>
       /// The seven-argument overload. The longer overload adds invoice and vehicle numbers for
       /// both the con_ and crd_ sides.
       /// </summary>
       List<McsIrVehCreditDto> getMcsIrVehCreditDtosForGVWCredit(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm,
                                              Int16 flNbr, string CrdtStatusInd, int con_supnbr);

       /// <summary>
       /// Looks up by refundTransId alone.
       /// </summary>
       McsIrVehCreditDto getMcsIrVehCreditDtoByRefundTransId(int refundTransId);

       /// <summary>
       /// fleetNbr and fltExpYr are ints here rather than Int16.
       /// </summary>
       List<McsIrVehCreditDto> getMcsIrVehCreditDtosForcancelpayment(int accountNbr, int fleetNbr, int fltExpYr, string status, int supnbr);
       /// <summary>
       /// Takes the first four arguments of getMcsIrVehCreditDtosForcancelpayment, without supnbr,
       /// and returns a decimal.
       /// </summary>
       decimal getMcsIrVehCreditDtosForExtCreditAMT(int accountNbr, int fleetNbr, int fltExpYr, string status);
       /// <summary>
       /// To get Creditdetails for input account number
       /// </summary>
       List<McsIrVehCreditDto> getMcsIrVehCreditDtoForAccountInquiry(int accountNbr);

       /// <summary>
       /// Takes no arguments.
       /// </summary>
       int getMcsIrVehCreditUid();

       /// <summary>
       /// To get Vehicle Credit for input Account number, Fleet Number, Fleet Expiration year,
       /// Fleet Expiration month, Supplement number.
       /// </summary>
       List<McsIrVehCreditDto> getMcsIrVehCreditDtosForGVWCredit(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm,
                                              Int16 flNbr, string CrdtStatusInd, int con_supnbr,
                                              int con_InvoiceNbr, int con_VehID, int crd_SupNbr,
                                              int crd_InvoiceNbr, int crd_VehId);

       /// <summary>
       /// Takes no credit type, jurisdiction, vehicle or uid, only account, status, fleet year and
       /// month, fleet and supplement.
       /// </summary>
       void deleteMcsIrVehCreditDtos(int accountNbr, string crdtstatInd, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr, Int16 supNbr);

       /// <summary>
       /// Has the same nine parameters, in the same order, as getMcsIrVehCreditDtoByMaxUidVehId, so
       /// calls differ only by the name chosen.
       /// </summary>
       McsIrVehCreditDto getMcsIrVehCreditDtoByMaxUid(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm,
                                              Int16 flNbr, string CrdtStatusInd, int supNbr,
                                              int invoiceNbr, int VehID);
       //For cancel payment
       McsIrVehCreditDto getMcsIrVehCreditDtoByMaxUidVehId(int accountNbr, string crdtTypeInd, Int16 flExpCcyy, Int16 flExpMm,
                                                            Int16 flNbr, string CrdtStatusInd, int supNbr,
                                                            int invoiceNbr, int VehID);
    } 
}
