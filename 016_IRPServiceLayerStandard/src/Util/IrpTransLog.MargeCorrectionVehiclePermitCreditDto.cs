/*
 * Merges three snapshots of a vehicle permit credit record (the current database copy, the
 * transaction's after image and its before image) into a caller-supplied target object, field by
 * field through margeData. For eight identifying fields it first compares the database value with
 * the after value using StringUtil.isEqual, and any mismatch raises the flag that the method
 * returns. The remaining fields are merged without any comparison, so they never change the
 * result. The target object is filled in place, and the only value handed back is the flag.
 */
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System.Data.SqlClient;
using static Utility.Standard.Util.Constants;
using System.Linq.Expressions;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// シリアルチェック
        /// </summary>
        private bool margeCorrectionVehiclePermitCreditDto(
  CorrectionVehiclePermitCreditDto dbCorVehiclePermitCreditDto,
  CorrectionVehiclePermitCreditDto transAfterCorVehiclePermitCreditDto,
  CorrectionVehiclePermitCreditDto transBeforeCorVehiclePermitCreditDto,
  CorrectionVehiclePermitCreditDto newDto)
        {

            // Result flag: it starts false and turns true as soon as any one of the compared
            // fields differs between the database copy and the after image. Later matches never
            // reset it, so a single mismatch decides the return value.
            bool updFlg = false;
            // Collects the names of mismatched fields in bracketed form, in check order. For
            // example, if only AccountNo and VehID differ it ends as "[AccountNo][VehID]", and if
            // nothing differs it stays empty.
            string updColumnsName = "";

            //A serial check
            if (!StringUtil.isEqual(dbCorVehiclePermitCreditDto.AccountNo, transAfterCorVehiclePermitCreditDto.AccountNo))
            {
                updFlg = true;
                updColumnsName += "[AccountNo]";

            }
            // The merge runs whether or not the field matched, so every listed field of newDto is
            // assigned on every call. margeData always receives the database, after and before
            // values in that order.
            newDto.AccountNo = margeData(dbCorVehiclePermitCreditDto.AccountNo,
                transAfterCorVehiclePermitCreditDto.AccountNo,
                transBeforeCorVehiclePermitCreditDto.AccountNo);

            //A serial check
            if (!StringUtil.isEqual(dbCorVehiclePermitCreditDto.FleetNo, transAfterCorVehiclePermitCreditDto.FleetNo))
            {
                updFlg = true;
                updColumnsName += "[FleetNo]";

            }
            newDto.FleetNo = margeData(dbCorVehiclePermitCreditDto.FleetNo,
                transAfterCorVehiclePermitCreditDto.FleetNo,
                transBeforeCorVehiclePermitCreditDto.FleetNo);

            //A serial check
            if (!StringUtil.isEqual(dbCorVehiclePermitCreditDto.FltExpYr, transAfterCorVehiclePermitCreditDto.FltExpYr))
            {
                updFlg = true;
                updColumnsName += "[FltExpYr]";

            }
            newDto.FltExpYr = margeData(dbCorVehiclePermitCreditDto.FltExpYr,
                transAfterCorVehiclePermitCreditDto.FltExpYr,
                transBeforeCorVehiclePermitCreditDto.FltExpYr);

            //A serial check
            if (!StringUtil.isEqual(dbCorVehiclePermitCreditDto.FltExpM, transAfterCorVehiclePermitCreditDto.FltExpM))
            {
                updFlg = true;
                updColumnsName += "[FltExpM]";

            }
            newDto.FltExpM = margeData(dbCorVehiclePermitCreditDto.FltExpM,
                transAfterCorVehiclePermitCreditDto.FltExpM,
                transBeforeCorVehiclePermitCreditDto.FltExpM);

            //A serial check
            if (!StringUtil.isEqual(dbCorVehiclePermitCreditDto.SuppNo, transAfterCorVehiclePermitCreditDto.SuppNo))
            {
                updFlg = true;
                updColumnsName += "[SuppNo]";

            }
            newDto.SuppNo = margeData(dbCorVehiclePermitCreditDto.SuppNo,
                transAfterCorVehiclePermitCreditDto.SuppNo,
                transBeforeCorVehiclePermitCreditDto.SuppNo);

            //A serial check
            if (!StringUtil.isEqual(dbCorVehiclePermitCreditDto.VehID, transAfterCorVehiclePermitCreditDto.VehID))
            {
                updFlg = true;
                updColumnsName += "[VehID]";

            }
            newDto.VehID = margeData(dbCorVehiclePermitCreditDto.VehID,
                transAfterCorVehiclePermitCreditDto.VehID,
                transBeforeCorVehiclePermitCreditDto.VehID);

            //A serial check
            if (!StringUtil.isEqual(dbCorVehiclePermitCreditDto.PermitNo, transAfterCorVehiclePermitCreditDto.PermitNo))
            {
                updFlg = true;
                updColumnsName += "[PermitNo]";

            }
            newDto.PermitNo = margeData(dbCorVehiclePermitCreditDto.PermitNo,
                transAfterCorVehiclePermitCreditDto.PermitNo,
                transBeforeCorVehiclePermitCreditDto.PermitNo);

            //A serial check
            if (!StringUtil.isEqual(dbCorVehiclePermitCreditDto.getCorUid(), transAfterCorVehiclePermitCreditDto.getCorUid()))
            {
                updFlg = true;
                // The recorded name for this field is the getter call text itself, unlike the
                // plain property names recorded for the fields above.
                updColumnsName += "[getCorUid()]";

            }
            // CorUid is read and written through get and set methods rather than a property, but
            // it follows the same compare-then-merge pattern as the fields before it.
            newDto.setCorUid(margeData(dbCorVehiclePermitCreditDto.getCorUid(),
                transAfterCorVehiclePermitCreditDto.getCorUid(),
                transBeforeCorVehiclePermitCreditDto.getCorUid()));

            // From here on the fields are only merged, with no comparison, so a difference in
            // RegID, the amounts, the issue date, the audit columns or OfficeId leaves the flag
            // untouched.
            newDto.RegID = margeData(dbCorVehiclePermitCreditDto.RegID,
                transAfterCorVehiclePermitCreditDto.RegID,
                transBeforeCorVehiclePermitCreditDto.RegID);

            newDto.ActualCreditPermitAmount = margeData(dbCorVehiclePermitCreditDto.ActualCreditPermitAmount,
                transAfterCorVehiclePermitCreditDto.ActualCreditPermitAmount,
                transBeforeCorVehiclePermitCreditDto.ActualCreditPermitAmount);

            newDto.CreditPermitAmount = margeData(dbCorVehiclePermitCreditDto.CreditPermitAmount,
                transAfterCorVehiclePermitCreditDto.CreditPermitAmount,
                transBeforeCorVehiclePermitCreditDto.CreditPermitAmount);

            newDto.PermitIssueDate = margeData(dbCorVehiclePermitCreditDto.PermitIssueDate,
                transAfterCorVehiclePermitCreditDto.PermitIssueDate,
                transBeforeCorVehiclePermitCreditDto.PermitIssueDate);

            newDto.WorkStationId = margeData(dbCorVehiclePermitCreditDto.WorkStationId,
                transAfterCorVehiclePermitCreditDto.WorkStationId,
                transBeforeCorVehiclePermitCreditDto.WorkStationId);

            // Audit timestamps and user ids go through the same margeData call as the business
            // fields; nothing here sets them to the current time or user.
            newDto.createTs = margeData(dbCorVehiclePermitCreditDto.createTs,
                transAfterCorVehiclePermitCreditDto.createTs,
                transBeforeCorVehiclePermitCreditDto.createTs);

            newDto.CreateUserId = margeData(dbCorVehiclePermitCreditDto.CreateUserId,
                transAfterCorVehiclePermitCreditDto.CreateUserId,
                transBeforeCorVehiclePermitCreditDto.CreateUserId);

            newDto.lastUpdTs = margeData(dbCorVehiclePermitCreditDto.lastUpdTs,
                transAfterCorVehiclePermitCreditDto.lastUpdTs,
                transBeforeCorVehiclePermitCreditDto.lastUpdTs);

            newDto.LastUpdUserId = margeData(dbCorVehiclePermitCreditDto.LastUpdUserId,
                transAfterCorVehiclePermitCreditDto.LastUpdUserId,
                transBeforeCorVehiclePermitCreditDto.LastUpdUserId);

            newDto.OfficeId = margeData(dbCorVehiclePermitCreditDto.OfficeId,
                transAfterCorVehiclePermitCreditDto.OfficeId,
                transBeforeCorVehiclePermitCreditDto.OfficeId);

            // True means at least one of the eight compared fields differed between the database
            // copy and the after image. False means all eight matched, even if unchecked fields
            // differ.
            return updFlg;

        }
    }
}
