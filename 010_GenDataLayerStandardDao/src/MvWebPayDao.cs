/*
 * Declares data access for web payment records and their child rows, keyed by an int webPayUid.
 * Besides CRUD, it offers lookups by payment reference number, financial transaction id,
 * authorization code, token and cart id. A family of summary queries each take a from and to date,
 * an office id and a web pay status, and return LedgerSummaryDtoVO rows for one kind of
 * transaction.
 */
using System;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace GenDataLayer.Standard.Dao
{
    public interface MvWebPayDao
    {
        void insertMvWebPayDto(MvWebPayDto mvWebPayDto);

        MvWebPayDto getMvWebPayDto(int webPayUid);

        void updateMvWebPayDto(MvWebPayDto mvWebPayDto);

        void deleteMvWebPayDto(int webPayUid);

        List<MvWebPayDto> getWebPaymentByPayRefNbr(int payRegNo);

        /// <summary>
        /// Takes no argument and returns an int, the same type as the webPayUid key used by get and
        /// delete.
        /// </summary>
        int getNewWebPayId();

        List<MvWebPayDto> getWebPaymentByFinancialTransId(int finTransId);

        List<MvWebPayDto> getWebPaymentDtoList(int webPayIds);

        MvWebPayDto getWebPaymentByFinancialTransIdPayType(int finTransId, string payType);

        List<MvWebPayDto> getMvWebPayDtosByAuthCode(string AuthCode);

        MvWebPayDto getWebPaymentDtoListUsingToken(string token);

        List<MvWebPayChildDto> getMvWebPayChildDtos(int webPayUid);

        void insertMvWebPayChildDto(MvWebPayChildDto mvWebPayChildDto);

        /// <summary>
        /// oldPayType defaults to the empty string, so omitting it never passes null.
        /// </summary>
        void updateMvWebPayChildDto(MvWebPayChildDto mvWebPayDto, string oldPayType = "");

        List<LedgerSummaryDtoVO> getWebSummaryIRPSupplementDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus);

        List<LedgerSummaryDtoVO> getWebSummaryIRPHunterPermitDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus);

        /// <summary>
        /// The two tax return summaries add a ReportType string to the shared date, office and
        /// status filters.
        /// </summary>
        List<LedgerSummaryDtoVO> getWebSummaryIFTATaxReturnDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus, string ReportType);

        List<LedgerSummaryDtoVO> getWebSummaryIFTATaxReturnAuditDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus, string ReportType);

        List<LedgerSummaryDtoVO> getWebSummaryIFTASupplementDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus);

        List<LedgerSummaryDtoVO> getWebSummaryPRMTSupplementDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus);

        /// <summary>
        /// The last filter here is an escrow state rather than a supplement status.
        /// </summary>
        List<LedgerSummaryDtoVO> getEscrowDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string EscrowState);

        List<LedgerSummaryDtoVO> getWebSummaryFuelTaxReturnDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string taxReturnStatus);

        MvWebPayDto getWebPayDetailForCartInvoice(int cartId);

        MvWebPayDto getDeclinedWebPayDetailForCartInvoice(int cartId);

        List<MvWebPayDto> getWebPayDetailsForInternetCardPaymentBatch(DateTime runDate);

        List<LedgerSummaryDtoVO> getWebSummaryPaymentPlanDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus);

        List<LedgerSummaryDtoVO> getWebSummaryMiscellaneousFeeDtos(DateTime fromDate, DateTime toDate, string officeID, string webPayStatus, string supplementStatus);
    }
}
