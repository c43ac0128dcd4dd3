/*
 * Merges a database copy of an MCS common payment record with the after and before images of a
 * transaction into a record the caller supplies, one field at a time, and reports whether the
 * database copy differs from the after image. Each field of the new record comes from margeData,
 * which is given the database, after and before values in that order. Only four business fields
 * are also compared, so the audit fields never change the result.
 */
using Unity;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;


namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// This class extends TransLog for irp specific transaction logs.
    /// </summary>
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Fills newDto in place and returns true when at least one of Can, InvoiceNbr,
        /// SessionRefNbr or PayStatusInd differs between the database and after images. All four
        /// DTO arguments are dereferenced, so none of them may be null.
        /// </summary>
        private bool margeMcsCommonPayDto(McsCommonPayDto dbMcsCommonPayDto, McsCommonPayDto transAfterMcsCommonPayDto, 
            McsCommonPayDto transBeforeMcsCommonPayDto, McsCommonPayDto newDto)
        {
            bool result = false;
            // Collects one bracketed tag per differing field, used only in the debug log; for
            // example, a changed CAN and pay status give "[CAN][PAY_STAT_IND]", and no change
            // leaves it empty.
            string changedField = string.Empty;
            if (!StringUtil.isEqual(dbMcsCommonPayDto.Can, transAfterMcsCommonPayDto.Can))
            {
                result = true;
                changedField += "[CAN]";
            }
            newDto.Can = this.margeData(dbMcsCommonPayDto.Can, transAfterMcsCommonPayDto.Can, transBeforeMcsCommonPayDto.Can);

            if (!StringUtil.isEqual(dbMcsCommonPayDto.InvoiceNbr, transAfterMcsCommonPayDto.InvoiceNbr))
            {
                result = true;
                changedField += "[INVOICE_NBR]";
            }
            newDto.InvoiceNbr = this.margeData(dbMcsCommonPayDto.InvoiceNbr, transAfterMcsCommonPayDto.InvoiceNbr, transBeforeMcsCommonPayDto.InvoiceNbr);

            if (!StringUtil.isEqual(dbMcsCommonPayDto.SessionRefNbr, transAfterMcsCommonPayDto.SessionRefNbr))
            {
                result = true;
                changedField += "[SESSION_REF_NBR]";
            }
            newDto.SessionRefNbr = this.margeData(dbMcsCommonPayDto.SessionRefNbr, transAfterMcsCommonPayDto.SessionRefNbr, transBeforeMcsCommonPayDto.SessionRefNbr);

            if (!StringUtil.isEqual(dbMcsCommonPayDto.PayStatusInd, transAfterMcsCommonPayDto.PayStatusInd))
            {
                result = true;
                changedField += "[PAY_STAT_IND]";
            }
            newDto.PayStatusInd = this.margeData(dbMcsCommonPayDto.PayStatusInd, transAfterMcsCommonPayDto.PayStatusInd, transBeforeMcsCommonPayDto.PayStatusInd);

            // The timestamp, user, workstation and office fields are merged the same way but are
            // not compared, so a difference here alone still returns false.
            newDto.CreateTs = this.margeData(dbMcsCommonPayDto.CreateTs, transAfterMcsCommonPayDto.CreateTs, transBeforeMcsCommonPayDto.CreateTs);
            newDto.CreateUserid = this.margeData(dbMcsCommonPayDto.CreateUserid, transAfterMcsCommonPayDto.CreateUserid, transBeforeMcsCommonPayDto.CreateUserid);
            newDto.LastUpdTs = this.margeData(dbMcsCommonPayDto.LastUpdTs, transAfterMcsCommonPayDto.LastUpdTs, transBeforeMcsCommonPayDto.LastUpdTs);
            newDto.LastUpdUserid = this.margeData(dbMcsCommonPayDto.LastUpdUserid, transAfterMcsCommonPayDto.LastUpdUserid, transBeforeMcsCommonPayDto.LastUpdUserid);
            newDto.WorkstationId = this.margeData(dbMcsCommonPayDto.WorkstationId, transAfterMcsCommonPayDto.WorkstationId, transBeforeMcsCommonPayDto.WorkstationId);
            newDto.OfficeId = this.margeData(dbMcsCommonPayDto.OfficeId, transAfterMcsCommonPayDto.OfficeId, transBeforeMcsCommonPayDto.OfficeId);

            logger.debug("IrpTransLog.margeMcsCommonPayDto() : " + "Changed field in McsCommonPayDto :" + changedField);
            return result;
        }

    }
}
