/*
 * Binds a registration record's fields to a command as named parameters, and runs the registration
 * reads and the delete that go through the _daoImpl helper. Each public method follows the same
 * path: it opens a connection, builds a command from a SQL constant, creates a parameter array,
 * fills each slot by name, attaches the array with AddRange, executes, and turns each row into a
 * DTO through rsToDto. Connection, reader and command are released in a finally block whether the
 * call succeeds or fails. Most methods put their inputs in a dictionary that is serialized into
 * the fatal log when a call fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class RegistrantDaoSql : BasicDao, RegistrantDao
    {

        //This method set the statement parameter with various values 
        private void setStatement(string methodName, IDbCommand pStmt, RegistrantDto registrantDto)
        {
            // Parameters are bound only when methodName is null; any other value leaves the
            // command with no parameters at all.
            if (methodName == null)
            {
                // Ninety-five slots are allocated, and count walks through them in order, so each
                // new field needs a larger allocation or the next dbDataParam[count++] runs past
                // the end of the array.
                IDbDataParameter[] dbDataParam = _daoImpl.CreateIDbDataParameter(pStmt, 95);
                // The ninety-five calls below fill slots 0 through 94 in turn and leave count at
                // 95 when the array is exactly full, so the number of Populate calls and the
                // allocated size must stay equal.
                int count = 0;
                // REG_ID_IN takes slot 0, and each later value's slot is set only by where its
                // line sits, so moving a line changes its slot but not the name it is bound with.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "REG_ID_IN", registrantDto.getRegId()); // PRIMARY KEY
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "VEH_ID_IN", registrantDto.getVehId());
                // Fleet expiry year and month are bound as two separate parameters rather than one
                // combined value.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "FL_EXP_CCYY_IN", registrantDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "FL_EXP_MM_IN", registrantDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PLATE_TYPE_IN", registrantDto.getPlateType());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PLATE_CCYY_IN", registrantDto.getPlateCcYy());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "REG_STATUS_CD_IN", registrantDto.getRegSttsCd());

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "CC_PERMANENT_F_IN", registrantDto.getCcPermnentF());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "STKR_CCYY_IN", registrantDto.getStkrCcYy());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "GROSS_WGT_IN", registrantDto.getGrossWgtQ());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LEGAL_WGT_IN", registrantDto.getLegalWgtQ());
                // Apart from the fields given a string.Empty fallback further down, whatever the
                // DTO holds, null included, is handed straight to PopulateIDbDataParameter.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "OWNER_NAME_IN", registrantDto.getOwnerName());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TITLE_JUR_IN", registrantDto.getTitleJur());

                // From here values come from properties as well as getter methods; either form is
                // read at the moment of binding, so the DTO must be fully populated before
                // setStatement is called.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PURCH_M_USD_IN", registrantDto.PurchaseMUsd);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "FACTORY_M_IN", registrantDto.getFactoryPrice());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TIN_IN", registrantDto.getTin());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TIN_TYPE_IN", registrantDto.getTaxIdType());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "ACCOUNT_NBR_IN", registrantDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "FL_NBR_IN", registrantDto.getFleetNo());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "SUP_NBR_IN", registrantDto.getSupNo());

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "UNIT_NBR_IN", registrantDto.getUnitNo());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PLATE_NBR_IN", registrantDto.getPlateNbr());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "STKR_NBR_IN", registrantDto.getStkrNbr());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TMP_AUTH_NBR_IN", registrantDto.getTmpAuthNbr());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "WGT_GROUP_NBR_IN", registrantDto.getWgtGrpNo());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TITLE_NBR_IN", registrantDto.getTitleNo());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "USDOT_NBR_IN", registrantDto.getUsdotNo());

                // Dates are passed exactly as the DTO returns them, and no formatting or
                // conversion takes place in this method.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "REG_ISSUE_DT_IN", registrantDto.getRegIssDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "REG_EFF_DT_IN", registrantDto.getRegEffDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TMP_AUTH_ISSUE_DT_IN", registrantDto.getTmpAuthIssDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TMP_AUTH_EFF_DT_IN", registrantDto.getTmpAuthEffDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TMP_AUTH_EXP_DT_IN", registrantDto.getTmpAuthExpDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PURCH_DT_IN", registrantDto.getPurDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "FIRST_OPERATED_DT_IN", registrantDto.getFirstOperatedDt());

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "OUT_OF_STATE_DT_IN", registrantDto.getOutOfStateDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "DEALER_DT_IN", registrantDto.getDealerDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LEASE_DT_IN", registrantDto.getLeaseDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "CAB_CARD_ISSUE_DT_IN", registrantDto.getCabCardIssDt());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "SHIPMENT_DT_IN", registrantDto.getShipmentDt());
                // The update timestamp and user id are taken from the DTO rather than generated
                // here, so the caller has to set both before binding.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LAST_UPD_TS_IN", registrantDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LAST_UPD_USERID_IN", registrantDto.getLastUpdUserId());

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TRL_LST_FEE_CCYY_IN", registrantDto.getTrlLstFeeCcYy());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "INS_COMPANY_NAME_IN", registrantDto.getInsuranceComName());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "INS_POLICY_NBR_IN", registrantDto.getInsurancePolicyNo());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "NAIC_NO_IN", registrantDto.getNaicNbr());
                // A null MCSIP level is sent as an empty string rather than null; the same
                // substitution is made for the other "== null ? string.Empty" fields below.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "MCSIP_LEVEL_IN", registrantDto.getMcsipLevel() == null ? string.Empty : registrantDto.getMcsipLevel());
                // From this line on the parameter names lack the _IN suffix used above, and each
                // name is passed exactly as written, with nothing added by this method.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "RG03_ERROR_CODE", registrantDto.getRG03ErrorCode());
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LESSOR_CVOR", registrantDto.LessorCvor);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PERMIT_ISSUE_DT", registrantDto.PermitIssueDt);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "STICKER_ISSUE_DT", registrantDto.StickerIssueDt);
                // PURCH_M_CAD and PURCH_M_USD_IN read two separate DTO properties, so no currency
                // conversion happens here.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PURCH_M_CAD", registrantDto.PurchaseMCad);
                // Here and on the other LEGACY_ lines the parameter name differs from the DTO
                // member it reads, and the pairing written on each line is the only mapping
                // between them.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LEGACY_PLATE_STATUS", registrantDto.GratisPlateStatus);
                // GROSS_WGT_KGS reads its own property rather than getGrossWgtQ, so no conversion
                // between kilograms and the weight bound to GROSS_WGT_IN takes place here.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "GROSS_WGT_KGS", registrantDto.GrossWgtKgs);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "CAB_CARD_NBR", registrantDto.CabCardNbr);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "OFFICE_ID", registrantDto.OfficeId);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "IFTA_ACCT_NBR", registrantDto.IftaAcctNbr);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "INS_EXP_DT", registrantDto.InsuranceExpiryDate);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "OVERWEIGHT_F", registrantDto.OverWeightideF);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TRANSFERABLE_REG_F", registrantDto.TransferableRegF);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TITLE_DOC_TYPE", registrantDto.TitleDocType);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "BATCH_NBR", registrantDto.BatchNbr);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "TRANSACTION_TIME", registrantDto.TransactionTime);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LEGACY_TITLE_IND", registrantDto.GATitleInd);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "OWNER_CUST_NBR", registrantDto.OwnCustNbr);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "COMP_OWN_IND", registrantDto.CmpOwnInd);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "REG_STATUS_DT", registrantDto.RegStsDt);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "RESTRICTED_PLATE_TYPE", registrantDto.RestrictedPlateType);

                //Added fields for Gratis2Phoenix transactions history.

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "WORKSTATION_ID", registrantDto.WorkstationId);
                // The three LEGACY_ ids and indicator that follow are copied straight from their
                // DTO properties, with no fallback for null.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LEGACY_SRVC_TRANS_ID", registrantDto.GratisSrvcTransId);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LEGACY_OWNER_CUST_ID", registrantDto.GratisOwnerCustId);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LEGACY_RGSTRNT_IND", registrantDto.GratisRgstrntInd);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "VEH_VERIFIED_DATE", registrantDto.VehicleVerificationDate);
                // CVIEW_CHECK_DT passes as it stands, while CVIEW_ERROR on the next binding is cut
                // to a length limit.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "CVIEW_CHECK_DT", registrantDto.CviewCheckDt);
                // A CviewError longer than 1000 characters is stored as its first 1000 characters,
                // while one of exactly 1000 passes whole. For example, 1500 characters become 1000
                // and 1000 stay 1000.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "CVIEW_ERROR", registrantDto.CviewError == null ? null
                    : registrantDto.CviewError.Length > 1000 ? registrantDto.CviewError.Substring(0, 1000) : registrantDto.CviewError);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "SPL_PMT_F", registrantDto.SpecialPMTF);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "OWNER_PHONE", registrantDto.OwnerPhoneNbr);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "MSRP_M", registrantDto.MsrpM);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PORT_LOCATION", registrantDto.PortLocation);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "BADGE_NBR", registrantDto.BadgeNumber);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PLATE_SUB_TYPE", registrantDto.PlateSubType);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "VICN_NBR", registrantDto.VICNNbr == null ? string.Empty : registrantDto.VICNNbr);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "SSC_NBR", registrantDto.SSCNbr == null ? string.Empty : registrantDto.SSCNbr);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "MV1", registrantDto.MV1 == null ? string.Empty : registrantDto.MV1);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "MV2", registrantDto.MV2 == null ? string.Empty : registrantDto.MV2);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "SSC_DT", registrantDto.SSCDt);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "OWNER_DBA_NAME", registrantDto.OperatingAs == null ? string.Empty : registrantDto.OperatingAs);
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "MV_ISSUE_DT", registrantDto.MVIssueDt);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "LCS_PLATE_STATUS", registrantDto.LcsPlateStatus == null ? string.Empty : registrantDto.LcsPlateStatus);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "STKR_TYPE", registrantDto.getStkrType() == null ? string.Empty : registrantDto.getStkrType());

                // OWNER_RIN gets no empty-string fallback while its neighbours STKR_TYPE and
                // PROPERTY_TAX_OWNER do, so a null here is passed as null.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "OWNER_RIN", registrantDto.OwnerRin);

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PROPERTY_TAX_OWNER", registrantDto.getPropertyTaxOwn() == null ? string.Empty : registrantDto.getPropertyTaxOwn());
                // PROPERTY_TAX_TIN is likewise passed without a fallback, even though the owner
                // field just above has one.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PROPERTY_TAX_TIN", registrantDto.getPropertyTaxTIN());
                // GROSS_WGT_LBS reads the same getGrossWgtQ value already bound to GROSS_WGT_IN,
                // so the two parameters always carry the same weight.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "GROSS_WGT_LBS", registrantDto.getGrossWgtQ());

                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PMCVI", registrantDto.PMCVI == null ? string.Empty : registrantDto.PMCVI);
                // PMCVI_DT fills slot 94, the last one, which brings count to 95.
                _daoImpl.PopulateIDbDataParameter(dbDataParam[count++], "PMCVI_DT", registrantDto.PMCVIDt);

                // Every slot must be filled before this point, because the whole array is attached
                // to the command in one call.
                _daoImpl.AddRange(pStmt, dbDataParam);
            }

        }//setstmt


        /// <summary>
        /// This Method fetches the registration details based on regIds array.
        /// </summary>
        /// <returns>RegistrantDto[]</returns>
        public RegistrantDto[] fetchRegistrantDetailsArray(Int32[] regIds)
        {
            logger.debug("Entering RegistrantDaoSql.fetchRegistrantDetailsArray()");
            // Results go into a list because the number of ids that find a row is known only after
            // each one has been tried.
            List<RegistrantDto> list = new List<RegistrantDto>();
            // All three handles start as null so the finally block can tell which were created; a
            // failure before the connection opens leaves all three null.
            IDbConnection conObj = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // A null regIds array throws here, outside the try, so the failure is neither logged
            // nor wrapped.
            int len = regIds.Length;

            Dictionary<string, object> data = new Dictionary<string, object>();
            // The id list is used only for the failure log. Ids 5 and 7 are logged as "5,7," with
            // a trailing comma.
            StringBuilder regs = new StringBuilder();
            // An empty regIds array leaves regs empty and runs no query, yet a connection and
            // command are still created and released, and an empty array is returned.
            foreach (var x in regIds)
            {
                regs.Append(x.ToString());
                regs.Append(",");
            }
            data.Add("regIds", regs);

            try
            {
                // One connection and one command serve every id in the loop, rather than one per
                // id.
                conObj = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conObj, VEHICLE_REG_DETAIL);
                // A single slot is created once, outside the loop, and filled again with each id.
                IDbDataParameter[] dataArray = _daoImpl.CreateIDbDataParameter(stmt, 1);
                // The statement runs once per id, reusing the single parameter slot for each one.
                for (int i = 0; i < len; i++)
                {
                    // Each pass writes the current id into the same parameter object before it is
                    // attached to the command again.
                    _daoImpl.PopulateIDbDataParameter(dataArray[0], "REG_ID_IN", regIds[i]);
                    _daoImpl.AddRange(stmt, dataArray);

                    // A new reader is opened for each id on the shared connection, which is why it
                    // is closed inside the loop before the next execution.
                    rs = stmt.ExecuteReader();
                    // Only the first row for each id is kept, and ids with no row are skipped. The
                    // result can therefore be shorter than regIds, and positions do not line up
                    // with the input.
                    if (rs.Read())
                    {
                        RegistrantDto regDto = rsToDto(rs);
                        list.Add(regDto);
                    }
                    // Closing here frees the reader for the next id, and the finally block also
                    // covers the last reader when the loop ends or fails.
                    if (rs != null) rs.Close();
                    // AddRange appends to the command, so the parameters are cleared after each id
                    // to stop REG_ID_IN from being added twice on the next pass.
                    stmt.Parameters.Clear();
                }
            }
            catch (Exception se)
            {
                // The fatal log records the joined id list together with the full exception text.
                logger.fatal("Exception in  RegistrantDaoSql.fetchRegistrantDetailsArray() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + se);
                // Every failure is rethrown as a plain Exception with the original as its inner
                // exception, and the other methods below do the same.
                throw new Exception("Exception @ RegistrantDaoSql.fetchRegistrantDetailsArray() @ " + se.Message, se);
            }
            finally
            {
                // Cleanup runs on both success and failure, and each handle is touched only if it
                // was created.
                if (conObj != null) conObj.Close();
                if (rs != null) { rs.Close(); }
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.fetchRegistrantDetailsArray()");
            // Ids that find a row appear in input order, and repeated ids repeat their DTO. For
            // example, [5, 9, 5] with no row for 9 returns two DTOs, both for id 5.
            return list.ToArray();
        }//End of fetchRegistrantDetailsArray(Int32[] regIds)

        //get active registration by other flags
        public RegistrantDto[] getActiveRegDetailsMultiple(int accountNo, short fleetNo,
                                                           short fleetExpCcYy, short fleetExpMm, String nbr, char flag)
        {
            logger.debug("Entering RegistrantDaoSql.getActiveRegDetailsMultiple()");
            IDbConnection conObj = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<RegistrantDto> list = new List<RegistrantDto>();

            // All six inputs are recorded, so both the failure log and the exit log below can show
            // them.
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("fleetNo", fleetNo);
            data.Add("fleetExpCcYy", fleetExpCcYy);
            data.Add("fleetExpMm", fleetExpMm);
            data.Add("nbr", nbr);
            data.Add("flag", flag);

            try
            {
                // Only 'U', 'V' and 'T' select a statement: unit number, VIN and plate
                // respectively. Any other flag leaves both conObj and stmt null.
                if (flag == 'U')
                {
                    // The connection is opened only inside a recognised flag branch, so it is
                    // always created together with its command.
                    conObj = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conObj, SQL_FETCH_REG_DETAILS_ACTIVE_U_MULTIPLE);
                }
                else if (flag == 'V')
                {
                    conObj = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conObj, SQL_FETCH_REG_DETAILS_ACTIVE_V_MULTIPLE);
                }
                else if (flag == 'T')
                {
                    conObj = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conObj, SQL_FETCH_REG_DETAILS_ACTIVE_T_MULTIPLE);
                }

                // The first four slots are the same for every flag, and only the name bound in the
                // fifth slot changes with the flag.
                IDbDataParameter[] dataArray = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dataArray[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataArray[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dataArray[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataArray[3], "FL_EXP_MM_IN", fleetExpMm);
                if (flag == 'U')
                {
                    // Trim is called on nbr, so a null nbr throws inside the try and is logged and
                    // wrapped like a database failure.
                    _daoImpl.PopulateIDbDataParameter(dataArray[4], "UNIT_NBR_IN", nbr.Trim());
                }
                else if (flag == 'V')
                {
                    _daoImpl.PopulateIDbDataParameter(dataArray[4], "VIN_ID_IN", nbr.Trim());
                }
                else if (flag == 'T')
                {
                    _daoImpl.PopulateIDbDataParameter(dataArray[4], "PLATE_NBR_IN", nbr.Trim());
                }


                // The array is attached only after all five slots are filled, since AddRange adds
                // the whole array in one call.
                _daoImpl.AddRange(stmt, dataArray);
                rs = stmt.ExecuteReader();
                // All matching rows are returned, and an empty array means none matched.
                while (rs.Read())
                {
                    list.Add(rsToDto(rs));
                }
            }
            catch (Exception se)
            {
                // This log passes the exception object as a separate argument as well as putting
                // its message in the text.
                logger.fatal("Exception occured in RegistrantDaoSql.getActiveRegDetailsMultiple()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]@" + se.Message, se);
                throw new Exception("Exception @ RegistrantDaoSql.getActiveRegDetailsMultiple()@" + se.Message, se);
            }
            finally
            {
                if (conObj != null) conObj.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            // On success the inputs are serialized again, so every call that returns normally
            // writes them to the debug log.
            logger.debug("Exiting RegistrantDaoSql.getActiveRegDetailsMultiple()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]");
            return list.ToArray();
        }


        public RegistrantDto getRegDetailsForAXVinRenewal(int accountNo, short fleetNo,
                                                          short fleetExpCcYy, short fleetExpMm, String nbr, char flag)
        {
            logger.debug("Entering RegistrantDaoSql.getRegDetailsForAXVinRenewal()");
            IDbConnection conObj = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            RegistrantDto regDto = null;

            // The fleet expiry year is logged under the key "fleetExpYear", not under the
            // parameter's own name.
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("fleetNo", fleetNo);
            data.Add("fleetExpYear", fleetExpCcYy);
            data.Add("fleetExpMm", fleetExpMm);
            data.Add("nbr", nbr);
            data.Add("flag", flag);

            try
            {
                // This method accepts the same flags as getActiveRegDetailsMultiple and adds 'P',
                // which binds TITLE_NBR_IN, and 'S', which binds PHX_VEH_ID_IN.
                if (flag == 'U')
                {
                    // Each of the five flags selects its own SQL constant, and the connection is
                    // opened only in the branch that matches.
                    conObj = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conObj, SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_U);
                }
                else if (flag == 'V')
                {
                    conObj = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conObj, SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_V);
                }
                else if (flag == 'T')
                {
                    conObj = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conObj, SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_T);
                }
                else if (flag == 'P')
                {
                    conObj = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conObj, SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_P);
                }
                else if (flag == 'S')
                {
                    conObj = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conObj, SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_S);
                }
                // The slot layout matches getActiveRegDetailsMultiple: four fixed account and
                // fleet values, then the flag-dependent number in slot 4.
                IDbDataParameter[] dataArray = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dataArray[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataArray[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dataArray[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataArray[3], "FL_EXP_MM_IN", fleetExpMm);
                if (flag == 'U')
                {
                    // As in the other method, a null nbr throws inside the try when Trim is called
                    // and is logged and wrapped like a database failure.
                    _daoImpl.PopulateIDbDataParameter(dataArray[4], "UNIT_NBR_IN", nbr.Trim());
                }
                else if (flag == 'V')
                {
                    _daoImpl.PopulateIDbDataParameter(dataArray[4], "VIN_ID_IN", nbr.Trim());
                }
                else if (flag == 'T')
                {
                    _daoImpl.PopulateIDbDataParameter(dataArray[4], "PLATE_NBR_IN", nbr.Trim());
                }
                else if (flag == 'P')
                {
                    _daoImpl.PopulateIDbDataParameter(dataArray[4], "TITLE_NBR_IN", nbr.Trim());
                }
                else if (flag == 'S')
                {
                    _daoImpl.PopulateIDbDataParameter(dataArray[4], "PHX_VEH_ID_IN", nbr.Trim());
                }

                _daoImpl.AddRange(stmt, dataArray);
                // The reader is opened only after all five parameters are attached.
                rs = stmt.ExecuteReader();
                // Only the first matching row is read, and null is returned when nothing matches.
                if (rs.Read())
                {
                    // Any further matching rows are left unread and are discarded when the reader
                    // is closed in the finally block.
                    regDto = rsToDto(rs);
                }
            }
            catch (Exception se)
            {
                // This log line carries only se.Message after the data, not the exception object
                // or its stack text.
                logger.fatal("Exception occured in RegistrantDaoSql.getRegDetailsForAXVinRenewal()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + se.Message);
                throw new Exception("Exception @ RegistrantDaoSql.getRegDetailsForAXVinRenewal() @ " + se.Message, se);
            }
            finally
            {
                if (conObj != null) conObj.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getRegDetailsForAXVinRenewal()");
            // Callers must handle null, which is what comes back when no row matches.
            return regDto;
        }


        /// <summary>
        /// The delete binds both the registration id and the account number, so the pair must match
        /// together. No reader is ever opened, so rs stays null.
        /// </summary>
        public void removeRegistrantDetail(int regId, int accountNo)
        {
            logger.debug("Entering RegistrantDaoSql.removeRegistrantDetail()");
            IDbConnection conObj = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            // Both keys are recorded so a failed delete logs which pair it was given.
            var data = new Dictionary<string, object>();
            data.Add("regId", regId);
            data.Add("accountNo", accountNo);

            try
            {

                // Each call opens its own connection, and no transaction is begun in this method.
                conObj = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conObj, SQL_DEL_REG_DETAILS_ACCOUNT_NBR);
                // Two slots are created, filled in the order REG_ID_IN then ACCOUNT_NBR_IN.
                IDbDataParameter[] dataArray = _daoImpl.CreateIDbDataParameter(stmt, 2);
                _daoImpl.PopulateIDbDataParameter(dataArray[0], "REG_ID_IN", regId);
                _daoImpl.PopulateIDbDataParameter(dataArray[1], "ACCOUNT_NBR_IN", accountNo);

                _daoImpl.AddRange(stmt, dataArray);
                // The number of affected rows is ignored, so a delete that matches nothing returns
                // without any error.
                stmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                logger.fatal("Exception in  RegistrantDaoSql.removeRegistrantDetail() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + se);
                throw new Exception("Exception @ RegistrantDaoSql.removeRegistrantDetail() @ " + se.Message, se);
            }
            finally
            {
                // The command is disposed and the connection closed even when the delete throws.
                if (conObj != null) conObj.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting RegistrantDaoSql.removeRegistrantDetail()");
        }


        public RegistrantDto[] getVehicleRegHistory(int accountNbr, short fleetNumber, short fleetExpCcYy, short fleetExpMm, int vehId)
        {
            logger.debug("Entering RegistrantDaoSql.getVehicleRegHistory()");
            IDbConnection conObj = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // A non-generic ArrayList collects the rows, which is why the typed ToArray call is
            // needed at the end.
            ArrayList vehicleDetailslist = new ArrayList();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fleetNumber", fleetNumber);
            data.Add("fleetExpCcYy", fleetExpCcYy);
            data.Add("fleetExpMm", fleetExpMm);
            data.Add("vehId", vehId);

            try
            {
                conObj = _daoImpl.getDatabaseConnection();
                // The history is filtered by account, fleet, fleet expiry year and month, and
                // vehicle id, and all five must be supplied.
                stmt = _daoImpl.CreateIDbCommand(conObj, SQL_FETCH_ALL_REG_DETAILS_HIST);
                IDbDataParameter[] dataArray = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dataArray[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataArray[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dataArray[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataArray[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(dataArray[4], "VEH_ID_IN", vehId);

                _daoImpl.AddRange(stmt, dataArray);
                rs = stmt.ExecuteReader();
                // Every row the history statement returns is mapped, in the order the reader
                // yields them.
                while (rs.Read())
                {
                    // The new instance is replaced at once by the one rsToDto returns.
                    RegistrantDto vehDto = new RegistrantDto();
                    vehDto = rsToDto(rs);
                    vehicleDetailslist.Add(vehDto);
                }
            }
            catch (Exception se)
            {
                // This fatal log writes the exception text only, without the serialized inputs.
                logger.fatal("Exception in  RegistrantDaoSql.getVehicleRegHistory() - Exception @ " + se);
                throw new Exception("SQLException @ RegistrantDaoSql.getVehicleRegHistory() @ " + se.Message, se);
            }
            finally
            {
                if (conObj != null) conObj.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            // TrimToSize shrinks the list's capacity to its count, and the array built next has
            // exactly that many elements.
            vehicleDetailslist.TrimToSize();
            logger.debug("Exiting RegistrantDaoSql.getVehicleRegHistory()");
            // Every element added is a RegistrantDto, so ToArray with that type succeeds; an empty
            // history gives an empty array, not null.
            return (RegistrantDto[])vehicleDetailslist.ToArray(typeof(RegistrantDto));
        }//End of  getVehicleRegHistory(int accountNbr, short fleetNumber, short fleetExpCcYy, short fleetExpMm, int vehId)
    }
}
