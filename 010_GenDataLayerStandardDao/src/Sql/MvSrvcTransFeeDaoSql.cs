/*
 * Reads and writes rows of the MV_SRVC_TRANS_FEE table through an IDao helper, which supplies
 * connections, commands, parameters and typed column readers. Each public method follows the same
 * path: get a connection, build a command from one of the static SQL strings at the bottom of the
 * class, bind named parameters in a fixed order, execute it and, for queries, turn each row into a
 * DTO with rsToDto. Each public method closes its connection in a finally block before returning,
 * so no connection or transaction is held between calls. A row is identified by the pair
 * SRVC_TRANS_FEE_NM and SRVC_TRANS_ID, and every failure is logged and rethrown wrapped with the
 * method name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Provides access to SQL server database for the MV_SRVC_TRANS_FEE table.
    /// </summary>
    public class MvSrvcTransFeeDaoSql : BasicDao, MvSrvcTransFeeDao
    {
        /// <summary>
        /// Constructor for the MvSrvcTransFeeDaoSql
        /// </summary>
        public MvSrvcTransFeeDaoSql(IDao daoImpl)
        {

            // Every method calls this helper first inside its try block, so a null here surfaces
            // later as a wrapped exception from the first call rather than from the constructor.
            _daoImpl = daoImpl;
            // Initialize the logger
            logger = new AppLogger(typeof(MvSrvcTransFeeDaoSql));
            // The flag is set only after the helper and logger are in place.
            _isInitialized = true;

        }

        /// <summary>
        /// This method inserts a record to the MV_SRVC_TRANS_FEE table.
        /// </summary>
        public void insertMvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto)
        {
            logger.debug("Entering MvSrvcTransFeeDaoSql.insertMvSrvcTransFeeDto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            
            try
            {
                // If getting the connection throws, both locals are still null and the finally
                // block skips them.
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MV_SRVC_TRANS_FEE);
                
                // The count must equal the number of PopulateIDbDataParameter calls below; a
                // fifteenth call would index past the array, throw IndexOutOfRangeException and be
                // wrapped by the catch.
                IDbDataParameter[] parameters =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 14);
                // The index advances once per call, so the fourteen columns fill slots 0 through
                // 13 in the order written.
                int i = 0;
                
                // Each name matches an @ placeholder in SQL_INSERT_MV_SRVC_TRANS_FEE, and the
                // calls follow that statement's column order.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mvSrvcTransFeeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mvSrvcTransFeeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mvSrvcTransFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mvSrvcTransFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mvSrvcTransFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OR_AMT", mvSrvcTransFeeDto.OrAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OR_AUTH", mvSrvcTransFeeDto.OrAuth);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OVER_F", mvSrvcTransFeeDto.OverF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_FEE_AMT", mvSrvcTransFeeDto.SrvcFeeAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_DT", mvSrvcTransFeeDto.SrvcTransDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_FEE_NM", mvSrvcTransFeeDto.SrvcTransFeeNm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_GL_CD", mvSrvcTransFeeDto.SrvcTransGlCd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_ID", mvSrvcTransFeeDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mvSrvcTransFeeDto.WorkstationId);
                
                // Parameters are attached only after all of them are filled.
                _daoImpl.AddRange(dbCmd, parameters);
                
                // The returned row count is not used; a duplicate key or other constraint failure
                // raises here and goes to the catch.
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, and its message is also
                // copied into the new message after the method name.
                logger.fatal("Exception in MvSrvcTransFeeDaoSql.insertMvSrvcTransFeeDto():" + ex.Message);
                throw new Exception("Exception in MvSrvcTransFeeDaoSql.insertMvSrvcTransFeeDto():" + ex.Message, ex);
            }
            finally
            {
                // Each resource is checked for null because the failure may have happened before
                // it was assigned.
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbConn != null){
                    dbConn.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.insertMvSrvcTransFeeDto()");
        }

    

        /// <summary>
        /// This method will return a single MvSrvcTransFeeDto object given the keys.
        /// </summary>
        public MvSrvcTransFeeDto getMvSrvcTransFeeDto(string srvcTransFeeNm, int srvcTransId)
        {
            logger.debug("Entering MvSrvcTransFeeDaoSql.getMvSrvcTransFeeDto()");
            // The DTO stays null when no row matches, and that null is what the method returns.
            MvSrvcTransFeeDto dto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MV_SRVC_TRANS_FEE);

                IDbDataParameter[] parameters =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int i = 0;
                // These two values form the full key used by the WHERE clause of
                // SQL_GET_MV_SRVC_TRANS_FEE.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_FEE_NM", srvcTransFeeNm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_ID", srvcTransId);
                
                _daoImpl.AddRange(dbCmd, parameters);
                dr = dbCmd.ExecuteReader();

                // Only the first row is mapped; if more rows shared the key pair, the rest are not
                // read.
                if (dr.Read())
                {
                    dto = this.rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvSrvcTransFeeDaoSql.getMvSrvcTransFeeDto():" + ex.Message);
                throw new Exception("Exception in MvSrvcTransFeeDaoSql.getMvSrvcTransFeeDto():" + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null){
                    dbCmd.Dispose();
                }
                // The reader is closed before the connection it reads from.
                if (dr != null){
                    dr.Close();
                }
                if (dbConn != null){
                    dbConn.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.getMvSrvcTransFeeDto()");
            return dto;
        }

    

        /// <summary>
        /// This method updates a record in the MV_SRVC_TRANS_FEE table.
        /// </summary>
        public void updateMvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto)
        {
            logger.debug("Entering MvSrvcTransFeeDaoSql.updateMvSrvcTransFeeDto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MV_SRVC_TRANS_FEE);
                
                // Fourteen slots cover the twelve SET columns plus the two key columns in the
                // WHERE clause.
                IDbDataParameter[] parameters =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 14);
                int i = 0;
                
                // CREATE_TS and CREATE_USERID are overwritten too, so the DTO passed in must still
                // carry the row's creation values to keep them.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mvSrvcTransFeeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mvSrvcTransFeeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mvSrvcTransFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mvSrvcTransFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mvSrvcTransFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OR_AMT", mvSrvcTransFeeDto.OrAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OR_AUTH", mvSrvcTransFeeDto.OrAuth);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OVER_F", mvSrvcTransFeeDto.OverF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_FEE_AMT", mvSrvcTransFeeDto.SrvcFeeAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_DT", mvSrvcTransFeeDto.SrvcTransDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_GL_CD", mvSrvcTransFeeDto.SrvcTransGlCd);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mvSrvcTransFeeDto.WorkstationId);
                // The key pair is bound last and appears only in the WHERE clause, so it selects
                // the row and is never changed; changing a key takes a delete and an insert.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_FEE_NM", mvSrvcTransFeeDto.SrvcTransFeeNm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_ID", mvSrvcTransFeeDto.SrvcTransId);
                
                _daoImpl.AddRange(dbCmd, parameters);

                // When no row has the given key, zero rows are updated and the method still
                // returns normally.
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvSrvcTransFeeDaoSql.updateMvSrvcTransFeeDto():" + ex.Message);
                throw new Exception("Exception in MvSrvcTransFeeDaoSql.updateMvSrvcTransFeeDto():" + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null){
                    dbCmd.Dispose();
                }
                if (dbConn != null){
                    dbConn.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.updateMvSrvcTransFeeDto()");
        }

    

        /// <summary>
        /// This method deletes a record from the MV_SRVC_TRANS_FEE table.
        /// </summary>
        public void deleteMvSrvcTransFeeDto(string srvcTransFeeNm, int srvcTransId)
        {
            logger.debug("Entering MvSrvcTransFeeDaoSql.deleteMvSrvcTransFeeDto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MV_SRVC_TRANS_FEE);
               
                IDbDataParameter[] parameters =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int i = 0;
                
                // The delete is keyed the same way as the get and update, by fee name and
                // transaction id together.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_FEE_NM", srvcTransFeeNm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_ID", srvcTransId);
                
                _daoImpl.AddRange(dbCmd, parameters);
    
                // The affected-row count is not checked, so deleting a key that does not exist
                // completes without error.
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvSrvcTransFeeDaoSql.deleteMvSrvcTransFeeDto():" + ex.Message);
                throw new Exception("Exception in MvSrvcTransFeeDaoSql.deleteMvSrvcTransFeeDto():" + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null){
                    dbCmd.Dispose();
                }
                if (dbConn != null){
                    dbConn.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.deleteMvSrvcTransFeeDto()");
        }
        
        /// <summary>
        /// Internal method to map the query results to a MvSrvcTransFeeDto object.
        /// </summary>
        private MvSrvcTransFeeDto rsToDto(IDataReader dr)
        {
            // Null comes back only when no reader is given; callers must already have moved the
            // reader onto a row with Read.
            MvSrvcTransFeeDto dto = null;
            if(dr != null)
            {
                dto = new MvSrvcTransFeeDto();
                // Columns are looked up by name, so the order in which SELECT * returns them does
                // not matter; how each typed getter treats a database null is up to the IDao.
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                dto.OrAmt = _daoImpl.getDecimalValue(dr, "OR_AMT");
                dto.OrAuth = _daoImpl.getStringValue(dr, "OR_AUTH");
                dto.OverF = _daoImpl.getStringValue(dr, "OVER_F");
                dto.SrvcFeeAmt = _daoImpl.getDecimalValue(dr, "SRVC_FEE_AMT");
                dto.SrvcTransDt = _daoImpl.getDateTimeValue(dr, "SRVC_TRANS_DT");
                dto.SrvcTransFeeNm = _daoImpl.getStringValue(dr, "SRVC_TRANS_FEE_NM");
                dto.SrvcTransGlCd = _daoImpl.getStringValue(dr, "SRVC_TRANS_GL_CD");
                // SRVC_TRANS_ID is the only column read as an int; the two amounts are read as
                // decimals and the three timestamps as DateTime values.
                dto.SrvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return dto;
        }
        
            

        /// <summary>
        /// Returns every fee row for one transaction id, one DTO per fee name, matching on the
        /// second key column alone.
        /// </summary>
        public List<MvSrvcTransFeeDto> getBySrvcTransId(int srvcTransId)
        {
            logger.debug("Entering MvSrvcTransFeeDaoSql().getBySrvcTransId()");
            // The list is created before the try block, so a transaction with no fee rows yields
            // an empty list, not null.
            List<MvSrvcTransFeeDto> listSrvcTransFeeDto = new List<MvSrvcTransFeeDto>();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_DTO_BY_SRVC_TRANS_ID);
                IDbDataParameter[] parameters =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_ID", srvcTransId);
                _daoImpl.AddRange(dbCmd, parameters);
                dr = dbCmd.ExecuteReader();
                // Every matching row is mapped, in the order the database returns them.
                while (dr.Read())
                {
                    listSrvcTransFeeDto.Add(rsToDto(dr));
                }
            }
            catch (Exception ex)
            {
                // Concatenating the exception itself writes its ToString form, type, message and
                // stack trace, to the log, while the rethrown message carries only ex.Message.
                logger.fatal("Exception in MvSrvcTransFeeDaoSql().getBySrvcTransId():" + ex);
                throw new Exception("Exception in MvSrvcTransFeeDaoSql().getBySrvcTransId():" + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql().getBySrvcTransId()");
            return listSrvcTransFeeDto;
        }


        /// <summary>
        /// Returns the fee rows for every transaction in the session that the given invoice belongs
        /// to, each tagged with that invoice number.
        /// </summary>
        public List<MvSrvcTransFeeDto> getMvSrvcTransFeeDtoByInvId(int invId)
        {
            logger.debug("Entering MvSrvcTransFeeDaoSql().getMvSrvcTransFeeDtoByInvId()");
            List<MvSrvcTransFeeDto> listSrvcTransFeeDto = new List<MvSrvcTransFeeDto>();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_SRVC_TRANS_FEE_DTOS_GIVEN_INV_ID);
                IDbDataParameter[] parameters =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int i = 0;
                // The invoice number is bound to the INVOICE_NBR placeholder, which filters the
                // invoice table in the join.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_NBR", invId);
                _daoImpl.AddRange(dbCmd, parameters);
                dr = dbCmd.ExecuteReader();
                while (dr.Read())
                {
                    MvSrvcTransFeeDto dto = rsToDto(dr);
                    // rsToDto does not read INVOICE_NBR, so the extra column that the join selects
                    // is copied onto the DTO here.
                    dto.InvoiceNbr = _daoImpl.getIntValue(dr, "INVOICE_NBR");
                    listSrvcTransFeeDto.Add(dto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvSrvcTransFeeDaoSql().getMvSrvcTransFeeDtoByInvId():" + ex);
                throw new Exception("Exception in MvSrvcTransFeeDaoSql().getMvSrvcTransFeeDtoByInvId():" + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql().getMvSrvcTransFeeDtoByInvId()");
            return listSrvcTransFeeDto;
        }
        
        
        /// <summary>
        /// The column list and the values list name the same fourteen columns in the same order,
        /// matching the parameters bound in insertMvSrvcTransFeeDto.
        /// </summary>
        private static string SQL_INSERT_MV_SRVC_TRANS_FEE = @"Insert into " + SCHEMA_TRANS + @".MV_SRVC_TRANS_FEE
            (CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             OR_AMT,
             OR_AUTH,
             OVER_F,
             SRVC_FEE_AMT,
             SRVC_TRANS_DT,
             SRVC_TRANS_FEE_NM,
             SRVC_TRANS_GL_CD,
             SRVC_TRANS_ID,
             WORKSTATION_ID)
            values
            (@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@OR_AMT,@OR_AUTH,@OVER_F,@SRVC_FEE_AMT,@SRVC_TRANS_DT,@SRVC_TRANS_FEE_NM,@SRVC_TRANS_GL_CD,@SRVC_TRANS_ID,@WORKSTATION_ID)";

        
        /// <summary>
        /// SELECT * returns whole rows, which rsToDto then reads column by column by name.
        /// </summary>
        private static string SQL_GET_MV_SRVC_TRANS_FEE = @"Select * from " + SCHEMA_TRANS + @".MV_SRVC_TRANS_FEE
            where SRVC_TRANS_FEE_NM =@SRVC_TRANS_FEE_NM
              and SRVC_TRANS_ID =@SRVC_TRANS_ID";
            
            
        /// <summary>
        /// Twelve columns are set and the two key columns appear only in the WHERE clause, giving
        /// fourteen placeholders in all.
        /// </summary>
        private static string SQL_UPDATE_MV_SRVC_TRANS_FEE = @"Update " + SCHEMA_TRANS + @".MV_SRVC_TRANS_FEE
            set CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OFFICE_ID =@OFFICE_ID,
                OR_AMT =@OR_AMT,
                OR_AUTH =@OR_AUTH,
                OVER_F =@OVER_F,
                SRVC_FEE_AMT =@SRVC_FEE_AMT,
                SRVC_TRANS_DT =@SRVC_TRANS_DT,
                SRVC_TRANS_GL_CD =@SRVC_TRANS_GL_CD,
                WORKSTATION_ID =@WORKSTATION_ID
            where SRVC_TRANS_FEE_NM =@SRVC_TRANS_FEE_NM
              and SRVC_TRANS_ID =@SRVC_TRANS_ID
";

            
        /// <summary>
        /// Removes at most the one row with this key pair, provided the pair is unique in the
        /// table.
        /// </summary>
        private static string SQL_DELETE_MV_SRVC_TRANS_FEE = @"Delete from " + SCHEMA_TRANS + @".MV_SRVC_TRANS_FEE
            where SRVC_TRANS_FEE_NM =@SRVC_TRANS_FEE_NM
              and SRVC_TRANS_ID =@SRVC_TRANS_ID";

        /// <summary>
        /// This query is built by plain concatenation, so the spaces inside each piece are what
        /// separate the SQL words.
        /// </summary>
        private static String GET_DTO_BY_SRVC_TRANS_ID =
            " SELECT * " +
            "FROM " + SCHEMA_TRANS + " .MV_SRVC_TRANS_FEE " +
            " WHERE "+
            " SRVC_TRANS_ID =@SRVC_TRANS_ID ";
            
        /// <summary>
        /// Fee rows join to transactions on SRVC_TRANS_ID, and transactions join to invoices on
        /// SESSION_NBR. For example, if invoice 500 has session 7, and transactions 11 and 12 are
        /// both in session 7 with two fee rows each, the query returns four rows, each carrying
        /// INVOICE_NBR 500.
        /// </summary>
        private static string GET_SRVC_TRANS_FEE_DTOS_GIVEN_INV_ID =
            @"SELECT TRFEE.*,INV.INVOICE_NBR FROM "
            + SCHEMA_TRANS + ".MV_SRVC_TRANS_FEE TRFEE, "
            + SCHEMA_TRANS + ".MCS_SRVC_TRANS TR, "
            + SCHEMA_TRANS + ".MCS_INVOICE INV WHERE "
            + "INV.SESSION_NBR = TR.SESSION_NBR "
            + "AND TRFEE.SRVC_TRANS_ID = TR.SRVC_TRANS_ID "
            + "AND INV.INVOICE_NBR =@INVOICE_NBR ";
        }
}
