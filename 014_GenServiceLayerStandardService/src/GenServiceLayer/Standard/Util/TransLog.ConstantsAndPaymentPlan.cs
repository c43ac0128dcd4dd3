/*
 * Holds the TransLog string codes for transaction types, program indicators, table actions and row
 * image types, and backs out one logged change to a payment plan row. backOutMcsPaymentPlan fills
 * a DTO from a log entry's row image text, loads the current row by its six key fields, and
 * branches on the entry's action letter and image letter. For an insert after-image it may delete
 * the row. For an update after-image it takes the next entry in tlogDtos as the before-image and
 * writes back a row built by mergeMcsPaymentPlanDto. Each write happens only when the key fields
 * of the current row match the image, and each acted-on entry is passed to updateTransLog.
 */
using System;

using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

using GenDataLayer.Standard.Dao;

namespace GenServiceLayer.Standard.Util
{
    public partial class TransLog
    {
        /// <summary>
        /// Static, so one value is shared by every TransLog instance; it is set from the local
        /// clock when the type is initialized.
        /// </summary>
        private static DateTime lastLogServiceTs = DateTime.Now;

        /// <summary>
        /// Define transaction type for the Payments 
        /// </summary>
        public static String MICRO_PAYMENT_PROCESS = "PAY";

        /// <summary>
        /// Define jurisdiction program indicator 
        /// </summary>
        public static String JUR_PROGRAM_IND = "FJUR";
        public static String INVOICE_PROGRAM_IND = "INV";

        /// <summary>
        /// Define transaction type for the Tax invoice and Credit 
        /// </summary>
        public static String MICRO_TAX_INVOICE_PROCESS = "ITX";

        /// <summary>
        /// Define transaction type for the TaxReturn Payments 
        /// </summary>
        public static String MICRO_TAX_RETURN_PAYMENT_PROCESS = "TXPY";


        /// <summary>
        /// Unlike the const values below, these static fields can be reassigned at run time, and a
        /// change is seen by every user of TransLog; BLANK is a single space, not an empty string.
        /// </summary>
        public static String MILEAGE = "MIL";

        public static String VEHICLE = "IVEH";
        public static String BLANK = " ";
        public static String SPECIAL_PERMIT = "SPMT";

        /// <summary>
        /// Table action and row image values passed to insertTransLog; the same letters as
        /// Action and ImageType below.
        /// </summary>
        public const string INSERT = Action.Insert;
        public const string UPDATE = Action.Update;
        public const string DELETE = Action.Delete;
        public const string BEFORE = ImageType.Before;
        public const string AFTER = ImageType.After;
        /// <summary>
        /// DT_BEOFRE and DataOriginCodeB resolve to the same letter as BEFORE, and DT_AFTER and
        /// DataOriginCodeA to the same as AFTER, so comparisons against any of these names behave
        /// alike.
        /// </summary>
        public const string DT_BEOFRE = ImageType.Before;
        public const string DT_AFTER = ImageType.After;
        public const string DataOriginCodeB = ImageType.Before;
        public const string DataOriginCodeA = ImageType.After;

        /// <summary>
        /// Constant values for Table Action
        /// </summary>
        public static class Action
        {
            /// <summary>
            /// backOutMcsPaymentPlan matches these letters as the char literals 'I', 'U' and 'D' on
            /// the first character of the action indicator, so changing a value here also means
            /// changing that switch.
            /// </summary>
            public const string Insert = "I";
            public const string Update = "U";
            public const string Delete = "D";
        }

        /// <summary>
        /// Constant values for Image Type
        /// </summary>
        public static class ImageType
        {
            /// <summary>
            /// backOutMcsPaymentPlan compares the first character of the image indicator with the
            /// literals 'A' and 'B', so these values must stay in step with it.
            /// </summary>
            public const string Before = "B";
            public const string After = "A";
        }

