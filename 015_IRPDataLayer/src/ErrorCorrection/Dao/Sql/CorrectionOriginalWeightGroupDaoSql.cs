/*
 * Inserts, deletes and reads rows of the MCS_IR_COR_ORI_WGT_GROUP table through an IDao supplied
 * to the constructor. Every public method follows the same steps: get a connection from the IDao,
 * create a command from one of the static SQL strings, create and fill named parameters, execute,
 * and then in finally close the reader, dispose the command and close the connection. Read methods
 * map each result row into a CorrectionWeightGroupDto, either through rsToDto or through an inline
 * copy of the same mapping, and return the rows collected as an array. Failures are logged at
 * fatal level and rethrown wrapped in a new Exception that keeps the original as its inner
 * exception. Calls share no state except the IDao, the logger and the static SQL strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Each method gets its own connection and releases it before returning, so no call depends on
    /// an earlier call having run.
    /// </summary>
    public class CorrectionOriginalWeightGroupDaoSql : BasicDao, CorrectionOriginalWeightGroupDao
    {

        /// <summary>
        /// Stores the IDao that every method uses to get connections, build commands and parameters
        /// and read typed column values, creates the logger, and sets the _isInitialized flag.
        /// </summary>
        public CorrectionOriginalWeightGroupDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(CorrectionOriginalWeightGroupDaoSql));
            this._isInitialized = true;
        }

        #region Save method

        /// <summary>
        /// Writes one row built from the DTO; setStatement binds all sixteen values, so the DTO
        /// supplies every column, including LAST_UPD_TS, which the database does not generate here.
        /// </summary>
        public void insert(CorrectionWeightGroupDto weightGroupDto)
        {
            logger.debug("Entering CorrectionOriginalWeightGroupDaoSql.insert()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_IN_COR_ORI_WGT_GROUP);
                // Passing null as methodName selects the branch of setStatement that creates and
                // binds the insert parameters.
                setStatement(null, cmd, weightGroupDto);

                // The affected-row count is discarded, so the method returns normally without
                // reporting how many rows were written.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The DTO is logged through SerializationUtil.InvokeMethods together with the
                // exception, and the rethrown exception keeps ex as its inner exception so callers
                // can still reach the provider error.
                logger.fatal("Exception in  CorrectionOriginalWeightGroupDaoSql.insert() -Data["
                    + Utility.Standard.Util.SerializationUtil.InvokeMethods(weightGroupDto) + "] Exception @ "
                    + ex);
                throw new Exception("Exception @ CorrectionOriginalWeightGroupDaoSql.insert() @ "
                    + ex.Message, ex);
            }
            finally
            {
                try
                {
                    // Cleanup runs in reverse order of creation: reader first, then command, then
                    // connection. A null check guards each step, so a failure partway through
                    // opening leaves only the objects that were actually created to release.
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logger.debug("Exiting CorrectionOriginalWeightGroupDaoSql.insert()");
        }


        /// <summary>
        /// Creates the parameter array through the IDao, fills each slot with a name and a DTO
        /// value, and attaches the whole array to the command in one AddRange call.
        /// </summary>
        private void setStatement(String methodName, IDbCommand pStmt, CorrectionWeightGroupDto weightGroupDto)
        {
            if (methodName != null)
            { }
            else //start of else1
            {
                // The count of 16 has to equal the number of PopulateIDbDataParameter calls below.
                // A smaller array would raise an index error once i passes its end.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt, 16);
                // i increases after each use, so the sixteen values land in slots 0 to 15 in the
                // order written.
                int i = 0;

                // The order of the bindings follows the VALUES list of SQL_IN_COR_ORI_WGT_GROUP,
                // and each name matches a placeholder there without its @ prefix.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", weightGroupDto.getCarrierAcNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", weightGroupDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WGT_GROUP_NBR_IN", weightGroupDto.getWgtGroupNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "COR_UID_IN", weightGroupDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", weightGroupDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", weightGroupDto.getFltExpMm());
                // MAX_GROSS_WGT_IN and OLD_MAX_GROSS_WGT_IN fill the MAX_GROSS_WGT_LBS and
                // OLD_MAX_GROSS_WGT_LBS columns, and the readers load those columns back through
                // setMaxGrossWgtQ and setOldMaxGrossWgtQ.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MAX_GROSS_WGT_IN", weightGroupDto.getMaxGrossWgtQ());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OLD_MAX_GROSS_WGT_IN", weightGroupDto.getOldMaxGrossWgtQ());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR_IN", weightGroupDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WGT_GROUP_TYPE_IND_IN", weightGroupDto.getWgtGrpTypeInd());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS_IN", weightGroupDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID_IN", weightGroupDto.getLastUpdUserId());
                // The last four values come from DTO properties, not getter methods, and fill
                // OFFICE_ID, the two kilogram weight columns and WORKSTATION_ID.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", weightGroupDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MAX_GROSS_WGT_KGS", weightGroupDto.MaxGrossWgtKgs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OLD_MAX_GROSS_WGT_KGS", weightGroupDto.OldMaxGrossWgtKgs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", weightGroupDto.WorkStationId);

                // The parameters are attached only after every slot is filled, so the command
                // never holds part of a parameter set.
                _daoImpl.AddRange(pStmt, parameters);
            } // end of else1
        }

        #endregion Save method-ends ***************

        /// <summary>
        /// Lists sixteen columns and sixteen placeholders in matching positions. The embedded
        /// \r\n\t characters are whitespace inside the statement and do not affect it.
        /// </summary>
        private static String SQL_IN_COR_ORI_WGT_GROUP = " INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_WGT_GROUP(ACCOUNT_NBR, FL_NBR, " +
             "             WGT_GROUP_NBR, COR_UID,FL_EXP_CCYY, FL_EXP_MM, MAX_GROSS_WGT_LBS, OLD_MAX_GROSS_WGT_LBS,  " +
             "             SUP_NBR, WGT_GROUP_TYPE_IND, LAST_UPD_TS, LAST_UPD_USERID,OFFICE_ID,MAX_GROSS_WGT_KGS,OLD_MAX_GROSS_WGT_KGS,WORKSTATION_ID)  " +
             "             VALUES( @ACCOUNT_NBR_IN, @FL_NBR_IN, @WGT_GROUP_NBR_IN, @COR_UID_IN, @FL_EXP_CCYY_IN,\r\n\t\t\t\t" +
             "@FL_EXP_MM_IN, @MAX_GROSS_WGT_IN, @OLD_MAX_GROSS_WGT_IN, @SUP_NBR_IN, @WGT_GROUP_TYPE_IND_IN,\r\n\t\t\t\t" +
             "@LAST_UPD_TS_IN, @LAST_UPD_USERID_IN, @OFFICE_ID, @MAX_GROSS_WGT_KGS, @OLD_MAX_GROSS_WGT_KGS, @WORKSTATION_ID)";


        #region deleteInititalValues method
        /// <summary>
        /// Method to delete Initial Values based on COR_UID
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="corUid"></param>
        public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionOriginalWeightGroupDaoSql.deleteInitialValues()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // paraHash is used only to build the fatal log text when the delete fails. It is
            // filled before the try block so the catch can use it.
            Dictionary<String, object> paraHash = new Dictionary<string, object>();
            paraHash.Add("accountNbr", accountNbr);
            paraHash.Add("fltNbr", fltNbr);
            paraHash.Add("fltExpCcYy", fltExpCcYy);
            paraHash.Add("fltExpMm", fltExpMm);
            paraHash.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_ORI_WGT_DETAILS);

                // Five slots, one for each key value below. Each name matches a placeholder in
                // SQL_DEL_COR_ORI_WGT_DETAILS.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(cmd, parameters);
                // Deleting no rows is not an error here, because the affected-row count is
                // ignored.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CorrectionOriginalWeightGroupDaoSql.deleteInitialValues()-Data["
                        + SerializationUtil.GiveStringOfParas(paraHash) + "]"
                        + ex.Message);
                throw new Exception("Exception @ CorrectionOriginalWeightGroupDaoSql.deleteInitialValues()@"
                        + ex.Message, ex);
            }
            finally
            {
                // This finally block has no inner try, so an exception thrown while closing
                // escapes the method directly.
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoDb2sp.deleteInitialValues()");
        }

        /// <summary>
        /// Uses the same five-column filter as SQL_GET_COR_ORI_WGT_GR_DETAILS, so getWeightDetails
        /// called with the same arguments returns exactly the rows this statement removes.
        /// </summary>
        private static String SQL_DEL_COR_ORI_WGT_DETAILS = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_WGT_GROUP " +
                                     "                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  " +
                                     "                 AND FL_NBR = @FL_NBR_IN  " +
                                     "                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  " +
                                     "                 AND FL_EXP_MM = @FL_EXP_MM_IN  " +
                                     "                 AND COR_UID = @COR_UID_IN ";
        #endregion deleteInititalValues method - ends ***************

        #region deleteInititalValues method EOU

        /// <summary>
        /// Method to delete Initial Values  based on COR_UID
        /// </summary>
        /// <param name="corUid"></param>
        public void deleteInitialValuesEOU(int corUid)
        {
            // Filters on COR_UID alone, so it removes the correction's rows for every account,
            // fleet and expiry period at once.
            logger.debug("Entering CorrectionOriginalWeightGroupDaoSql.deleteInitialValuesEOU()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            Dictionary<String, object> paraHash = new Dictionary<string, object>();
            paraHash.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_EOU_COR_ORI_WGT_DETAILS);

                // A single slot for the one placeholder in SQL_DEL_EOU_COR_ORI_WGT_DETAILS.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "COR_UID_IN", corUid);
                _daoImpl.AddRange(cmd, parameters);

                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CorrectionOriginalWeightGroupDaoSql.deleteInitialValuesEOU()-Data["
                        + SerializationUtil.GiveStringOfParas(paraHash) + "]"
                        + ex.Message);
                throw new Exception("Exception @ CorrectionOriginalWeightGroupDaoSql.deleteInitialValuesEOU() @ "
                        + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalWeightGroupDaoSql.deleteInitialValuesEOU()");
        }

        /// <summary>
        /// No other column limits the delete, unlike SQL_DEL_COR_ORI_WGT_DETAILS.
        /// </summary>
        private static String SQL_DEL_EOU_COR_ORI_WGT_DETAILS = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_WGT_GROUP " +
                 "                 WHERE COR_UID = @COR_UID_IN ";
        #endregion deleteInititalValues method - ends ***************

        #region FetchWeightGroupFor(int carrierAcNbr, short fleetNbr) Method

        /// <summary>
        /// Returns every row for the account and fleet across all expiry periods and corrections.
        /// The result is an empty array when nothing matches and never null.
        /// </summary>
        public CorrectionWeightGroupDto[] fetchWeightGroupFor(int carrierAcNbr, short fleetNbr)
        {
            logger.debug("entering WeightGroupDaoDb2sp.fetchWeightGroupFor()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            List<CorrectionWeightGroupDto> weightGroupsFound = new List<CorrectionWeightGroupDto>();


            Dictionary<String, object> paraHash = new Dictionary<string, object>();
            paraHash.Add("carrierAcNbr", carrierAcNbr);
            paraHash.Add("fleetNbr", fleetNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_Wgt_GRP_DTO_ACCOUNT_FLEET);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.AddRange(cmd, parameters);

                // rsToDto reads from the reader's current row, so it is called only after Read has
                // returned true.
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    CorrectionWeightGroupDto weightGroupFound = new CorrectionWeightGroupDto();
                    weightGroupFound = rsToDto(rs);
                    weightGroupsFound.Add(weightGroupFound);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CorrectionOriginalWeightGroupDaoSql.fetchWeightGroupFor()"
                                            + "-Data[" + SerializationUtil.GiveStringOfParas(paraHash) + "]"
                                            + ex.Message);
                throw new Exception("Exception @ CorrectionOriginalWeightGroupDaoSql.fetchWeightGroupFor() @ "
                                            + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting WeightGroupDaoDb2sp.fetchWeightGroupFor()");

            // Rows come back in the order the reader supplied them.
            return weightGroupsFound.ToArray();
        }

        /// <summary>
        /// The query has no ORDER BY clause, so callers cannot rely on any row order.
        /// </summary>
        private static String SQL_FETCH_Wgt_GRP_DTO_ACCOUNT_FLEET = " SELECT * \r\n                " +
            "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_WGT_GROUP \r\n                " +
            "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n                    " +
            "AND FL_NBR = @FL_NBR_IN";
        #endregion FetchWeightGroupFor() Method - ends ***************

        #region getWeightDetails method

        /// <summary>
        /// Method to get Weight Details based on COR_UID
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="corUid"></param>
        public CorrectionWeightGroupDto[] getWeightDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            // Matches on the full five-part key of account, fleet, expiry year, expiry month and
            // correction, and returns an empty array when no row has that key.
            logger.debug("Entering CorrectionOriginalMileageDaoSql.getWeightDetails()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            CorrectionWeightGroupDto dto = null;
            List<CorrectionWeightGroupDto> dtoList = new List<CorrectionWeightGroupDto>();

            Dictionary<String, object> paraHash = new Dictionary<string, object>();
            paraHash.Add("accountNbr", accountNbr);
            paraHash.Add("fltNbr", fltNbr);
            paraHash.Add("fltExpCcYy", fltExpCcYy);
            paraHash.Add("fltExpMm", fltExpMm);
            paraHash.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_ORI_WGT_GR_DETAILS);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(cmd, parameters);

                // Each row is mapped by rsToDto, and dto is reassigned on every pass so the list
                // holds one distinct object per row.
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    dto = rsToDto(rs);
                    dtoList.Add(dto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CorrectionOriginalWeightGroupDaoSql.getWeightDetails()");
                throw new Exception("Exception @ CorrectionOriginalWeightGroupDaoSql.getWeightDetails()@" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CorrectionOriginalWeightGroupDaoSql.getWeightDetails()");

            return dtoList.ToArray();
        }

        /// <summary>
        /// The WHERE clause is the same as in SQL_DEL_COR_ORI_WGT_DETAILS. There is no ORDER BY
        /// clause.
        /// </summary>
        private static String SQL_GET_COR_ORI_WGT_GR_DETAILS = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_WGT_GROUP \r\n                                     " +
            "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  " +
            "                                 AND FL_NBR = @FL_NBR_IN  " +
            "                                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  " +
            "                                 AND FL_EXP_MM = @FL_EXP_MM_IN  " +
            "                                 AND COR_UID = @COR_UID_IN ";
        #endregion getWeightDetails method - ends ***************




        /// <summary>
        /// Builds a DTO from the reader's current row and does not advance the reader, so the
        /// caller controls iteration. Read methods that use it must call it only after Read has
        /// returned true.
        /// </summary>
        public CorrectionWeightGroupDto rsToDto(IDataReader rs)
        {
            CorrectionWeightGroupDto dto = null;
            
            // A null reader gives a null DTO and not an exception.
            if (rs != null)
            {
                dto = new CorrectionWeightGroupDto();
                // Each value is read by column name through the IDao's typed getters, so the order
                // of columns returned by SELECT * does not matter.
                int acNbrInt = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                dto.setCarrierAcNbr(acNbrInt);


                short flNbrShort = _daoImpl.getShortValue(rs, "FL_NBR");
                dto.setFltNbr(flNbrShort);

                int wgtGrpInt = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");
                dto.setWgtGroupNbr(wgtGrpInt); 
                
                dto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));

                short flExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                dto.setFltExpCcYy(flExpCcYy); 
                
                short flExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                dto.setFltExpMm(flExpMm); 
                
                // The pound columns feed the Q weight setters, the reverse of the mapping that
                // setStatement uses for insert.
                int maxMileage = _daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS");
                dto.setMaxGrossWgtQ(maxMileage); 
                
                int oldMaxMileage = _daoImpl.getIntValue(rs, "OLD_MAX_GROSS_WGT_LBS");
                dto.setOldMaxGrossWgtQ(oldMaxMileage); 
                
                short supNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                dto.setSupNbr(supNbr); 
                
                String wgtGrpTypInd = _daoImpl.getStringValue(rs, "WGT_GROUP_TYPE_IND");
                dto.setWgtGrpTypeInd(wgtGrpTypInd);
                // LAST_UPD_TS comes back as a DateTime through getDateTimeValue, and the user id
                // and workstation id come back as strings.
                dto.setLastUpdTs( _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS")); 
                dto.setlastUpdUserId( _daoImpl.getStringValue(rs, "LAST_UPD_USERID")); 
                dto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

            }
            return dto;
        }

        #region fetchWeightGroupDetails mehod

        /// <summary>
        /// Example for account, fleet and correction fixed, with a request of 2024/06 and rows
        /// 2023/12 with SUP_NBR 5 and 2024/03 with SUP_NBR 2. Both rows pass the period filter. The
        /// highest SUP_NBR is 5, so only the 2023/12 row satisfies the year subquery, which gives
        /// 2023. The outer query then returns every filtered row of 2023. With no row passing the
        /// subquery, MAX yields NULL and the method returns an empty array.
        /// </summary>
        public CorrectionWeightGroupDto[] fetchWeightGroupDetails(int carrierAcNbr,
                                                             short fleetNbr,
                                                             short flExpCcYy,
                                                             short flExpMm,
                                                             short supNbr,
                                                             int corUid)
        {
            logger.debug("entering CorrectionWeightGroupDaoSql.fetchWeightGroupDetails()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            List<CorrectionWeightGroupDto> weightGroupsFound = new List<CorrectionWeightGroupDto>();


            Dictionary<String, object> paraHash = new Dictionary<string, object>();
            paraHash.Add("carrierAcNbr", carrierAcNbr);
            paraHash.Add("fltNbr", fleetNbr);
            paraHash.Add("fltExpCcYy", flExpCcYy);
            paraHash.Add("fltExpMm", flExpMm);
            paraHash.Add("supNbr", supNbr);
            paraHash.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_Wgt_GRP_DTO);

                // The SQL has four query levels, each with its own copy of the five placeholders
                // (suffix none, 2, 3 and 4), so 4*5 = 20 slots are created. All 20 slots are
                // filled below.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 4*5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "COR_UID_IN", corUid);
                // The second set feeds the MAX(FL_EXP_CCYY) subquery, which is aliased YR.
                _daoImpl.PopulateIDbDataParameter(parameters[5], "ACCOUNT_NBR_IN2", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "FL_NBR_IN2", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[7], "FL_EXP_CCYY_IN2", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[8], "FL_EXP_MM_IN2", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[9], "COR_UID_IN2", corUid);
                // The third set feeds the MAX(FL_EXP_MM) subquery, which is tied to each YR row
                // through FL_EXP_CCYY = YR.FL_EXP_CCYY.
                _daoImpl.PopulateIDbDataParameter(parameters[10], "ACCOUNT_NBR_IN3", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[11], "FL_NBR_IN3", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[12], "FL_EXP_CCYY_IN3", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[13], "FL_EXP_MM_IN3", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[14], "COR_UID_IN3", corUid);
                // The fourth set feeds the MAX(SUP_NBR) subquery, which covers every period up to
                // the requested one, not only the chosen year.
                _daoImpl.PopulateIDbDataParameter(parameters[15], "ACCOUNT_NBR_IN4", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[16], "FL_NBR_IN4", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[17], "FL_EXP_CCYY_IN4", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[18], "FL_EXP_MM_IN4", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[19], "COR_UID_IN4", corUid);
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                // Maps the same columns as rsToDto, in a slightly different order, directly inside
                // the loop.
                while (rs.Read())
                {
                    CorrectionWeightGroupDto weightGroupFound = new CorrectionWeightGroupDto();
                    int acNbrInt = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    weightGroupFound.setCarrierAcNbr(acNbrInt);


                    short flNbrShort = _daoImpl.getShortValue(rs, "FL_NBR");
                    weightGroupFound.setFltNbr(flNbrShort);

                    int wgtGrpInt = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");
                    weightGroupFound.setWgtGroupNbr(wgtGrpInt);

                    short flExpCcYyShort = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    weightGroupFound.setFltExpCcYy(flExpCcYyShort);

                    short flExpMmShort = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                    weightGroupFound.setFltExpMm(flExpMmShort);

                    int corUidInt = _daoImpl.getIntValue(rs, "COR_UID");
                    weightGroupFound.setCorUid(corUidInt);

                    int maxMileage = _daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS");
                    weightGroupFound.setMaxGrossWgtQ(maxMileage);

                    int oldMaxMileage = _daoImpl.getIntValue(rs, "OLD_MAX_GROSS_WGT_LBS");
                    weightGroupFound.setOldMaxGrossWgtQ(oldMaxMileage);

                    short supNbrShort = _daoImpl.getShortValue(rs, "SUP_NBR");
                    weightGroupFound.setSupNbr(supNbrShort);

                    String wgtGrpTypInd = _daoImpl.getStringValue(rs, "WGT_GROUP_TYPE_IND");
                    weightGroupFound.setWgtGrpTypeInd(wgtGrpTypInd);

                    DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                    weightGroupFound.setLastUpdTs(lastUpdTs);

                    String lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                    weightGroupFound.setlastUpdUserId(lastUpdUserId);
                    weightGroupFound.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

                    weightGroupsFound.Add(weightGroupFound);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CorrectionOriginalWeightGroupDaoSql.fetchWeightGroupDetails()");
                throw new Exception("Exception @ CorrectionOriginalWeightGroupDaoSql.fetchWeightGroupDetails()@" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting WeightGroupDaoDb2sp.fetchWeightGroupDetails()");

            // The outer query ties rows only to the year chosen by the subquery, so the array can
            // hold rows of several months and SUP_NBR values within that year. It is empty, never
            // null, when nothing matches.
            return weightGroupsFound.ToArray();
        }

        /// <summary>
        /// Returns the rows of the latest expiry period at or before the given year and month for
        /// one account, fleet and correction. Year and month are filtered as one combined period,
        /// so a row such as 2023/12 is included when the request is 2024/06. The year subquery
        /// also needs the row's month to match the highest month found in that row's year and its
        /// SUP_NBR to match the highest SUP_NBR found, which is taken over all matching periods.
        /// </summary>
        private static String SQL_FETCH_Wgt_GRP_DTO = " SELECT * \r\n             " +
            "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_WGT_GROUP \r\n             " +
            "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  \r\n                " +
            "AND FL_NBR = @FL_NBR_IN  \r\n                " +
            "AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN  \r\n                " +
            "OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM <= @FL_EXP_MM_IN))  \r\n                " +
            "AND COR_UID = @COR_UID_IN  \r\n                " +
            "AND FL_EXP_CCYY =  \r\n                   " +
            "( SELECT MAX(FL_EXP_CCYY)  \r\n                            " +
            "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_WGT_GROUP YR \r\n                            " +
            "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN2  \r\n                                " +
            "AND FL_NBR = @FL_NBR_IN2  \r\n                                " +
            "AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN2  \r\n                                " +
            "OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN2 AND FL_EXP_MM <= @FL_EXP_MM_IN2))  \r\n                                " +
            "AND COR_UID = @COR_UID_IN2 \r\n                                " +
            "AND FL_EXP_MM =  \r\n\r\n                                             " +
            "( SELECT MAX(FL_EXP_MM)  \r\n                                              " +
            "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_WGT_GROUP \r\n                                              " +
            "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3  \r\n                                                 " +
            "AND FL_NBR = @FL_NBR_IN3  \r\n                                                 " +
            "AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN3  \r\n                                                 " +
            "OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN3 AND FL_EXP_MM <= @FL_EXP_MM_IN3)) \r\n                                                 " +
            "AND FL_EXP_CCYY = YR.FL_EXP_CCYY \r\n                                                 " +
            "AND COR_UID = @COR_UID_IN3 )  \r\n                                " +
            "AND SUP_NBR =  \r\n\r\n                                         " +
            "( SELECT MAX(SUP_NBR)   \r\n                                           " +
            "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_WGT_GROUP \r\n                                           " +
            "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN4  \r\n                                               " +
            "AND FL_NBR = @FL_NBR_IN4  \r\n                                               " +
            "AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN4  \r\n                                               " +
            "OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN4 AND FL_EXP_MM <= @FL_EXP_MM_IN4)) \r\n                                               " +
            "AND COR_UID = @COR_UID_IN4) \r\n                          )";
        #endregion fetchWeightGroupDetails method- ends **************
    }
}
