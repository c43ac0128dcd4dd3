/*
 * Declares lookups for permit accounts, permits, supplements, permit types, fee types, contacts
 * and service providers. Most are keyed by account number with permit code, permit year, sequence
 * number and permit month. The permit-type lists are filtered by a base jurisdiction and a current
 * date. ValidateOOForCancelPayment returns a string rather than an error object, so callers must
 * interpret its text.
 */
using Utility.Standard.Dto.OO;
using System.Collections.Generic;
using System;

namespace EntUICOutbound.Standard.Service.IQuery
{
   public interface IOOQueryService
    {
        /// <summary>
        /// Account, permit code, year, sequence number and month identify one permit. The same
        /// values, in varying order, key the supplement lookups below.
        /// </summary>
        ODPermitDto getPermitDto(int accountNo, String permitCode, int year, int seqNo, Int16 permitMm);
        String getcdPermitType(String PermitCd);
        List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris, DateTime curntDate);
        ODAccountDto getAccountDto(int accountNbr);
        List<CdPermitTypesDto> geIssuedPermitTypeDtoList(string baseJuris, DateTime curntDate);
        Boolean isCanExist(int accountNbr);
        String ValidateOOForCancelPayment(List<Utility.Standard.Dto.Enterprise.EntInvoiceDto> invoiceDtos, int cartid);
        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr);
        ODAccountDto getAccount(int accountNbr);
        ODSupplementDto getMaxSupplement(int accountNo, String permitCd, Int16 PermitYear, int seqNo, Int16 permitMn);
        List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int clientId, int clientUid);
        ODSupplementDto getSupplementByInvoiceNo(int invoiceNo);
        List<ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId);
        /// <summary>
        /// The supplement number comes before the permit month here, unlike getPrevsupplement.
        /// Positional arguments must follow each method's own order.
        /// </summary>
        PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, String permitCd, Int16 permitCcyy, int seqNbr, Int16 supNbr, Int16 permitMm);
        Boolean isOOOpenSupplementExist(int accountNo);
        CdPermitFeeTypeDto getCdPermitFeeTypeDto(String permitFeeType);
        List<ODPermitDto> getPermitDtoListByPermitAccountNbr(int AccNbr);
        int getNewSeqNbr(int AccNbr, string PermitCd);
        List<string> getCustomerByUserId(string UserId);
        Dictionary<int, int> getNoOfIdenticalPermit(List<int> invoiceNos);
        Dictionary<int, Boolean> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan);
        ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, short permityear, Int32 seqno, Int16 permitMm, Int16 supNbr);


    }
}