        /// <summary>
        /// Back out McsPayplan activity
        /// </summary>
        /// <param name="irpContext">User SessionContext</param>
        protected int backOutMcsPaymentPlan(SessionContext irpContext, TransLogDto transLogDto, ref Int32 locTransLogCounter)
        {
            char tableActionInd;
            McsPaymentPlanDto imageMcsPaymentPlanDto = new McsPaymentPlanDto();
            // Replaced by the database read below; the image DTO gives the key for that read.
            McsPaymentPlanDto dbMcsPaymentPlanDto = new McsPaymentPlanDto();

            // 0 means handled or nothing to do, and 1 means an update could not be applied because
            // key fields differ; errors are thrown, not returned.
            int retStatus = 0;
            this.logger.debug("Entering TransLog.backOutMcsPaymentPlan()");
            try
            {
                // setObject fills the DTO from the logged row image text, and that image supplies
                // all six key values used for the lookup.
                imageMcsPaymentPlanDto.setObject(transLogDto.getRowImageText());

                // The current row is read by the image's key and later compared with, and merged
                // against, the logged images.
                dbMcsPaymentPlanDto = this._McsPaymentPlanDao.getMcsPaymentPlanDto(imageMcsPaymentPlanDto.AccountNbr,
                                                                            imageMcsPaymentPlanDto.FlExpCcyy,
                                                                            imageMcsPaymentPlanDto.FlExpMm,
                                              imageMcsPaymentPlanDto.FlNbr,
                                                                            imageMcsPaymentPlanDto.PlanNo,
                                                                            imageMcsPaymentPlanDto.SupNbr);


                // Only the first character is used, so an empty indicator string throws here and
                // is rethrown wrapped by the catch below.
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {
                    // Backing out an insert acts only on its after-image entry; an insert entry
                    // with any other image letter falls through to break untouched.
                    case 'I':


                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            //Call the merge method
                            Boolean isMerged;
                            McsPaymentPlanDto updatedMcsPaymentPlanDto = new McsPaymentPlanDto();
                            // A fresh empty DTO stands in for the before-image because an insert
                            // has no prior row; only the returned key-mismatch flag is used, and
                            // the merged DTO is not written.
                            isMerged = mergeMcsPaymentPlanDto(dbMcsPaymentPlanDto,
                                                             imageMcsPaymentPlanDto,
                                                             new McsPaymentPlanDto(),
                                                             updatedMcsPaymentPlanDto);
                            // The row is deleted only when all six key fields of the current row
                            // equal the after-image; otherwise both the row and the log entry are
                            // left as they are.
                            if (!isMerged)
                            {
                                this._McsPaymentPlanDao.deleteMcsPaymentPlanDto(imageMcsPaymentPlanDto.AccountNbr,
                                                                        imageMcsPaymentPlanDto.FlExpCcyy,
                                                                        imageMcsPaymentPlanDto.FlExpMm,
                                                  imageMcsPaymentPlanDto.FlNbr,
                                                                        imageMcsPaymentPlanDto.PlanNo,
                                                                        imageMcsPaymentPlanDto.SupNbr);
                                this._TransLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                     transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            Boolean locIsUpdated = false;
                            // The entry right after an update after-image is read as its
                            // before-image; the pre-increment moves the ref counter too, e.g. a
                            // counter of 4 reads tlogDtos[5] and returns 5 to the caller.
                            TransLogDto nTLogDto = tlogDtos[++locTransLogCounter];
                            McsPaymentPlanDto beforeImage = new McsPaymentPlanDto();
                            beforeImage.setObject(nTLogDto.getRowImageText());


                            McsPaymentPlanDto updatedMcsPaymentPlanDto = new McsPaymentPlanDto();
                            // Each field of updatedMcsPaymentPlanDto comes from mergeData over the
                            // current, after and before values; the flag is true when any key
                            // field of the current row differs from the after-image.
                            Boolean isMerged = mergeMcsPaymentPlanDto(dbMcsPaymentPlanDto,
                                                                     imageMcsPaymentPlanDto,
                                                                     beforeImage,
                                                                     updatedMcsPaymentPlanDto);
                            // These audit fields are set after the merge, so the merged LastUpdTs
                            // and LastUpdUserid are replaced by the current time and the session
                            // user.
                            updatedMcsPaymentPlanDto.setLastUpdTs(DateTime.Now);
                            updatedMcsPaymentPlanDto.setLastUpdUserid(irpContext.getUserId());
                            if (!isMerged)
                            {
                                // Writes the merged row, then calls updateTransLog for both the
                                // after-image entry and its paired before-image entry.
                                this._McsPaymentPlanDao.updateMcsPaymentPlanDto(updatedMcsPaymentPlanDto);
                                this._TransLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                     transLogDto.getTransLogUid(), irpContext.getUserId());
                                this._TransLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                   nTLogDto.getTransLogUid(), irpContext.getUserId());

                                locIsUpdated = true;
                            }
                            else
                            {
                                if (!locIsUpdated)
                                {
                                    // Status 1 reports a key mismatch: no row was written and
                                    // neither log entry was passed to updateTransLog.
                                    retStatus = 1;
                                }

                            }
                        }
                        break;
                    case 'D':
                        // Backing out a delete writes no row here; it only calls updateTransLog
                        // for the before-image entry, and after-image entries are skipped.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            this._TransLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                                transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }



            }
            catch (Exception ex)
            {
                // Logs the full exception text, then rethrows it wrapped, keeping the original as
                // the inner exception.
                logger.fatal("Error While backOutMcsPaymentPlan Back Out:" + ex.ToString());
                retStatus = 4;
                throw new Exception("Exception in TransLog.backOutMcsPaymentPlan() :" + ex.Message, ex);
            }
            this.logger.debug("Exiting TransLog.backOutMcsPaymentPlan()");
            return retStatus;
        }



