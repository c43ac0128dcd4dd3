/*
 * Rebuilds records from logged transactions one field at a time. For each field it compares the
 * current value with the value the transaction wrote (its after image). When they differ, the
 * current value is kept; otherwise the value from before the transaction is restored. The two DTO
 * methods apply that rule to every field of a queue notification or a web processing record and
 * write the results into a caller-supplied new object; all four objects are dereferenced, so none
 * may be null. The margeData overloads compare exactly, except for DateTime, while the mergeData
 * overloads ignore letter case in strings and round doubles and decimals to two places.
 */
using System;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenDataLayer.Dao;
using GenServiceLayer.Util;

namespace PermitServiceLayer.Util
{
    public partial class PermitTransLog : TransLog
    {

        /// <summary>
        /// Static, so one value of each program identifier is shared by every PermitTransLog
        /// instance.
        /// </summary>
        public static String INVOICE_PROGRAM_ID = "INV";
        public static String CONDITIONS_PROGRAM_ID = "COND";

        /// <summary>
        /// Set once, at type initialization, to the local clock time of that moment, and shared by
        /// all instances.
        /// </summary>
        static DateTime lastLogServiceTs = DateTime.Now;

        /// <summary>
        /// Each field is merged on its own, so newDto can end up mixing current values for some
        /// fields with before-transaction values for others.
        /// </summary>
        private bool margeWorkQueueNotificationDto(ODQueueNotificationDto dbPermitDto , ODQueueNotificationDto transAfterPermitDto, ODQueueNotificationDto transBeforePermitDto, ODQueueNotificationDto newDto)
        {

            bool isDiff = false;
            newDto.AlertNotificationRec = margeData(dbPermitDto.AlertNotificationRec, transAfterPermitDto.AlertNotificationRec, transBeforePermitDto.AlertNotificationRec);
            newDto.CreateTS = margeData(dbPermitDto.CreateTS, transAfterPermitDto.CreateTS, transBeforePermitDto.CreateTS);
            newDto.CreateUserId = margeData(dbPermitDto.CreateUserId, transAfterPermitDto.CreateUserId, transBeforePermitDto.CreateUserId);
            newDto.EmailID = margeData(dbPermitDto.EmailID, transAfterPermitDto.EmailID, transBeforePermitDto.EmailID);
            newDto.LastUpdTs = margeData(dbPermitDto.LastUpdTs, transAfterPermitDto.LastUpdTs, transBeforePermitDto.LastUpdTs);
            newDto.LastUpdUserId = margeData(dbPermitDto.LastUpdUserId, transAfterPermitDto.LastUpdUserId, transBeforePermitDto.LastUpdUserId);
            newDto.NotificationDate = margeData(dbPermitDto.NotificationDate, transAfterPermitDto.NotificationDate, transBeforePermitDto.NotificationDate);
            newDto.NotificationId = margeData(dbPermitDto.NotificationId, transAfterPermitDto.NotificationId, transBeforePermitDto.NotificationId);
            newDto.NotificationType = margeData(dbPermitDto.NotificationType, transAfterPermitDto.NotificationType, transBeforePermitDto.NotificationType);
            newDto.OfficeId = margeData(dbPermitDto.OfficeId, transAfterPermitDto.OfficeId, transBeforePermitDto.OfficeId);
            newDto.QueueId = margeData(dbPermitDto.QueueId, transAfterPermitDto.QueueId, transBeforePermitDto.QueueId);
            newDto.UserId = margeData(dbPermitDto.UserId, transAfterPermitDto.UserId, transBeforePermitDto.UserId);
            newDto.UserName = margeData(dbPermitDto.UserName, transAfterPermitDto.UserName, transBeforePermitDto.UserName);
            newDto.WorkStationId = margeData(dbPermitDto.WorkStationId, transAfterPermitDto.WorkStationId, transBeforePermitDto.WorkStationId);
            return isDiff;

        }

