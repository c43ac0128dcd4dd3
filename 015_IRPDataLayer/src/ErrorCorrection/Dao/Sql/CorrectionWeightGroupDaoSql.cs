/*
 * Reads and writes rows of the MCS_IR_COR_WGT_GROUP table, each identified by account, fleet,
 * weight-group number and COR_UID and carrying an FL_EXP_CCYY/FL_EXP_MM pair, a supplement number
 * and gross weights in pounds and kilograms. Each of the six data methods gets a connection from
 * the injected IDao, binds named parameters through it, runs one SQL statement and closes reader,
 * command and connection in a finally block. Reads map rows through rsToDto, and insert binds the
 * DTO through setStatement. Failures are logged as fatal with the inputs, then rethrown wrapped
 * around the original exception.
 */
using System;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using System.Collections;
using Utility.Standard.Dto.IRP;

#nullable enable annotations
namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    public class CorrectionWeightGroupDaoSql : BasicDao, CorrectionWeightGroupDao
    {

        /// <summary>
        /// Insert with sixteen placeholders, and setStatement binds one parameter per name.
        /// MAX_GROSS_WGT_IN fills MAX_GROSS_WGT_LBS, and the last placeholder is spelled
        /// WORKSTATION_ID without the _IN suffix, so the bound names must match these spellings
        /// exactly.
        /// </summary>
        private static string SQL_IN_COR_WGT_GROUP = " INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_COR_WGT_GROUP (ACCOUNT_NBR, FL_NBR, " +
            "                 WGT_GROUP_NBR, COR_UID,FL_EXP_CCYY, FL_EXP_MM, MAX_GROSS_WGT_LBS, OLD_MAX_GROSS_WGT_LBS, " +
            "                 SUP_NBR, WGT_GROUP_TYPE_IND, LAST_UPD_TS, LAST_UPD_USERID,MAX_GROSS_WGT_KGS,OFFICE_ID,OLD_MAX_GROSS_WGT_KGS,WORKSTATION_ID)" +
            "                 VALUES( @ACCOUNT_NBR_IN, @FL_NBR_IN, @WGT_GROUP_NBR_IN, @COR_UID_IN, @FL_EXP_CCYY_IN," +
            "				@FL_EXP_MM_IN, @MAX_GROSS_WGT_IN, @OLD_MAX_GROSS_WGT_IN, @SUP_NBR_IN, @WGT_GROUP_TYPE_IND_IN," +
            "				@LAST_UPD_TS_IN, @LAST_UPD_USERID_IN, @MAX_GROSS_WGT_KGS_IN, @OFFICE_ID_IN, @OLD_MAX_GROSS_WGT_KGS_IN, @WORKSTATION_ID)";

        /// <summary>
        /// Filters only on the four identifying columns; the FL_EXP pair and SUP_NBR are not
        /// checked, and if several rows match, get keeps whichever the reader returns first.
        /// </summary>
        private static string SQL_GET_COR_WGT_GROUP = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_COR_WGT_GROUP " +
                         "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                         "AND FL_NBR = @FL_NBR_IN " +
                         "AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN " +
                         "And COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Keeps rows for the account, fleet and COR_UID whose (FL_EXP_CCYY, FL_EXP_MM) pair is at
        /// or before the input pair, compared CCYY first, then MM. The YR subquery takes the
        /// highest CCYY among those rows that have both the top MM within their own CCYY and the
        /// top SUP_NBR of the whole set; the outer query returns every qualifying row with that
        /// CCYY. Example, input (10,5): A(9,12,sup 1), B(10,3,sup 2), C(10,5,sup 2), D(10,6,sup 3);
        /// D is excluded, top SUP_NBR is 2, only C passes, result is B and C.
        /// </summary>
        private static string SQL_FETCH_Wgt_GRP_DTO = " SELECT * " +
             "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_WGT_GROUP " +
             "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  " +
                "AND FL_NBR = @FL_NBR_IN  " +
                "AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN  " +
                "OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM <= @FL_EXP_MM_IN))  " +
                "AND COR_UID = @COR_UID_IN  " +
                "AND FL_EXP_CCYY =  " +
                   "( SELECT MAX(FL_EXP_CCYY)  " +
                            "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_WGT_GROUP YR " +
                            "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN2  " +
                                "AND FL_NBR = @FL_NBR_IN2  " +
                                "AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN2  " +
                                "OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN2 AND FL_EXP_MM <= @FL_EXP_MM_IN2))  " +
                                "AND COR_UID = @COR_UID_IN2 " +
                                "AND FL_EXP_MM =  " +

                                             "( SELECT MAX(FL_EXP_MM)  " +
                                              "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_WGT_GROUP " +
                                              "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3  " +
                                                 "AND FL_NBR = @FL_NBR_IN3  " +
                                                 "AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN3  " +
                                                 "OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN3 AND FL_EXP_MM <= @FL_EXP_MM_IN3)) " +
                                                 "AND FL_EXP_CCYY = YR.FL_EXP_CCYY " +
                                                 "AND COR_UID = @COR_UID_IN3 )  " +
                                "AND SUP_NBR =  " +

                                        "( SELECT MAX(SUP_NBR)   " +
                                           "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_WGT_GROUP " +
                                           "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN4  " +
                                               "AND FL_NBR = @FL_NBR_IN4  " +
                                               "AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN4  " +
                                               "OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN4 AND FL_EXP_MM <= @FL_EXP_MM_IN4)) "  +
                                               "AND COR_UID = @COR_UID_IN4) " +
                          ")";

        /// <summary>
        /// Removes every row for the account, fleet, exact FL_EXP pair and COR_UID, across all
        /// weight-group numbers and SUP_NBR values.
        /// </summary>
        private static string SQL_DEL_COR_WGT_GROUP_DETAILS = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_WGT_GROUP " +
                         "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  " +
                         "AND FL_NBR = @FL_NBR_IN  " +
                         "AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  " +
                         "AND FL_EXP_MM = @FL_EXP_MM_IN  " +
                         "AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Filters on COR_UID alone, so rows under that COR_UID are removed for every account and
        /// fleet.
        /// </summary>
        private static string SQL_DEL_EOU_COR_WGT_GROUP_DETAILS = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_WGT_GROUP " +
                "WHERE COR_UID = @COR_UID_IN ";


        /// <summary>
        /// Starts from vehicle-supplement rows for the given account, fleet, FL_EXP pair and
        /// COR_UID, joins their registrations on REG_ID and COR_UID, then the weight groups those
        /// registrations name, keeping groups whose MAX_GROSS_WGT_LBS is 0. The FL_EXP pair is
        /// tested on VS only, not on WGT, and with no DISTINCT a weight-group row is returned once
        /// for each join match.
        /// </summary>
        private static string SQL_FETCH_VEH_WGT_GRP_FOR_MAX_GRS_WGT_0 = "SELECT WGT.* " +
                    "FROM " + SCHEMA_TRANS + ".MCS_IR_cor_VEH_SUP VS, " +
                          SCHEMA_TRANS + ".MCS_IR_COR_REG R, " +
                          SCHEMA_TRANS + ".MCS_IR_COR_WGT_GROUP WGT " +
                    "WHERE " +
                          "VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                          "AND VS.FL_NBR= @FL_NBR_IN " +
                            "AND VS.FL_eXP_CCYY= @FL_eXP_CCYY_IN " +
                            "AND VS.FL_EXP_MM= @FL_EXP_MM_IN " +
                            "AND VS.COR_UID = @COR_UID_IN " +
                            "AND R.REG_ID = VS.REG_ID " +
                            "AND R.COR_UID = VS.COR_UID " +
                            "AND WGT.COR_UID = VS.COR_UID " +
                            "AND WGT.ACCOUNT_NBR = VS.ACCOUNT_NBR " +
                            "AND WGT.FL_NBR = VS.FL_NBR " +
                            "AND WGT.WGT_GROUP_NBR = R.WGT_GROUP_NBR " +
                            "AND WGT.MAX_GROSS_WGT_LBS= 0 " +
                            "ORDER BY VS.ACCOUNT_NBR, VS.FL_NBR, VS.FL_eXP_CCYY";

        /// <summary>
        /// Keeps the IDao that supplies connections, commands, parameters and typed column reads to
        /// every method below, and sets the inherited initialization flag.
        /// </summary>
        public CorrectionWeightGroupDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionWeightGroupDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Binds the DTO's sixteen values through setStatement and runs the insert; nothing is
        /// returned, and any database error reaches the caller as a wrapped Exception.
        /// </summary>
        public void insert(CorrectionWeightGroupDto weightGroupDto)
        {
            logger.debug("Entering CorrectionWeightGroupDaoSql.insert()");
            IDbConnection dbConnection = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(dbConnection, SQL_IN_COR_WGT_GROUP);
                // A null methodName selects the branch of setStatement that binds the insert
                // parameters.
                setStatement(null, stmt, weightGroupDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The log line serializes the whole DTO through SerializationUtil.InvokeMethods;
                // the new Exception keeps ex as its inner exception, so the provider error stays
                // reachable.
                logger.fatal("Exception in  CorrectionWeightGroupDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(weightGroupDto) + "] Exception @ " + ex);
                throw new Exception("Exception @ CorrectionWeightGroupDaoSql.insert() @ " + ex.Message, ex);
            }
            finally
            {
                // Runs whether or not the insert succeeded; the command is disposed before the
                // connection it belongs to is closed.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                    if (dbConnection != null)
                        dbConnection.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            logger.debug("Exiting CorrectionOriginalWeightGroupDaoDb2sp.insert()");
        }

        /// <summary>
        /// Creates the parameter array and fills it in the order of the insert's column list, with
        /// paramIndex advancing after each fill. When a column is added or removed, the count
        /// passed to CreateIDbDataParameter must stay equal to the number of fills below.
        /// </summary>
        private void setStatement(string methodName, IDbCommand pStmt, CorrectionWeightGroupDto weightGroupDto)
        {
            if (methodName != null)
            {

            }

            else
            {

                IDbDataParameter[] dp = _daoImpl.CreateIDbDataParameter(pStmt, 16);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "ACCOUNT_NBR_IN", weightGroupDto.getCarrierAcNbr());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "FL_NBR_IN", weightGroupDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "WGT_GROUP_NBR_IN", weightGroupDto.getWgtGroupNbr());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "COR_UID_IN", weightGroupDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "FL_EXP_CCYY_IN", weightGroupDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "FL_EXP_MM_IN", weightGroupDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "MAX_GROSS_WGT_IN", weightGroupDto.getMaxGrossWgtQ());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "OLD_MAX_GROSS_WGT_IN", weightGroupDto.getOldMaxGrossWgtQ());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "SUP_NBR_IN", weightGroupDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "WGT_GROUP_TYPE_IND_IN", weightGroupDto.getWgtGrpTypeInd());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "LAST_UPD_TS_IN", weightGroupDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "LAST_UPD_USERID_IN", weightGroupDto.getLastUpdUserId());
                // Kilograms, office and workstation values come from properties rather than getter
                // methods and are bound as they are; no conversion from the pound values happens
                // here.
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "MAX_GROSS_WGT_KGS_IN", weightGroupDto.MaxGrossWgtKgs);
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "OFFICE_ID_IN", weightGroupDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "OLD_MAX_GROSS_WGT_KGS_IN", weightGroupDto.OldMaxGrossWgtKgs);
                _daoImpl.PopulateIDbDataParameter(dp[paramIndex++], "WORKSTATION_ID", weightGroupDto.WorkStationId);

                // Attaches the filled parameters to the command; before this the placeholders have
                // no values.
                _daoImpl.AddRange(pStmt, dp);
            }
        }


        /// <summary>
        /// Looks up one weight-group row by its four identifying values and returns it as a DTO, or
        /// null when the query yields no row.
        /// </summary>
        public CorrectionWeightGroupDto? get(int accountNbr, short fltNbr, int wgtGroupNo, int corUid)
        {
            logger.debug("Entering CorrectionWeightGroupDaoSql.get()");

            IDbConnection dbConnection = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            CorrectionWeightGroupDto? weightGroupDto = null;
            // Collected only so the failure log can print the inputs.
            Dictionary<string, object> logParams = new Dictionary<string, object>();

            logParams.Add("accountNbr", accountNbr);
            logParams.Add("fltNbr", fltNbr);
            logParams.Add("wgtGroupNo", wgtGroupNo);
            logParams.Add("corUid", corUid);

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_COR_WGT_GROUP);

                IDbDataParameter[] dp = _daoImpl.CreateIDbDataParameter(stmt, 4);
                _daoImpl.PopulateIDbDataParameter(dp[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dp[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dp[2], "WGT_GROUP_NBR_IN", wgtGroupNo);
                _daoImpl.PopulateIDbDataParameter(dp[3], "COR_UID_IN", corUid);

                _daoImpl.AddRange(stmt, dp);

                rs = stmt.ExecuteReader();
                // Only the first row is read; any further matching rows are ignored.
                if (rs.Read())
                {
                    weightGroupDto = rsToDto(rs);
                }
            }
            catch (Exception eSql)
            {
                logger.fatal("Exception in  CorrectionWeightGroupDaoSql.get()-Data[" + SerializationUtil.GiveStringOfParas(logParams) + "]" + eSql.Message);
                throw new Exception("Exception @ CorrectionWeightGroupDaoSql.get()@" + eSql.Message, eSql);
            }
            finally
            {
                // The reader is closed first, then the command disposed, then the connection
                // closed; each step is skipped when the try block failed before creating that
                // object.
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.debug("Exiting CorrectionWeightGroupDaoSql.get()");
            return weightGroupDto;
        }

        /// <summary>
        /// Maps the reader's current row into a new DTO column by column through the IDao typed
        /// readers, so the caller must already have called Read() and got true. It returns null
        /// only when rs itself is null. The column names are those of MCS_IR_COR_WGT_GROUP, so it
        /// serves any query selecting all of that table's columns, such as SELECT * and SELECT
        /// WGT.*.
        /// </summary>
        public CorrectionWeightGroupDto rsToDto(IDataReader rs)
        {                    
            CorrectionWeightGroupDto dto = null;
            if (rs != null)
            {
                dto = new CorrectionWeightGroupDto();
                int accountnbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                dto.setCarrierAcNbr(accountnbr);

                short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                dto.setFltNbr(fltNbr);

                int wgtGrpNbr = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");
                dto.setWgtGroupNbr(wgtGrpNbr);

                dto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));

                short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                dto.setFltExpCcYy(fltExpCcYy);

                short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                dto.setFltExpMm(fltExpMm);

                // MAX_GROSS_WGT_LBS goes into the MaxGrossWgtQ field and OLD_MAX_GROSS_WGT_LBS
                // into OldMaxGrossWgtQ; insert binds those same fields back to these columns.
                int maxGrossWgtQ = _daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS");
                dto.setMaxGrossWgtQ(maxGrossWgtQ);

                int oldMaxGrsWgtQ = _daoImpl.getIntValue(rs, "OLD_MAX_GROSS_WGT_LBS");
                dto.setOldMaxGrossWgtQ(oldMaxGrsWgtQ);

                short supNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                dto.setSupNbr(supNbr);

                String wgtGrpTypeInd = _daoImpl.getStringValue(rs, "WGT_GROUP_TYPE_IND");
                dto.setWgtGrpTypeInd(wgtGrpTypeInd);

                dto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                dto.setlastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                dto.MaxGrossWgtKgs = _daoImpl.getIntValue(rs, "MAX_GROSS_WGT_KGS");
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.OldMaxGrossWgtKgs = _daoImpl.getIntValue(rs, "OLD_MAX_GROSS_WGT_KGS");
                dto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }
            return dto;
        }

        /// <summary>
        /// Runs SQL_FETCH_Wgt_GRP_DTO for the account, fleet, FL_EXP pair and COR_UID and returns
        /// every row it yields as a DTO array, empty rather than null when nothing matches.
        /// </summary>
        public CorrectionWeightGroupDto[] fetchWeightGroupDetails(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, int corUid)
        {
            logger.debug("entering CorrectionWeightGroupDaoSql.fetchWeightGroupDetails()");

            IDbConnection dbConnection = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<CorrectionWeightGroupDto> corWgtGrpDtoList = new List<CorrectionWeightGroupDto>();
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("flExpCcYy", flExpCcYy);
            logParams.Add("flExpMm", flExpMm);
            logParams.Add("supNbr", supNbr);
            logParams.Add("corUid", corUid);

            try
            {

                dbConnection = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(dbConnection, SQL_FETCH_Wgt_GRP_DTO);

                // The query uses each input under four placeholder names, one set per nesting
                // level (no suffix, then 2, 3 and 4), so twenty parameters are bound; all four
                // sets carry the same five values so that every level filters the same rows.
                IDbDataParameter[] dp = _daoImpl.CreateIDbDataParameter(stmt, 20);
                _daoImpl.PopulateIDbDataParameter(dp[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dp[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dp[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dp[3], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dp[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(dp[5], "ACCOUNT_NBR_IN2", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dp[6], "FL_NBR_IN2", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dp[7], "FL_EXP_CCYY_IN2", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dp[8], "FL_EXP_MM_IN2", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dp[9], "COR_UID_IN2", corUid);
                _daoImpl.PopulateIDbDataParameter(dp[10], "ACCOUNT_NBR_IN3", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dp[11], "FL_NBR_IN3", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dp[12], "FL_EXP_CCYY_IN3", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dp[13], "FL_EXP_MM_IN3", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dp[14], "COR_UID_IN3", corUid);
                _daoImpl.PopulateIDbDataParameter(dp[15], "ACCOUNT_NBR_IN4", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dp[16], "FL_NBR_IN4", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dp[17], "FL_EXP_CCYY_IN4", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dp[18], "FL_EXP_MM_IN4", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dp[19], "COR_UID_IN4", corUid);

                _daoImpl.AddRange(stmt, dp);

                // When no qualifying row has both the top MM of its CCYY and the top SUP_NBR, the
                // YR subquery's MAX is NULL, the outer equality matches nothing and the loop adds
                // no rows.
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    CorrectionWeightGroupDto corWgtGrpDto = rsToDto(rs);
                    corWgtGrpDtoList.Add(corWgtGrpDto);
                }
            }
            catch (Exception eSql)
            {
                logger.fatal("Exception in  CorrectionWeightGroupDaoSql.fetchWeightGroupDetails()-Data[" + SerializationUtil.GiveStringOfParas(logParams) + "]" + eSql.Message);
                throw new Exception("Exception @ CorrectionWeightGroupDaoSql.fetchWeightGroupDetails()@" + eSql.Message, eSql);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Exiting CorrectionWeightGroupDaoSql.fetchWeightGroupDetails()");
            return corWgtGrpDtoList.ToArray();
        }

        /// <summary>
        /// Deletes the rows matched by SQL_DEL_COR_WGT_GROUP_DETAILS; the affected-row count from
        /// ExecuteNonQuery is not checked, so a delete that matches nothing completes without
        /// error.
        /// </summary>
        public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionWeightGroupDaoSql.deleteInitialValues()");

            IDbConnection dbConnection = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("accountNbr", accountNbr);
            logParams.Add("fltNbr", fltNbr);
            logParams.Add("fltExpCcYy", fltExpCcYy);
            logParams.Add("fltExpMm", fltExpMm);
            logParams.Add("corUid", corUid);

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(dbConnection, SQL_DEL_COR_WGT_GROUP_DETAILS);

                IDbDataParameter[] dp = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dp[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dp[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dp[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dp[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dp[4], "COR_UID_IN", corUid);

                _daoImpl.AddRange(stmt, dp);

                stmt.ExecuteNonQuery();
            }
            catch (Exception eSql)
            {
                logger.fatal("Exception in  CorrectionWeightGroupDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(logParams) + "]" + eSql.Message);
                throw new Exception("Exception @ CorrectionWeightGroupDaoSql.deleteInitialValues()@" + eSql.Message, eSql);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Exiting CorrectionWeightGroupDaoSql.deleteInitialValues()");
        }

        /// <summary>
        /// Deletes every weight-group row carrying the given COR_UID, whatever its account, fleet
        /// or FL_EXP pair; the affected-row count is not checked here either.
        /// </summary>
        public void deleteInitialValuesEOU(int corUid)
        {
            logger.debug("Entering CorrectionWeightGroupDaoSql.deleteInitialValuesEOU()");

            IDbConnection dbConnection = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("corUid", corUid);

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(dbConnection, SQL_DEL_EOU_COR_WGT_GROUP_DETAILS);

                IDbDataParameter[] dp = _daoImpl.CreateIDbDataParameter(stmt, 1);
                _daoImpl.PopulateIDbDataParameter(dp[0], "COR_UID_IN", corUid);

                _daoImpl.AddRange(stmt, dp);

                stmt.ExecuteNonQuery();
            }
            catch (Exception eSql)
            {
                logger.fatal("Exception in  CorrectionWeightGroupDaoSql.deleteInitialValuesEOU()-Data[" + SerializationUtil.GiveStringOfParas(logParams) + "]" + eSql.Message);
                throw new Exception("Exception @ CorrectionWeightGroupDaoSql.deleteInitialValuesEOU() @ " + eSql.Message, eSql);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.debug("Exiting CorrectionSupplementDaoSql.deleteInitialValuesEOU()");
        }


        /// <summary>
        /// Returns the zero-pound weight groups found by SQL_FETCH_VEH_WGT_GRP_FOR_MAX_GRS_WGT_0 in
        /// the query's order by account, fleet and VS.FL_EXP_CCYY, keeping any duplicates the join
        /// produces.
        /// </summary>
        public CorrectionWeightGroupDto[] fetchVehCorrWeightGroupForMaxGrossWgt0(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, int corUid)
        {
            logger.debug("entering WeightGroupDaoSql.fetchVehCorrWeightGroupForMaxGrossWgt0()");

            IDbConnection dbConnection = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // Untyped list; it is turned into a typed array only after the reader is closed.
            ArrayList list = new ArrayList();
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("flExpCcYy", flExpCcYy);
            logParams.Add("flExpMm", flExpMm);
            logParams.Add("corUid", corUid);

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(dbConnection, SQL_FETCH_VEH_WGT_GRP_FOR_MAX_GRS_WGT_0);

                IDbDataParameter[] dp = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(dp[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dp[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(dp[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dp[3], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(dp[4], "COR_UID_IN", corUid);

                _daoImpl.AddRange(stmt, dp);

                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    CorrectionWeightGroupDto corWgtGrpDto = rsToDto(rs);
                    list.Add(corWgtGrpDto);
                }
            }
            catch (Exception eSql)
            {
                // Unlike the other methods, this log line appends the full exception text rather
                // than just its message.
                logger.fatal("Exception in  WeightGroupDaoSql.fetchVehCorrWeightGroupForMaxGrossWgt0() -Data[" + SerializationUtil.GiveStringOfParas(logParams) + "] Exception @ " + eSql);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchVehCorrWeightGroupForMaxGrossWgt0() @ " + eSql.Message, eSql);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }
            // TrimToSize only shrinks the list's capacity; ToArray with
            // typeof(CorrectionWeightGroupDto) copies the elements into a typed array, which is
            // empty rather than null when no row was read.
            list.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.fetchVehCorrWeightGroupForMaxGrossWgt0()");
            return (CorrectionWeightGroupDto[])list.ToArray(typeof(CorrectionWeightGroupDto));
        }
    }
}
