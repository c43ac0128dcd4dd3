/*
 * Inserts one MCS_IR_WEB_PROCESS_HIST row built from a McsIrWebProcessHistDto. The constructor
 * stores the IDao helper that supplies every connection, command and parameter. The insert method
 * opens a connection, binds each DTO property to a named parameter, runs the statement, and
 * releases the command and connection in finally. Any failure is logged with the DTO's values and
 * rethrown as a DaoException.
 */
using System;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access for MCS_IR_WEB_PROCESS_HIST: a copy of an MCS_IR_WEB_PROCESS row, written
    /// before the row is changed. The history row keeps the UID1 of the row it copies.
    /// </summary>
    public class McsIrWebProcessHistDaoSql : BasicDao, McsIrWebProcessHistDao
    {
        /// <summary>
        /// All database work in this class goes through the IDao passed here, so it must be
        /// supplied before insertMcsIrWebProcessHistDto is called.
        /// </summary>
        public McsIrWebProcessHistDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrWebProcessHistDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one history row with every column of SQL_INSERT_MCS_IR_WEB_PROCESS_HIST.
        /// </summary>
        public void insertMcsIrWebProcessHistDto(McsIrWebProcessHistDto mcsIrWebProcessDto)
        {
            logger.debug("Entering McsIrWebProcessHistDaoSql.insertMcsIrWebProcessHistDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // Each call opens its own connection and closes it in finally, so nothing stays
                // open between inserts.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_INSERT_MCS_IR_WEB_PROCESS_HIST);
                // The slot count must equal the number of Populate calls below, 24.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 24);

                int inx = 0;

                // Each name here must match an @ placeholder in
                // SQL_INSERT_MCS_IR_WEB_PROCESS_HIST. Adding a column means adding a placeholder,
                // a Populate call here and raising the slot count above, all together.
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ACCOUNT_NBR", mcsIrWebProcessDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "AMENDMENT_NBR", mcsIrWebProcessDto.AmendmentNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "APP_TYPE_IND", mcsIrWebProcessDto.AppTypeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "CREATE_TS", mcsIrWebProcessDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_CCYY", mcsIrWebProcessDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_MM", mcsIrWebProcessDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_NBR", mcsIrWebProcessDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FUEL_TYPE", mcsIrWebProcessDto.FuelType);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "IMAGEFILE", mcsIrWebProcessDto.Imagefile);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "LAST_UPD_TS", mcsIrWebProcessDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "LAST_UPD_USERID", mcsIrWebProcessDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "MCS_COMMENT", mcsIrWebProcessDto.McsComment);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "OFFICE_ID", mcsIrWebProcessDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "PRIORITY_IND", mcsIrWebProcessDto.PriorityInd);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "RETURN_QTR", mcsIrWebProcessDto.ReturnQtr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "RETURN_YEAR", mcsIrWebProcessDto.ReturnYear);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SRVC_LOCATION", mcsIrWebProcessDto.SrvcLocation);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "STATUS_IND", mcsIrWebProcessDto.StatusInd);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUBMITTED_DT", mcsIrWebProcessDto.SubmittedDt);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_NBR", mcsIrWebProcessDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_TYPE_IND", mcsIrWebProcessDto.SupTypeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "UID1", mcsIrWebProcessDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "WEB_USERID", mcsIrWebProcessDto.WebUserid);
                // The DTO property is AssignUserId, but the column and parameter are
                // ASSIGNEE_USERID.
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ASSIGNEE_USERID", mcsIrWebProcessDto.AssignUserId);

                // Parameters are attached to the command only after every slot has been populated.
                _daoImpl.AddRange(cmd,parameters);

                // The affected-row count is discarded. The method returns nothing and reports
                // failure only by throwing.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
    
                // InvokeMethods serializes the DTO, so the log entry shows the values that failed
                // to insert.
                logger.fatal("Exception in McsIrWebProcessHistDaoSql.insertMcsIrWebProcessHistDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrWebProcessDto) + "]:" + e.Message);
                // The original exception is kept as the inner exception, so callers can catch one
                // exception type and still reach the provider's error.
                throw new DaoException("Exception in McsIrWebProcessHistDaoSql.insertMcsIrWebProcessHistDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover a failure in getDatabaseConnection or CreateIDbCommand,
                // when one or both objects were never created.
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrWebProcessHistDaoSql.insertMcsIrWebProcessHistDto()");
        }

        /// <summary>
        /// The statement has 24 columns and 24 placeholders, listed in the same order. The \r\n
        /// sequences only lay out the SQL text, and SCHEMA_TRANS is joined in when the static field
        /// is initialized.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_WEB_PROCESS_HIST = "Insert into " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS_HIST\r\n            (ACCOUNT_NBR,\r\n             AMENDMENT_NBR,\r\n             APP_TYPE_IND,\r\n             CREATE_TS,\r\n             FL_EXP_CCYY,\r\n             FL_EXP_MM,\r\n             FL_NBR,\r\n             FUEL_TYPE,\r\n             IMAGEFILE,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             MCS_COMMENT,\r\n             OFFICE_ID,\r\n             PRIORITY_IND,\r\n             RETURN_QTR,\r\n             RETURN_YEAR,\r\n             SRVC_LOCATION,\r\n             STATUS_IND,\r\n             SUBMITTED_DT,\r\n             SUP_NBR,\r\n             SUP_TYPE_IND,\r\n             UID1,\r\n             WEB_USERID,ASSIGNEE_USERID)\r\n            values\r\n            (@ACCOUNT_NBR,@AMENDMENT_NBR,@APP_TYPE_IND,@CREATE_TS,@FL_EXP_CCYY,@FL_EXP_MM,@FL_NBR,@FUEL_TYPE,@IMAGEFILE,@LAST_UPD_TS,@LAST_UPD_USERID,@MCS_COMMENT,@OFFICE_ID,@PRIORITY_IND,@RETURN_QTR,@RETURN_YEAR,@SRVC_LOCATION,@STATUS_IND,@SUBMITTED_DT,@SUP_NBR,@SUP_TYPE_IND,@UID1,@WEB_USERID,@ASSIGNEE_USERID)";
    }
}
