/*
 * Reads and writes rows of the MCS_IR_COR_WGT table, where each row holds one weight value in
 * pounds and kilograms, with its previous value, for an account, fleet, weight group,
 * jurisdiction, fleet expiration year and month, supplement number and correction id. Every public
 * method runs the same way: get a fresh connection from the injected IDao helper, build a command
 * from one of the static SQL strings, bind named parameters through that helper, execute, and then
 * close the reader, command and connection in a finally block. Reads turn each result row into a
 * CorrectionWeightDto through rsToDto. Writes bind values from a DTO, either directly or through
 * setStatement. Any failure is logged at fatal level with the call's inputs and rethrown as a new
 * Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Implements the CorrectionWeightDao contract over the shared BasicDao base, whose
    /// SCHEMA_TRANS value qualifies every table name below.
    /// </summary>
    public class CorrectionWeightDaoSql : BasicDao, CorrectionWeightDao
    {


        /// <summary>
        /// Inserts one row with 16 columns and 16 placeholders. Several placeholder names differ
        /// from their column names, such as OLD_WGT_IN for OLD_WGT_LBS and WGT_OLD_KGS for
        /// OLD_WGT_KGS, so bound parameter names must follow the placeholders and not the columns.
        /// </summary>
        private static string SQL_IN_COR_ORI_WGT = @" INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT(ACCOUNT_NBR, FL_NBR, 
             WGT_GROUP_NBR, COR_UID,FL_EXP_CCYY, FL_EXP_MM, JUR, OLD_WGT_LBS,
             SUP_NBR, LAST_UPD_TS, LAST_UPD_USERID,OFFICE_ID,WGT_LBS,WGT_KGS,OLD_WGT_KGS,WORKSTATION_ID) 
             VALUES( @ACCOUNT_NBR_IN, @FL_NBR_IN, @WGT_GROUP_NBR_IN, @COR_UID_IN, @FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN, @JUR_IN, @OLD_WGT_IN, @SUP_NBR_IN,
				@LAST_UPD_TS_IN, @LAST_UPD_USERID_IN, @OFFICE_ID, @WGT_LBS, @WGT_KGS, @WGT_OLD_KGS, @WORKSTATION_ID)";

        /// <summary>
        /// Rewrites the old and new pound and kilogram weights and the update stamp of the one row
        /// whose full eight-part key matches. Account, fleet, expiration year and month, correction
        /// id, weight group, jurisdiction and supplement number are all in the WHERE clause, so
        /// none of them can be changed through this statement.
        /// </summary>
        private static string SQL_UP_COR_WGT = @" UPDATE " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT SET 
         
         OLD_WGT_LBS = @OLD_WGT_IN,  
         WGT_LBS = @WGT_LBS,
         WGT_KGS = @WGT_KGS,
         OLD_WGT_KGS = @WGT_OLD_KGS,
         LAST_UPD_TS = @LAST_UPD_TS_IN,  
         LAST_UPD_USERID = @LAST_UPD_USERID_IN,
         WORKSTATION_ID= @WORKSTATION_ID
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND COR_UID = @COR_UID_IN  
                     And WGT_GROUP_NBR = @WGT_GROUP_NBR_IN  
                     AND JUR = @JUR_IN  
                     AND SUP_NBR = @SUP_NBR_IN ";

        /// <summary>
        /// Selects the rows matching the full eight-part key that SQL_UP_COR_WGT also uses; only
        /// the order of the predicates differs from SQL_GET_COR_WGT.
        /// </summary>
        private static string SQL_GET_COR_WGT_DETAILS = @" SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN  
                     And JUR = @JUR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND SUP_NBR = @SUP_NBR_IN  
                     AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Holds the same filter as SQL_GET_COR_WGT_DETAILS with the predicates in another order,
        /// so both return the same rows for the same inputs.
        /// </summary>
        private static string SQL_GET_COR_WGT = @" SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                 AND FL_NBR = @FL_NBR_IN  
                 AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN  
                 AND JUR = @JUR_IN  
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                 AND FL_EXP_MM = @FL_EXP_MM_IN  
                 AND COR_UID = @COR_UID_IN  
                 AND SUP_NBR = @SUP_NBR_IN ";


        /// <summary>
        /// Deletes every row for an account, fleet, expiration year and month and correction id,
        /// across all weight groups, jurisdictions and supplement numbers.
        /// </summary>
        private static string SQL_DEL_COR_WGT_DETAILS = @" DELETE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                 AND FL_NBR = @FL_NBR_IN  
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                 AND FL_EXP_MM = @FL_EXP_MM_IN  
                 AND COR_UID = @COR_UID_IN ";



        /// <summary>
        /// Deletes every row of a correction id, whatever its account, fleet, period or
        /// jurisdiction.
        /// </summary>
        private static string SQL_DEL_EOU_COR_WGT_DETAILS = @" DELETE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT 
                 WHERE COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Finds the weight in force for a supplement. Rows must match account, fleet,
        /// jurisdiction, weight group and correction id, and then either be in the given expiration
        /// year with the highest SUP_NBR not above the given one, or be in any earlier expiration
        /// year. The month is not filtered. Sorting by year and then supplement, both descending,
        /// puts the preferred row first. The subquery needs its own copies of the values (the _IN2
        /// names), and the earlier-year test needs a third copy of the year (_IN3).
        /// </summary>
        private static string SQL_FETCH_SINGLE_WGT = @"select * from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT 
     where account_nbr = @Account_nbr_IN  
     and fl_nbr = @Fl_nbr_IN  
     and jur  = @Jur_IN  
     AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN  
     AND COR_UID = @COR_UID_IN  
     AND ((FL_EXP_CCYY = @FL_EXP_CCYY_IN AND SUP_NBR  IN (SELECT MAX(SUP_NBR)  
                  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT  
                  where account_nbr = @Account_nbr_IN2  
                  and fl_nbr = @Fl_nbr_IN2  
                  And UPPER(jur)  = @Jur_IN2  
                  AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN2  
                  AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2  
                  AND COR_UID = @COR_UID_IN2  
                  AND SUP_NBR <= @SUP_NBR_IN2)  
                  OR (FL_EXP_CCYY < @FL_EXP_CCYY_IN3)  
          ))  
     ORDER BY FL_EXP_CCYY DESC, SUP_NBR DESC";





        /// <summary>
        /// Lists every row of one account, fleet, expiration year and month and correction id; this
        /// is the same key that SQL_DEL_COR_WGT_DETAILS deletes by.
        /// </summary>
        private static string SQL_GET_ALL_COR_WGT_ = @" SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT 
           WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                 AND FL_NBR = @FL_NBR_IN 
                 AND FL_EXP_CCYY  = @FL_EXP_CCYY_IN 
                 AND FL_EXP_MM = @FL_EXP_MM_IN 
                 AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Selects by account, fleet, expiration year and month, supplement, weight group and
        /// correction id, but not jurisdiction, so it can return one row per jurisdiction. Its
        /// placeholders have no _IN suffix, and fetchWeight binds them under those exact names.
        /// </summary>
        private static string SQL_FETCH_WEIGHT_DETAILS_FOR_WTGROUPNO = @" SELECT *  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_WGT 
                             WHERE ACCOUNT_NBR = @ACCOUNT_NBR  
                             AND FL_NBR = @FL_NBR  
                             AND FL_EXP_CCYY = @FL_EXP_CCYY  
                             AND FL_EXP_MM = @FL_EXP_MM   
                             AND SUP_NBR = @SUP_NBR  
                             AND WGT_GROUP_NBR = @WGT_GROUP_NBR  
                             AND COR_UID = @COR_UID ";




        /// <summary>
        /// Stores the IDao helper that every method uses for connections, commands, parameters and
        /// column reads. It also creates a class-scoped logger and sets _isInitialized.
        /// </summary>
        public CorrectionWeightDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(CorrectionWeightDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts the DTO as one new row, taking SUP_NBR from the DTO itself (unlike
        /// insertToWeight, which takes it as an argument).
        /// </summary>
        public void insert(CorrectionWeightDto weightDto)
        {
            logger.debug("Entering CorrectionWeightDaoSql.insert()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            try
            {
                // Each call opens its own connection and closes it in the finally block, so no
                // connection or reader is shared between calls or kept on the instance.
                dbConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_IN_COR_ORI_WGT);
                // A null method name selects the only binding branch in setStatement, which adds
                // all sixteen insert and update parameters.
                setStatement(null, pStmt, weightDto);
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the DTO's serialized values with the error, then wraps the original
                // exception so callers keep both the prefixed message and the inner stack.
                logger.fatal("Exception in  CorrectionWeightDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(weightDto) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionWeightDaoSql.insert() @ " + e.Message, e);
            }
            finally
            {
                // Releases the resources in order: reader, then command, then connection. Any of
                // them that was never created is still null and is skipped.
                try
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    if (pStmt != null)
                    {
                        pStmt.Dispose();
                    }
                    if (dbConn != null)
                    {
                        dbConn.Close();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logger.debug("Exiting CorrectionWeightDaoSql.insert()");
        }


        /// <summary>
        /// Binds the sixteen values shared by SQL_IN_COR_ORI_WGT and SQL_UP_COR_WGT, taking SUP_NBR
        /// from the DTO. It is called only after the command exists and before it runs. Both insert
        /// and updateWeight rely on it.
        /// </summary>
        private void setStatement(string methodName, IDbCommand pStmt, CorrectionWeightDto correctionWeightDto)
        {
            // Only a null methodName binds anything. For any other value the command is left
            // without parameters.
            if (methodName == null)
            {
                // The array holds exactly the sixteen values filled below, and i advances once per
                // value. Adding or removing a binding means changing this count too.
                IDbDataParameter[] cmdparams = _daoImpl.CreateIDbDataParameter(pStmt, 16);
                int i = 0;
                // Key and weight values are read through the WeightDto view of the DTO. The
                // correction id comes from the CorrectionWeightDto's own getCorUid.
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "ACCOUNT_NBR_IN", ((WeightDto)correctionWeightDto).getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "FL_NBR_IN", ((WeightDto)correctionWeightDto).getFltNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_GROUP_NBR_IN", ((WeightDto)correctionWeightDto).getWgtGroupNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "COR_UID_IN", correctionWeightDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "FL_EXP_CCYY_IN", ((WeightDto)correctionWeightDto).getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "FL_EXP_MM_IN", ((WeightDto)correctionWeightDto).getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "OLD_WGT_IN", ((WeightDto)correctionWeightDto).getOldWgtQ());
                // The supplement number comes from the DTO here, so updateWeight can only change
                // the row that matches the DTO's own supplement.
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "SUP_NBR_IN", ((WeightDto)correctionWeightDto).getSupNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "JUR_IN", ((WeightDto)correctionWeightDto).getJuris());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "LAST_UPD_TS_IN", ((WeightDto)correctionWeightDto).getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "LAST_UPD_USERID_IN", ((WeightDto)correctionWeightDto).getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "OFFICE_ID", ((WeightDto)correctionWeightDto).OfficeId);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_LBS", ((WeightDto)correctionWeightDto).WgtQ);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_KGS", ((WeightDto)correctionWeightDto).WgtKgs);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_OLD_KGS", ((WeightDto)correctionWeightDto).OldWgtKgs);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WORKSTATION_ID", ((WeightDto)correctionWeightDto).WorkStationId);
                // Parameters are bound by name, so the order inside the array does not need to
                // follow the order of placeholders in the SQL.
                _daoImpl.AddRange(pStmt, cmdparams);
            }
        }



        /// <summary>
        /// Inserts a row like insert, except that the supplement number comes from supNo and not
        /// from the DTO. This lets the same weight values be written under another supplement
        /// without changing the DTO.
        /// </summary>
        public void insertToWeight(CorrectionWeightDto weightDto, short supNo)
        {
            logger.debug("Entering CorrectionWeightDaoSql.insertToWeight()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            // paramMap is used only to describe the inputs in the error log.
            Dictionary<string, dynamic> paramMap = new Dictionary<string, dynamic>();
            paramMap.Add("supNo", supNo);
            // This serialization runs before the try block, so any exception it raises reaches the
            // caller without the logging and wrapping below.
            paramMap.Add("weightDto", SerializationUtil.InvokeMethods(weightDto));

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_IN_COR_ORI_WGT);
                IDbDataParameter[] cmdparams = _daoImpl.CreateIDbDataParameter(pStmt, 16);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "ACCOUNT_NBR_IN", ((WeightDto)weightDto).getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "FL_NBR_IN", ((WeightDto)weightDto).getFltNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_GROUP_NBR_IN", ((WeightDto)weightDto).getWgtGroupNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "COR_UID_IN", weightDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "FL_EXP_CCYY_IN", ((WeightDto)weightDto).getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "FL_EXP_MM_IN", ((WeightDto)weightDto).getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "OLD_WGT_IN", ((WeightDto)weightDto).getOldWgtQ());
                // supNo replaces the DTO's own supplement number; the other fifteen values are
                // bound exactly as in setStatement.
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "JUR_IN", ((WeightDto)weightDto).getJuris());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "LAST_UPD_TS_IN", ((WeightDto)weightDto).getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "LAST_UPD_USERID_IN", ((WeightDto)weightDto).getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "OFFICE_ID", ((WeightDto)weightDto).OfficeId);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_LBS", ((WeightDto)weightDto).WgtQ);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_KGS", ((WeightDto)weightDto).WgtKgs);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_OLD_KGS", ((WeightDto)weightDto).OldWgtKgs);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WORKSTATION_ID", ((WeightDto)weightDto).WorkStationId);
                _daoImpl.AddRange(pStmt, cmdparams);
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionWeightDaoSql.insertToWeight() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] Exception @ " + e);
                throw new Exception("SQLException @ CorrectionWeightDaoSql.insertToWeight() @ " + e.Message, e);
            }
            finally
            {               
                // Unlike insert, this cleanup has no inner try, so an exception while closing
                // propagates from the finally block as it is.
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CorrectionWeightDaoSql.insertToWeight()");
        }
        /// <summary>
        /// Updates the row that matches the DTO's key, with the supplement number taken from supNo.
        /// For example, a DTO whose getSupNbr() is 0 updates the row with SUP_NBR 2 when supNo is
        /// 2.
        /// </summary>
        public void update(CorrectionWeightDto correctionWeightDto, short supNo)
        {
            logger.debug("Entering CorrectionWeightDaoSql.update()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            Dictionary<string, dynamic> paramMap = new Dictionary<string, dynamic>();
            paramMap.Add("supNo", supNo);
            paramMap.Add("correctionWeightDto", SerializationUtil.InvokeMethods(correctionWeightDto));
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                // SQL_UP_COR_WGT has the eight key values in its WHERE clause and the weight,
                // timestamp, user and workstation values in its SET clause. The sixteen parameters
                // bound below cover both.
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_UP_COR_WGT);

                IDbDataParameter[] cmdparams = _daoImpl.CreateIDbDataParameter(pStmt, 16);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "ACCOUNT_NBR_IN", ((WeightDto)correctionWeightDto).getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "FL_NBR_IN", ((WeightDto)correctionWeightDto).getFltNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_GROUP_NBR_IN", ((WeightDto)correctionWeightDto).getWgtGroupNbr());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "COR_UID_IN", correctionWeightDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "FL_EXP_CCYY_IN", ((WeightDto)correctionWeightDto).getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "FL_EXP_MM_IN", ((WeightDto)correctionWeightDto).getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "OLD_WGT_IN", ((WeightDto)correctionWeightDto).getOldWgtQ());
                // This value goes only into the WHERE clause, so it picks which supplement's row
                // is updated and never changes that row's SUP_NBR.
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "JUR_IN", ((WeightDto)correctionWeightDto).getJuris());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "LAST_UPD_TS_IN", ((WeightDto)correctionWeightDto).getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "LAST_UPD_USERID_IN", ((WeightDto)correctionWeightDto).getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "OFFICE_ID", ((WeightDto)correctionWeightDto).OfficeId);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_LBS", ((WeightDto)correctionWeightDto).WgtQ);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_KGS", ((WeightDto)correctionWeightDto).WgtKgs);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WGT_OLD_KGS", ((WeightDto)correctionWeightDto).OldWgtKgs);
                _daoImpl.PopulateIDbDataParameter(cmdparams[i++], "WORKSTATION_ID", ((WeightDto)correctionWeightDto).WorkStationId);
                _daoImpl.AddRange(pStmt, cmdparams);
                // The affected-row count is not checked. When no row has the key, the statement
                // changes nothing and the method still returns normally.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionWeightDaoSql.update() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionWeightDaoSql.update() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CorrectionWeightDaoSql.update()");
        }


        /// <summary>
        /// Updates the row that matches the DTO's own key, including the DTO's supplement number,
        /// by reusing setStatement's binding with SQL_UP_COR_WGT.
        /// </summary>
        public void updateWeight(CorrectionWeightDto correctionWeightDto)
        {
            logger.debug("Entering CorrectionWeightDaoSql.updateWeight()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_UP_COR_WGT);
                // setStatement binds the same sixteen names that SQL_UP_COR_WGT expects, so one
                // binder serves both the insert and the update.
                setStatement(null, pStmt, correctionWeightDto);
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionWeightDaoSql.updateWeight() -Data[" + SerializationUtil.InvokeMethods(correctionWeightDto) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionWeightDaoSql.updateWeight() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CorrectionWeightDaoSql.updateWeight()");
        }
        /// <summary>
        /// Returns the row with exactly the given eight-part key, or null when there is none.
        /// </summary>
        public CorrectionWeightDto get(int accountNbr, short fltNbr, int wgtGroupNo, string juris, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid)
        {
            logger.debug("Entering CorrectionWeightDaoSql.get()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            CorrectionWeightDto weightDto = null;
            Dictionary<string, dynamic> paramMap = new Dictionary<string, dynamic>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("fltNbr", fltNbr);
            paramMap.Add("wgtGroupNo", wgtGroupNo);
            paramMap.Add("juris", juris);
            paramMap.Add("fltExpCcYy", fltExpCcYy);
            paramMap.Add("fltExpMm", fltExpMm);
            paramMap.Add("suppNbr", suppNbr);
            paramMap.Add("corUid", corUid);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_COR_WGT_DETAILS);
                // Eight parameters, one for each predicate in SQL_GET_COR_WGT_DETAILS; they are
                // matched by name, not by position.
                IDbDataParameter[] cmdparams = _daoImpl.CreateIDbDataParameter(pStmt, 8);
                _daoImpl.PopulateIDbDataParameter(cmdparams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[2], "WGT_GROUP_NBR_IN", wgtGroupNo);
                _daoImpl.PopulateIDbDataParameter(cmdparams[3], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(cmdparams[4], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(cmdparams[5], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(cmdparams[6], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[7], "JUR_IN", juris);
                _daoImpl.AddRange(pStmt, cmdparams);
                rs = pStmt.ExecuteReader();
                // Only the first row is read. The query has no ORDER BY, so if the key matched
                // more than one row, which row comes back would depend on the database.
                if (rs.Read())
                {
                    weightDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionWeightDaoSql.get()-Data[" + SerializationUtil.InvokeMethods(weightDto) + "] Exception @" + e.Message, e);
                throw new Exception("Exception in CorrectionWeightDaoSql.get()@" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CorrectionWeightDaoSql.get()");
            // weightDto stays null unless a row was read, so callers must check for null.
            return weightDto;
        }


        /// <summary>
        /// Returns the same result as get for the same inputs, using SQL_GET_COR_WGT: the first
        /// matching row, or null.
        /// </summary>
        public CorrectionWeightDto getWeight(int accountNbr, short fltNbr, int wgtGroupNo, string juris, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid)
        {
            logger.debug("Entering CorrectionWeightDaoSql.getWeight()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            CorrectionWeightDto weightDto = null;
            Dictionary<string, dynamic> paramMap = new Dictionary<string, dynamic>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("fltNbr", fltNbr);
            paramMap.Add("wgtGroupNo", wgtGroupNo);
            paramMap.Add("juris", juris);
            paramMap.Add("fltExpCcYy", fltExpCcYy);
            paramMap.Add("fltExpMm", fltExpMm);
            paramMap.Add("suppNbr", suppNbr);
            paramMap.Add("corUid", corUid);
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_COR_WGT);
                IDbDataParameter[] cmdparams = _daoImpl.CreateIDbDataParameter(pStmt, 8);
                _daoImpl.PopulateIDbDataParameter(cmdparams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[2], "WGT_GROUP_NBR_IN", wgtGroupNo);
                _daoImpl.PopulateIDbDataParameter(cmdparams[3], "JUR_IN", juris);
                _daoImpl.PopulateIDbDataParameter(cmdparams[4], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(cmdparams[5], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(cmdparams[6], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(cmdparams[7], "SUP_NBR_IN", suppNbr);
                _daoImpl.AddRange(pStmt, cmdparams);
                rs = pStmt.ExecuteReader();
                // At most one row is converted; weightDto stays null when the reader is empty.
                if (rs.Read())
                {
                    weightDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionWeightDaoSql.getWeight() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] Exception @ " + e);
                throw new Exception("Exception in CorrectionWeightDaoSql.getWeight()@" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CorrectionWeightDaoSql.getWeight()");
            return weightDto;
        }

        /// <summary>
        /// Copies the reader's current row into a new CorrectionWeightDto, so the caller must
        /// already have called Read() and received true. Column values are read by name through the
        /// IDao helper's typed getters.
        /// </summary>
        public CorrectionWeightDto rsToDto(IDataReader rs)
        {
            CorrectionWeightDto weightDto = new CorrectionWeightDto();
            // A null reader still yields a new DTO with every field left at its default value,
            // never null.
            if (rs != null)
            {
                // ACCOUNT_NBR, WGT_LBS, OLD_WGT_LBS, COR_UID, WGT_KGS and OLD_WGT_KGS are read as
                // int. The fleet, weight group, expiration year and month and the supplement
                // number are read as short, matching the parameter types of the lookup methods.
                int accNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                ((WeightDto)weightDto).setAccountNbr(accNo);
                short fltno = _daoImpl.getShortValue(rs, "FL_NBR");
                ((WeightDto)weightDto).setFltNbr(fltno);
                short wgtgroupno = _daoImpl.getShortValue(rs, "WGT_GROUP_NBR");
                ((WeightDto)weightDto).setWgtGroupNbr(wgtgroupno);
                short fltExpCyYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                ((WeightDto)weightDto).setFltExpCcYy(fltExpCyYy);
                short FltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                ((WeightDto)weightDto).setFltExpMm(FltExpMm);
                string juris = _daoImpl.getStringValue(rs, "JUR");
                ((WeightDto)weightDto).setJuris(juris);
                short suppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                ((WeightDto)weightDto).setSupNbr(suppNbr);
                int wgtQ = _daoImpl.getIntValue(rs, "WGT_LBS");
                ((WeightDto)weightDto).setWgtQ(wgtQ);
                int oldWgtQ = _daoImpl.getIntValue(rs, "OLD_WGT_LBS");
                ((WeightDto)weightDto).setOldWgtQ(oldWgtQ);
                int corUid = _daoImpl.getIntValue(rs, "COR_UID");
                weightDto.setCorUid(corUid);
                // LAST_UPD_TS is read as a DateTime and copied over unchanged, so a later update
                // will write back the stored timestamp unless the caller sets a new one.
                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                ((WeightDto)weightDto).setLastUpdTs(lastUpdTs);
                string lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                ((WeightDto)weightDto).setLastUpdUserId(lastUpdUserId);
                ((WeightDto)weightDto).OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                ((WeightDto)weightDto).WgtQ = _daoImpl.getIntValue(rs, "WGT_LBS");
                ((WeightDto)weightDto).WgtKgs = _daoImpl.getIntValue(rs, "WGT_KGS");
                ((WeightDto)weightDto).OldWgtKgs = _daoImpl.getIntValue(rs, "OLD_WGT_KGS");
                ((WeightDto)weightDto).WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }
            // The DTO reflects only the row at the moment of the call; it keeps no link to the
            // reader.
            return weightDto;
        }



        /// <summary>
        /// Deletes every row of one account, fleet, expiration period and correction id, over all
        /// weight groups, jurisdictions and supplements. Deleting zero rows is not an error.
        /// </summary>
        public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionWeightDaoSql.deleteInitialValues()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            Dictionary<string, dynamic> paramMap = new Dictionary<string, dynamic>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("fltNbr", fltNbr);
            paramMap.Add("fltExpCcYy", fltExpCcYy);
            paramMap.Add("fltExpMm", fltExpMm);
            paramMap.Add("corUid", corUid);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_DEL_COR_WGT_DETAILS);
                // Five parameters, matching the five predicates of SQL_DEL_COR_WGT_DETAILS.
                IDbDataParameter[] cmdparams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(cmdparams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(cmdparams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(cmdparams[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(pStmt, cmdparams);
                // The deleted-row count is ignored, so the call gives no sign of whether anything
                // was removed.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionWeightDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]" + e.Message);
                throw new Exception("Exception in CorrectionWeightDaoSql.deleteInitialValues()@" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CorrectionWeightDaoSql.deleteInitialValues()");
        }


        /// <summary>
        /// Deletes every row with the given correction id; it is the widest delete in this class.
        /// </summary>
        public void deleteInitialValuesEOU(int corUid)
        {
            logger.debug("Entering CorrectionWeightDaoSql.deleteInitialValuesEOU()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            Dictionary<string, dynamic> paramMap = new Dictionary<string, dynamic>();
            paramMap.Add("corUid", corUid);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_DEL_EOU_COR_WGT_DETAILS);
                IDbDataParameter[] cmdparams = _daoImpl.CreateIDbDataParameter(pStmt, 1);
                _daoImpl.PopulateIDbDataParameter(cmdparams[0], "COR_UID_IN", corUid);
                _daoImpl.AddRange(pStmt, cmdparams);
                // Runs on its own connection with no transaction visible here, so the delete
                // stands on its own and is not grouped with other calls.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionWeightDaoSql.deleteInitialValuesEOU()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionWeightDaoSql.deleteInitialValuesEOU() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting CorrectionWeightDaoSql.deleteInitialValuesEOU()");
        }

        /// <summary>
        /// Returns the weight in force for a supplement, using SQL_FETCH_SINGLE_WGT. For expiration
        /// year Y with rows at SUP_NBR 0, 2 and 5, and year Y-1 at SUP_NBR 3, asking for supplement
        /// 4 in year Y gives the Y row at SUP_NBR 2. If year Y had only SUP_NBR 5, the subquery's
        /// MAX would be NULL, nothing in year Y would match, and the Y-1 row at 3 would come back.
        /// With no qualifying row at all, it returns null.
        /// </summary>
        public CorrectionWeightDto fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, string juris, short flExpCcYy, short flExpMm, short supNbr, int corUid)
        {
            logger.debug("entering CorrectionWeightDaoSql.fetchWeightGroupSelection()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            CorrectionWeightDto weightDto = null;
            Dictionary<string, dynamic> paramMap = new Dictionary<string, dynamic>();
            paramMap.Add("carrierAcNbr", carrierAcNbr);
            paramMap.Add("fleetNbr", fleetNbr);
            paramMap.Add("wgtGroupNo", weightGroupNbr);
            paramMap.Add("juris", juris);
            paramMap.Add("fltExpCcYy", flExpCcYy);
            paramMap.Add("fltExpMm", flExpMm);
            paramMap.Add("suppNbr", supNbr);
            paramMap.Add("corUid", corUid);
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_SINGLE_WGT);
                // Fourteen parameters: six for the outer filter, seven for the subquery and one
                // more copy of the year for the earlier-year test. The subquery's placeholders
                // have different names, so the same values are bound again under _IN2 and _IN3.
                IDbDataParameter[] cmdparams = _daoImpl.CreateIDbDataParameter(pStmt, 14);
                _daoImpl.PopulateIDbDataParameter(cmdparams[0], "account_nbr_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[1], "fl_nbr_IN", fleetNbr);
                // The jurisdiction is upper-cased for both the outer filter and the subquery's
                // UPPER(jur) test. A null juris makes ToUpper throw inside the try, so the call
                // ends in the wrapped exception.
                _daoImpl.PopulateIDbDataParameter(cmdparams[2], "jur_IN", juris.ToUpper());
                _daoImpl.PopulateIDbDataParameter(cmdparams[3], "WGT_GROUP_NBR_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(cmdparams[5], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(cmdparams[6], "account_nbr_IN2", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[7], "fl_nbr_IN2", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[8], "jur_IN2", juris.ToUpper());
                _daoImpl.PopulateIDbDataParameter(cmdparams[9], "WGT_GROUP_NBR_IN2", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[10], "FL_EXP_CCYY_IN2", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(cmdparams[11], "COR_UID_IN2", corUid);
                _daoImpl.PopulateIDbDataParameter(cmdparams[12], "SUP_NBR_IN2", supNbr);
                // The earlier-year branch compares against the same year value, so any earlier
                // expiration year qualifies whatever its supplement number.
                _daoImpl.PopulateIDbDataParameter(cmdparams[13], "FL_EXP_CCYY_IN3", flExpCcYy);
                _daoImpl.AddRange(pStmt, cmdparams);
                rs = pStmt.ExecuteReader();
                // Reading once takes the first row of the descending year and supplement order,
                // which is the preferred match traced above.
                if (rs.Read())
                {
                    weightDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("exiting CorrectionWeightDaoSql.fetchWeightGroupSelection()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]" + e.Message, e);
                throw new Exception("Exception in CorrectionWeightDaoSql.fetchWeightGroupSelection()@" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("exiting CorrectionWeightDaoSql.fetchWeightGroupSelection()");
            // Returns null when neither the given year nor any earlier year has a matching row.
            return weightDto;
        }

        /// <summary>
        /// Returns all rows for one account, fleet, expiration period and correction id, covering
        /// every weight group, jurisdiction and supplement. This is the same set that
        /// deleteInitialValues removes.
        /// </summary>
        public CorrectionWeightDto[] fetchCorrectionWeight(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionWeightDaoSql.fetchCorrectionWeight()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            List<CorrectionWeightDto> correctionWeightDtoLst = new List<CorrectionWeightDto>();
            Dictionary<string, dynamic> paramMap = new Dictionary<string, dynamic>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("fltNbr", fltNbr);
            paramMap.Add("fltExpCcYy", fltExpCcYy);
            paramMap.Add("fltExpMm", fltExpMm);
            paramMap.Add("corUid", corUid);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_ALL_COR_WGT_);
                IDbDataParameter[] cmdparams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(cmdparams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(cmdparams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(cmdparams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(cmdparams[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(pStmt, cmdparams);
                rs = pStmt.ExecuteReader();
                // Each row is converted on its own by rsToDto and added to the list in the order
                // the database returns them; the query has no ORDER BY.
                while (rs.Read())
                {
                    CorrectionWeightDto correctionWeightDto = new CorrectionWeightDto();
                    correctionWeightDto = rsToDto(rs);
                    correctionWeightDtoLst.Add(correctionWeightDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionWeightDaoSql.fetchCorrectionWeight()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionWeightDaoSql.fetchCorrectionWeight()@" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("exiting CorrectionWeightDaoSql.fetchCorrectionWeight()");
            // When no rows match, the result is an empty array and not null.
            return correctionWeightDtoLst.ToArray();
        }

        /// <summary>
        /// Looks up a row by account, fleet, expiration period, supplement, weight group and
        /// correction id, ignoring jurisdiction, and returns null when nothing matches.
        /// </summary>
        public CorrectionWeightDto fetchWeight(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short suppNbr, int wgtGroupNo, int corUid)
        {
            logger.debug("Entering CorrectionOriginalWeightDaoDb2sp.fetchWeight()");
            IDbConnection dbConn = null;
            IDbCommand pStmt = null;
            IDataReader dataReader = null;
            CorrectionWeightDto correctionWeightDto = null;
            Dictionary<string, dynamic> paramMap = new Dictionary<string, dynamic>();
            paramMap.Add("accountNbr", accountNo);
            paramMap.Add("fltNbr", fleetNo);
            paramMap.Add("fltExpCcYy", fltExpCcYy);
            paramMap.Add("fltExpMm", fltExpMm);
            paramMap.Add("suppNbr", suppNbr);
            paramMap.Add("wgtGroupNo", wgtGroupNo);
            paramMap.Add("corUid", corUid);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                // SQL_FETCH_WEIGHT_DETAILS_FOR_WTGROUPNO uses placeholder names without the _IN
                // suffix, and the seven bindings below use those same names.
                pStmt = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_WEIGHT_DETAILS_FOR_WTGROUPNO);
                IDbDataParameter[] paramCollection = _daoImpl.CreateIDbDataParameter(pStmt, 7);
                _daoImpl.PopulateIDbDataParameter(paramCollection[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(paramCollection[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paramCollection[2], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paramCollection[3], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paramCollection[4], "SUP_NBR", suppNbr);
                _daoImpl.PopulateIDbDataParameter(paramCollection[5], "WGT_GROUP_NBR", wgtGroupNo);
                _daoImpl.PopulateIDbDataParameter(paramCollection[6], "COR_UID", corUid);
                _daoImpl.AddRange(pStmt, paramCollection);
                dataReader = pStmt.ExecuteReader();
                // Every row is read, but each pass replaces the previous result, so when several
                // jurisdictions match, the last row the database returns is the one kept.
                while (dataReader.Read())
                {
                    correctionWeightDto = new CorrectionWeightDto();
                    correctionWeightDto = rsToDto(dataReader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in CorrectionWeightDaoSql.fetchWeight()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] @ " + e);
                throw new Exception("Exception @ CorrectionWeightDaoSql.fetchWeight() @ " + e.Message, e);
            }
            finally
            {
                // Any exception during cleanup is caught and dropped, so a closing error never
                // hides the row already read. This block closes the connection before disposing
                // the command.
                try
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                    if (dbConn != null)
                    {
                        dbConn.Close();
                    }
                    if (pStmt != null)
                    {
                        pStmt.Dispose();
                    }
                }
                catch (Exception)
                {
                }
            }
            // No exit debug line is logged here, unlike the other methods; the result is either
            // the last row read or null.
            return correctionWeightDto;
        }
    }
}
