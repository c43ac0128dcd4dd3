/*
 * Maps rows of client-related result sets onto enterprise DTOs and runs per-CAN lookups that
 * return those DTOs as arrays. Six mapper methods each take an IDataReader already positioned on a
 * row, return null for a null reader, and copy named columns through the shared _daoImpl helpers
 * or the reader's indexer without ever calling Read themselves. getEntClientDetails and
 * getEntClientInfo open one connection and run one query per id, reusing the same two parameter
 * objects. Each hands the first row of every result to rsToEntClientDtoForCarrierStatusReporting
 * or rsToEntClientInfoDto, collects the DTOs in input order, and closes the last reader and the
 * connection in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.DataLayer;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        #region (METHODS)

        /// <summary>
        /// Converts the IDataReader in to Client DTO
        /// </summary>
        /// <param name="rs">IDataReader</param>
        /// <returns>EntClientDto</returns>
        public EntClientDto rsToClientDto(IDataReader rs)
        {
            // A null reader yields null rather than an empty DTO, so callers must check the
            // result; a non-null reader must already sit on a row, because every value is taken
            // from the current record.
            EntClientDto dto = null;
            if (rs != null)
            {
                dto = new EntClientDto();
                dto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                dto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                dto.setTinType(_daoImpl.getStringValue(rs, "TIN_TYPE"));
                dto.setTin(_daoImpl.getIntValue(rs, "TIN"));
                dto.setClientAppType(_daoImpl.getStringValue(rs, "CLIENT_APP_TYPE"));
                dto.setClientStatus(_daoImpl.getStringValue(rs, "CLIENT_STATUS"));
                dto.setDupCan(_daoImpl.getIntValue(rs, "DUP_CAN"));
                dto.setClientType(_daoImpl.getStringValue(rs, "CLIENT_TYPE"));
                dto.setUsdotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                dto.setIrpLegacyNbr(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                // LAST_UPD_TS is passed straight to getDateTimeValue with no DBNull test, unlike
                // the nullable date columns further down.
                dto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                dto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                dto.setComment(_daoImpl.getStringValue(rs, "MCS_COMMENT"));
                dto.BankRPTCY_F = _daoImpl.getStringValue(rs, "BANKRPTCY_F");
                dto.setCash_Only_F(_daoImpl.getStringValue(rs, "CASH_ONLY_F"));
                // Nullable dates are tested against DBNull.Value first, so a NULL column always
                // becomes DateTime.MinValue whatever getDateTimeValue would return; code testing
                // for "no date" must compare with DateTime.MinValue, and the same pattern repeats
                // for the waiver, bankruptcy and retention dates below.
                dto.setBadCheckLastDate(rs["BAD_CHECK_LAST_DT"]==DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BAD_CHECK_LAST_DT"));
                dto.setPenalty_YR_QTR(_daoImpl.getStringValue(rs, "IF_PENALTY_WAIVED_YR_QTR"));
                dto.setIR_Last_Date(rs["IR_LAST_WAIVED_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "IR_LAST_WAIVED_DT"));
                dto.setRefundToEscrow_F(_daoImpl.getStringValue(rs, "REFUND_TO_ESCROW_F"));
                dto.setESCROW_ALLOWED_F(_daoImpl.getStringValue(rs, "ESCROW_ALLOWED_F"));
                dto.BankRPCT_StartDate = rs["BANKRPTCY_START_DT"]==DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_START_DT");
                dto.setBankRPCT_EndDate(rs["BANKRPTCY_END_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_END_DT"));
                // For flags read through the indexer, the empty string on NULL is fixed by this
                // line itself rather than left to getStringValue; Convert.ToString handles any
                // non-null value.
                dto.setRecordRetentionF(rs["RECORD_RETENTION_F"] == DBNull.Value ? "" : Convert.ToString(rs["RECORD_RETENTION_F"]));
                dto.setRetentionDate(rs["RETENTION_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "RETENTION_DT"));
                dto.setNSFFlag(rs["NSF_F"] == DBNull.Value ? "" : Convert.ToString(rs["NSF_F"]));
                dto.setContactSupervisorF(rs["CONTACT_SUPERVISOR_F"] == DBNull.Value ? "" : Convert.ToString(rs["CONTACT_SUPERVISOR_F"]));
                dto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.OwnerRin = _daoImpl.getIntValue(rs, "OWNER_RIN");
                dto.NscExempCode = _daoImpl.getStringValue(rs, "NSC_EXMPT_NBR");
                dto.NscNo = _daoImpl.getStringValue(rs, "NSC");

                dto.OwnerRin = _daoImpl.getIntValue(rs, "OWNER_RIN");
                // PARENT_RIN and PARENT_RIN_IND are read only by this mapper and not by the
                // history mapper, so a reader passed here must expose both columns.
                dto.ParentRin = _daoImpl.getIntValue(rs, "PARENT_RIN");
                dto.RinCoveInd = _daoImpl.getStringValue(rs, "PARENT_RIN_IND");
                // LEGACY_CUST_ID is read with getLongValue into GratisCustomerId, unlike the
                // int-valued identifiers above, so this column can carry values outside the Int32
                // range.
                dto.GratisCustomerId = _daoImpl.getLongValue(rs, "LEGACY_CUST_ID");
                dto.PrePaidF = _daoImpl.getStringValue(rs, "PRE_PAID_F");
                #region -- New Fileds

                dto.carrierType = _daoImpl.getStringValue(rs, "CARRIER_TYPE");
                dto.regType = _daoImpl.getStringValue(rs, "REG_TYPE");
                dto.BondF = _daoImpl.getStringValue(rs, "BOND_F");
                // Bond and escrow amounts go through getDecimalValue, keeping money values as
                // decimals rather than floating-point numbers.
                dto.Bond_M = _daoImpl.getDecimalValue(rs, "BOND_M");
                dto.ContactTitle = _daoImpl.getStringValue(rs, "CONTACT_TITLE");
                dto.Bond_Nbr = _daoImpl.getStringValue(rs, "BOND_NBR");
                // BOND_EXP_DT has no DBNull guard, so its NULL handling is whatever
                // getDateTimeValue does.
                dto.BondExp_Dt = _daoImpl.getDateTimeValue(rs, "BOND_EXP_DT");
                dto.MinEscrowBalM = _daoImpl.getDecimalValue(rs, "MIN_ESCROW_BAL_M");

                #endregion
            }
            return dto;
        }


        ///<Summary>
        /// Converts the IDataReader in to Client DTO to History
        /// </summary>
        /// <param name="rs">IDataReader</param>
        /// <returns> Client Dto</returns>
        public EntClientDto rsToClientDtohis(IDataReader rs)
        {
            // Fills the same core client fields as rsToClientDto except PARENT_RIN and
            // PARENT_RIN_IND, then fills the embedded business-client object from the same row, so
            // the reader must come from a query that returns client and business columns together.
            EntClientDto dto = null;
            if (rs != null)
            {
                dto = new EntClientDto();
                dto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                dto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                dto.setTinType(_daoImpl.getStringValue(rs, "TIN_TYPE"));
                dto.setTin(_daoImpl.getIntValue(rs, "TIN"));
                dto.setClientAppType(_daoImpl.getStringValue(rs, "CLIENT_APP_TYPE"));
                dto.setClientStatus(_daoImpl.getStringValue(rs, "CLIENT_STATUS"));
                dto.setDupCan(_daoImpl.getIntValue(rs, "DUP_CAN"));
                dto.setClientType(_daoImpl.getStringValue(rs, "CLIENT_TYPE"));
                dto.setUsdotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                dto.setIrpLegacyNbr(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                dto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                dto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                dto.setComment(_daoImpl.getStringValue(rs, "MCS_COMMENT"));
                dto.BankRPTCY_F = _daoImpl.getStringValue(rs, "BANKRPTCY_F");
                dto.setCash_Only_F(_daoImpl.getStringValue(rs, "CASH_ONLY_F"));
                dto.setBadCheckLastDate(rs["BAD_CHECK_LAST_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BAD_CHECK_LAST_DT"));
                dto.setPenalty_YR_QTR(_daoImpl.getStringValue(rs, "IF_PENALTY_WAIVED_YR_QTR"));
                dto.setIR_Last_Date(rs["IR_LAST_WAIVED_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "IR_LAST_WAIVED_DT"));
                dto.setRefundToEscrow_F(_daoImpl.getStringValue(rs, "REFUND_TO_ESCROW_F"));
                dto.setESCROW_ALLOWED_F(_daoImpl.getStringValue(rs, "ESCROW_ALLOWED_F"));
                dto.BankRPCT_StartDate = rs["BANKRPTCY_START_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_START_DT");
                dto.setBankRPCT_EndDate(rs["BANKRPTCY_END_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_END_DT"));
                dto.setRecordRetentionF(rs["RECORD_RETENTION_F"] == DBNull.Value ? "" : Convert.ToString(rs["RECORD_RETENTION_F"]));
                dto.setRetentionDate(rs["RETENTION_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "RETENTION_DT"));
                dto.setNSFFlag(rs["NSF_F"] == DBNull.Value ? "" : Convert.ToString(rs["NSF_F"]));
                dto.setContactSupervisorF(rs["CONTACT_SUPERVISOR_F"] == DBNull.Value ? "" : Convert.ToString(rs["CONTACT_SUPERVISOR_F"]));
                dto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.OwnerRin = _daoImpl.getIntValue(rs, "OWNER_RIN");
                dto.PrePaidF = _daoImpl.getStringValue(rs, "PRE_PAID_F");
                dto.NscExempCode = _daoImpl.getStringValue(rs, "NSC_EXMPT_NBR");
                dto.NscNo = _daoImpl.getStringValue(rs, "NSC");
                dto.OwnerRin = _daoImpl.getIntValue(rs, "OWNER_RIN");
                dto.GratisCustomerId = _daoImpl.getLongValue(rs, "LEGACY_CUST_ID");
                dto.carrierType = _daoImpl.getStringValue(rs, "CARRIER_TYPE");
                dto.regType = _daoImpl.getStringValue(rs, "REG_TYPE");
                dto.BondF = _daoImpl.getStringValue(rs, "BOND_F");
                dto.ContactTitle = _daoImpl.getStringValue(rs, "CONTACT_TITLE");
                dto.Bond_M = _daoImpl.getDecimalValue(rs, "BOND_M");
                dto.Bond_Nbr = _daoImpl.getStringValue(rs, "BOND_NBR");
                dto.BondExp_Dt = _daoImpl.getDateTimeValue(rs, "BOND_EXP_DT");
                dto.MinEscrowBalM = _daoImpl.getDecimalValue(rs, "MIN_ESCROW_BAL_M");
                #region BusinessClient
                // Values are written straight into dto.bussClient without creating it here, so
                // EntClientDto must already hold an object in that member after construction, or
                // these assignments throw NullReferenceException.
                dto.bussClient.dbaName = _daoImpl.getStringValue(rs, "DBA_NAME");
                dto.bussClient.BussName = _daoImpl.getStringValue(rs, "BUS_NAME");
                dto.bussClient.busType = _daoImpl.getStringValue(rs, "BUS_TYPE");
                dto.bussClient.contactName = _daoImpl.getStringValue(rs, "CONTACT_NAME");
                dto.bussClient.cellNo = _daoImpl.getStringValue(rs, "CELL_PHONE");
                dto.bussClient.busPhone = _daoImpl.getStringValue(rs, "BUS_PHONE");
                dto.bussClient.busPhoneExt = _daoImpl.getStringValue(rs, "BUS_PHONE_EXT");
                dto.bussClient.emailId = _daoImpl.getStringValue(rs, "EMAIL_ADDR");
                dto.bussClient.busFax = _daoImpl.getStringValue(rs, "BUS_FAX");
                dto.bussClient.CellPhoneCarrier = _daoImpl.getStringValue(rs, "CELL_PHONE_CARRIER");
                // DOB is read through getDateTimeValue with no DBNull test, unlike the bankruptcy
                // and waiver dates above.
                dto.bussClient.Dob = _daoImpl.getDateTimeValue(rs, "DOB");
                dto.bussClient.gender = _daoImpl.getStringValue(rs, "GENDER");
                dto.bussClient.FirstName = _daoImpl.getStringValue(rs, "FIRST_NAME");
                dto.bussClient.MiddleName = _daoImpl.getStringValue(rs, "MIDDLE_NAME");
                dto.bussClient.Ncc = _daoImpl.getStringValue(rs, "NAME_CHNG_COND_F");
                dto.bussClient.DocsCollected = _daoImpl.getStringValue(rs, "DOCS_COLLECTED");
                dto.bussClient.LastName = _daoImpl.getStringValue(rs, "LAST_NAME");
                dto.bussClient.NameSuffix = _daoImpl.getStringValue(rs, "NAME_SUFFIX");
                dto.bussClient.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                dto.bussClient.IftaJur = _daoImpl.getStringValue(rs, "IFTA_JUR");
                dto.bussClient.IrpJur = _daoImpl.getStringValue(rs, "IRP_JUR");
                dto.bussClient.MobileIND = _daoImpl.getStringValue(rs, "MOBILE_IND");
                dto.bussClient.ApVendorId = _daoImpl.getStringValue(rs, "AP_VENDOR_ID");
                // AP_VENDOR_ADDR_SEQ is read as an int, while AP_VENDOR_ID on the line before is
                // read as a string.
                dto.bussClient.ApVendorAddr = _daoImpl.getIntValue(rs, "AP_VENDOR_ADDR_SEQ");
                #endregion
            }
            return dto;
        }

        #region (Get_ENT_CLIENT_Details)
        /// <summary>
        /// This function Retrievs the records from the Entity Client Table for the Specified Client Ids
        /// </summary>
        /// <param name="clientIds">CAN's as an array of Integers</param>
        /// <returns>EntClientDto</returns>
        public EntClientDto[] getEntClientDetails(int[] clientIds)
        {
            // The result holds at most one DTO per id, in input order; ids whose query returns no
            // row are skipped, so positions in the returned array need not line up with clientIds,
            // and a repeated id is queried again and appears again.
            logger.debug("Entering EntClientDa0Sql.getEntClientDetails()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            EntClientDto dto;
            List<EntClientDto> myClientSet = new List<EntClientDto>();
            try
            {
                // One connection serves every id in the loop; it is closed only in the finally
                // block.
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_ENT_CLIENT_DETAILS_FOR_CANs);

                // Two parameter objects are created once and refilled for each id; both get the
                // same value under the names CAN and CAN_IN, so for clientIds {101, 205} the
                // command runs twice, first with CAN=101 and CAN_IN=101, then with 205 for both.
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                for (Int32 i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = command.CreateParameter();
                }

                // A null clientIds throws here and is wrapped by the catch; an empty array runs no
                // query and returns an empty array, though the connection is still opened and
                // closed.
                foreach (int clientId in clientIds)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", clientId);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "CAN_IN", clientId);
                    _daoImpl.AddRange(command, parameters);
                    rs = command.ExecuteReader();
                    // Only the first row of each result is mapped; any further rows returned for
                    // the same id are ignored.
                    if (rs.Read())
                    {
                        // This narrow mapper sets only CAN, TIN and USDOT number, so each returned
                        // DTO carries just those three values.
                        dto = this.rsToEntClientDtoForCarrierStatusReporting(rs);
                        myClientSet.Add(dto);
                    }
                    // Clearing the collection means the next pass's AddRange adds the two reused
                    // parameters to an empty collection instead of stacking another pair on top of
                    // the previous one.
                    command.Parameters.Clear();
                    // Each reader is closed before the next ExecuteReader so the shared connection
                    // is free for the next query; if the loop is interrupted, the finally block
                    // closes whichever reader rs still holds.
                    rs.Close();

                }


            }
            catch (Exception ex)
            {
                // Any failure, including one raised while mapping a row, is logged and rethrown as
                // a plain Exception whose message adds the method name and whose InnerException
                // keeps the original; DTOs collected so far are discarded.
                logger.fatal("Exception in EntClientDaoSql.getEntClientDetails()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getEntClientDetails()-" + ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure; on success rs already refers to a reader
                // closed inside the loop, and it is closed again here.
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            // Reached only when no exception escaped, so the exit message never appears in the log
            // for a failed call.
            logger.debug("Exiting EntClientDa0Sql.getEntClientDetails()");
            return myClientSet.ToArray();
        }
        #endregion


        /// <summary>
        /// This function sets the values to EntClientDto.        
        /// </summary>
        /// <param name="rs"></param>
        /// <returns>EntClientDtO</returns>
        public EntClientDto rsToEntClientDtoForCarrierStatusReporting(IDataReader rs)
        {
            // Fills only CAN, TIN and USDOT_NBR; every other member keeps the value EntClientDto
            // gives it at construction, so this result does not carry full client data.
            EntClientDto dto = null;
            if (rs != null)
            {
                dto = new EntClientDto();
                dto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                dto.setTin(_daoImpl.getIntValue(rs, "TIN"));
                dto.setUsdotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
            }
            return dto;
        }

        #region ( GetEntClient_Info )
        /// <summary>
        /// This function Retrievs the records from the Entity Client Table for the Specified Client Ids
        /// </summary>
        /// <param name="clientIds">CAN's as on array of Integers</param>
        /// <returns>EntClientDto</returns>
        public EntClientDto[] getEntClientInfo(int[] clientIds)
        {
            // Same loop as getEntClientDetails, but it runs SQL_GET_ENT_CLIENT_DETAILS and maps
            // each first row with rsToEntClientInfoDto, so the returned DTOs also carry status,
            // bankruptcy, escrow, retention and bond fields.
            logger.debug("Entering in EntClientDa0Sql.getEntClientInfo()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            EntClientDto dto;
            List<EntClientDto> myClientSet = new List<EntClientDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_ENT_CLIENT_DETAILS);

                // As in getEntClientDetails, both parameters receive the same id, under the names
                // CAN and CAN_IN.
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                for (Int32 i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = command.CreateParameter();
                }

                foreach (int clientId in clientIds)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", clientId);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "CAN_IN", clientId);
                    _daoImpl.AddRange(command, parameters);
                    rs = command.ExecuteReader();
                    // The parameters are cleared right after ExecuteReader, before the row is
                    // read, whereas getEntClientDetails clears them after reading; in both methods
                    // the collection is empty when the next pass calls AddRange.
                    command.Parameters.Clear();
                    if (rs.Read())
                    {
                        dto = this.rsToEntClientInfoDto(rs);
                        myClientSet.Add(dto);
                    }
                    rs.Close();

                }


            }
            catch (Exception ex)
            {
                // Wrapped and rethrown as in getEntClientDetails; the logged text and the thrown
                // message use different wording, so the two will not match word for word.
                logger.fatal("Exception occured in EntClientDaoSql.getEntClientInfo()-" + ex.Message, ex);
                throw new Exception("Exception @ EntClientDaoSql.getEntClientInfo()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting from EntClientDa0Sql.getEntClientInfo()");
            // Ids with no matching row are absent from this array, and duplicate ids produce
            // duplicate entries.
            return myClientSet.ToArray();
        }
        #endregion

        #region ( Client Address Dao )
        /// <summary>
        /// Convert database recorderd to EntClientAddresDto
        /// </summary>
        /// <param name="readerAdr">IDataReader</param>
        /// <returns>EntClientAddressDto</returns>
        public EntClientAddressDto rsToEntClientAddressDto(IDataReader readerAdr)
        {

            // Text columns use ToString on the indexer value, so a NULL becomes an empty string
            // because DBNull.ToString returns ""; ADDR_EFF_DT, ADDR_EXP_DT and LAST_UPD_TS go
            // through Convert.ToDateTime and must hold date values for the conversion to succeed.
            EntClientAddressDto dto = null;
            if (readerAdr != null)
            {
                dto = new EntClientAddressDto();
                dto.setAddEffDate(Convert.ToDateTime(readerAdr["ADDR_EFF_DT"]));
                dto.setAddExpDate(Convert.ToDateTime(readerAdr["ADDR_EXP_DT"]));
                dto.setAddrlineOne(readerAdr["ADDR_LINE1"].ToString());
                dto.setAddrlineTwo(readerAdr["ADDR_LINE2"].ToString());
                dto.setAddrType(readerAdr["ADDR_TYPE"].ToString());
                dto.setAppTypeInd(readerAdr["APP_TYPE_IND"].ToString());
                // CAN, UID1 and WORKSTATION_ID go through the _daoImpl helpers instead of the
                // indexer, so their NULL handling is set by those helpers.
                dto.setCan(_daoImpl.getIntValue(readerAdr, "CAN"));
                dto.setCity(readerAdr["CITY"].ToString());
                dto.setCityCd(readerAdr["CITY_CD"].ToString());
                dto.setCountry(readerAdr["COUNTRY"].ToString());
                dto.setJuris(readerAdr["JUR"].ToString());
                dto.setLastUpdTs(Convert.ToDateTime(readerAdr["LAST_UPD_TS"]));
                dto.setLastUpdUserId(readerAdr["LAST_UPD_USERID"].ToString());
                dto.setUid(_daoImpl.getIntValue(readerAdr, "UID1"));
                dto.setZip(readerAdr["ZIP"].ToString());
                dto.setZipDelPoint(readerAdr["ZIP_DEL_POINT"].ToString());
                dto.WorkStationId = _daoImpl.getStringValue(readerAdr, "WORKSTATION_ID");
            }
            return dto;
        }
        #endregion

        #region ( Client Info Dao )
        /// <summary>
        /// Convert database recorderd to EntClientDto
        /// </summary>
        /// <param name="rs">IDataReader</param>
        /// <returns>EntClientDto</returns>
        public EntClientDto rsToEntClientInfoDto(IDataReader rs)
        {

            // Covers the columns used by getEntClientInfo: unlike rsToClientDto it reads
            // INFO_FRM_LEGACY_F, but not CONTACT_SUPERVISOR_F, NSC, NSC_EXMPT_NBR, PARENT_RIN,
            // PARENT_RIN_IND, LEGACY_CUST_ID, PRE_PAID_F or BOND_F, which keep their construction
            // values.
            EntClientDto dto = null;
            if (rs != null)
            {
                dto = new EntClientDto();
                dto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                dto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                dto.setTinType(_daoImpl.getStringValue(rs, "TIN_TYPE"));
                dto.setTin(_daoImpl.getIntValue(rs, "TIN"));
                // A NULL CLIENT_APP_TYPE becomes a single space, not an empty string, so a
                // comparison against "" will not match it; rsToClientDto leaves the same case to
                // getStringValue.
                dto.setClientAppType(rs["CLIENT_APP_TYPE"] == DBNull.Value ? " " : _daoImpl.getStringValue(rs, "CLIENT_APP_TYPE"));
                dto.setClientStatus(_daoImpl.getStringValue(rs, "CLIENT_STATUS"));
                dto.setDupCan(_daoImpl.getIntValue(rs, "DUP_CAN"));
                dto.setClientType(_daoImpl.getStringValue(rs, "CLIENT_TYPE"));
                dto.setUsdotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                dto.setIrpLegacyNbr(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                // A NULL comment is mapped to an empty string here, while the other mappers pass
                // MCS_COMMENT straight to getStringValue.
                dto.setComment(rs["MCS_COMMENT"]==DBNull.Value ? "": _daoImpl.getStringValue(rs, "MCS_COMMENT"));
                dto.BankRPCT_StartDate = rs["BANKRPTCY_START_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_START_DT");
                dto.setBankRPCT_EndDate(rs["BANKRPTCY_END_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_END_DT"));
                dto.BankRPTCY_F = _daoImpl.getStringValue(rs, "BANKRPTCY_F");
                dto.setCash_Only_F(_daoImpl.getStringValue(rs, "CASH_ONLY_F"));
                dto.setBadCheckLastDate(rs["BAD_CHECK_LAST_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BAD_CHECK_LAST_DT"));
                dto.setPenalty_YR_QTR(_daoImpl.getStringValue(rs, "IF_PENALTY_WAIVED_YR_QTR"));
                dto.setIR_Last_Date(rs["IR_LAST_WAIVED_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "IR_LAST_WAIVED_DT"));
                dto.setRefundToEscrow_F(_daoImpl.getStringValue(rs, "REFUND_TO_ESCROW_F"));
                dto.setESCROW_ALLOWED_F(_daoImpl.getStringValue(rs, "ESCROW_ALLOWED_F"));
                dto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                dto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                dto.setRecordRetentionF(rs["RECORD_RETENTION_F"] == DBNull.Value ? "" : Convert.ToString(rs["RECORD_RETENTION_F"]));
                dto.setRetentionDate(rs["RETENTION_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "RETENTION_DT"));
                dto.setNSFFlag(rs["NSF_F"] == DBNull.Value ? "" : Convert.ToString(rs["NSF_F"]));
                dto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.OwnerRin = _daoImpl.getIntValue(rs, "OWNER_RIN");
                dto.carrierType = _daoImpl.getStringValue(rs, "CARRIER_TYPE");
                dto.regType = _daoImpl.getStringValue(rs, "REG_TYPE");
                // INFO_FRM_LEGACY_F is stored through setINFO_FRM_GRATIS_F; the column and setter
                // names differ, so search for both when tracing this value.
                dto.setINFO_FRM_GRATIS_F(_daoImpl.getStringValue(rs, "INFO_FRM_LEGACY_F"));
                dto.Bond_M = _daoImpl.getDecimalValue(rs, "BOND_M");
                dto.ContactTitle = _daoImpl.getStringValue(rs, "CONTACT_TITLE");
                dto.Bond_Nbr = _daoImpl.getStringValue(rs, "BOND_NBR");
                dto.BondExp_Dt = _daoImpl.getDateTimeValue(rs, "BOND_EXP_DT");
                dto.MinEscrowBalM = _daoImpl.getDecimalValue(rs, "MIN_ESCROW_BAL_M");
            }
            return dto;
        }
        #endregion

        #region ( Client BusinessClient Dao )
        /// <summary>
        /// Convert database recorderd to BusinessClientDto
        /// </summary>
        /// <param name="readerBuss">IDataReader</param>
        /// <returns>BusinessClientDto</returns>
        public BusinessClientDto rsToBusinessClientDto(IDataReader readerBuss)
        {

            // A null reader gives null; otherwise the current row is copied without advancing the
            // reader.
            BusinessClientDto dto = null;
            if (readerBuss != null)
            {
                dto = new BusinessClientDto();
                dto.setCan(_daoImpl.getIntValue(readerBuss, "CAN"));
                dto.setUid(_daoImpl.getIntValue(readerBuss, "UID1"));
                // Indexer-read text columns such as BUS_NAME, FIRST_NAME, DBA_NAME and LAST_NAME
                // become an empty string on NULL through DBNull.ToString.
                dto.setBusName(readerBuss["BUS_NAME"].ToString());
                dto.setBusShortName(readerBuss["BUS_SHORT_NAME"].ToString());
                dto.setBusType(readerBuss["BUS_TYPE"].ToString());
                dto.setContactName(readerBuss["CONTACT_NAME"].ToString());
                dto.setEfiler(readerBuss["E_FILER_F"].ToString());
                dto.setEmailId(readerBuss["EMAIL_ADDR"].ToString());
                dto.setBusPhone(readerBuss["BUS_PHONE"].ToString());
                dto.setBusPhoneExt(readerBuss["BUS_PHONE_EXT"].ToString());
                dto.setBusFax(readerBuss["BUS_FAX"].ToString());
                dto.setSrvcProviderId(_daoImpl.getIntValue(readerBuss, "SRVC_PRVDR_ID"));
                dto.setLastUpdTs(_daoImpl.getDateTimeValue(readerBuss, "LAST_UPD_TS"));
                dto.setLastUpdUserId(readerBuss["LAST_UPD_USERID"].ToString());
                dto.FirstName = readerBuss["FIRST_NAME"].ToString();
                dto.dbaName = readerBuss["DBA_NAME"].ToString();
                dto.LastName = (String)readerBuss["LAST_NAME"].ToString();
                // NAME_SUFFIX and the workstation, vendor and jurisdiction fields go through the
                // _daoImpl helpers, as do CAN, UID1, SRVC_PRVDR_ID and LAST_UPD_TS above.
                dto.NameSuffix = _daoImpl.getStringValue(readerBuss, "NAME_SUFFIX");
                dto.WorkStationId = _daoImpl.getStringValue(readerBuss, "WORKSTATION_ID");
                dto.ApVendorId = _daoImpl.getStringValue(readerBuss, "AP_VENDOR_ID");
                dto.ApVendorAddr = _daoImpl.getIntValue(readerBuss, "AP_VENDOR_ADDR_SEQ");
                dto.IrpJur = _daoImpl.getStringValue(readerBuss, "IRP_JUR");
                dto.IftaJur = _daoImpl.getStringValue(readerBuss, "IFTA_JUR");

            }
            return dto;
        }
        #endregion
        #endregion
    }
}
