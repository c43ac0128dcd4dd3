/*
 * Reads and writes supplement records through base-class ADO.NET helpers. Each public method opens
 * its own connection with getDatabaseConnection, builds a command from a SQL constant, fills named
 * parameters with PopulateDBParameter, runs it, and closes the connection in a finally block.
 * Query results come back as UserStatVo items, per-user count dictionaries, ODSupplementDto
 * objects mapped by rsToDto, a string, an int or a bool. getSupplementsCount builds its WHERE
 * clauses at run time: it counts one parameter for each criterion that is set, then sizes the
 * parameter array from that count. updateSupplementDto relies on setPopulateDBParameter to attach
 * its 61 parameters before the command runs, and every catch block logs at fatal level and
 * rethrows as DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GenUtil.Util;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.OO;
using PermitGenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODSupplementDaoSql : BasicDaoSql, ODSupplementDao
    {
        /// <summary>
        /// Counts supplements per permit code under optional filters. A filter applies only when
        /// its argument is set: a positive number, a non-blank or non-empty string, a date other
        /// than DateTime.MinValue, or a non-empty status array. The result holds one UserStatVo per
        /// PERMIT_CD group, with the group's count stored in NonPaidTrans. It is an empty list when
        /// no rows match.
        /// </summary>
        public List<UserStatVo> getSupplementsCount(int accountno, short permityear, string permitNbr, string permitcode, string regName, string[] suppStatuses, DateTime createTs, string userId, short permitMm)
        {
            logger.debug("Entering  in ODSupplementDaoSql.getSupplementsCount()");
            List<UserStatVo> aList = new List<UserStatVo>();
            UserStatVo vo = null;
            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader dbReader = null;
            int paramCount = 0;
            // loggerParams only feeds the fatal log in the catch block; userId, suppStatuses and
            // createTs are not recorded in it.
            Dictionary<string, object> loggerParams = new Dictionary<string, object>();
            loggerParams.Add("accountno", accountno);
            loggerParams.Add("permitcode", permitcode);
            loggerParams.Add("permityear", permityear);
            loggerParams.Add("permitNumber", permitNbr);
            loggerParams.Add("regName", regName);
            loggerParams.Add("permitMm", permitMm);

            try
            {
                // The shared SQL constant is never changed; each call extends its own local copy.
                string SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT;

                // paramCount must end up equal to the number of PopulateDBParameter calls in the
                // second block of tests. The array created from it is indexed with
                // dbParams[pCount++], so one extra clause without a matching count runs past the
                // end of the array.
                if (accountno > 0)
                {
                    SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT_LOCAL + " AND S.ACCOUNT_NBR =@ACCOUNT_NBR";
                    paramCount++;
                }

                if (permityear > 0)
                {
                    SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT_LOCAL + " AND S.PERMIT_CCYY = @PERMIT_CCYY";
                    paramCount++;
                }

                // Only the exact empty string skips this filter; any other value, whitespace
                // included, adds the exact-match clause.
                if (permitNbr != "")
                {
                    SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT_LOCAL + " AND P.PERMIT_NBR = @PERMIT_NBR";
                    paramCount++;
                }

                // Permit code and business name use LIKE, and the values bound below get a
                // trailing "%", which makes them prefix matches: "AB" matches "AB1" and "ABX".
                if (StringUtil.isNotBlank(permitcode))
                {
                    SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT_LOCAL + " AND S.PERMIT_CD LIKE @PERMIT_CD";
                    paramCount++;
                }

                if (!StringUtil.isEmpty(userId))
                {
                    SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT_LOCAL + " AND S.CREATE_USERID = @CREATE_USERID";
                    paramCount++;
                }

                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT_LOCAL + " AND BC.BUS_NAME LIKE @BUS_NAME";
                    paramCount++;
                }

                // suppStatuses must not be null, because a null array throws here inside the try
                // and surfaces as a DaoException. The status clause comes from addQueryArray and
                // adds nothing to paramCount.
                if (suppStatuses.Length > 0)
                {
                    SQL_GET_SUPPLEMENTS_COUNT_LOCAL += addQueryArray(" AND S.SUP_STAT_IND", suppStatuses);
                }

                // A single timestamp selects a one-day window and counts two parameters. For
                // createTs at midnight of day D, rows from D 00:00 up to, but not including, D+1
                // 00:00 match.
                if (createTs != DateTime.MinValue)
                {
                    SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT_LOCAL + " AND S.CREATE_TS >= @FROM_CREATE_TS AND S.CREATE_TS < @TO_CREATE_TS";
                    paramCount = paramCount + 2;
                }

                if (permitMm > 0)
                {
                    SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT_LOCAL + " AND S.PERMIT_MM = @PERMIT_MM";
                    paramCount++;
                }

                // Grouping by P.PERMIT_CD yields one row per permit code, read below from the
                // PERMIT_CD and PERMITCOUNT columns.
                SQL_GET_SUPPLEMENTS_COUNT_LOCAL = SQL_GET_SUPPLEMENTS_COUNT_LOCAL + " GROUP BY P.PERMIT_CD";

                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, SQL_GET_SUPPLEMENTS_COUNT_LOCAL);
                DbParameter[] dbParams = CreateDBParameter(dbComm, paramCount);

                // pCount walks dbParams as each filter value is bound. Every test here repeats the
                // test used when its clause was appended, so the same set of filters receives
                // values.
                int pCount = 0;
                if (accountno > 0)
                {
                    PopulateDBParameter(dbParams[pCount++], "ACCOUNT_NBR", accountno);
                }

                if (permityear > 0)
                {
                    PopulateDBParameter(dbParams[pCount++], "PERMIT_CCYY", permityear);
                }

                if (permitNbr != "")
                {
                    PopulateDBParameter(dbParams[pCount++], "PERMIT_NBR", permitNbr);
                }

                if (StringUtil.isNotBlank(permitcode))
                {
                    PopulateDBParameter(dbParams[pCount++], "PERMIT_CD", permitcode + "%");
                }

                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    PopulateDBParameter(dbParams[pCount++], "BUS_NAME", regName + "%");
                }

                if (!StringUtil.isEmpty(userId))
                {
                    PopulateDBParameter(dbParams[pCount++], "CREATE_USERID", userId);
                }

                if (createTs != DateTime.MinValue)
                {
                    PopulateDBParameter(dbParams[pCount++], "FROM_CREATE_TS", createTs);
                    // TO_CREATE_TS is createTs plus one day and is compared with "<", so the upper
                    // bound is exclusive.
                    PopulateDBParameter(dbParams[pCount++], "TO_CREATE_TS", createTs.AddDays(1));
                }

                if (permitMm > 0)
                {
                    PopulateDBParameter(dbParams[pCount++], "PERMIT_MM", permitMm);
                }

                dbComm.Parameters.AddRange(dbParams);
                dbReader = dbComm.ExecuteReader();

                // Each grouped row becomes a new UserStatVo with only PermitCD and NonPaidTrans
                // set.
                while (dbReader.Read())
                {
                    vo = new UserStatVo();
                    vo.PermitCD = getStringValue(dbReader, "PERMIT_CD");
                    vo.NonPaidTrans = getIntValue(dbReader, "PERMITCOUNT");
                    aList.Add(vo);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getSupplementsCount() -Data[" + StringUtil.GiveStringOfParas(loggerParams) + "] Exception : " + ex);
                throw new DaoException("Exception in ODSupplementDaoSql.getSupplementsCount() : " + ex.Message, ex);
            }
            finally
            {
                // Only the connection is closed here. The state check skips Close when the
                // connection is already closed or was never opened.
                if (dbConn != null && dbConn.State != ConnectionState.Closed)
                    dbConn.Close();
            }
            logger.debug("Exiting ODSupplementDaoSql.getSupplementsCount()");
            return aList;

        }

        /// <summary>
        /// Maps each LAST_UPD_USERID returned by SQL_GET_COUNT_BY_USER_ID to its noOfTrans value,
        /// binding fromdate and todate as the two parameters. With no rows the map is empty.
        /// </summary>
        public Dictionary<string, int> getCountByUserId(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering ODSupplementDaoSql.getCountByUserId()");
            Dictionary<string, int> countMap = new Dictionary<string, int>();
            DbDataReader dbReader = null;
            DbConnection dbConn = null;
            DbCommand dbComm = null;

            Dictionary<string, object> loggerParams = new Dictionary<string, object>();
            loggerParams.Add("fromDate", fromDate);
            loggerParams.Add("toDate", toDate);

            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, SQL_GET_COUNT_BY_USER_ID);
                DbParameter[] dbParams = CreateDBParameter(dbComm, 2);
                PopulateDBParameter(dbParams[0], "fromdate", fromDate);
                PopulateDBParameter(dbParams[1], "todate", toDate);
                dbComm.Parameters.AddRange(dbParams);
                dbReader = dbComm.ExecuteReader();

                while (dbReader.Read())
                {
                    string userId = getStringValue(dbReader, "LAST_UPD_USERID");
                    int count = getIntValue(dbReader, "noOfTrans");
                    // Dictionary.Add throws on a repeated user id, so the query must return each
                    // user once. A duplicate stops the read and is rethrown as DaoException.
                    countMap.Add(userId, count);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getCountByUserId()" + "-Data[" + PermitGenUtil.Util.OdowUtil.GiveStringOfParas(loggerParams) + "] : " + ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getCountByUserId(): " + ex.Message, ex);
            }
            finally
            {
                // The reader is closed first, then the command is cancelled and the connection
                // closed, so the result set is released while its connection is still open.
                if (dbReader != null) dbReader.Close();
                if (dbComm != null) dbComm.Cancel();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting ODSupplementDaoSql.getCountByUserId()");
            return countMap;
        }

        /// <summary>
        /// Works like getCountByUserId but binds no parameters: each row of GET_OPEN_TRANS maps
        /// LAST_UPD_USERID to TOT_TRANS. A repeated user id throws in Add and ends as a
        /// DaoException. No rows give an empty map.
        /// </summary>
        public Dictionary<string, int> getOpenTrans()
        {
            logger.debug("Entering ODSupplementDaoSql.getOpenTrans()");
            Dictionary<string, int> countMap = new Dictionary<string, int>();
            DbDataReader dbReader = null;
            DbConnection dbConn = null;
            DbCommand dbComm = null;

            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, GET_OPEN_TRANS);
                dbReader = dbComm.ExecuteReader();

                while (dbReader.Read())
                {
                    string userId = getStringValue(dbReader, "LAST_UPD_USERID");
                    int count = getIntValue(dbReader, "TOT_TRANS");
                    countMap.Add(userId, count);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getOpenTrans()" + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getOpenTrans(): " + ex.Message, ex);
            }
            finally
            {
                if (dbReader != null) dbReader.Close();
                if (dbComm != null) dbComm.Cancel();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting ODSupplementDaoSql.getOpenTrans()");
            return countMap;
        }

        /// <summary>
        /// Binds all six keys on every call, whatever their values, and maps each returned row to
        /// an ODSupplementDto through rsToDto. No matching rows give an empty list.
        /// </summary>
        public List<ODSupplementDto> getODSupCount(short permityear, string permitNbr, string permitcode, int seqno, string supTypeInd, short permitMm)
        {
            logger.debug("Entering ODSupplementDaoSql.getODSupCount()");
            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader dbReader = null;
            List<ODSupplementDto> aList = new List<ODSupplementDto>();
            Dictionary<string, object> loggerParams = new Dictionary<string, object>();
            loggerParams.Add("permityear", permityear);
            loggerParams.Add("permitNbr", permitNbr);
            loggerParams.Add("permitcode", permitcode);
            loggerParams.Add("seqno", seqno);
            loggerParams.Add("supTypeInd", supTypeInd);
            loggerParams.Add("permitMm", permitMm);

            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, GET_ODOW_SUPPLIMENT_COUNT);
                DbParameter[] dbParams = CreateDBParameter(dbComm, 6);
                PopulateDBParameter(dbParams[0], "PERMIT_CCYY", permityear);
                PopulateDBParameter(dbParams[1], "PERMIT_NBR", permitNbr);
                PopulateDBParameter(dbParams[2], "PERMIT_CD", permitcode);
                PopulateDBParameter(dbParams[3], "SEQ_NBR", seqno);
                PopulateDBParameter(dbParams[4], "SUP_TYPE_IND", supTypeInd);
                PopulateDBParameter(dbParams[5], "PERMIT_MM", permitMm);
                dbComm.Parameters.AddRange(dbParams);
                dbReader = dbComm.ExecuteReader();

                while (dbReader.Read())
                {
                    ODSupplementDto supplementDto = rsToDto(dbReader);
                    aList.Add(supplementDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton : ODSupplementDaoSql.getODSupCount()" + "-Data[" + StringUtil.GiveStringOfParas(loggerParams) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getODSupCount() : " + ex.Message, ex);
            }
            finally
            {
                if (dbComm != null)
                    dbComm.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Ending of ODSupplementDaoSql.getODSupCount()");
            return aList;
        }

        /// <summary>
        /// Builds one string of single-quoted, comma-separated permit codes for the jurisdiction.
        /// It passes today's date as CURRENT_DT. For example, rows "A1 " and "B2" give "'A1','B2'".
        /// </summary>
        private String getPermitCodeListAsString(string juris)
        {
            logger.debug("Entering in CdPermitTypesDaoDb2sp.getPermitTypesMenuList()");
            string result = string.Empty;
            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader dbReader = null;
            // DateTime.Now.Date drops the time of day, so every call made on the same day binds
            // the same CURRENT_DT value.
            DateTime currentDate = System.DateTime.Now.Date;
            Dictionary<string, object> loggerParams = new Dictionary<string, object>();
            loggerParams.Add("Juris", juris);
            loggerParams.Add("Current_Dt", currentDate);
            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, GET_PERMIT_CD_STRING);
                DbParameter[] dbParams = CreateDBParameter(dbComm, 2);
                PopulateDBParameter(dbParams[0], "BASE_JUR", juris);
                PopulateDBParameter(dbParams[1], "CURRENT_DT", currentDate);
                dbComm.Parameters.AddRange(dbParams);
                dbReader = dbComm.ExecuteReader();

                while (dbReader.Read())
                {
                    // Each code is trimmed, wrapped in single quotes and followed by a comma. The
                    // final comma is removed when the method returns.
                    result = result + "'" + dbReader["PERMIT_CD"].ToString().Trim() + "',";
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitTypesDaoDb2sp.getPermitTypesMenuList()" + "-Data[" + StringUtil.GiveStringOfParas(loggerParams) + "] " + ex.Message, ex);
                throw new DaoException("Exception in CdPermitTypesDaoDb2sp.getPermitTypesMenuList()" + ex.Message, ex);
            }
            finally
            {
                if (dbReader != null)
                    dbReader.Close();

                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Ending of CdPermitTypesDaoDb2sp.getPermitTypesMenuList()");
            // Drops the trailing comma left by the loop. With no rows, result is empty and is
            // returned as it is.
            return result.Length > 0 ? result.Remove(result.Length - 1) : result;
        }

        /// <summary>
        /// Runs UPDATE_MCS_PERMIT_ODOW_SUP as a non-query, with all 61 values taken from the DTO.
        /// </summary>
        public void updateSupplementDto(ODSupplementDto supplementDto)
        {
            logger.debug("Entering in ODSupplementDaoSql.updateSupplementDto()");
            DbConnection dbConn = null;
            DbCommand dbComm = null;

            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, UPDATE_MCS_PERMIT_ODOW_SUP);
                // Passing null as methodName makes setPopulateDBParameter fill the parameters and
                // attach them. Any other value would leave the command with no parameters at all.
                setPopulateDBParameter(null, dbComm, supplementDto);
                dbComm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.updateSupplementDto()" + "-Data[" + StringUtil.InvokeMethods(supplementDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception in ODSupplementDaoSql.updateSupplementDto(): " + ex.Message, ex);
            }
            finally
            {
                if (dbComm != null)
                    dbComm.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Ending of ODSupplementDaoSql.updateSupplementDto()");
        }

        /// <summary>
        /// Always creates 61 parameters on cStmt, but fills them from the DTO and adds them to the
        /// command only when methodName is null; otherwise the array is built and never attached.
        /// Slots 0 to 60 are positional, so adding a column means raising the count passed to
        /// CreateDBParameter and giving the new value an unused index.
        /// </summary>
        public void setPopulateDBParameter(string methodName, DbCommand cStmt, ODSupplementDto supplementDto)
        {
            DbParameter[] dbParams = CreateDBParameter(cStmt, 61);

            if (methodName == null)
            {
                PopulateDBParameter(dbParams[0], "ACCOUNT_NBR", supplementDto.getAccountNbr());
                PopulateDBParameter(dbParams[1], "PERMIT_CD", supplementDto.getPermitCode());
                PopulateDBParameter(dbParams[2], "PERMIT_CCYY", supplementDto.getPermitYear());
                PopulateDBParameter(dbParams[3], "SEQ_NBR", supplementDto.getSupplimentSeqNbr());
                PopulateDBParameter(dbParams[4], "SUP_NBR", supplementDto.getSuppNbr());
                PopulateDBParameter(dbParams[5], "SUP_TYPE_IND", supplementDto.getSuppTypeInd());
                PopulateDBParameter(dbParams[6], "SUP_STAT_IND", supplementDto.getSuppStateInd());
                PopulateDBParameter(dbParams[7], "STATUS_EFF_DT", supplementDto.getStatusEffDate());
                PopulateDBParameter(dbParams[8], "SUP_EFF_DT", supplementDto.getSuppEffDate());
                PopulateDBParameter(dbParams[9], "FINANCIAL_TRANS", supplementDto.getFinancialTrans());
                PopulateDBParameter(dbParams[10], "SESSION_NBR", supplementDto.getSessionNbr());
                PopulateDBParameter(dbParams[11], "BILL_DT", supplementDto.getBillDate());
                PopulateDBParameter(dbParams[12], "INVOICE_NBR", supplementDto.getInvoiceNbr());
                PopulateDBParameter(dbParams[13], "INVOICE_DT", supplementDto.getInvoiceD());
                PopulateDBParameter(dbParams[14], "ADMIN_FEE_AMT", supplementDto.getAdminFeeAmount());
                PopulateDBParameter(dbParams[15], "WAIVER_F", supplementDto.getWaiverF());
                PopulateDBParameter(dbParams[16], "PAYMENT_MODE", supplementDto.getPaymentMode());
                PopulateDBParameter(dbParams[17], "PAYMENT_DT", supplementDto.getPaymentD());
                PopulateDBParameter(dbParams[18], "SHIPMENT_DT", supplementDto.getShipmentD());
                PopulateDBParameter(dbParams[19], "DELIVERY_TYPE", supplementDto.getDeliveryType());
                PopulateDBParameter(dbParams[20], "LPD_INSURANCE_F", supplementDto.getInsuranceF());
                PopulateDBParameter(dbParams[21], "FINANCIAL_STATEMENT_F", supplementDto.getFinancialStatF());
                PopulateDBParameter(dbParams[22], "TARIFF_F", supplementDto.TariffF);
                PopulateDBParameter(dbParams[23], "MC_ID_REPORT_F", supplementDto.getReportF());
                PopulateDBParameter(dbParams[24], "SAFETY_SELF_CERT_F", supplementDto.getSafetyCertF());
                PopulateDBParameter(dbParams[25], "LD_UID", supplementDto.getLdUid());
                PopulateDBParameter(dbParams[26], "ROUTE_UID", supplementDto.getRouteUid());
                PopulateDBParameter(dbParams[27], "MCS_COMMENT", supplementDto.getMcsComment());
                PopulateDBParameter(dbParams[28], "CREATE_TS", supplementDto.getCreateTS());
                PopulateDBParameter(dbParams[29], "CREATE_USERID", supplementDto.getCreateUserId());
                PopulateDBParameter(dbParams[30], "LAST_UPD_TS", supplementDto.getLastUpdTs());
                // Indices 31, 37 to 49, 51 and 52 go through PopulateDBParameterToUpper, and the
                // rest go through PopulateDBParameter. Keep each field on the helper it already
                // uses when editing.
                PopulateDBParameterToUpper(dbParams[31], "LAST_UPD_USERID", supplementDto.getLastUpdUserId());
                PopulateDBParameter(dbParams[32], "QUEUE_ID", supplementDto.getQueueId());
                PopulateDBParameter(dbParams[33], "PERMIT_COUNT", supplementDto.getPermitCount());
                PopulateDBParameter(dbParams[34], "START_PERMIT_NBR", supplementDto.getStartPermitNbr());
                PopulateDBParameter(dbParams[35], "END_PERMIT_NBR", supplementDto.getEndPermitNbr());
                PopulateDBParameter(dbParams[36], "TRIP_PERMIT", supplementDto.getTripPermit());
                PopulateDBParameterToUpper(dbParams[37], "OFFICE_ID", supplementDto.OfficeId);
                PopulateDBParameterToUpper(dbParams[38], "DELIVERY_METHOD", supplementDto.DeliveryMethod);
                PopulateDBParameterToUpper(dbParams[39], "COURIER_N", supplementDto.CourierN);
                PopulateDBParameterToUpper(dbParams[40], "COURIER_ACCT_NBR", supplementDto.CourierAcctNbr);
                PopulateDBParameterToUpper(dbParams[41], "COURIER_PHONE", supplementDto.CourierPhone);
                PopulateDBParameterToUpper(dbParams[42], "COURIER_PHONE_EXT", supplementDto.CourierPhoneExt);
                PopulateDBParameterToUpper(dbParams[43], "PICKUP_LOCATION", supplementDto.PickupLocation);
                // Convert.ToString turns these values into strings before binding, so each of
                // these parameters gets a string whatever the property's type is.
                PopulateDBParameterToUpper(dbParams[44], "APPLICATION_NBR", Convert.ToString(supplementDto.ApplicationNbr));
                PopulateDBParameterToUpper(dbParams[45], "INDVIDUAL_FEE", Convert.ToString(supplementDto.IndividualFee));
                PopulateDBParameterToUpper(dbParams[46], "GENSVC_PERMIT_NAME", Convert.ToString(supplementDto.GenSvcPermitName));
                PopulateDBParameterToUpper(dbParams[47], "FLEET_PERMIT_F", Convert.ToString(supplementDto.FleetPermitF));
                PopulateDBParameterToUpper(dbParams[48], "REFS_AN_PERMIT_NBR", Convert.ToString(supplementDto.RefsAnPermitNbr));
                PopulateDBParameterToUpper(dbParams[49], "TOW_TRUCK_CERTIFICATE_PATH", Convert.ToString(supplementDto.TowTruckCertificatePath));
                PopulateDBParameter(dbParams[50], "PERMIT_MM", supplementDto.PermitMm);
                PopulateDBParameterToUpper(dbParams[51], "AUTH_MVNT_E", Convert.ToString(supplementDto.AuthMvmtE));
                PopulateDBParameterToUpper(dbParams[52], "AUTH_MVNT_F", Convert.ToString(supplementDto.AuthMvmtF));
                PopulateDBParameter(dbParams[53], "HOLD_START_DATE", supplementDto.HoldStartDate);
                PopulateDBParameter(dbParams[54], "HOLD_END_DATE", supplementDto.HoldEndDate);
                PopulateDBParameter(dbParams[55], "DELIVERY_TYPE_VALUE", supplementDto.DeliveryTypeValue);
                PopulateDBParameter(dbParams[56], "SRVC_PROVIDER_CAN", supplementDto.SrvcProviderCan);
                PopulateDBParameter(dbParams[57], "NO_OF_LOADS", supplementDto.NoOfLoads);
                PopulateDBParameter(dbParams[58], "FARM_PLATE_NBR", supplementDto.FarmPlateNbr);
                PopulateDBParameter(dbParams[59], "PRV_NBR_PUR_PERMIT", supplementDto.PreviousNbrOfPermitPurchased);
                PopulateDBParameter(dbParams[60], "NO_ACTIVE_PERMITS_PRV_YEAR", supplementDto.NoOfActivePermitsCreatedInPrevYear);
                cStmt.Parameters.AddRange(dbParams);
            }
        }

        /// <summary>
        /// Returns the first column of the first row of SQL_GET_PERMIT_DESC for the permit code, or
        /// "" when no row matches. Only DbException is caught and wrapped; other exceptions leave
        /// unchanged, after the finally block has run.
        /// </summary>
        public string getPermitDescforPayInfo(string PermitCD)
        {
            logger.debug("Entering ODSupplementDaoSql.getPermitDescforPayInfo()");
            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader dbReader = null;
            string result = "";

            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, SQL_GET_PERMIT_DESC);
                DbParameter[] dbParams = CreateDBParameter(dbComm, 1);
                int pCount = 0;
                PopulateDBParameter(dbParams[pCount++], "PERMIT_CD", PermitCD);
                dbComm.Parameters.AddRange(dbParams);
                dbReader = dbComm.ExecuteReader();

                if (dbReader.Read())
                {
                    // Convert.ToString of a DBNull column yields an empty string, so a null
                    // description also comes back as "".
                    result = Convert.ToString(dbReader[0]);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getPermitDescforPayInfo()" + ex.Message, ex);
                throw new DaoException("Exception in ODSupplementDaoSql.getPermitDescforPayInfo():" + ex.Message, ex);
            }
            finally
            {
                if (dbComm != null) dbComm.Dispose();
                if (dbReader != null) dbReader.Close();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting ODSupplementDaoSql.getPermitDescforPayInfo()");
            return result;
        }

        /// <summary>
        /// Executes the stored procedure coo.MCS_PERMIT_ODOW_APPLICATION_NBR_SEQUENCE and returns
        /// the first column, converted to int. With no rows the result stays 0.
        /// </summary>
        public int getApplicationNbrSequence()
        {
            logger.debug("Entering ODSupplementDaoSql.getApplicationNbrSequence()");
            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader dbReader = null;
            int nextApplicationNumberSequence = 0;

            try
            {
                dbConn = getDatabaseConnection();
                string nbrSequence = "coo.MCS_PERMIT_ODOW_APPLICATION_NBR_SEQUENCE";
                dbComm = CreateDBCommand(dbConn, nbrSequence);
                // With CommandType.StoredProcedure, the command text is treated as a procedure
                // name rather than as a SQL statement.
                dbComm.CommandType = System.Data.CommandType.StoredProcedure;
                dbReader = dbComm.ExecuteReader();

                while (dbReader.Read())
                {
                    // Each pass overwrites the value, so if the procedure returns several rows the
                    // last one wins.
                    nextApplicationNumberSequence = Convert.ToInt32(dbReader[0]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODSupplementDaoSql.getApplicationNbrSequence()" + ex.Message, ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getApplicationNbrSequence(): " + ex.Message, ex);
            }
            finally

            {
                if (dbComm != null) dbComm.Cancel();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting ODSupplementDaoSql.getApplicationNbrSequence()");
            return nextApplicationNumberSequence;
        }

        /// <summary>
        /// Binds the queue id, last-update timestamp and last-update user, then the account,
        /// application and sequence numbers. It runs UPDATE_QUEUEID_MCS_PERMIT_ODOW_SUP as a
        /// non-query and builds its own parameters instead of calling setQIdPopulateDBParameter.
        /// </summary>
        public void updateQIdinSupplementDto(ODSupplementDto supplementDto)
        {
            logger.debug("Entering in ODSupplementDaoSql.updateSupplementDto()");
            DbConnection dbConn = null;
            DbCommand dbComm = null;
            Dictionary<string, object> loggerParams = new Dictionary<string, object>();

            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, UPDATE_QUEUEID_MCS_PERMIT_ODOW_SUP);

                // The six slots are filled in the order of the pCount increments. Here
                // LAST_UPD_USERID is bound through plain PopulateDBParameter, not the ToUpper
                // helper that setPopulateDBParameter uses.
                DbParameter[] dbParams = CreateDBParameter(dbComm, 6);
                int pCount = 0;
                PopulateDBParameter(dbParams[pCount++], "QUEUE_ID", supplementDto.getQueueId());
                PopulateDBParameter(dbParams[pCount++], "LAST_UPD_TS", supplementDto.LastUpdTs);
                PopulateDBParameter(dbParams[pCount++], "LAST_UPD_USERID", supplementDto.LastUpdUserId);
                PopulateDBParameter(dbParams[pCount++], "ACCOUNT_NBR", supplementDto.getAccountNbr());
                PopulateDBParameter(dbParams[pCount++], "APPLICATION_NBR", supplementDto.ApplicationNbr);
                PopulateDBParameter(dbParams[pCount++], "SEQ_NBR", supplementDto.getSupplimentSeqNbr());

                dbComm.Parameters.AddRange(dbParams);
                dbComm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.updateSupplementDto()" + "-Data[" + StringUtil.InvokeMethods(supplementDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception in ODSupplementDaoSql.updateSupplementDto(): " + ex.Message, ex);
            }
            finally
            {
                if (dbComm != null)
                    dbComm.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Ending of ODSupplementDaoSql.updateSupplementDto()");
        }

        /// <summary>
        /// Works like setPopulateDBParameter but for three fields. When methodName is null it binds
        /// LAST_UPD_TS, LAST_UPD_USERID (through the ToUpper helper) and QUEUE_ID, then attaches
        /// them; otherwise the command gets none.
        /// </summary>
        public void setQIdPopulateDBParameter(string methodName, DbCommand cStmt, ODSupplementDto supplementDto)
        {
            DbParameter[] dbParams = CreateDBParameter(cStmt, 3);

            if (methodName == null)
            {
                PopulateDBParameter(dbParams[0], "LAST_UPD_TS", supplementDto.getLastUpdTs());
                PopulateDBParameterToUpper(dbParams[1], "LAST_UPD_USERID", supplementDto.getLastUpdUserId());
                PopulateDBParameter(dbParams[2], "QUEUE_ID", supplementDto.getQueueId());
                cStmt.Parameters.AddRange(dbParams);
            }
        }

        /// <summary>
        /// Returns true only when the first column of the first row of
        /// CHECK_EXISTING_ANNUAL_PERMIT_NBR is above zero; no row, zero or a negative value all
        /// give false. Only DbException is wrapped as DaoException.
        /// </summary>
        public bool checkExistingAnnualPermitNbr(string PermitNbr)
        {
            logger.debug("Entering ODSupplementDaoSql.checkExistingAnnualPermitNbr()");
            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader dbReader = null;
            int checkpermitNbr = 0;

            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, CHECK_EXISTING_ANNUAL_PERMIT_NBR);
                DbParameter[] dbParams = CreateDBParameter(dbComm, 1);
                int pCount = 0;
                PopulateDBParameter(dbParams[pCount++], "PERMIT_NBR", PermitNbr);
                dbComm.Parameters.AddRange(dbParams);
                dbReader = dbComm.ExecuteReader();

                if (dbReader.Read())
                {
                    checkpermitNbr = Convert.ToInt32(dbReader[0]);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.checkExistingAnnualPermitNbr()" + ex.Message, ex);
                throw new DaoException("Exception in ODSupplementDaoSql.checkExistingAnnualPermitNbr():" + ex.Message, ex);
            }
            finally
            {
                if (dbComm != null) dbComm.Dispose();
                if (dbReader != null) dbReader.Close();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting ODSupplementDaoSql.checkExistingAnnualPermitNbr()");

            if (checkpermitNbr > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Binds the given number as PERMIT_NBR for GET_SUPP_DETAILS_BY_VCE_NBR and maps only the
        /// first row through rsToDto. It returns null when no row matches, so callers must check
        /// for null.
        /// </summary>
        public ODSupplementDto getSupplementDtoByVCENbr(string VCENbr)
        {
            logger.debug("Entering ODSupplementDaoSql.getSupplementDtoByVCENbr()");
            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader dbReader = null;
            ODSupplementDto result = null;

            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, GET_SUPP_DETAILS_BY_VCE_NBR);
                DbParameter[] dbParams = CreateDBParameter(dbComm, 1);
                int pCount = 0;
                PopulateDBParameter(dbParams[pCount++], "PERMIT_NBR", VCENbr);
                dbComm.Parameters.AddRange(dbParams);
                dbReader = dbComm.ExecuteReader();

                if (dbReader.Read())
                {
                    result = rsToDto(dbReader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getSupplementDtoByVCENbr()" + ex.Message, ex);
                throw new DaoException("Exception in ODSupplementDaoSql.getSupplementDtoByVCENbr():" + ex.Message, ex);
            }
            finally
            {
                if (dbComm != null) dbComm.Dispose();
                if (dbReader != null) dbReader.Close();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting ODSupplementDaoSql.getSupplementDtoByVCENbr()");
            return result;
        }

        /// <summary>
        /// Maps the rows of SQL_GET_PERMIT_DTO_BY_VCE_FILE_NBR through rsToDto but keeps only the
        /// last one, because each loop pass overwrites permitDto. No rows give null.
        /// </summary>
        public ODSupplementDto getPermitDtoByPermitNbr(string permitNbr)
        {
            logger.debug("Entering ODSupplementDaoSql.getPermitDtoByPermitNbr()");
            Dictionary<string, object> loggerParams = new Dictionary<string, object>();
            loggerParams.Add("permitNbr", permitNbr);
            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader dbReader = null;
            ODSupplementDto permitDto = null;
            int dbParamCount = 1;
            int paramCount = 0;

            try
            {
                dbConn = getDatabaseConnection();
                dbComm = CreateDBCommand(dbConn, SQL_GET_PERMIT_DTO_BY_VCE_FILE_NBR);
                DbParameter[] dbParams = CreateDBParameter(dbComm, dbParamCount);
                PopulateDBParameter(dbParams[paramCount++], "PERMIT_NBR", permitNbr);
                dbComm.Parameters.AddRange(dbParams);
                dbReader = dbComm.ExecuteReader();

                while (dbReader.Read())
                {
                    permitDto = rsToDto(dbReader);
                }
            }
            catch (Exception ex)
            {
                // The exception detail goes only to this log line. The DaoException thrown next
                // has a fixed message and no inner exception.
                logger.fatal("Excepton ODSupplementDaoSql.getPermitDtoByPermitNbr()" + "-Data[" + StringUtil.GiveStringOfParas(loggerParams) + "]" + ex.Message);
                throw new DaoException("Exception : ODSupplementDaoSql.getPermitDtoByPermitNbr() : ");
            }
            finally
            {
                if (dbComm != null)
                    dbComm.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting ODPermitDaoDb2sp.getPermitDtoByPermitNbr()");
            return permitDto;
        }
    }
}
