/*
 * Reads and writes weight-group records for a carrier account and fleet through an injected IDao,
 * which supplies connections, commands, parameters and value readers. Each data method follows the
 * same path: open a connection, create a command from a SQL constant, fill a fixed-size parameter
 * array by index, attach it, execute, then, for queries, map each row with rsToDto. The finally
 * block of each method closes the connection, reader and command. insertWeightGroup and
 * updateWeightGroup share setStatement to bind all fifteen record fields. Any failure is logged at
 * fatal level, mostly with the inputs, and rethrown as a plain Exception that wraps the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class WeightGroupDaoSql : BasicDao, WeightGroupDao
    {
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;

        /// <summary>
        /// Takes the IDao that every method uses for connections, commands and parameters, creates
        /// the logger and marks the instance initialized; both dependencies are stored as given,
        /// with no null check here.
        /// </summary>
        public WeightGroupDaoSql(IDao daoImpl, WeightGroupSelectionDao weightGroupSelectionDao)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(WeightGroupDaoSql));
            _isInitialized = true;
            _weightGroupSelectionDao = weightGroupSelectionDao;
        }

        /**
     * This method deletes the weights based on key value
     * @param 	accountNumber
     * @param 	fleetNumber
     * @param 	fleetExpYear
     * @param 	fleetExpMonth
     * @param 	suppNo
     * @param 	jur
     * @param 	weightGrpNbr
     * @throws Exception
     */
        public void deleteWeightForJur(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth,
            short suppNo, String jur, int weightGrpNbr)
        {
            logger.debug("Entering WeightGroupDaoSql.deleteWeightForJur()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            int rowCount = 0;

            // The parameter map is used only to serialize the inputs into the fatal log message if
            // the delete fails; it does not feed the command.
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNumber", accountNumber);
            paramMap.Add("fleetNumber", fleetNumber);
            paramMap.Add("fleetExpYear", fleetExpYear);
            paramMap.Add("fleetExpMonth", fleetExpMonth);
            paramMap.Add("suppNo", suppNo);
            paramMap.Add("jur", jur);
            paramMap.Add("weightGrpNbr", weightGrpNbr);
            try
            {
                con = _daoImpl.getDatabaseConnection();
                // The command is bound to the connection just opened; both are released in finally
                // whether the delete succeeds or throws.
                pstmt = _daoImpl.CreateIDbCommand(con, SQL_DELETE_WEIGHT_FOR_JUR);

                // Seven slots are created and filled by index; the count passed here must cover
                // every index used below, or the indexing throws IndexOutOfRangeException.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(pstmt, 7);
                _daoImpl.PopulateIDbDataParameter(commandParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(commandParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(commandParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(commandParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(commandParams[4], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(commandParams[5], "JUR_IN", jur);
                _daoImpl.PopulateIDbDataParameter(commandParams[6], "WGT_GROUP_NBR", weightGrpNbr);

                // Parameters are attached in array order, index 0 first, so the index chosen above
                // decides their position on the command.
                for (int count = 0; count < commandParams.Length; count++)
                {
                    pstmt.Parameters.Add(commandParams[count]);
                }

                // The affected-row count is read but not returned, so the method completes the
                // same way whether zero or many rows are deleted.
                rowCount = pstmt.ExecuteNonQuery();
                if (rowCount > 0)
                {
                    rowCount = 0;
                }
            }
            catch (Exception ex)
            {
                // The original exception is logged with the serialized inputs and then wrapped, so
                // callers receive System.Exception with the provider's exception as
                // InnerException.
                logger.fatal("Exception in  WeightGroupDaoSql.deleteWeightForJur() -Data[" +
                 SerializationUtil.GiveStringOfParas(paramMap) +
                 "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.deleteWeightForJur() @ " + ex.Message,
                    ex);
            }
            finally
            {
                // Each resource is null-checked because the failure may happen before it is
                // assigned, for example when getDatabaseConnection throws and both con and pstmt
                // are still null.
                if (con != null)
                    con.Close();
                if (pstmt != null)
                    pstmt.Dispose();
            }
            logger.debug("Exiting WeightGroupDaoSql.deleteWeightForJur()");
        }

        /**
     * This method inserts the record into WGT_GROUP TABLE
     * @param weightGroupDto
     * @throws Exception
     */
        public void insertWeightGroup(WeightGroupDto weightGroupDto)
        {
            logger.debug("Entering WeightGroupDaoSql.insertWeightGroup()");
            IDbConnection connection = null;
            IDbCommand statement = null;
            IDataReader rs = null;

            try
            {
                // The whole record comes from the DTO via setStatement; passing null as the method
                // name selects its only branch, which binds all fifteen fields.
                connection = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(connection, SQL_INS_WGT_GROUP_TBL);
                setStatement(null, statement, weightGroupDto);
                // The row count is not checked, so an insert that affects no rows returns
                // normally; database errors such as a key violation surface through the catch
                // below.
                statement.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Failure logging serializes the DTO through SerializationUtil.InvokeMethods
                // instead of a parameter map.
                logger.fatal("Exception in  WeightGroupDaoSql.insertWeightGroup() -Data[" +
                 SerializationUtil.InvokeMethods(weightGroupDto) +
                 "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.insertWeightGroup() @ " + ex.Message,
                    ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (rs != null)
                    rs.Close();
                if (statement != null)
                    statement.Dispose();
            }
            logger.debug("exiting WeightGroupDaoSql.insertWeightGroup()");
        }

        /**
     * Updates WGT_GROUP TABLE Record. 
     * @param weightGroupDto
     * @throws Exception
     */
        public void updateWeightGroup(WeightGroupDto weightGroupDto)
        {
            logger.debug("Entering WeightGroupDaoSql.updateWeightGroup()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            int rowCount = 0;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                pstmt = _daoImpl.CreateIDbCommand(con, SQL_UPD_WGT_GROUP_TBL);
                // Uses the same fifteen-parameter binding as insertWeightGroup, so
                // SQL_UPD_WGT_GROUP_TBL must reference the same parameter names; only the command
                // text differs.
                setStatement(null, pstmt, weightGroupDto);
                // rowCount is captured but neither returned nor tested, so an update that matches
                // no row also returns normally.
                rowCount = pstmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.updateWeightGroup() -Data[" +
                 SerializationUtil.InvokeMethods(weightGroupDto) +
                 "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.updateWeightGroup() @ " + ex.Message,
                    ex);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (pstmt != null)
                    pstmt.Dispose();
            }

            logger.debug("exiting WeightGroupDaoSql.updateWeightGroup()");
        }

        /**
     * Method to set the statement
     * @param methodName
     * @param pStmt
     * @param weightGroupDto
     */
        private void setStatement(String methodName, IDbCommand pStmt, WeightGroupDto weightGroupDto)
        {
            // Only a null methodName binds anything; any other value leaves the command with no
            // parameters added. Both callers here pass null.
            if (methodName == null)
            {
                // The fifteen slots are filled out of numeric order, but the loop below adds them
                // by index 0 to 14, so the sequence on the command is account, fleet, group
                // number, expiry year, expiry month and onward, regardless of the order of these
                // calls.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(pStmt, 15);
                _daoImpl.PopulateIDbDataParameter(commandParams[3], "FL_EXP_CCYY_IN",
                    weightGroupDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(commandParams[4], "FL_EXP_MM_IN", weightGroupDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(commandParams[5], "MAX_GROSS_WGT_IN",
                    weightGroupDto.getMaxGrossWgtQ());
                _daoImpl.PopulateIDbDataParameter(commandParams[6], "OLD_MAX_GROSS_WGT_IN",
                    weightGroupDto.getOldMaxGrossWgtQ());
                _daoImpl.PopulateIDbDataParameter(commandParams[7], "SUP_NBR_IN", weightGroupDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(commandParams[8], "WGT_GROUP_TYPE_IND_IN",
                    weightGroupDto.getWgtGrpTypeInd());
                _daoImpl.PopulateIDbDataParameter(commandParams[9], "LAST_UPD_TS_IN",
                    weightGroupDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(commandParams[10], "LAST_UPD_USERID_IN",
                    weightGroupDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(commandParams[0], "ACCOUNT_NBR_IN",
                    weightGroupDto.getCarrierAcNbr());
                _daoImpl.PopulateIDbDataParameter(commandParams[1], "FL_NBR_IN", weightGroupDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(commandParams[2], "WGT_GROUP_NBR_IN",
                    weightGroupDto.getWgtGroupNbr());
                // The kilogram weights and the office and workstation identifiers are read through
                // properties rather than getter methods and occupy slots 11 to 14.
                _daoImpl.PopulateIDbDataParameter(commandParams[11], "MAX_GROSS_WGT_KGS",
                    weightGroupDto.MaxGrossWgtKgs);
                _daoImpl.PopulateIDbDataParameter(commandParams[12], "OLD_MAX_GROSS_WGT_KGS",
                    weightGroupDto.OldMaxGrossWgtKgs);
                _daoImpl.PopulateIDbDataParameter(commandParams[13], "OFFICE_ID", weightGroupDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(commandParams[14], "WORKSTATION_ID",
                    weightGroupDto.WorkStationId);

                for (int count = 0; count < commandParams.Length; count++)
                {
                    pStmt.Parameters.Add(commandParams[count]);
                }
            }
        }

        /**
     * Retrieves WGT_GROUP_TBL record based on the given key values.
     * @param	carrierAcNbr
     * @param 	fleetNbr
     * @param	weightNbr 
     * @param	flExpCcYy
     * @param	flExpMm
     * @param	supNbr
     * @return	weightGroupDto
     * @throws	Exception
     */
        public WeightGroupDto fetchWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy,
            short flExpMm, short supNbr)
        {
            logger.debug("Entering WeightGroupDaoSql.fetchWeightGroup()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            WeightGroupDto weightGroupDto = null;

            // Kept only for the fatal log message; the command is built separately below.
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("carrierAcNbr", carrierAcNbr);
            paramMap.Add("fleetNbr", fleetNbr);
            paramMap.Add("weightNbr", weightNbr);
            paramMap.Add("flExpCcYy", flExpCcYy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("supNbr", supNbr);
            try
            {
                con = _daoImpl.getDatabaseConnection();
                pstmt = _daoImpl.CreateIDbCommand(con, SQL_FETCH_WGT_GROUP_TBL);
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(pstmt, 5);

                _daoImpl.PopulateIDbDataParameter(commandParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[2], "WGT_GROUP_NBR_IN", weightNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[3], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(commandParams[4], "SUP_NBR_IN", supNbr);

                for (int count = 0; count < commandParams.Length; count++)
                {
                    pstmt.Parameters.Add(commandParams[count]);
                }

                // Only the first row is mapped; any further rows the query returns are ignored,
                // and null is returned when there is none.
                rs = pstmt.ExecuteReader();
                if (rs.Read())
                {
                    weightGroupDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightGroup() -Data[" +
                 SerializationUtil.GiveStringOfParas(paramMap) +
                 "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroup() @ " + ex.Message,
                    ex);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (pstmt != null)
                    pstmt.Dispose();
            }
            logger.debug("exiting WeightGroupDaoSql.fetchWeightGroup()");
            return weightGroupDto;
        }

        /**
     * 	This method validates a weight group when called from account setup.
     *  @param	accountNbr
     *  @param	flNbr
     *  @param	flExpYear
     *  @param	wgtGrpNbr
     *  @return	weightGrpDto
     *  @throws	Exception
     */
        public WeightGroupDto validateAddedWgtGrp(int accountNbr, short flNbr, short flExpYear, int wgtGrpNbr)
        {
            logger.debug("Entering WeightGroupDaoSql.validateAddedWgtGrp()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            WeightGroupDto weightGrpDto = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                // Looks the group up by account, fleet, expiry year and group number only, without
                // month or supplement number.
                pstmt = _daoImpl.CreateIDbCommand(con, SQL_VALIDATE_WGT_GRP);
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(pstmt, 4);
                _daoImpl.PopulateIDbDataParameter(commandParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[1], "FL_NBR_IN", flNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[2], "FL_EXP_CCYY_IN", flExpYear);
                _daoImpl.PopulateIDbDataParameter(commandParams[3], "WGT_GROUP_NBR_IN", wgtGrpNbr);
                // AddRange attaches the whole array in one call; most other methods here do the
                // same with an explicit loop.
                _daoImpl.AddRange(pstmt, commandParams);

                rs = pstmt.ExecuteReader();
                // Returns null when no row matches, otherwise the first row mapped by rsToDto;
                // callers tell the two outcomes apart by the null check.
                if (rs.Read())
                {
                    weightGrpDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the inputs are not included in the log text; the
                // exception message is appended directly after the method name.
                logger.fatal("Exception in WeightGroupDaoSql.validateAddedWgtGrp()" + ex.Message, ex);
                throw new Exception("Exception in WeightGroupDaoSql.validateAddedWgtGrp()" + ex.Message, ex);
            }
            finally
            {
                // Here the reader and command are released before the connection.
                if (rs != null)
                    rs.Close();
                if (pstmt != null)
                    pstmt.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("exiting WeightGroupDaoSql.validateAddedWgtGrp()");
            return weightGrpDto;
        }

        /// <summary>
        /// Returns one more than the highest weight-group number for the account and fleet, e.g. a
        /// stored maximum of 4 gives 5; the default of 1 is what the caller gets when the query
        /// returns no row.
        /// </summary>
        public int getNextWeightGroupNbr(int carrierAcNbr, short fleetNbr)
        {
            logger.debug("Entering WeightGroupDaoSql.getNextWeightGroupNbr()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            int nextWeightGrpNbr = 1;
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("carrierAcNbr", carrierAcNbr);
            paramMap.Add("fleetNbr", fleetNbr);
            try
            {
                con = _daoImpl.getDatabaseConnection();
                pstmt = _daoImpl.CreateIDbCommand(con, SQL_FETCH_MAX_WGT_GROUP_NO);
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(pstmt, 2);

                _daoImpl.PopulateIDbDataParameter(commandParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[1], "FL_NBR_IN", fleetNbr);
                for (int count = 0; count < commandParams.Length; count++)
                {
                    pstmt.Parameters.Add(commandParams[count]);
                }
                rs = pstmt.ExecuteReader();
                if (rs.Read())
                {
                    // The column alias MaxWgtGrpNbr must match the alias in
                    // SQL_FETCH_MAX_WGT_GROUP_NO; how a database NULL is read is left to
                    // getIntValue. The addition is unchecked by default, so int.MaxValue would
                    // wrap to int.MinValue.
                    nextWeightGrpNbr = _daoImpl.getIntValue(rs, "MaxWgtGrpNbr") + 1;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.getNextWeightGroupNbr() -Data[" +
                 SerializationUtil.GiveStringOfParas(paramMap) +
                 "] Exception @ " + ex);

                throw new Exception("Exception @ WeightGroupDaoSql.getNextWeightGroupNbr() @ " + ex.Message,
                    ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (pstmt != null)
                    pstmt.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting WeightGroupDaoSql.getNextWeightGroupNbr()");
            return nextWeightGrpNbr;
        }

        /**
     * Method For Fetching Wgt-Grp for given Month and Year for Customer
     * @param	carrierAcNbr
     * @param	fleetNbr
     * @param	flExpCcYy
     * @param	flExpMm
     * @param	supNbr
     * @return	WeightGroupDto[]
     * @throws	Exception
     */
        public WeightGroupDto[] fetchWeightGroup(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm,
            short supNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroup()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            // Rows are collected in an ArrayList and copied to a typed array at the end, so the
            // result is an empty array, not null, when nothing matches.
            ArrayList weightGrpDtoList = new ArrayList();

            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("carrierAcNbr", carrierAcNbr);
            paramMap.Add("fleetNbr", fleetNbr);
            paramMap.Add("flExpCcYy", flExpCcYy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("supNbr", supNbr);
            try
            {
                con = _daoImpl.getDatabaseConnection();
                pstmt = _daoImpl.CreateIDbCommand(con, SQL_FETCH_Wgt_GRP_DTO);
                // The statement uses four separately named copies of account, fleet, expiry year
                // and expiry month (no suffix, then 2, 3 and 4) plus the supplement number, 17 in
                // all; each named placeholder needs its own parameter object even though the
                // values repeat. Adding or removing a placeholder means changing this count and
                // the indexes together.
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(pstmt, 17);
                _daoImpl.PopulateIDbDataParameter(commandParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(commandParams[3], "FL_EXP_MM_IN", flExpMm);

                _daoImpl.PopulateIDbDataParameter(commandParams[4], "ACCOUNT_NBR2_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[5], "FL_NBR2_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[6], "FL_EXP_CCYY2_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(commandParams[7], "FL_EXP_MM2_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(commandParams[8], "ACCOUNT_NBR3_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[9], "FL_NBR3_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[10], "FL_EXP_CCYY3_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(commandParams[11], "FL_EXP_MM3_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(commandParams[12], "ACCOUNT_NBR4_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[13], "FL_NBR4_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[14], "FL_EXP_CCYY4_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(commandParams[15], "FL_EXP_MM4_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(commandParams[16], "SUP_NBR", supNbr);

                for (int count = 0; count < commandParams.Length; count++)
                {
                    pstmt.Parameters.Add(commandParams[count]);
                }
                rs = pstmt.ExecuteReader();
                // Every row becomes one DTO, appended in the order the reader returns them.
                while (rs.Read())
                {
                    WeightGroupDto weightGrpDto = rsToDto(rs);
                    weightGrpDtoList.Add(weightGrpDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightGroup() -Data[" +
                 SerializationUtil.GiveStringOfParas(paramMap) +
                 "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroup() @ " + ex.Message,
                    ex);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (pstmt != null)
                    pstmt.Dispose();
            }
            weightGrpDtoList.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroup()");
            // ToArray with typeof(WeightGroupDto) builds a WeightGroupDto[] directly; the cast
            // only restores the static type from Array.
            return (WeightGroupDto[]) weightGrpDtoList.ToArray(typeof(WeightGroupDto));
        }

        /**
     * Method For Fetching Wgt-Grp 
     * @param	carrierAcNbr
     * @param	fleetNbr
     * @param	flExpCcYy
     * @param	flExpMm
     * @param	supNbr
     * @return	WeightGroupDto[]
     * @throws	Exception
     */
        public WeightGroupDto[] fetchWeightGroupRen(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm,
            short supNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupRen()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            ArrayList weightGrpDtoList = new ArrayList();
            string sql = String.Empty;

            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("carrierAcNbr", carrierAcNbr);
            paramMap.Add("fleetNbr", fleetNbr);
            paramMap.Add("flExpCcYy", flExpCcYy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("supNbr", supNbr);
            try
            {
                // SQL_FETCH_WGT_GRP_REN is used as stored here, whereas fetchWeightGroupRenBatch
                // passes the same text through String.Format to fill in a filter condition.
                sql = SQL_FETCH_WGT_GRP_REN;
                con = _daoImpl.getDatabaseConnection();
                pstmt = _daoImpl.CreateIDbCommand(con, sql);
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(pstmt, 4);

                _daoImpl.PopulateIDbDataParameter(commandParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[1], "FL_NBR_IN", fleetNbr);
                // Year and supplement number are bound without the _IN suffix, matching the
                // @FL_EXP_CCYY and @SUP_NBR placeholders that the batch variant writes into the
                // same statement.
                _daoImpl.PopulateIDbDataParameter(commandParams[2], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(commandParams[3], "SUP_NBR", supNbr);

                _daoImpl.AddRange(pstmt, commandParams);
                rs = pstmt.ExecuteReader();
                while (rs.Read())
                {
                    WeightGroupDto weightGrpDto = rsToDto(rs);
                    weightGrpDtoList.Add(weightGrpDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightGroupRen() -Data[" +
                 SerializationUtil.GiveStringOfParas(paramMap) +
                 "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupRen() @ " + ex.Message,
                    ex);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (pstmt != null)
                    pstmt.Dispose();
            }
            weightGrpDtoList.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupRen()");
            return (WeightGroupDto[]) weightGrpDtoList.ToArray(typeof(WeightGroupDto));
        }

        /**
     * Method For Fetching Wgt-Grp for Renewal Batch
     * @param	carrierAcNbr
     * @param	fleetNbr
     * @param	flExpCcYy
     * @param	flExpMm
     * @param	supNbr
     * @param	IrpFunction
     * @return	WeightGroupDto[]
     * @throws	Exception
     */
        public WeightGroupDto[] fetchWeightGroupRenBatch(int carrierAcNbr, short fleetNbr, short flExpCcYy,
            short flExpMm,
            short supNbr, String IrpFunction)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupRenBatch()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            ArrayList weightGrpDtoList = new ArrayList();
            string sql = String.Empty;

            // The log map records the caller's year, not the incremented value that is actually
            // bound below.
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("carrierAcNbr", carrierAcNbr);
            paramMap.Add("fleetNbr", fleetNbr);
            paramMap.Add("flExpCcYy", flExpCcYy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("supNbr", supNbr);

            try
            {
                // IrpFunction is compared with ordinal, case-sensitive string equality; only the
                // exact value RWC takes the first branch, and null or any other value takes the
                // second.
                if (IrpFunction == "RWC")
                {
                    // The chosen condition replaces placeholder {0} in the statement; for RWC only
                    // groups whose expiry year is below the bound year qualify.
                    sql = String.Format(SQL_FETCH_WGT_GRP_REN, " FL_EXP_CCYY < @FL_EXP_CCYY ");
                }
                else
                {
                    // Otherwise groups from earlier years qualify, and groups from the bound year
                    // qualify only up to and including the given supplement number.
                    sql = String.Format(SQL_FETCH_WGT_GRP_REN, @"(FL_EXP_CCYY < @FL_EXP_CCYY OR (FL_EXP_CCYY = @FL_EXP_CCYY
                                     AND SUP_NBR <= @SUP_NBR ))");
                }

                con = _daoImpl.getDatabaseConnection();
                pstmt = _daoImpl.CreateIDbCommand(con, sql);
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(pstmt, 4);

                _daoImpl.PopulateIDbDataParameter(commandParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[1], "FL_NBR_IN", fleetNbr);
                // The year is bound one higher than given, and since short plus int yields int the
                // parameter value is an int; e.g. flExpCcYy 2023 binds 2024, so the RWC filter
                // keeps years up to 2023 and the other filter also keeps 2024 rows whose SUP_NBR
                // is not above supNbr.
                _daoImpl.PopulateIDbDataParameter(commandParams[2], "FL_EXP_CCYY", flExpCcYy + 1);
                _daoImpl.PopulateIDbDataParameter(commandParams[3], "SUP_NBR", supNbr);

                _daoImpl.AddRange(pstmt, commandParams);
                rs = pstmt.ExecuteReader();
                while (rs.Read())
                {
                    WeightGroupDto weightGrpDto = rsToDto(rs);
                    weightGrpDtoList.Add(weightGrpDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightGroupRenBatch() -Data[" +
                 SerializationUtil.GiveStringOfParas(paramMap) +
                 "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupRenBatch() @ " + ex.Message,
                    ex);
            }
            finally
            {
                // Here the reader and command are released before the connection, and each close
                // is null-checked for failures that occur before assignment.
                if (rs != null)
                    rs.Close();
                if (pstmt != null)
                    pstmt.Dispose();
                if (con != null)
                    con.Close();
            }
            weightGrpDtoList.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupRenBatch()");
            return (WeightGroupDto[]) weightGrpDtoList.ToArray(typeof(WeightGroupDto));
        }

        /**
     * Method For Fetching Wgt-Grp for Renewal Batch for greater Supps than IRP Supps
     * @param	carrierAcNbr
     * @param	fleetNbr
     * @param	flExpCcYy
     * @param	flExpMm
     * @param	supNbr
     * @return	WeightGroupDto[]
     * @throws	Exception
     */
        public WeightGroupDto[] fetchWeightGroupFutureSupp(int carrierAcNbr, short fleetNbr, short flExpCcYy,
            short flExpMm,
            short supNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupFutureSupp()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            ArrayList weightGrpDtoList = new ArrayList();

            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("carrierAcNbr", carrierAcNbr);
            paramMap.Add("fleetNbr", fleetNbr);
            paramMap.Add("flExpCcYy", flExpCcYy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("supNbr", supNbr);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // Binds the same four names as fetchWeightGroupRen, with the year passed
                // unchanged; which rows qualify is decided by the text of
                // SQL_FETCH_WGT_GRP_FUTURE_SUP.
                pstmt = _daoImpl.CreateIDbCommand(con, SQL_FETCH_WGT_GRP_FUTURE_SUP);
                IDbDataParameter[] commandParams = _daoImpl.CreateIDbDataParameter(pstmt, 4);

                _daoImpl.PopulateIDbDataParameter(commandParams[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(commandParams[2], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(commandParams[3], "SUP_NBR", supNbr);

                _daoImpl.AddRange(pstmt, commandParams);
                rs = pstmt.ExecuteReader();
                // Each matching row is appended; no rows yields an empty array rather than null.
                while (rs.Read())
                {
                    WeightGroupDto weightGrpDto = rsToDto(rs);
                    weightGrpDtoList.Add(weightGrpDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightGroupFutureSupp() -Data[" +
                 SerializationUtil.GiveStringOfParas(paramMap) +
                 "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupFutureSupp() @ " + ex.Message, ex);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (pstmt != null)
                    pstmt.Dispose();
            }
            weightGrpDtoList.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupFutureSupp()");
            return (WeightGroupDto[]) weightGrpDtoList.ToArray(typeof(WeightGroupDto));
        }
    }
}
