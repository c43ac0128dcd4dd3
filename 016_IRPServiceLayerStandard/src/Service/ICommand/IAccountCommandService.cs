/*
 * Declares account writes: create, update and delete an account, and write account history. It
 * also declares creating or updating an enterprise client record, both returning an int, and an
 * existence check by account number.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IAccountCommandService
    {
        /// <summary>
        /// Returns void and receives an AppErrors argument, so apart from exceptions it can report
        /// errors only through that object.
        /// </summary>
        void setAccount(AccountDto accountDto, string remoteAddr, SessionContext irpContext, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, AppErrors appErrors, string scanDocumentsNowOrLater);

        void deleteAccount(int accountNbr);

        /// <summary>
        /// The last three parameters default to null, so a call with four arguments binds here and
        /// not to the overload that takes an audit-percent list.
        /// </summary>
        void updateAccount(AccountDto accountDto, string remoteAddr, SessionContext irpContext, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos = null, AppErrors appErrors=null, string scanDocumentsNowOrLater=null);
        void updateAccount(AccountDto accountDto, string remoteAddr, SessionContext irpContext, List<CommentDtoVO> commentList, List<McsIrClientAuditPercentDto> mcsIrClientAuditPercentDto);

        void setAccountHist(AccountHistDto accountHistDto);
        void updateAccount(AccountDto accountDto);

        int setEntClientAccount(EntClientDto entClientDto, SessionContext irpContext, System.DateTime currentTimeStamp);

        int updateEntClientAccount(EntClientDto entClientDto, SessionContext irpContext);

        /// <summary>
        /// Takes a long, although the other members use int account numbers.
        /// </summary>
        bool IsAccountNumberExist(long accountNumber);
    }

}