        private bool margeWebProcessDto(PermitWebProcessDto webProcessingDto, PermitWebProcessDto transAfterWebProcessingDto, PermitWebProcessDto transBeforeWebProcessDto, PermitWebProcessDto newDto)
        {

            bool isDiff = false;
            // Key fields go through getter and setter methods while the rest use properties; both
            // take the same three-way rule.
            newDto.setAccountNbr(margeData(webProcessingDto.getAccountNbr(), transAfterWebProcessingDto.getAccountNbr(), transBeforeWebProcessDto.getAccountNbr()));
            newDto.setPermitCd(margeData(webProcessingDto.getPermitCd(), transAfterWebProcessingDto.getPermitCd(), transBeforeWebProcessDto.getPermitCd()));
            newDto.setPermitCcyy(margeData(webProcessingDto.getPermitCcyy(), transAfterWebProcessingDto.getPermitCcyy(), transBeforeWebProcessDto.getPermitCcyy()));
            newDto.setSeqNbr(margeData(webProcessingDto.getSeqNbr(), transAfterWebProcessingDto.getSeqNbr(), transBeforeWebProcessDto.getSeqNbr()));
            newDto.setSupNbr(margeData(webProcessingDto.getSupNbr(), transAfterWebProcessingDto.getSupNbr(), transBeforeWebProcessDto.getSupNbr()));
            newDto.WebUserid = margeData(webProcessingDto.WebUserid, transAfterWebProcessingDto.WebUserid, transBeforeWebProcessDto.WebUserid);
            newDto.CreateTs = margeData(webProcessingDto.CreateTs, transAfterWebProcessingDto.CreateTs, transBeforeWebProcessDto.CreateTs);
            newDto.SubmittedDt = margeData(webProcessingDto.SubmittedDt, transAfterWebProcessingDto.SubmittedDt, transBeforeWebProcessDto.SubmittedDt);
            newDto.StatusInd = margeData(webProcessingDto.StatusInd, transAfterWebProcessingDto.StatusInd, transBeforeWebProcessDto.StatusInd);
            newDto.Imagefile = margeData(webProcessingDto.Imagefile, transAfterWebProcessingDto.Imagefile, transBeforeWebProcessDto.Imagefile);
            newDto.LastUpdTs = margeData(webProcessingDto.LastUpdTs, transAfterWebProcessingDto.LastUpdTs, transBeforeWebProcessDto.LastUpdTs);
            newDto.LastUpdUserid = margeData(webProcessingDto.LastUpdUserid, transAfterWebProcessingDto.LastUpdUserid, transBeforeWebProcessDto.LastUpdUserid);
            newDto.OfficeId = margeData(webProcessingDto.OfficeId, transAfterWebProcessingDto.OfficeId, transBeforeWebProcessDto.OfficeId);
            newDto.PermitMm = margeData(webProcessingDto.PermitMm, transAfterWebProcessingDto.PermitMm, transBeforeWebProcessDto.PermitMm);
            newDto.UID1 = margeData(webProcessingDto.UID1, transAfterWebProcessingDto.UID1, transBeforeWebProcessDto.UID1);
            newDto.SuppTypeInd = margeData(webProcessingDto.SuppTypeInd, transAfterWebProcessingDto.SuppTypeInd, transBeforeWebProcessDto.SuppTypeInd);
            newDto.PriorityInd = margeData(webProcessingDto.PriorityInd, transAfterWebProcessingDto.PriorityInd, transBeforeWebProcessDto.PriorityInd);
            newDto.SrvcLocation = margeData(webProcessingDto.SrvcLocation, transAfterWebProcessingDto.SrvcLocation, transBeforeWebProcessDto.SrvcLocation);
            newDto.ApplicationNbr = margeData(webProcessingDto.ApplicationNbr, transAfterWebProcessingDto.ApplicationNbr, transBeforeWebProcessDto.ApplicationNbr);

            return isDiff;

        }

        /// <summary>
        /// Worked example: current 7, after 5, before 3 returns 7 because the value changed since
        /// the transaction; current 5, after 5, before 3 returns 3.
        /// </summary>
        private int margeData(int currStr, int tranStrAf, int transStrBe)
        {
            if (currStr != tranStrAf)
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }
        private Int16 margeData(Int16 currStr, Int16 tranStrAf, Int16 transStrBe)
        {
            if (currStr != tranStrAf)
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }
        private float margeData(float currStr, float tranStrAf, float transStrBe)
        {
            if (currStr != tranStrAf)
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }

