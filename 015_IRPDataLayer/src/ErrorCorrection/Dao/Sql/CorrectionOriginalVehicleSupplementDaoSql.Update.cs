/*
 * Writes one corrected original vehicle supplement record from a CorrectionVehicleSupplementDto to
 * the database through the shared _daoImpl helper. The update method opens a connection, builds a
 * command from the SQL_UP_COR_ORI_VEH_SUP text, fills a fixed array of 131 parameters in a set
 * order from the DTO's values, attaches them and runs the statement as a non-query. Any failure
 * along that path is logged at fatal level with a serialized dump of the DTO, then rethrown
 * wrapped in a new Exception. The command and connection are released in a finally block whether
 * the update succeeds or fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
//Class Imports
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    public partial class CorrectionOriginalVehicleSupplementDaoSql : BasicDao, CorrectionOriginalVehicleSupplementDao
    {
        // *******************************************************************
        // Update the IRP Correction Original Vehicle Supplement Information
        // *******************************************************************
        public void update(CorrectionVehicleSupplementDto mcsIrCorOriVehSupDto)
        {
            // The entry message is logged before anything can fail, so the log shows the call
            // started even when the connection step throws.
            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.update()");
            // These locals are declared outside the try and set to null so the finally block can
            // see them and release only what was actually created; if getDatabaseConnection
            // throws, conn stays null and the finally block skips closing it.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            // Everything from opening the connection to executing the statement sits in this one
            // try, so a failure at any step, including reading a property of a null DTO, goes
            // through the same fatal log and wrap below.
            try
            {
                //
                // Create a new connection to the database
                //
                conn = _daoImpl.getDatabaseConnection();

                //
                // Create a new SqlDbCommand object that will be used to obtain the 
                // information from the Database.  Associate the sql string with
                // the SqlDbCommand.
                //
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UP_COR_ORI_VEH_SUP);

                //
                // Create Parameter array based on number of input data from CorrectionVehicleSupplementDto.
                //
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 131);

                //
                // Populate the SqlParameter array.
                //
                int x = 0;

                // Each call fills the array slot at the current x and then advances it, so the
                // order of these lines is the order of the parameters in the array. There are
                // exactly 131 calls, matching the size requested above. Adding a column means
                // adding a call, raising that count and changing the SQL text together. One call
                // too many throws IndexOutOfRangeException on parms[x++], which the catch reports.
                // One too few leaves the last slot as CreateIDbDataParameter made it when AddRange
                // attaches the array.
                _daoImpl.PopulateIDbDataParameter(parms[x++], "ADM_F", mcsIrCorOriVehSupDto.AdmF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "ADVALOREM_F", mcsIrCorOriVehSupDto.getAdmF());
                // The DTO's member names do not always follow the column names, so each pairing
                // has to be checked against this list rather than inferred. BACK_WEIGHT_Q, for
                // example, reads BackWgt, and BCK_FEE_PENALTY_DT reads BackRegExpCcYyMm.
                _daoImpl.PopulateIDbDataParameter(parms[x++], "BACK_MONTH_Q", mcsIrCorOriVehSupDto.BackMonthQ);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "BACK_WEIGHT_Q", mcsIrCorOriVehSupDto.BackWgt);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "BCK_FEE_PENALTY_DT", mcsIrCorOriVehSupDto.BackRegExpCcYyMm);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CAB_CARD_F", mcsIrCorOriVehSupDto.CabCardF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CAB_CARD_PRINT_F", mcsIrCorOriVehSupDto.CabCardPrintf);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CAB_CARD_RETURN_F", mcsIrCorOriVehSupDto.CabCardReturnF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CHRG_RPL_VEH_PER_IND", mcsIrCorOriVehSupDto.ChargeReplaceVehiclePermitF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "STKR_FEE_OVERRIDE_F", "");
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CHNG_OWNER_F", mcsIrCorOriVehSupDto.ChngOwnerF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CITATION_F", mcsIrCorOriVehSupDto.CitationF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_PLATE_NBR", mcsIrCorOriVehSupDto.CntyPlateNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_PLATE_TYPE", mcsIrCorOriVehSupDto.CntyPlateType);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_WGT", mcsIrCorOriVehSupDto.CntyWgt);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CALRARIO_F", mcsIrCorOriVehSupDto.CalrarioF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CALRARIO_TRL_F", mcsIrCorOriVehSupDto.CalrarioTrlF);
                // CREATE_TS, CREATE_USERID, LAST_UPD_TS and LAST_UPD_USERID are copied straight
                // from the DTO. This method stamps no time or user itself, so the caller must set
                // these values before calling update.
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CREATE_TS", mcsIrCorOriVehSupDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CREATE_USERID", mcsIrCorOriVehSupDto.CreateUserId);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CREDIT_MM_NBR", mcsIrCorOriVehSupDto.CreditMm);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "DEL_REASON_IND", mcsIrCorOriVehSupDto.DelReasonInd);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "DELETE_DT", mcsIrCorOriVehSupDto.DelDt);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "DISTINCTIVE_TAG_F", mcsIrCorOriVehSupDto.DistinctiveTagF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "EXISTING_PLATE_F", mcsIrCorOriVehSupDto.ExistingPlateF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "EXISTING_PLATE_NBR", mcsIrCorOriVehSupDto.ExistingPlateNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "FED_VEH_USE_TAX_F", mcsIrCorOriVehSupDto.FedVehUseTaxF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "FEE_COMP_IND", mcsIrCorOriVehSupDto.FeeCompInd);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "FOR_REPORTING", mcsIrCorOriVehSupDto.ForReporting);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "INV_ASSIGN_F", mcsIrCorOriVehSupDto.InvAssignf);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "LAST_UPD_TS", mcsIrCorOriVehSupDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "LAST_UPD_USERID", mcsIrCorOriVehSupDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "LATE_PEN_F", mcsIrCorOriVehSupDto.LatePenaltyFlag);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "LESSEE_CUSTOMER", mcsIrCorOriVehSupDto.LesseeCustNo);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "MCO_F", mcsIrCorOriVehSupDto.McoF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "MCS_COMMENT", mcsIrCorOriVehSupDto.Comments);
                // Most values are read through properties, but CHNG_SUP_EFF_DT_F and COR_UID come
                // from getter methods. Every value is read once here, at the moment its parameter
                // is filled, so later changes to the DTO do not reach this command.
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CHNG_SUP_EFF_DT_F", mcsIrCorOriVehSupDto.getChngSupEffDTF());
                _daoImpl.PopulateIDbDataParameter(parms[x++], "MFRM_PAY_ID", mcsIrCorOriVehSupDto.MfrmPayId);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "MFRM_UPDT_F", mcsIrCorOriVehSupDto.MfrmUpdtF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "MORE_DOC_F", mcsIrCorOriVehSupDto.MoreDocsF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "NEW_PLATE_F", mcsIrCorOriVehSupDto.NewPlateF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "NEW_STKR_F", mcsIrCorOriVehSupDto.NewStkrF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "NON_USE_F", mcsIrCorOriVehSupDto.NonUseF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "OFFICE_ID", mcsIrCorOriVehSupDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "OLD_MFRM_PAY_ID", mcsIrCorOriVehSupDto.OldMfrmPayId);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "OTHER_DOC_F", mcsIrCorOriVehSupDto.OtherDocF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "OTHER_STATE_EXP_DT", mcsIrCorOriVehSupDto.OtherStateExpDate);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "OTHER_STATE_PLATE_NBR", mcsIrCorOriVehSupDto.OtherStatePlateNo);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "OVERRIDE_F", mcsIrCorOriVehSupDto.OverrideF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "PERSONALIZED_F", mcsIrCorOriVehSupDto.PersonalizedF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "PLATE_RETURN_F", mcsIrCorOriVehSupDto.PlateReturnedF);
                // REG_EXP_CCYYMM, the TFR_FROM_FL_CCYY and TFR_FROM_FL_MM pair, and the later
                // FL_EXP_CCYY and FL_EXP_MM pair are passed on exactly as the DTO holds them. No
                // conversion or range check happens here, so any format the table requires must
                // already be applied by the caller.
                _daoImpl.PopulateIDbDataParameter(parms[x++], "REG_EXP_CCYYMM", mcsIrCorOriVehSupDto.RegExpCcYyMm);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "REG_ID", mcsIrCorOriVehSupDto.RegId);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "REG_MONTH_Q", mcsIrCorOriVehSupDto.RegMonthQ);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "SAFE_F", mcsIrCorOriVehSupDto.SafeF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "SALES_TAX_F", mcsIrCorOriVehSupDto.SalesTaxF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "SEQ_NBR", mcsIrCorOriVehSupDto.SeqNo);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "SHORT_TERM_LEASE_F", mcsIrCorOriVehSupDto.ShortTermLeageFlag);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "SRVC_TRANS_ID", mcsIrCorOriVehSupDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "SRVC_TYPE_IND", mcsIrCorOriVehSupDto.SrvcTypeInd);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TFR_180_DAY_F", mcsIrCorOriVehSupDto.Tfr180DayF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TFR_FROM_AC_NBR", mcsIrCorOriVehSupDto.TfrFrmAcNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TFR_FROM_FL_CCYY", mcsIrCorOriVehSupDto.TfrFrmFleetCcYy);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TFR_FROM_FL_MM", mcsIrCorOriVehSupDto.TfrFrmFleetMm);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TFR_FROM_FL_NBR", mcsIrCorOriVehSupDto.TfrFrmFleetNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TFR_FROM_SUP_NBR", mcsIrCorOriVehSupDto.TfrFrmSupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TFR_PLATE_CCYY", mcsIrCorOriVehSupDto.TfrPlateCcYy);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TFR_PLATE_NBR", mcsIrCorOriVehSupDto.TfrPlateNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TFR_PLATE_TYPE", mcsIrCorOriVehSupDto.TfrPlateType);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TITLE_F", mcsIrCorOriVehSupDto.TitleF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TMP_AUTH_DAYS_NBR", mcsIrCorOriVehSupDto.TmpAuthDaysNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TMP_AUTH_F", mcsIrCorOriVehSupDto.TmpAuthF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TRL_FEE_INV_DT", mcsIrCorOriVehSupDto.TrlFeeInvDate);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "RALROREL_SPECIAL_TRK_IND", mcsIrCorOriVehSupDto.RalrorelSpecialTrkInd);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "VEH_SRVC_TS", mcsIrCorOriVehSupDto.VehicleSrvcTs);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "VEH_SUP_EFF_DT", mcsIrCorOriVehSupDto.VehSupEffDt);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "VEH_USED_F", mcsIrCorOriVehSupDto.VehUsedF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "WAIVE_F", "");
                _daoImpl.PopulateIDbDataParameter(parms[x++], "WGT_INCRS_F", mcsIrCorOriVehSupDto.WgtIncrsF);
                // ACCOUNT_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_NBR, SUP_NBR and VEH_ID are filled like
                // every other value in this list. How the SQL text uses each of them decides which
                // row is changed.
                _daoImpl.PopulateIDbDataParameter(parms[x++], "ACCOUNT_NBR", mcsIrCorOriVehSupDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "FL_EXP_CCYY", mcsIrCorOriVehSupDto.FltExpYr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "FL_EXP_MM", mcsIrCorOriVehSupDto.FltExpM);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "FL_NBR", mcsIrCorOriVehSupDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "SUP_NBR", mcsIrCorOriVehSupDto.SuppNo);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "VEH_ID", mcsIrCorOriVehSupDto.VehID);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HVUT_TYPE", mcsIrCorOriVehSupDto.HVUTTyp);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "PLATE_FEE_OVERRIDE_F", mcsIrCorOriVehSupDto.PltFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CAB_CARD_FEE_OVERRIDE_F", mcsIrCorOriVehSupDto.CabCardFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "STKR_ASSIGN_F", mcsIrCorOriVehSupDto.StkrAssignF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TEMP_AUTH_FEE_OVERRIDE_F", mcsIrCorOriVehSupDto.TearFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_USE_TAX_EXEMPTION_F", mcsIrCorOriVehSupDto.CntyUseTaxExempt);
                // The amount columns, such as TAX_ADJ_AMT, CNTY_CREDIT_CON_AMT, CNTY_CREDIT_AMT
                // and the CNTY_STATE amounts, are forwarded unchanged. No totals are worked out in
                // this method, so any amounts that must agree have to be made consistent before
                // update is called.
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TAX_ADJ_AMT", mcsIrCorOriVehSupDto.TaxAdjAmount);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_CREDIT_CON_AMT", mcsIrCorOriVehSupDto.CountyCreditConsumedAmt);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "REFUND_IND", mcsIrCorOriVehSupDto.RefundInd);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "PLATE_RETURN_DT", mcsIrCorOriVehSupDto.PlateReturnDate);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "LIEN_HOLDER", mcsIrCorOriVehSupDto.LienHolder);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "WORKSTATION_ID", mcsIrCorOriVehSupDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_CREDIT_AMT", mcsIrCorOriVehSupDto.CNTYCreditAmt);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HORSE_POWER", mcsIrCorOriVehSupDto.HorsePower);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "LUGGAGE_F", mcsIrCorOriVehSupDto.LuggageF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "VIN_OVERRIDE_F", mcsIrCorOriVehSupDto.VINOverrideF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "LEASE_TYPE", mcsIrCorOriVehSupDto.LEASEType);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_PLATE_EXP_DT", mcsIrCorOriVehSupDto.CntyPlateExpDT);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_STATE_CREDIT_AMT", mcsIrCorOriVehSupDto.CntyStateCreditAmt);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_STATE_CREDIT_CON_AMT", mcsIrCorOriVehSupDto.CntyStateCreditConAmt);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_STATE_AMT", mcsIrCorOriVehSupDto.CntyStateAmt);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CNTY_FEE", mcsIrCorOriVehSupDto.CntyFee);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CALRARIO_SPTRUCK_F", mcsIrCorOriVehSupDto.CalrarioSptruckF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "PURCH_DT_WITHIN_SUP_EFF_MMYY", mcsIrCorOriVehSupDto.ChangePurchaseDateF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "BASE_JUR_CREDIT_WAIVE_F", mcsIrCorOriVehSupDto.BaseJurCreditWaiveF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "MLG", mcsIrCorOriVehSupDto.Mileage);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "MLG_TYPE_IND", mcsIrCorOriVehSupDto.MileageType);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "COUNTY_CD", mcsIrCorOriVehSupDto.CountyCode);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HIGHWAY_DIST_CD", mcsIrCorOriVehSupDto.HighwayDistCode);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "OPERATION_TYPE_CD", mcsIrCorOriVehSupDto.OperationTypeCode);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "REMANUFACTURE_F", mcsIrCorOriVehSupDto.Remanufacture);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "ACTUAL_MLG_VERIFIED_F", mcsIrCorOriVehSupDto.ActualDistanceVerified);
                // COR_UID is taken from the DTO's getCorUid method. It sits in the middle of the
                // list, so moving or removing lines around it shifts the array position of every
                // later parameter.
                _daoImpl.PopulateIDbDataParameter(parms[x++], "COR_UID", mcsIrCorOriVehSupDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(parms[x++], "MCS150_F", mcsIrCorOriVehSupDto.Mcs150F);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "PVT_DEALER_F", mcsIrCorOriVehSupDto.PrivateDealerF);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "DEALER_NAME", mcsIrCorOriVehSupDto.DealerName);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "DEALER_PLATE_STATE", mcsIrCorOriVehSupDto.DealerPlateState);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "PURCH_LOC", mcsIrCorOriVehSupDto.PurchLoc);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HST_SALES_TYPE_IND", mcsIrCorOriVehSupDto.HstSalesTypeInd);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HST_NBR", mcsIrCorOriVehSupDto.HstNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HST_SELL_DEALER_NBR", mcsIrCorOriVehSupDto.HstSellDealerNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HST_SELL_DEALER_OVR_NBR", mcsIrCorOriVehSupDto.HstSellDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HST_BUYER_DEALER_NBR", mcsIrCorOriVehSupDto.HstBuyerDealerNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HST_BUYER_DEALER_OVR_NBR", mcsIrCorOriVehSupDto.HstBuyerDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "HST_EXEMPTION_CD", mcsIrCorOriVehSupDto.HstExemptionCd);
                _daoImpl.PopulateIDbDataParameter(parms[x++], "TAXABLE_M", mcsIrCorOriVehSupDto.TaxableM);
                // This is the 131st and last call, so x is 131 when the loop of assignments ends
                // and every slot of the array has been filled once.
                _daoImpl.PopulateIDbDataParameter(parms[x++], "CHRG_RPL_VEH_STKR_IND", mcsIrCorOriVehSupDto.ChargeReplaceValueStickerF);

                // The parameters are attached only after the whole array is filled, so an
                // exception while reading any DTO value leaves the command without parameters, and
                // the statement below never runs.
                _daoImpl.AddRange(cmd, parms);

                //
                // Execute the SQL Now.
                //
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                //
                // Display the error in the development environment.
                //
                logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.update() -Data[" + SerializationUtil.InvokeMethods(mcsIrCorOriVehSupDto)
                                 + "] Exception @ " + e);
                // The original exception is kept as the inner exception, and its message is
                // appended after a fixed prefix, so callers get both the method name and the
                // provider's text. Because this rethrows, the exit debug message below is only
                // logged when the update succeeds. The number of rows changed, returned by
                // ExecuteNonQuery, is not examined, so an update that matches no row returns
                // without error.
                throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.update() @ " + e.Message, e);
            }
            //
            // Clean up and close the connection in the Finally section.
            //
            finally
            {
                // The finally block runs after both success and the rethrow. Each object is
                // released only when it was created, and the command is disposed before the
                // connection that owns it is closed.
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            // This message is reached only when ExecuteNonQuery returned, because every exception
            // path above ends in a throw.
            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.update()");
        }
    }

}
