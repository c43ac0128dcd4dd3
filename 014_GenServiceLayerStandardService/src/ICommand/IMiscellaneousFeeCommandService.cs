/*
 * Declares one operation that saves miscellaneous fee details together with an invoice and a
 * comment list, and returns an AppErrors.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMiscellaneousFeeCommandService
    {
        AppErrors insertMiscelleneousfeeDetails(McsMiscellaneousDto mcsMiscellaneousdto, McsMiscellaneousFeeDto srvcTransFeeDto, MiscellaneousFeeVo miscellaneousFeeVM, EntInvoiceDto invoiceDto, List<CommentDtoVO> commentList, SessionContext context);
    }
}
