/*
 * Builds the SupplementDto for a payment from the session context's account, fleet and supplement
 * keys and from fields of the InitPaymentVo form model. Most values are copied directly. The
 * payment option depends on the base jurisdiction, and for "ID" it comes from the stored
 * supplement through the supplement query service. The delivery type decides which model field
 * fills RprntComment, and the appeal date is parsed only when the appeal flag is set.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using Unity;

using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard;
using Utility.Standard.Dto.IFTA;
using System.Transactions;
using IRPServiceLayer.Standard.Service.ICommand;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.IFTA;
using NPOI.HSSF.Model;
using Ionic.Zip;

using InitPaymentVo = Utility.Standard.Vo.IRP.InitPaymentVo;
namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class EntPaymentCommandService : IRPServiceLayer.Standard.Enterprise.Service.ICommand.IEntPaymentCommandService
    {
        private SupplementDto ConvertToSupplementDto(InitPaymentVo model, SessionContext context)
        {

            SupplementDto supplement = new SupplementDto();
            supplement.AccountNbr = context.AccountNumber;
            supplement.FltNbr = context.FleetNumber;
            supplement.FltExpCcYy = context.FleetExpCcYy;
            supplement.SuppNbr = context.SupplementNbr;
            supplement.setFltExpMm(context.getFleetExpMm());
            supplement.setSuppStateInd(context.getSuppStatus());
            supplement.setInvoiceNbrInd(model.invoiceNbr);
            // The explicit cast throws when ReceiptDate holds no value.
            supplement.setPaymentD((DateTime)model.ReceiptDate);
            supplement.UId = context.CorUid;
            supplement.setLastUpdTs(DateTime.Now);

            if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
            {
                supplement.setPaymentOption(model.PaymentPlan ? "Y" : "N");
            }
            else
            {
                // Under "ID" the stored supplement decides the option. A null result gives
                // PaymentOption "F" and QuatPaymF "N".
                var getSuppPaymtOptionDto = _iSupplementQueryService.getSupplement(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);
                // The match ignores case, so a stored QuatPaymF of "y" gives Installment here and
                // "Y" on the next line.
                supplement.PaymentOption = getSuppPaymtOptionDto != null && StringUtil.equalsIgnoreCase(getSuppPaymtOptionDto.QuatPaymF, "Y") ? PaymentType.Installment : "F";
                supplement.QuatPaymF = getSuppPaymtOptionDto != null && StringUtil.equalsIgnoreCase(getSuppPaymtOptionDto.QuatPaymF, "Y") ? "Y" : "N";
            }
            supplement.setLastUpdUserId(((BaseSessionContext)context).getUserId());
            supplement.OfficeId = context.OfficeId;
            supplement.MailF = model.MailIn ? MailingMethods.Mail_In : MailingMethods.Walk_In;
            // A blank delivery type becomes a single space, so none of the F, E or P branches
            // below match and RprntComment stays unset.
            supplement.ElecDeliveryType = StringUtil.isBlank(model.ElectronicDeliveryType) ? " " : model.ElectronicDeliveryType.Trim();
            if (supplement.ElecDeliveryType == "F")
            {
                // Dashes and underscores are stripped, so "12-34_56" becomes "123456".
                supplement.RprntComment = model.FaxNo.Replace("-", "").Replace("_", "").Trim();
            }
            if (supplement.ElecDeliveryType == "E")
            {
                supplement.RprntComment = model.EmailId;
            }
            if (supplement.ElecDeliveryType == "P")
            {
                // A null printer is stored as an empty string.
                supplement.RprntComment = model.Prinnter != null ? model.Prinnter : string.Empty;
            }
            // The penalty override flag is always "N" on this path.
            supplement.setPenaltyOverF("N");
            supplement.APPEALF = model.AppealFlag ? "Y" : "N";
            if (model.AppealFlag)
            {
                // When the appeal flag is off, appealDate is left at the DTO's default.
                supplement.appealDate = StringUtil.stringToDateTime(model.AppealDate);
            }
            return supplement;
        }
    }
}