        private Double margeData(Double currStr, Double tranStrAf, Double transStrBe)
        {
            if (currStr != tranStrAf)
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }
        private decimal margeData(decimal currStr, decimal tranStrAf, decimal transStrBe)
        {
            if (currStr != tranStrAf)
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }
        private Int64 margeData(Int64 currStr, Int64 tranStrAf, Int64 transStrBe)
        {
            if (currStr != tranStrAf)
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }
        /// <summary>
        /// Equality here is decided by StringUtil.isEqual, so null and case handling follow that
        /// helper and not the mergeData string rule further down.
        /// </summary>
        private string margeData(String currStr, String tranStrAf, String transStrBe)
        {
            if (!(StringUtil.isEqual(currStr, tranStrAf)))
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }
        private Boolean margeData(Boolean currStr, Boolean tranStrAf, Boolean transStrBe)
        {
            if (currStr != tranStrAf)
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }
        private TimeSpan margeData(TimeSpan currStr, TimeSpan tranStrAf, TimeSpan transStrBe)
        {
            if (currStr != tranStrAf)
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }
        /// <summary>
        /// A current value of DateTime.MinValue is treated as empty. If the after image is set, the
        /// empty current value is returned; if both are empty, the before value is returned;
        /// otherwise the values are compared to the second.
        /// </summary>
        private DateTime margeData(DateTime currStr, DateTime tranStrAf, DateTime transStrBe)
        {
            if (currStr == DateTime.MinValue && tranStrAf != DateTime.MinValue)
            {
                return currStr;
            }
            else if (currStr == DateTime.MinValue && tranStrAf == DateTime.MinValue)
            {
                return transStrBe;
            }
            else if ((currStr.Date != tranStrAf.Date) || (currStr.Hour != tranStrAf.Hour) || (currStr.Minute != tranStrAf.Minute) || (currStr.Second != tranStrAf.Second))
            {
                return currStr;
            }
            else
            {
                return transStrBe;
            }
        }
        private int mergeData(int currStr, int tranStrAf, int transStrBe)
        {
            if (currStr != tranStrAf) return currStr;
            else return transStrBe;
        }
        /// <summary>
        /// Nullable comparison: two nulls count as equal and return the before value, while null
        /// against 5 counts as different and returns null.
        /// </summary>
        private int? mergeData(int? currStr, int? tranStrAf, int? transStrBe)
        {
            if (currStr != tranStrAf) return currStr;
            else return transStrBe;
        }
        private Int16 mergeData(Int16 currStr, Int16 transStrAf, Int16 transStrBe)
        {
            if (currStr != transStrAf) return currStr;
            else return transStrBe;
        }

        private float mergeData(float currStr, float transStrAf, float transStrBe)
        {
            if (currStr != transStrAf) return currStr;
            else return transStrBe;
        }

        private Double mergeData(Double currStr, Double transStrAf, Double transStrBe)
        {
            // Both values are rounded to two places before comparing, so 12.004 and 12.001 both
            // become 12.00 and the before value is returned.
            if (Math.Round(currStr, 2) != Math.Round(transStrAf, 2)) return currStr;
            else return transStrBe;
        }
        private decimal mergeData(decimal currStr, decimal transStrAf, decimal transStrBe)
        {
            // Math.Round with no mode rounds midpoints to even, so 2.345 becomes 2.34 and 2.355
            // becomes 2.36 before the comparison.
            if (Math.Round(currStr, 2) != Math.Round(transStrAf, 2)) return currStr;
            else return transStrBe;
        }
        private Int64 mergeData(Int64 currStr, Int64 transStrAf, Int64 transStrBe)
        {
            if (currStr != transStrAf) return currStr;
            else return transStrBe;
        }
        private DateTime mergeData(DateTime currStr, DateTime transStrAf, DateTime transStrBe)
        {
            // Both sides use the same format pattern, so the comparison is to the whole second.
            // There is no MinValue branch here: two MinValue dates simply compare equal and return
            // the before value.
            if (currStr.ToString("yyyy/MM/dd HH:mm:ss") != transStrAf.ToString("yyyy/MM/dd HH:mm:ss")) return currStr;
            else return transStrBe;
        }
        private string mergeData(String currStr, String transStrAf, String transStrBe)
        {
            // Case is ignored only when both strings are present, so "abc" against "ABC" returns
            // the before value. ToUpper uses the current culture.
            if (currStr != null && transStrAf != null)
            {
                if (currStr.ToUpper() != transStrAf.ToUpper()) return currStr;
                else return transStrBe;
            }
            else
            {
                // With a null on either side, the operator compares by value, so null equals only
                // null; null against an empty string counts as different and returns the current
                // value.
                if (currStr != transStrAf) return currStr;
                else return transStrBe;
            }

        }
    }

}
