/*
 * Writes and removes audit-sample mileage rows in MCS_AUDIT_SELECTION_IRP_MLG under the
 * SCHEMA_TRANS schema. One method inserts a single row from a dto. Another copies the MCS_IR_MLG
 * rows of an account's fleet and expiry into the sample with one INSERT ... SELECT. A third
 * deletes the rows of one sample, account, fleet, expiry and jurisdiction. Each method opens its
 * own connection through the injected data access object, binds named parameters, runs one
 * non-query and closes the connection in finally, so no transaction spans two calls; a failure is
 * logged and rethrown wrapped in System.Exception with the original as inner exception.
 */
using System;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Interface;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    public class AuditSelectionIrpMlgDaoSql : BasicDao,AuditSelectionIrpMlgDao 
    {

        /// <summary>
        /// Thirteen target columns, each fed by a parameter of the same name;
        /// insertAuditSelectionIrpMlgDto must bind exactly these thirteen names.
        /// </summary>
        private static String SQL_INSERT_AUDIT_SELECTION_IRP_MLG = "Insert into " + BasicDao.SCHEMA_TRANS +
            @".MCS_AUDIT_SELECTION_IRP_MLG
            (ACCOUNT_NBR,
             ADD_JUR_F,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MLG,
             MLG_TYPE_IND,
             PERCENTAGE1,
             SAMPLE_ID,WORKSTATION_ID)
            values
            ( @ACCOUNT_NBR,
				@ADD_JUR_F,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@JUR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@MLG,
				@MLG_TYPE_IND,
				@PERCENTAGE1,
				@SAMPLE_ID, @WORKSTATION_ID)";

        /// <summary>
        /// A row is removed only when all six values match, so one call may delete several rows or
        /// none, and deleting nothing raises no error.
        /// </summary>
        private static string SQL_DEL_AUDIT_SELECTION_IRP_MLGS = "DELETE FROM " + SCHEMA_TRANS +
                    ".MCS_AUDIT_SELECTION_IRP_MLG WHERE SAMPLE_ID = @SAMPLE_ID AND " +
                    "ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR " +
                    "AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND JUR = @JUR ";

        /// <summary>
        /// Copy template: String.Format replaces {0} with the parameters for LAST_UPD_USERID,
        /// SAMPLE_ID and WORKSTATION_ID, in the same order as the last three target columns.
        /// ADD_JUR_F becomes 'Y' when SUP_NBR is above 0 and 'N' otherwise, so SUP_NBR 2 gives 'Y'
        /// while 0 or NULL gives 'N'. LAST_UPD_TS takes the server's GETDATE() and PERCENTAGE1
        /// takes MLG_PERCENT. Source rows are filtered by account, fleet and expiry only, so every
        /// jurisdiction's mileage is copied. Because of String.Format, a literal brace added here
        /// must be doubled.
        /// </summary>
        private static String SQL_INSERT_AUDIT_SELECTION_IRP_MLG1 = "INSERT INTO" +
            @" " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_MLG
            (ACCOUNT_NBR,
             ADD_JUR_F,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             JUR,
             LAST_UPD_TS,             
             MLG,
             MLG_TYPE_IND,
             PERCENTAGE1,
             LAST_UPD_USERID,
             SAMPLE_ID,
             WORKSTATION_ID)
             SELECT ACCOUNT_NBR ,  (CASE WHEN SUP_NBR >0 
             THEN 'Y'
             ELSE 'N'
             END) as ADD_jur ,FL_EXP_CCYY,FL_EXP_MM,FL_NBR, JUR, GETDATE() ,  MLG, MLG_TYPE_IND,  MLG_PERCENT,{0}
             FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_MLG where ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR  AND FL_EXP_CCYY= 
             @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM ";        

        /// <summary>
        /// Keeps the injected data access object, which every method uses for connections, commands
        /// and parameters, and marks the dao initialised.
        /// </summary>
        public AuditSelectionIrpMlgDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(AuditSelectionIrpMlgDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one row exactly as the dto holds it; LAST_UPD_TS comes from the dto, whereas the
        /// copy insert takes the server clock.
        /// </summary>
        public void insertAuditSelectionIrpMlgDto(AuditSelectionIrpMlgDto auditSelectionIrpMlgDto)
        {
            logger.debug("Entering AuditSelectionIrpMlgDaoSql.insertAuditSelectionIrpMlgDto()");
            IDbConnection cnn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            try
            {
                cnn = this._daoImpl.getDatabaseConnection();
                pStmt = this._daoImpl.CreateIDbCommand(cnn, SQL_INSERT_AUDIT_SELECTION_IRP_MLG);

                // The size must equal the number of populate calls below: a smaller size throws
                // IndexOutOfRangeException once i runs past the end, and a larger one leaves slots
                // that the populate calls never fill.
                IDbDataParameter[] idaPara = _daoImpl.CreateIDbDataParameter(pStmt, 13);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "ACCOUNT_NBR", auditSelectionIrpMlgDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "ADD_JUR_F", auditSelectionIrpMlgDto.getAddJurF());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "FL_EXP_CCYY", auditSelectionIrpMlgDto.getFlExpCcyy());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "FL_EXP_MM", auditSelectionIrpMlgDto.getFlExpMm());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "FL_NBR", auditSelectionIrpMlgDto.getFlNbr());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "JUR", auditSelectionIrpMlgDto.getJur());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "LAST_UPD_TS", auditSelectionIrpMlgDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "LAST_UPD_USERID", auditSelectionIrpMlgDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "MLG", auditSelectionIrpMlgDto.getMlg());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "MLG_TYPE_IND", auditSelectionIrpMlgDto.getMlgTypeInd());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "PERCENTAGE1", auditSelectionIrpMlgDto.getPercentage1());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "SAMPLE_ID", auditSelectionIrpMlgDto.getSampleId());
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "WORKSTATION_ID", auditSelectionIrpMlgDto.WorkStationId);                
                _daoImpl.AddRange(pStmt, idaPara);

                pStmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                // The dto's values go into the fatal log through SerializationUtil.InvokeMethods,
                // so the failing row can be seen alongside the message.
                logger.fatal("Exception in  AuditSelectionIrpMlgDaoSql.insertAuditSelectionIrpMlgDto()-Data[" + SerializationUtil.InvokeMethods(auditSelectionIrpMlgDto) + "] Exception : " + se.Message, se);
                throw new System.Exception("SQLException : AuditSelectionIrpMlgDaoSql.insertAuditSelectionIrpMlgDto() : " + se.Message, se);
            }
            finally
            {
                if (null != rs) rs.Close();
                // The command is disposed before the connection is closed, and both steps run
                // whether or not ExecuteNonQuery succeeded.
                if (null != pStmt) pStmt.Dispose();
                if (null != cnn) cnn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpMlgDaoSql.insertAuditSelectionIrpMlgDto()");
        }

        /// <summary>
        /// The short and int key values are bound as given, with no range or null checks in this
        /// method.
        /// </summary>
        public void deleteAuditSelectionIrpMlgs(long sampleId, int accountNbr,short fltNbr, short fltExpCcyy, short fltExpMm, String jur)
        {
            logger.debug("Entering AuditSelectionIrpMlgDaoSql.deleteAuditSelectionIrpMlgs()");
            IDbConnection cnn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            try
            {
                cnn = this._daoImpl.getDatabaseConnection();
                pStmt = this._daoImpl.CreateIDbCommand(cnn, SQL_DEL_AUDIT_SELECTION_IRP_MLGS);

                IDbDataParameter[] idaPara = _daoImpl.CreateIDbDataParameter(pStmt, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "SAMPLE_ID", sampleId);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "FL_EXP_CCYY", fltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "JUR", jur);
                _daoImpl.AddRange(pStmt, idaPara);

                pStmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                // Unlike the two insert methods, this log entry carries only the message, not the
                // key values.
                logger.fatal("Exception in  AuditSelectionIrpMlgDaoSql.deleteAuditSelectionIrpMlgs() : " + se.Message, se);
                throw new System.Exception("SQLException : AuditSelectionIrpMlgDaoSql.deleteAuditSelectionIrpMlgs() : " + se.Message, se);
            }
            finally
            {
                if (null != rs) rs.Close();
                if (null != pStmt) pStmt.Dispose();
                if (null != cnn) cnn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpMlgDaoSql.deleteAuditSelectionIrpMlgs()");
        }

        /// <summary>
        /// Copies the mileage rows in one statement rather than row by row. The parameter object
        /// supplies only the filter keys and the audit values, never mileage amounts. If no source
        /// row matches, nothing is inserted and no error is raised.
        /// </summary>
        public void insertAuditSelectionIrpMlgDtos(AuditSelectionIrpDtlsVO auditSelectionIrpMlgDto)
        {
            logger.debug("Entering AuditSelectionIrpMlgDaoSql.insertAuditSelectionIrpMlgDtos()");
            IDbConnection cnn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            String Supdata = "";

            try
            {
                Supdata = SQL_INSERT_AUDIT_SELECTION_IRP_MLG1;               

                // After formatting, the select list ends with 'MLG_PERCENT,@LAST_UPD_USERID ,
                // @SAMPLE_ID , @WORKSTATION_ID', giving thirteen selected values to line up with
                // the thirteen target columns.
                Supdata = String.Format(Supdata, "@LAST_UPD_USERID , @SAMPLE_ID , @WORKSTATION_ID");

                cnn = this._daoImpl.getDatabaseConnection();
                pStmt = this._daoImpl.CreateIDbCommand(cnn, Supdata);

                // Seven parameters: the four filter values, plus the three values written into
                // every copied row.
                IDbDataParameter[] idaPara = _daoImpl.CreateIDbDataParameter(pStmt, 7);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "ACCOUNT_NBR", auditSelectionIrpMlgDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "FL_EXP_CCYY", auditSelectionIrpMlgDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "FL_EXP_MM", auditSelectionIrpMlgDto.FltExpMonth);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "FL_NBR", auditSelectionIrpMlgDto.FlNbr);                
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "LAST_UPD_USERID", auditSelectionIrpMlgDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "SAMPLE_ID", auditSelectionIrpMlgDto.SampleId);
                _daoImpl.PopulateIDbDataParameter(idaPara[i++], "WORKSTATION_ID", auditSelectionIrpMlgDto.WorkStationId);
                _daoImpl.AddRange(pStmt, idaPara);

                pStmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                logger.fatal("Exception in  AuditSelectionIrpMlgDaoSql.insertAuditSelectionIrpMlgDtos()-Data[" + SerializationUtil.InvokeMethods(auditSelectionIrpMlgDto) + "] Exception : " + se.Message, se);
                throw new System.Exception("SQLException : AuditSelectionIrpMlgDaoSql.insertAuditSelectionIrpMlgDtos() : " + se.Message, se);
            }
            finally
            {
                if (null != rs) rs.Close();
                if (null != pStmt) pStmt.Dispose();
                if (null != cnn) cnn.Close();
            }
            logger.debug("Exiting AuditSelectionIrpMlgDaoSql.insertAuditSelectionIrpMlgDtos()");
        }
    }
}
