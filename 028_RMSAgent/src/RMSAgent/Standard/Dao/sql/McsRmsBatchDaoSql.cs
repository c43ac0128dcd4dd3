/*
 * Reads and writes rows of the MCS_RMS_BATCH table, keyed by CMCS_ID and REQUEST_TYPE, using
 * McsRmsBatchDto. Every method follows the same steps through the IDao passed to the constructor:
 * open a connection, build a command from a static SQL string, create and fill parameters by name,
 * attach them, execute, then dispose the command and close the connection in finally. A
 * DbException is logged together with the input data and rethrown wrapped in a plain Exception
 * that carries the original as its inner exception. Reads map a single row through rsToDto.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

using RMSAgent.Standard.Dto;

/// <summary>
/// Summary description for McsRmsBatchDaoSql.
/// </summary>
namespace RMSAgent.Standard.Dao.sql
{
    /// <summary>
    /// Holds no connection state of its own; each call opens and closes its own connection through
    /// _daoImpl.
    /// </summary>
    public class McsRmsBatchDaoSql : BasicDao, McsRmsBatchDao
    {
        /// <summary>
        /// Eight named markers for eight columns; insertMcsRmsBatchDto must fill exactly these
        /// names.
        /// </summary>
        private static String SQL_INSERT_MCS_RMS_BATCH = "Insert into " + SCHEMA + ".MCS_RMS_BATCH\r\n" +
                "                (CMCS_ID,\r\n" +
                "                 FIN_PAY_DT,\r\n" +
                "                 LAST_UPD_TS,\r\n" +
                "                 LAST_UPD_USERID,\r\n" +
                "                 RECORD_COUNT,\r\n" +
                "                 REQUEST_TYPE,\r\n" +
                "                 SCAN_NBR,\r\n" +
                "                 STATUS)\r\n" +
                "                values\r\n" +
                "                (@CMCS_ID,\r\n" +
                "                 @FIN_PAY_DT,\r\n" +
                "                 @LAST_UPD_TS,\r\n" +
                "                 @LAST_UPD_USERID,\r\n" +
                "                 @RECORD_COUNT,\r\n" +
                "                 @REQUEST_TYPE,\r\n" +
                "                 @SCAN_NBR,\r\n" +
                "                 @STATUS)";


        /// <summary>
        /// Only the first matching row is used by getMcsRmsBatchDto, even if several rows share the
        /// key.
        /// </summary>
        private static String SQL_GET_MCS_RMS_BATCH = "Select * from " + SCHEMA + ".MCS_RMS_BATCH\r\n" +
                "                where CMCS_ID = @CMCS_ID\r\n" +
                "                  and REQUEST_TYPE = @REQUEST_TYPE";

        /// <summary>
        /// The WHERE clause matches on FIN_PAY_DT and REQUEST_TYPE. LAST_UPD_TS and
        /// LAST_UPD_USERID are populated below but do not appear in this SQL.
        /// </summary>
        private static String SQL_UPDATE_MCS_RMS_BATCH = "Update " + SCHEMA + ".MCS_RMS_BATCH\r\n" +
                "                set \r\n" +
                "                    RECORD_COUNT = @RECORD_COUNT,\r\n" +
                "                    REQUEST_TYPE = @REQUEST_TYPE,\r\n" +
                "                    SCAN_NBR = @SCAN_NBR,\r\n" +
                "                    STATUS = @STATUS\r\n" +
                "                    WHERE CMCS_ID = @CMCS_ID AND \r\n" +
                "                    FIN_PAY_DT = @FIN_PAY_DT AND REQUEST_TYPE = @REQUEST_TYPE\r\n" + 
                "    ";

        /// <summary>
        /// Removes every row with the given CMCS_ID and REQUEST_TYPE, whatever their FIN_PAY_DT.
        /// </summary>
        private static String SQL_DELETE_MCS_RMS_BATCH = "Delete from " + SCHEMA + ".MCS_RMS_BATCH\r\n" +
            "                where CMCS_ID = @CMCS_ID\r\n" +
            "                  and REQUEST_TYPE = @REQUEST_TYPE";


        /// <summary>
        /// All data access goes through daoImpl, so a null value makes the first database call
        /// throw.
        /// </summary>
        public McsRmsBatchDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsRmsBatchDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Inserts one row from the dto. Only DbException is logged and wrapped; any other
        /// exception propagates as it is.
        /// </summary>
        public void insertMcsRmsBatchDto(McsRmsBatchDto mcsRmsBatchDto)
        {
            logger.debug("Entering McsRmsBatchDaoSql.insertMcsRmsBatchDto()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_RMS_BATCH);
                // The array size must equal the number of Populate calls below; one call too many
                // indexes past the array.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(pStmt, 8);
                int iParaCounter = 0;
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "CMCS_ID", mcsRmsBatchDto.CmcsId);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "FIN_PAY_DT", mcsRmsBatchDto.FinPayDt);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "LAST_UPD_TS", mcsRmsBatchDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "LAST_UPD_USERID", mcsRmsBatchDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "RECORD_COUNT", mcsRmsBatchDto.RecordCount);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "REQUEST_TYPE", mcsRmsBatchDto.RequestType);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "SCAN_NBR", mcsRmsBatchDto.ScanNbr);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "STATUS", mcsRmsBatchDto.Status);
                this._daoImpl.AddRange(pStmt, para);
                pStmt.ExecuteNonQuery();
            }
			catch (DbException e)
			{
                logger.fatal("Exception in McsRmsBatchDaoSql.insertMcsRmsBatchDto()-Data[" + AppUtil.InvokeMethods(mcsRmsBatchDto) + "]:" + e.Message);
				throw new Exception("Exception in McsRmsBatchDaoSql.insertMcsRmsBatchDto():" + e.Message, e);
			}
			finally
			{
				if (pStmt != null)
					pStmt.Dispose();
				if (conn != null)
					conn.Close();
			}

			logger.debug("Exiting McsRmsBatchDaoSql.insertMcsRmsBatchDto()");
        }

        /// <summary>
        /// Returns null when no row matches cmcsId and requestType.
        /// </summary>
        public McsRmsBatchDto getMcsRmsBatchDto(int cmcsId, String requestType)
        {
            logger.debug("Entering McsRmsBatchDaoSql.getMcsRmsBatchDto()");
            Dictionary<String, Object> _debugParas = new Dictionary<String, Object>();

			McsRmsBatchDto rtnVal = null;

			IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;

			try
			{
                conn = _daoImpl.getDatabaseConnection();

                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_RMS_BATCH);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(pStmt, 2);

                int iParaCounter = 0;
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "CMCS_ID", cmcsId);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "REQUEST_TYPE", requestType);
                this._daoImpl.AddRange(pStmt, para);
                // A single Read, so any later rows are ignored.
                rs = pStmt.ExecuteReader();
                if(rs.Read()) {
                        rtnVal = this.rsToDto(rs);
                }
			}
			catch (DbException e)
			{
                logger.fatal("Exception in McsRmsBatchDaoSql.getMcsRmsBatchDto()-Data[" + AppUtil.GiveStringOfParas(_debugParas) + "]:" + e.Message);
                throw new Exception("Exception in McsRmsBatchDaoSql.getMcsRmsBatchDto():" + e.Message, e);
			}
			finally
			{
				// Runs whether the read succeeded or threw, so the connection is always closed
				// before the method exits.
				if (pStmt != null)
					pStmt.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}

			logger.debug("Exiting McsRmsBatchDaoSql.getMcsRmsBatchDto()");
			return rtnVal;
        }

        /// <summary>
        /// Updates the row matched by CMCS_ID, FIN_PAY_DT and REQUEST_TYPE, so the dto must carry
        /// the stored FIN_PAY_DT or no row changes. The parameters bind by name, so their order
        /// here need not follow the SQL. The affected-row count is discarded, so a missing row
        /// raises no error.
        /// </summary>
        public void updateMcsRmsBatchDto(McsRmsBatchDto mcsRmsBatchDto)
        {
            logger.debug("Entering McsRmsBatchDaoSql.updateMcsRmsBatchDto()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_RMS_BATCH);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(pStmt, 8);
                int iParaCounter = 0;
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "FIN_PAY_DT", mcsRmsBatchDto.FinPayDt);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "LAST_UPD_TS", mcsRmsBatchDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "LAST_UPD_USERID", mcsRmsBatchDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "RECORD_COUNT", mcsRmsBatchDto.RecordCount);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "SCAN_NBR", mcsRmsBatchDto.ScanNbr);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "STATUS", mcsRmsBatchDto.Status);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "CMCS_ID", mcsRmsBatchDto.CmcsId);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "REQUEST_TYPE", mcsRmsBatchDto.RequestType);
                _daoImpl.AddRange(pStmt, para);
                // Any DbException raised while running the statement is handled by the catch
                // below.
                pStmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsRmsBatchDaoSql.updateMcsRmsBatchDto()-Data[" + AppUtil.InvokeMethods(mcsRmsBatchDto) + "]:" + e.Message);
                throw new Exception("Exception in McsRmsBatchDaoSql.updateMcsRmsBatchDto():" + e.Message, e);
            }
            finally
            {
                if (pStmt != null)
                    pStmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsRmsBatchDaoSql.updateMcsRmsBatchDto()");
        }

        /// <summary>
        /// Deletes by key; the key values are collected first so that a failure log shows which row
        /// was targeted.
        /// </summary>
        public void deleteMcsRmsBatchDto(int cmcsId, String requestType)
        {

            logger.debug("Entering McsRmsBatchDaoSql.deleteMcsRmsBatchDto()");
            Dictionary<String, Object> _debugParas = new Dictionary<String, Object>();
            _debugParas.Add("cmcsId", cmcsId);
            _debugParas.Add("requestType", requestType);

            IDbConnection conn = null;
            IDbCommand pStmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_RMS_BATCH);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(pStmt, 2);
                int iParaCounter = 0;
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "CMCS_ID", cmcsId);
                _daoImpl.PopulateIDbDataParameter(para[iParaCounter++], "REQUEST_TYPE", requestType);
                this._daoImpl.AddRange(pStmt, para);
                // A key with no matching row deletes nothing and raises no error.
                pStmt.ExecuteNonQuery();
            }
			catch (DbException e)
			{
                logger.fatal("Exception in McsRmsBatchDaoSql.deleteMcsRmsBatchDto()-Data[" + AppUtil.GiveStringOfParas(_debugParas) + "]:" + e.Message);
				throw new Exception("Exception in McsRmsBatchDaoSql.deleteMcsRmsBatchDto():" + e.Message, e);
			}
			finally
			{
				if (pStmt != null)
					pStmt.Dispose();
				if (conn != null)
					conn.Close();
			}

			logger.debug("Exiting McsRmsBatchDaoSql.deleteMcsRmsBatchDto()");
        }

		/// <summary>
		/// Maps the current reader row to a dto. LAST_UPD_TS and LAST_UPD_USERID are not read, so
		/// they keep the dto's defaults. NULL columns become 0, DateTime.MinValue or an empty
		/// string through the IDao readers. Returns null only when dr itself is null.
		/// </summary>
		private McsRmsBatchDto rsToDto(IDataReader dr)
		{
			McsRmsBatchDto rtnVal = null;
			if (dr != null)
			{
				rtnVal = new McsRmsBatchDto();
				rtnVal.CmcsId = _daoImpl.getIntValue(dr, "CMCS_ID");
				rtnVal.FinPayDt = _daoImpl.getDateTimeValue(dr, "FIN_PAY_DT");
				rtnVal.RecordCount = _daoImpl.getIntValue(dr, "RECORD_COUNT");
				rtnVal.RequestType = _daoImpl.getStringValue(dr, "REQUEST_TYPE");
				rtnVal.ScanNbr = _daoImpl.getIntValue(dr, "SCAN_NBR");
				rtnVal.Status = _daoImpl.getStringValue(dr, "STATUS");
			}
			return rtnVal;
		}
    }
}
