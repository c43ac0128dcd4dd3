/*
 * Declares write operations on enterprise client accounts: creating and updating an account with
 * comments and documents, and a batch run that creates external users. It also covers
 * customer-number changes, address updates and document saving. setAccount and UpdateAccount
 * return an int and receive the caller's AppErrors instance as a parameter.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IEntClientCommandService
    {        
        int setAccount(EntClientDto entClientDto, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, AppErrors appErrors, string scanDocumentsNowOrLater, SessionContext irpContext, string overrideReason = null, bool isFromService = false);
        /// <summary>
        /// Overload that adds a permit-contacts list ahead of the optional parameters. With a
        /// seventh positional argument, a string binds to the first overload's overrideReason,
        /// while a list of McsPermitContactsDto binds here.
        /// </summary>
        int setAccount(EntClientDto entClientDto, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, AppErrors appErrors, string scanDocumentsNowOrLater, SessionContext irpContext, List<Utility.Standard.Dto.OO.McsPermitContactsDto> mcsPermitContactsDtoList, string overrideReason = null, bool isFromService = false);

        AppErrors executeCreateExternalUserbatchProcess(int MaxCount, Utility.Standard.Vo.Enterprise.BatchResponse batchresponse, SessionContext context);

        int UpdateAccount(EntClientDto entClientDto, SessionContext irpContext, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, AppErrors appErrors, string scanDocumentsNowOrLater, string overrideReason = null, bool isFromService = false);

        int UpdateClient(EntClientDto entClientDto);

        int updateCustomerNumber(int oldCutomerNumber, int newCustomerNumber, short oldFlNbr, short newFlNBr, string newflCvor, string appType, string userId, bool isFromCustomerMerge, string permitCd, SessionContext sessionContext);

        void UpdateAddress(EntClientAddressDto addressDto, int can, int uid);

        void insertUpdateDocuments(List<DocumentsVo> allDocuments, int can, int vehId, SessionContext sessionContext);
    }
}