        /// <summary>
        /// This method will merge the data DB TransLog and TransLog
        /// </summary>
        /// <param name="dbmcsPaymentPlanDto">dbTrans object</param>
        /// <param name="tlmcsPaymentPlanDto">tlTrans object</param>
        /// <param name="bfmcsPaymentPlanDto">beforeDto</param>
        /// <param name="newDto">updated object</param>
        /// <returns></returns>
        private Boolean mergeMcsPaymentPlanDto(McsPaymentPlanDto dbmcsPaymentPlanDto, McsPaymentPlanDto tlmcsPaymentPlanDto, McsPaymentPlanDto bfmcsPaymentPlanDto, McsPaymentPlanDto newDto)
        {
            Boolean isChangeOnPrimColFound = false;
            // Gathers one bracketed getter name per differing key field, e.g.
            // "[getFlNbr][getPlanNo]" when only those two differ.
            string primaryColChange = "";

            #region Check colomn changes on primary column

            // Key fields are compared between the current row and the after-image only; the
            // before-image plays no part in this check.
            if (!StringUtil.isEqual(dbmcsPaymentPlanDto.getAccountNbr(), tlmcsPaymentPlanDto.getAccountNbr()))
            {
                isChangeOnPrimColFound = true;
                primaryColChange = primaryColChange + "[getAccountNbr]";
            }
            if (!StringUtil.isEqual(dbmcsPaymentPlanDto.getFlNbr(), tlmcsPaymentPlanDto.getFlNbr()))
            {
                isChangeOnPrimColFound = true;
                primaryColChange = primaryColChange + "[getFlNbr]";
            }
            if (!StringUtil.isEqual(dbmcsPaymentPlanDto.getFlExpCcyy(), tlmcsPaymentPlanDto.getFlExpCcyy()))
            {
                isChangeOnPrimColFound = true;
                primaryColChange = primaryColChange + "[getFlExpCcyy]";
            }
            if (!StringUtil.isEqual(dbmcsPaymentPlanDto.getFlExpMm(), tlmcsPaymentPlanDto.getFlExpMm()))
            {
                isChangeOnPrimColFound = true;
                primaryColChange = primaryColChange + "[getFlExpMm]";
            }
            if (!StringUtil.isEqual(dbmcsPaymentPlanDto.getSupNbr(), tlmcsPaymentPlanDto.getSupNbr()))
            {
                isChangeOnPrimColFound = true;
                primaryColChange = primaryColChange + "[getSupNbr]";
            }
            if (!StringUtil.isEqual(dbmcsPaymentPlanDto.getPlanNo(), tlmcsPaymentPlanDto.getPlanNo()))
            {
                isChangeOnPrimColFound = true;
                primaryColChange = primaryColChange + "[getPlanNo]";
            }

            #endregion Check colomn changes on primary column

            // Every field, keys included, is set from mergeData with the current row's value
            // first, the after-image value second and the before-image value third, filling newDto
            // in place.
            newDto.setAccountNbr(mergeData(dbmcsPaymentPlanDto.getAccountNbr(), tlmcsPaymentPlanDto.getAccountNbr(), bfmcsPaymentPlanDto.getAccountNbr())); //primary key
            newDto.setFlNbr(mergeData(dbmcsPaymentPlanDto.getFlNbr(), tlmcsPaymentPlanDto.getFlNbr(), bfmcsPaymentPlanDto.getFlNbr())); //primary key
            newDto.setFlExpCcyy(mergeData(dbmcsPaymentPlanDto.getFlExpCcyy(), tlmcsPaymentPlanDto.getFlExpCcyy(), bfmcsPaymentPlanDto.getFlExpCcyy())); //primary key
            newDto.setFlExpMm(mergeData(dbmcsPaymentPlanDto.getFlExpMm(), tlmcsPaymentPlanDto.getFlExpMm(), bfmcsPaymentPlanDto.getFlExpMm())); //primary key
            newDto.setSupNbr(mergeData(dbmcsPaymentPlanDto.getSupNbr(), tlmcsPaymentPlanDto.getSupNbr(), bfmcsPaymentPlanDto.getSupNbr())); //primary key
            newDto.setPlanNo(mergeData(dbmcsPaymentPlanDto.getPlanNo(), tlmcsPaymentPlanDto.getPlanNo(), bfmcsPaymentPlanDto.getPlanNo())); //primary key
            
            // Fields exposed as properties and those behind getter and setter pairs go through the
            // same three-way mergeData call.
            newDto.PayDueDate= mergeData(dbmcsPaymentPlanDto.PayDueDate, tlmcsPaymentPlanDto.PayDueDate, bfmcsPaymentPlanDto.PayDueDate);
            newDto.setPayRecieptDt(mergeData(dbmcsPaymentPlanDto.getPayRecieptDt(), tlmcsPaymentPlanDto.getPayRecieptDt(), bfmcsPaymentPlanDto.getPayRecieptDt()));
            newDto.setPayDate(mergeData(dbmcsPaymentPlanDto.getPayDate(), tlmcsPaymentPlanDto.getPayDate(), bfmcsPaymentPlanDto.getPayDate()));
            newDto.setBaseJurRegFeeM(mergeData(dbmcsPaymentPlanDto.getBaseJurRegFeeM(), tlmcsPaymentPlanDto.getBaseJurRegFeeM(), bfmcsPaymentPlanDto.getBaseJurRegFeeM()));
            newDto.setPayPlanStatus(mergeData(dbmcsPaymentPlanDto.getPayPlanStatus(), tlmcsPaymentPlanDto.getPayPlanStatus(), bfmcsPaymentPlanDto.getPayPlanStatus()));
            newDto.setSrvcTransId(mergeData(dbmcsPaymentPlanDto.getSrvcTransId(), tlmcsPaymentPlanDto.getSrvcTransId(), bfmcsPaymentPlanDto.getSrvcTransId()));
            newDto.setInvoiceNbr(mergeData(dbmcsPaymentPlanDto.getInvoiceNbr(), tlmcsPaymentPlanDto.getInvoiceNbr(), bfmcsPaymentPlanDto.getInvoiceNbr()));
            newDto.setSessionNbr(mergeData(dbmcsPaymentPlanDto.getSessionNbr(), tlmcsPaymentPlanDto.getSessionNbr(), bfmcsPaymentPlanDto.getSessionNbr()));
            newDto.setFinancialTrans(mergeData(dbmcsPaymentPlanDto.getFinancialTrans(), tlmcsPaymentPlanDto.getFinancialTrans(), bfmcsPaymentPlanDto.getFinancialTrans()));
            newDto.setAmountDue(mergeData(dbmcsPaymentPlanDto.getAmountDue(), tlmcsPaymentPlanDto.getAmountDue(), bfmcsPaymentPlanDto.getAmountDue()));
            newDto.ReinstantementFeeM = mergeData(dbmcsPaymentPlanDto.ReinstantementFeeM, tlmcsPaymentPlanDto.ReinstantementFeeM, bfmcsPaymentPlanDto.ReinstantementFeeM);
            newDto.PenaltyOneFeeM= mergeData(dbmcsPaymentPlanDto.PenaltyOneFeeM, tlmcsPaymentPlanDto.PenaltyOneFeeM, bfmcsPaymentPlanDto.PenaltyOneFeeM);
            newDto.PenaltyTwoFeeM= mergeData(dbmcsPaymentPlanDto.PenaltyTwoFeeM, tlmcsPaymentPlanDto.PenaltyTwoFeeM, bfmcsPaymentPlanDto.PenaltyTwoFeeM);
            newDto.LastPenlatyCalcDate= mergeData(dbmcsPaymentPlanDto.LastPenlatyCalcDate, tlmcsPaymentPlanDto.LastPenlatyCalcDate, bfmcsPaymentPlanDto.LastPenlatyCalcDate);
            newDto.setDistributionDate(mergeData(dbmcsPaymentPlanDto.getDistributionDate(), tlmcsPaymentPlanDto.getDistributionDate(), bfmcsPaymentPlanDto.getDistributionDate()));
            newDto.CreditM = mergeData(dbmcsPaymentPlanDto.CreditM, tlmcsPaymentPlanDto.CreditM, bfmcsPaymentPlanDto.CreditM);
            newDto.setAmtPaid(mergeData(dbmcsPaymentPlanDto.getAmtPaid(), tlmcsPaymentPlanDto.getAmtPaid(), bfmcsPaymentPlanDto.getAmtPaid()));
            newDto.setCreateUserid(mergeData(dbmcsPaymentPlanDto.getCreateUserid(), tlmcsPaymentPlanDto.getCreateUserid(), bfmcsPaymentPlanDto.getCreateUserid()));
            // Create and last-update audit fields are merged like the rest; on the update path
            // backOutMcsPaymentPlan then overwrites LastUpdTs and LastUpdUserid.
            newDto.setCreateTs(mergeData(dbmcsPaymentPlanDto.getCreateTs(), tlmcsPaymentPlanDto.getCreateTs(), bfmcsPaymentPlanDto.getCreateTs()));
            newDto.setLastUpdUserid(mergeData(dbmcsPaymentPlanDto.getLastUpdUserid(), tlmcsPaymentPlanDto.getLastUpdUserid(), bfmcsPaymentPlanDto.getLastUpdUserid()));
            newDto.setLastUpdTs(mergeData(dbmcsPaymentPlanDto.getLastUpdTs(), tlmcsPaymentPlanDto.getLastUpdTs(), bfmcsPaymentPlanDto.getLastUpdTs()));
            newDto.WorkStationId = mergeData(dbmcsPaymentPlanDto.WorkStationId, tlmcsPaymentPlanDto.WorkStationId, bfmcsPaymentPlanDto.WorkStationId);
            newDto.setOfficeId(mergeData(dbmcsPaymentPlanDto.getOfficeId(), tlmcsPaymentPlanDto.getOfficeId(), bfmcsPaymentPlanDto.getOfficeId()));

            // True means at least one of the six key fields differs; backOutMcsPaymentPlan then
            // skips the delete or update.
            return isChangeOnPrimColFound;
        }
    }
}
