/*
 * Declares escrow deposit storage keyed by a prepay id, with lookups by can and application type,
 * by tax return fields, by financial transaction and by fleet fields. Depending on the member,
 * results come back as one EscrowDepositDto, a List of them or an untyped DataSet.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao
{
    public interface EscrowDepositDao
    {
        void InsertEscrowDeposit(EscrowDepositDto escrowDepDto);
        EscrowDepositDto GetEscrowDepositDto(int prepayId);
        Boolean updateEscDep(EscrowDepositDto escrowDepositDto);
        /// <summary>
        /// GetEscrowDepositForTaxReturn and GetEscrowDepositForEscDeposit take the same six values:
        /// can, flNbr, retYr, retQrtr, amndmntNbr and fuelType.
        /// </summary>
        EscrowDepositDto GetEscrowDepositForTaxReturn(int can, short flNbr, short retYr, short retQrtr, short amndmntNbr, String fuelType);
        System.Data.DataSet GetEscrowDepositDtoForCan(int can, String appType);
        List<EscrowDepositDto> GetEscrowDepositDtosForInquiry(int can, String appType);
        System.Data.DataSet GetEscrowDtosForPrepayHistory(int can, String appType);
        System.Data.DataSet GetEscrowDtosForPrepay(int can, String appType, short returnYr, short returnQrtr);
        EscrowDepositDto GetEscrowDepositForEscDeposit(int can, short flNbr, short retYr, short retQrtr, short amndmntNbr, String fuelType);
        EscrowDepositDto GetEscrowDepositForFinancialTrans(int financialTransId);
        System.Data.DataSet GetEscrowDtosForBond(int can, String depType, String appType);
        /// <summary>
        /// GetEscrowDtosForBond and GetEscrowDtosForBondTransfer take depType before appType, but
        /// this member takes appType before depType; both are strings, so swapped arguments compile
        /// without error.
        /// </summary>
        System.Data.DataSet GetEscrowDtosForBondHistory(int can, String appType, String depType);
        List<EscrowDepositDto> GetEscrowDtosForBondTransfer(int can, String depType, String appType);
        System.Data.DataSet GetEscrowDepositDtoForBondTransfer(int can);
        /// <summary>
        /// Keyed by accNo, fltNbr, fltExpYr, fltExpMnth and suppNo; FetchPrePayEscrowDtoForPayment
        /// takes the same five values first.
        /// </summary>
        EscrowDepositDto FetchEscrowDtoForPayment(int accNo, short fltNbr, short fltExpYr, short fltExpMnth, short suppNo);
        List<EscrowDepositDto> GetBondEscrowDeposit();
        EscrowDepositDto FetchEscrowDepositeDtoForEnterprise(int accountNo, string ApplicationType);
        List<EscrowDepositDto> GetEscrowDepositDtosForIrpInquiry(int can, String appType);
        /// <summary>
        /// Unlike GetEscrowDtosForPrepay, this takes flt_nbr, ExpYear and Suppno after can and
        /// appType, not returnYr and returnQrtr.
        /// </summary>
        System.Data.DataSet GetEscrowDtosForIrpPrepay(int can, String appType,short flt_nbr ,short ExpYear,short Suppno);
        /// <summary>
        /// The params array lets callers pass zero or more prepayStatus strings after the five key
        /// values, so a call with none is valid C#.
        /// </summary>
        EscrowDepositDto FetchPrePayEscrowDtoForPayment(int accNo, short fltNbr, short fltExpYr, short fltExpMnth, short suppNo, params string[] prepayStatus);
        System.Data.DataSet GetAvailablePrepay(DateTime prePayDt, String status);
        System.Data.DataSet GetEscDepForBondPayCancel(int can);
        void DeleteEscrowDeposit(int prepayId);
    }
}
