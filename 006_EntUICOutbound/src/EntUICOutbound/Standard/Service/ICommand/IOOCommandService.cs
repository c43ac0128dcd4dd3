/*
 * Declares the OO command contract: cancelling a payment, saving or inserting an account with its
 * addresses, service providers, comments, documents and contacts, updating permit account details,
 * inserting contacts for a client, and backing out a transaction. Every method except
 * CancelPaymentOO also takes a SessionContext.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.OO;

namespace EntUICOutbound.Standard.Service.ICommand
{
    public interface IOOCommandService 
    {
        CancelPaymentResponseDto CancelPaymentOO(CancelPaymentRequestDto request);

        void saveAccount(ODAccountDto accountDto, SessionContext context);


        /// <summary>
        /// Unlike the void save and insert methods, this returns AppErrors, so the caller gets an
        /// outcome from the back-out; hashTable takes object keys and values.
        /// </summary>
        AppErrors getTransBackOut(int TransId, string ProgInd, SessionContext context, string path, Dictionary<Object, Object> hashTable, int invoiceNo);

        void insertAccountDetail(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitAddrDto> addressDtos , String remoteAddr, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<CommentDtoVO> commentDtoList, List<McsDocumentDto> mcsDocDtoList, List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList, List<McsPermitContactsDto> mcsPermitContactsDtoList);

        void UpdatePermitAccountDetails(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<McsPermitAddrDto> addressDtos);

        void insertMcsPermitContactsDtoList(List<McsPermitContactsDto> mcsPermitContactsDtoList, EntClientDto entClientDto, SessionContext context);
    }
}
