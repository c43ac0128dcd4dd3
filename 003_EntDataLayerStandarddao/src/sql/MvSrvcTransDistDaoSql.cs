/*
 * Writes and reads rows of the MV_SRVC_TRANS_DIST table in the SCHEMA_TRANS schema, mapping each
 * to and from an MvSrvcTransDistDto. A row is found by the combination of financial transaction,
 * GL code, fee name and INV_ID. Both public methods get a connection from the injected IDao, fill
 * named parameters, execute, and always dispose the command and close the connection in finally.
 * Failures are logged as fatal with the input data and rethrown wrapped in a new Exception with
 * the original as inner exception.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;

using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Data;

namespace EntDataLayer.Standard.Dao.Sql
{
    public class MvSrvcTransDistDaoSql : BasicDao, MvSrvcTransDistDao
    {
        /// <summary>
        /// Keeps the supplied IDao for every database step below and sets _isInitialized to true;
        /// no connection is opened here.
        /// </summary>
        public MvSrvcTransDistDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger   = new AppLogger(typeof(MvTransFeeDistDaoSql));
            this._isInitialized = true;
        }
        
        /// <summary>
        /// Fifteen columns and fifteen placeholders in matching order. The FINANCIAL_TRANS column
        /// receives the DTO's FinTransId.
        /// </summary>
        private static string SQL_INSERT_MV_SRVC_TRANS_DIST = "Insert into " + BasicDao.SCHEMA_TRANS + ".MV_SRVC_TRANS_DIST\r\n"
        + @"            (CREATE_TS,
             CREATE_USERID,             
             LAST_UPD_TS,
             LAST_UPD_USERID,
             INV_ID,      
             SESSION_NBR,
             SRVC_TRANS_ID,
             FINANCIAL_TRANS,
             SRVC_TRANS_FEE_NM,
             SRVC_TRANS_GL_CD,
             SRVC_FEE_AMT,
             SRVC_TRANS_DT,
             WORKSTATION_ID,
             SUPPORT_USERID,
             OFFICE_ID            
            )
            values
            ( @CREATE_TS,
             @CREATE_USERID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @INV_ID,      
             @SESSION_NBR,
             @SRVC_TRANS_ID,
             @FINANCIAL_TRANS,
             @SRVC_TRANS_FEE_NM,
             @SRVC_TRANS_GL_CD,
             @SRVC_FEE_AMT,
             @SRVC_TRANS_DT,
             @WORKSTATION_ID,
             @SUPPORT_USERID,
             @OFFICE_ID)";

        /// <summary>
        /// All four conditions must match, so this returns the row for one GL code and fee name
        /// within one financial transaction and INV_ID.
        /// </summary>
        private static string SQL_GET_MV_SRVC_TRANS_DIST = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_SRVC_TRANS_DIST\r\n"
        + @"            where FINANCIAL_TRANS = @FINANCIAL_TRANS
              and SRVC_TRANS_GL_CD = @SRVC_TRANS_GL_CD
              and SRVC_TRANS_FEE_NM = @SRVC_TRANS_FEE_NM
              and INV_ID = @INV_ID";
        /// <summary>
        /// Inserts one distribution row from the DTO; a null DTO fails on the first property read
        /// and is rethrown wrapped like any other error.
        /// </summary>
        public void insertMvSrvcTransDistDto(MvSrvcTransDistDto mvTransFeeDistDto)
        {
            logger.debug("Entering MvSrvcTransDistDaoSql.insertMvSrvcTransDistDto()");

            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_SRVC_TRANS_DIST);

                // Must equal the fifteen PopulateIDbDataParameter calls below; a mismatch leaves
                // parameters unfilled or runs past the array.
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(command, 15);

                int index = 0;

                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "CREATE_TS",
                    mvTransFeeDistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "CREATE_USERID",
                    mvTransFeeDistDto.CreateUserid);

                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "LAST_UPD_TS",
                    mvTransFeeDistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "LAST_UPD_USERID",
                    mvTransFeeDistDto.LastUpdUserid);

                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "INV_ID",
                    mvTransFeeDistDto.InvId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SESSION_NBR",
                    mvTransFeeDistDto.SessionNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_ID",
                    mvTransFeeDistDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "FINANCIAL_TRANS",
                    mvTransFeeDistDto.FinTransId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_FEE_NM",
                    mvTransFeeDistDto.SrvcTransFeeNm);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_GL_CD",
                    mvTransFeeDistDto.SrvcTransGlCd);
                // The fee amount goes in as the DTO's SrvcFeeAmt, which rsToDto reads back with
                // getDecimalValue.
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_FEE_AMT",
                    mvTransFeeDistDto.SrvcFeeAmt);

                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_DT",
                    mvTransFeeDistDto.SrvcTransDt);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "WORKSTATION_ID",
                    mvTransFeeDistDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SUPPORT_USERID",
                    mvTransFeeDistDto.SupportUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "OFFICE_ID",
                    mvTransFeeDistDto.OfficeId);

                _daoImpl.AddRange(command, dataParameter);

                // The affected-row count is ignored; database errors, such as a key clash, arrive
                // through the catch block.
                command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                // The log entry includes the DTO's contents through SerializationUtil, so the
                // failing input can be found from the log alone.
                logger.fatal("Exception in MvSrvcTransDistDaoSql.insertMvSrvcTransDistDto()-Data[" + SerializationUtil.InvokeMethods(mvTransFeeDistDto) + "]:" + exception.Message);
                throw new Exception("Exception in MvSrvcTransDistDaoSql.insertMvSrvcTransDistDto():" + exception.Message, exception);
            }
            finally
            {
                // Runs after success or failure, so the connection is closed before the method
                // returns or throws.
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvSrvcTransDistDaoSql.insertMvSrvcTransDistDto()");
        }


        /// <summary>
        /// Returns the distribution row matching all four arguments, or null when none matches. A
        /// null srvcTransGlCd or srvcTransFeeNm compares as SQL NULL in the WHERE clause and so
        /// matches no row.
        /// </summary>
        public MvSrvcTransDistDto getMvSrvcTransDistDto(int finTransId, string srvcTransGlCd, string srvcTransFeeNm, int invId)
        {
            logger.debug("Entering MvSrvcTransDistDaoSql.getMvSrvcTransDistDto()");

            // Holds the arguments only for the fatal log entry.
            var querySig = new Dictionary<string, object>();

              querySig.Add("finTransId", finTransId);
              querySig.Add("srvcTransGlCd", srvcTransGlCd);
              querySig.Add("srvcTransFeeNm", srvcTransFeeNm);
              querySig.Add("invid", invId);
    		
            MvSrvcTransDistDto mvSrvcTransDistDto = null;

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_SRVC_TRANS_DIST);

                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(command, 4);

                int index = 0;

                // The four parameters are filled in the same order as their placeholders in the
                // WHERE clause.
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "FINANCIAL_TRANS",
                     finTransId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_GL_CD",
                     srvcTransGlCd);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_FEE_NM",
                     srvcTransFeeNm);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "INV_ID",
                     invId);


                _daoImpl.AddRange(command, dataParameter);


                dataReader = command.ExecuteReader();

                // Only the first matching row is mapped; any further matches are not read.
                if (dataReader.Read())
                {
                    mvSrvcTransDistDto = rsToDto(dataReader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in MvSrvcTransDistDaoSql.getMvSrvcTransDistDto()-Data[" + SerializationUtil.GiveStringOfParas(querySig) + "]:" + exception.Message);
                throw new Exception("Exception in MvSrvcTransDistDaoSql.getMvSrvcTransDistDto():" + exception.Message, exception);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dataReader != null) dataReader.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvSrvcTransDistDaoSql.getMvSrvcTransDistDto()");

            return mvSrvcTransDistDto;
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name without advancing the
        /// reader; it returns null only for a null reader.
        /// </summary>
        private MvSrvcTransDistDto rsToDto(IDataReader dr)
        {
            MvSrvcTransDistDto mvSrvcTransDistDto = null;

            if (dr != null)
            {
                mvSrvcTransDistDto = new MvSrvcTransDistDto();
                mvSrvcTransDistDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvSrvcTransDistDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");

                // The FINANCIAL_TRANS column maps back to FinTransId, the same pairing used by the
                // insert.
                mvSrvcTransDistDto.FinTransId = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                mvSrvcTransDistDto.SrvcTransGlCd = _daoImpl.getStringValue(dr, "SRVC_TRANS_GL_CD");

                mvSrvcTransDistDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvSrvcTransDistDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvSrvcTransDistDto.SrvcFeeAmt = _daoImpl.getDecimalValue(dr, "SRVC_FEE_AMT");
                mvSrvcTransDistDto.SrvcTransFeeNm = _daoImpl.getStringValue(dr, "SRVC_TRANS_FEE_NM");

                mvSrvcTransDistDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvSrvcTransDistDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvSrvcTransDistDto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
                mvSrvcTransDistDto.SrvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
                mvSrvcTransDistDto.InvId = _daoImpl.getIntValue(dr, "INV_ID");

                mvSrvcTransDistDto.SrvcTransDt = _daoImpl.getDateTimeValue(dr, "SRVC_TRANS_DT");

                mvSrvcTransDistDto.SupportUserid = _daoImpl.getStringValue(dr, "SUPPORT_USERID");
            }

            return mvSrvcTransDistDto;
        }
    }
}
