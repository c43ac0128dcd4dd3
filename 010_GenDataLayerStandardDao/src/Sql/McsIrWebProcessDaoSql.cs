/*
 * Reads and writes rows of the MCS_IR_WEB_PROCESS table through the IDao given to the constructor,
 * which supplies connections, commands, parameter arrays and typed column readers. Each data
 * method opens its own connection, fills a parameter array sized to exactly the number of values
 * it binds, runs one statement, and in finally releases the command and closes the connection,
 * turning any failure into a new exception that keeps the original as its inner exception. The two
 * grid methods build a WHERE clause from whichever filters are set, count the matches only when
 * the caller passes a total of -1, and load one sorted page into a DataSet. Single-row reads hand
 * the reader to rsToDto, which copies the columns onto a McsIrWebProcessDto.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Text.RegularExpressions;

namespace GenDataLayer.Standard.Dao.Sql {

    /// <summary>
    /// Implements McsIrWebProcessDao on top of BasicDao. The SCHEMA, SCHEMA_TRANS and SCHEMA_CD
    /// prefixes used in every statement, and the _daoImpl, logger and _isInitialized fields, are
    /// not declared in this class, so they are inherited.
    /// </summary>
    public class McsIrWebProcessDaoSql : BasicDao, McsIrWebProcessDao {
        /// <summary>
        /// Used only by getMaxUid. ISNULL turns the NULL that MAX returns on an empty table into 0,
        /// so the caller gets 0 rather than a conversion error. This reads the current highest UID1
        /// and is separate from the sequence that getUid draws from.
        /// </summary>
        string GET_MAX_UID = "SELECT ISNULL( MAX(UID1) , 0) maxid FROM " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS ";
        /// <summary>
        /// Base query for getMcsIrWebProcessDtoList. It joins each web process row to its fleet and
        /// supplement rows on the full account/fleet/expiry key, skips supplements of type AFF,
        /// adds the SUPPSTS code-table description as SUP_DESC (left join, so rows with an unknown
        /// status still appear), and takes the business name from the client row with the highest
        /// UID1 for that CAN. The string ends inside a WHERE condition, so every filter appended to
        /// it must begin with AND.
        /// </summary>
        string GET_DTO_LIST = "SELECT a.*,\r\n  s.SUP_STAT_IND,\r\n  b.FL_CARRIER_TYPE_IND,\r\n   cli.BUS_NAME,\r\n  C.TABLE_E AS SUP_DESC\r\nFROM " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS a\r\nINNER JOIN " + SCHEMA_TRANS + ".MCS_IR_FL b\r\nON a.ACCOUNT_NBR  =b.ACCOUNT_NBR\r\nAND a.FL_NBR      =b.FL_NBR\r\nAND a.FL_EXP_CCYY =b.FL_EXP_CCYY\r\nAND a.FL_EXP_MM   =b.FL_EXP_MM\r\nINNER JOIN " + SCHEMA_TRANS + ".MCS_IR_SUP s\r\nON a.ACCOUNT_NBR        =s.ACCOUNT_NBR\r\nAND a.FL_NBR            =s.FL_NBR\r\nAND a.FL_EXP_CCYY       =s.FL_EXP_CCYY\r\nAND a.FL_EXP_MM         =s.FL_EXP_MM\r\nAND a.SUP_NBR           =s.SUP_NBR\r\nAND a.SUP_TYPE_IND NOT IN ('AFF')\r\nLEFT OUTER JOIN " + SCHEMA_CD + ".CD_TABLE_OF C\r\nON C.TABLE_NAME     ='SUPPSTS'\r\nAND s.SUP_STAT_IND  =C.TABLE_CD \r\n  INNER JOIN " + SCHEMA_TRANS + ".MCS_BUS_CLIENT cli\r\non a.ACCOUNT_NBR=cli.CAN where cli.UID1 in(select MAX(UID1)from " + SCHEMA_TRANS + ".MCS_BUS_CLIENT where CAN=cli.CAN)";

        /// <summary>
        /// Template for getGridForPending, passed through string.Format. {0} receives extra select
        /// columns and {1} an extra join, or both are empty. The inner query keeps, for each
        /// supplement, only the newest invoice payment (highest PAY_REF_ID) and the newest web
        /// payment for it (highest WEB_PAY_UID), or a row with no payment at all, and excludes
        /// types VCF, AXF and AFF. The outer query names the result T and ends with a bare WHERE,
        /// so the caller must append a condition. Any literal brace added to this text would break
        /// string.Format.
        /// </summary>
        string GET_GRID_FOR_PENDING = "SELECT *\r\nFROM\r\n  (SELECT FLT.REGISTRANT_NAME,WEB.*,\r\n    WEB_PAY.PAY_STAT_IND,\r\n    FLT.FL_CARRIER_TYPE_IND, FLT.FL_DBA_NAME, SUP.CREATE_USERID,SUP.SUP_STAT_IND {0}\r\n  FROM " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS WEB\r\n  INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_SUP SUP\r\n  ON SUP.ACCOUNT_NBR  = WEB.ACCOUNT_NBR\r\n  AND SUP.FL_NBR      = WEB.FL_NBR\r\n  AND SUP.FL_EXP_CCYY = WEB.FL_EXP_CCYY\r\n  AND SUP.FL_EXP_MM   = WEB.FL_EXP_MM\r\n  AND SUP.SUP_NBR     = WEB.SUP_NBR\r\n  LEFT OUTER JOIN " + SCHEMA_TRANS + ".MV_INVOICE_PAY INV_PAY\r\n  ON INV_PAY.INV_ID = SUP.INVOICE_NBR\r\n  LEFT OUTER JOIN " + SCHEMA_TRANS + ".MV_WEB_PAY WEB_PAY\r\n  ON WEB_PAY.PAY_REF_ID = INV_PAY.PAY_REF_ID\r\n  LEFT OUTER JOIN " + SCHEMA_TRANS + ".MCS_IR_FL FLT\r\n  ON WEB.FL_NBR              =FLT.FL_NBR\r\n  AND WEB.ACCOUNT_NBR        =FLT.ACCOUNT_NBR\r\n  AND WEB.FL_EXP_CCYY        =FLT.FL_EXP_CCYY\r\n  AND WEB.FL_EXP_MM          =FLT.FL_EXP_MM\r\n {1}\r\n  WHERE (INV_PAY.PAY_REF_ID IS NULL\r\n  OR INV_PAY.PAY_REF_ID      =\r\n    (SELECT MAX(P.PAY_REF_ID)\r\n    FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY P\r\n    WHERE P.INV_ID = SUP.INVOICE_NBR\r\n    ))\r\n  AND (WEB_PAY.WEB_PAY_UID IS NULL\r\n  OR WEB_PAY.WEB_PAY_UID    =\r\n    (SELECT MAX(W.WEB_PAY_UID)\r\n    FROM " + SCHEMA_TRANS + ".MV_WEB_PAY W\r\n    WHERE W.PAY_REF_ID = INV_PAY.PAY_REF_ID\r\n    ))\r\n AND SUP.SUP_TYPE_IND NOT IN ('VCF','AXF','AFF')\r\n  ) T\r\nWHERE ";

        /// <summary>
        /// Reads the supplement status for one supplement, matched on account, expiry year, fleet
        /// and supplement number only; the expiry month is not part of the match.
        /// </summary>
        string GET_SUP_STAUS_FOR_PENDING = "SELECT SUP_STAT_IND FROM " + SCHEMA_TRANS + ".MCS_IR_SUP WHERE  ACCOUNT_NBR=@ACCOUNT_NBR and FL_EXP_CCYY=@FL_EXP_CCYY and FL_NBR=@FL_NBR and SUP_NBR=@SUP_NBR";
        /// <summary>
        /// Stores the IDao that every method uses for connections and parameters, creates the
        /// logger for this type and marks the DAO as initialised.
        /// </summary>
        public  McsIrWebProcessDaoSql(IDao daoImpl)
        {
            _daoImpl=daoImpl;
            logger =new AppLogger(typeof(McsIrWebProcessDaoSql));
            _isInitialized=true;
        }//end of method McsIrWebProcessDaoSql(IDao daoImpl)
        /// <summary>
        /// Inserts one row using all 24 columns of the INSERT statement.
        /// </summary>
        public  void insertMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.insertMcsIrWebProcessDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // A Uid1 of zero means the caller has not assigned a key, so one is drawn from the
                // sequence and written onto the DTO before it is bound. Any non-zero value is
                // inserted as given, with no check for duplicates.
                if(mcsIrWebProcessDto.Uid1 == 0)
                {
                    mcsIrWebProcessDto.Uid1 = getUid();
                }
                
                // getUid has already opened and closed its own connection, so the sequence value
                // is used up even if this insert later fails.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_INSERT_MCS_IR_WEB_PROCESS);
                // The array size must equal the number of PopulateIDbDataParameter calls below.
                // Adding a column means changing this count, the bindings and both lists in
                // SQL_INSERT_MCS_IR_WEB_PROCESS together.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 24);

                int inx = 0;

                // Bindings follow the alphabetical column list of the INSERT, with ASSIGNEE_USERID
                // last. The statement matches them by the @ names.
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
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ASSIGNEE_USERID", mcsIrWebProcessDto.AssignUserId);

                // The parameters are only attached to the command here; the command runs with no
                // parameters until this call.
                _daoImpl.AddRange(cmd,parameters);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
    
                // The log line includes the DTO's values, serialized by SerializationUtil, so a
                // failed insert can be reproduced. The rethrown DaoException keeps the original
                // exception as its inner exception.
                logger.fatal("Exception in McsIrWebProcessDaoSql.insertMcsIrWebProcessDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrWebProcessDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDaoSql.insertMcsIrWebProcessDto():" + e.Message, e);
            }
            finally
            {
                // The command is released before the connection is closed. Both null checks are
                // needed because the failure may come before either was created.
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrWebProcessDaoSql.insertMcsIrWebProcessDto()");
        }//end of method insertMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        /// <summary>
        /// The column list and the VALUES list pair up by position, so the two lists must stay in
        /// the same order when a column is added or removed.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_WEB_PROCESS = "Insert into " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS\r\n            (ACCOUNT_NBR,\r\n             AMENDMENT_NBR,\r\n             APP_TYPE_IND,\r\n             CREATE_TS,\r\n             FL_EXP_CCYY,\r\n             FL_EXP_MM,\r\n             FL_NBR,\r\n             FUEL_TYPE,\r\n             IMAGEFILE,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             MCS_COMMENT,\r\n             OFFICE_ID,\r\n             PRIORITY_IND,\r\n             RETURN_QTR,\r\n             RETURN_YEAR,\r\n             SRVC_LOCATION,\r\n             STATUS_IND,\r\n             SUBMITTED_DT,\r\n             SUP_NBR,\r\n             SUP_TYPE_IND,\r\n             UID1,\r\n             WEB_USERID,ASSIGNEE_USERID)\r\n            values\r\n            (@ACCOUNT_NBR,@AMENDMENT_NBR,@APP_TYPE_IND,@CREATE_TS,@FL_EXP_CCYY,@FL_EXP_MM,@FL_NBR,@FUEL_TYPE,@IMAGEFILE,@LAST_UPD_TS,@LAST_UPD_USERID,@MCS_COMMENT,@OFFICE_ID,@PRIORITY_IND,@RETURN_QTR,@RETURN_YEAR,@SRVC_LOCATION,@STATUS_IND,@SUBMITTED_DT,@SUP_NBR,@SUP_TYPE_IND,@UID1,@WEB_USERID,@ASSIGNEE_USERID)";

        //method to get web process uid1
        public int getUid()
        {
            logger.debug("Entering McsIrWebProcessDaoSql.getUid()");
            // Stays -1 if the query returns no row, which a caller could then use as a key without
            // noticing.
            int wbUid = -1;
            IDbConnection conn = null;
            IDbCommand cmd     = null;
            IDataReader dr     = null;
            try{
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_GET_UID1_FOR_WEB_PROC);
                // The sequence query always returns exactly one row, so Read() fails only if the
                // command itself fails.
                dr = cmd.ExecuteReader();
                if(dr.Read())
                {
                    // The column name matches the "seq" alias in SQL_GET_UID1_FOR_WEB_PROC.
                    wbUid = Convert.ToInt32(dr["seq"]);
                }
            }catch (Exception e){
                logger.fatal("Exception in McsIrWebProcessDaoSql.getUid()" + e.Message,e);
                // This wraps the error in a plain Exception, not a DaoException, so a caller that
                // catches only DaoException will not catch a failure here.
                throw new Exception("Exception in McsIrWebProcessDaoSql.getUid()" + e.Message,e);
            }finally{
                if(dr != null)       dr.Close();
                if (cmd!=null)        cmd.Dispose();
                if (conn!=null)       conn.Close();
            }
            logger.debug("Exiting McsIrWebProcessDaoSql.getUid()");
            return wbUid;
        }
        /// <summary>
        /// Each execution consumes one sequence value. SQL Server does not return that value when
        /// the later insert fails or rolls back, so gaps in UID1 are expected.
        /// </summary>
        private static string SQL_GET_UID1_FOR_WEB_PROC = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_WEB_PROCESS__UID1 AS seq";

        /// <summary>
        /// Returns the first matching row, or null when nothing matches. A non-blank webUserid
        /// narrows the match to that user.
        /// </summary>
        public  McsIrWebProcessDto getMcsIrWebProcessDto(int accountNbr,short flExpCcyy,short flNbr,short supNbr,string webUserid)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.getMcsIrWebProcessDto()");
              // These values are used only to build the error log text. They are never bound to
              // the query.
              Dictionary<string, object> inParams = new Dictionary<string, object>();
                inParams.Add("accountNbr" ,accountNbr);
                inParams.Add("flExpCcyy" ,flExpCcyy);
                inParams.Add("flNbr" ,flNbr);
                inParams.Add("supNbr" ,supNbr);
                inParams.Add("webUserid" ,webUserid);
            McsIrWebProcessDto mcsIrWebProcessDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try {
                // A null webUserid throws NullReferenceException at Trim(); the catch below turns
                // it into a DaoException. An empty or all-space id takes the else branch, which
                // does not filter on WEB_USERID.
                if(webUserid.Trim() != ""){
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn,SQL_GET_MCS_IR_WEB_PROCESS1);

                    // Five slots for the four key values plus WEB_USERID, matching
                    // SQL_GET_MCS_IR_WEB_PROCESS1.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                    int inx=0;

                    _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ACCOUNT_NBR", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_CCYY", flExpCcyy);
                    _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_NBR", flNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_NBR", supNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[inx++], "WEB_USERID", webUserid);

                _daoImpl.AddRange(cmd,parameters);
                
               
                dr = cmd.ExecuteReader();
                    // Only the first row is read. Neither query filters on FL_EXP_MM and neither
                    // has ORDER BY, so when several rows share the other keys, the row returned is
                    // not fixed.
                    if(dr.Read()) {
                        mcsIrWebProcessDto = rsToDto(dr);
                    }
                }else{
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn,SQL_GET_MCS_IR_WEB_PROCESS2);

                    // Four slots because the blank-user query binds no WEB_USERID.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 4);
                    int inx=0;

                    _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ACCOUNT_NBR", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_CCYY", flExpCcyy);
                    _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_NBR", flNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_NBR", supNbr);
                                                
                    _daoImpl.AddRange(cmd,parameters);
                    
                   

                    dr = cmd.ExecuteReader();
                    if(dr.Read()) {
                        mcsIrWebProcessDto = rsToDto(dr);
                    }
                }

            }catch (Exception e){
                // The log holds the search keys rather than a DTO, because the lookup may have
                // found nothing.
                logger.fatal("Exception in McsIrWebProcessDaoSql.getMcsIrWebProcessDto()-Data[" + SerializationUtil.GiveStringOfParas(inParams) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDaoSql.getMcsIrWebProcessDto():" + e.Message, e);
            }finally {
                
                // All three resources are released whichever branch ran. Each null check covers a
                // failure that happened before that object was created.
                if (cmd!=null)
                    cmd.Dispose();
                if(dr != null)
                      dr.Close();
                if (conn!=null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrWebProcessDaoSql.getMcsIrWebProcessDto()");
            return mcsIrWebProcessDto;
        }//end of method McsIrWebProcessDto getMcsIrWebProcessDto(int accountNbr,short flExpCcyy,short flNbr,short supNbr,string webUserid)
        /// <summary>
        /// Five-key lookup used when a web user id is given.
        /// </summary>
        private static string SQL_GET_MCS_IR_WEB_PROCESS1 = "Select * from " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS\r\n            where ACCOUNT_NBR =@ACCOUNT_NBR             \r\n              and FL_EXP_CCYY =@FL_EXP_CCYY            \r\n              and FL_NBR =@FL_NBR\r\n              and SUP_NBR =@SUP_NBR            \r\n              and WEB_USERID =@WEB_USERID";
        /// <summary>
        /// Four-key lookup used when the web user id is blank.
        /// </summary>
        private static string SQL_GET_MCS_IR_WEB_PROCESS2 = "Select * from " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS\r\n            where ACCOUNT_NBR =@ACCOUNT_NBR             \r\n              and FL_EXP_CCYY =@FL_EXP_CCYY            \r\n              and FL_NBR =@FL_NBR\r\n              and SUP_NBR =@SUP_NBR            \r\n             ";
        /// <summary>
        /// Overwrites the editable columns of the rows matching the DTO's key. Columns such as
        /// RETURN_QTR, RETURN_YEAR, FUEL_TYPE and ASSIGNEE_USERID are left unchanged.
        /// </summary>
        public  void updateMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.updateMcsIrWebProcessDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_WEB_PROCESS);

                // Thirteen slots: nine SET values followed by the four WHERE keys.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 13);
                int inx = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "IMAGEFILE", mcsIrWebProcessDto.Imagefile);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "LAST_UPD_TS", mcsIrWebProcessDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "LAST_UPD_USERID", mcsIrWebProcessDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "MCS_COMMENT", mcsIrWebProcessDto.McsComment);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "OFFICE_ID", mcsIrWebProcessDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "PRIORITY_IND", mcsIrWebProcessDto.PriorityInd);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SRVC_LOCATION", mcsIrWebProcessDto.SrvcLocation);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "STATUS_IND", mcsIrWebProcessDto.StatusInd);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUBMITTED_DT", mcsIrWebProcessDto.SubmittedDt);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ACCOUNT_NBR", mcsIrWebProcessDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_CCYY", mcsIrWebProcessDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_NBR", mcsIrWebProcessDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_NBR", mcsIrWebProcessDto.SupNbr);

                _daoImpl.AddRange(cmd,parameters);
                
                // The affected-row count is ignored, so an update that matches no row completes
                // without error.
                cmd.ExecuteNonQuery();
            }catch (Exception e){
                logger.fatal("Exception in McsIrWebProcessDaoSql.updateMcsIrWebProcessDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrWebProcessDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDaoSql.updateMcsIrWebProcessDto():" + e.Message, e);
            }finally{
                if (cmd!=null)
                    cmd.Dispose();
                if (conn!=null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrWebProcessDaoSql.updateMcsIrWebProcessDto()");
        }//end of method updateMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        /// <summary>
        /// The WHERE clause has no FL_EXP_MM, CREATE_TS or UID1, so every row sharing account,
        /// expiry year, fleet and supplement number receives the same values.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_WEB_PROCESS = "Update " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS\r\n            set \r\n                IMAGEFILE =@IMAGEFILE,\r\n                LAST_UPD_TS =@LAST_UPD_TS,\r\n                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n                MCS_COMMENT =@MCS_COMMENT,\r\n                OFFICE_ID =@OFFICE_ID,\r\n                PRIORITY_IND =@PRIORITY_IND,                        \r\n                STATUS_IND =@STATUS_IND,\r\n                SUBMITTED_DT =@SUBMITTED_DT,\r\n               SRVC_LOCATION=@SRVC_LOCATION\r\n            where ACCOUNT_NBR =@ACCOUNT_NBR             \r\n              and FL_EXP_CCYY =@FL_EXP_CCYY            \r\n              and FL_NBR =@FL_NBR\r\n              and SUP_NBR =@SUP_NBR";

        /// <summary>
        /// Deletes the single row matching all eight key values.
        /// </summary>
        public  void deleteMcsIrWebProcessDto(int accountNbr,DateTime createTs,short flExpCcyy,short flExpMm,short flNbr,short supNbr,int uid1,string webUserid)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.deleteMcsIrWebProcessDto()");
              // Collected only so the error log can show the keys that failed.
              Dictionary<string, object> inParams = new Dictionary<string, object>();
                inParams.Add("accountNbr" ,accountNbr);
                inParams.Add("createTs" ,createTs);
                inParams.Add("flExpCcyy" ,flExpCcyy);
                inParams.Add("flExpMm" ,flExpMm);
                inParams.Add("flNbr" ,flNbr);
                inParams.Add("supNbr" ,supNbr);
                inParams.Add("uid1" ,uid1);
                inParams.Add("webUserid" ,webUserid);

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_WEB_PROCESS);

                // Eight slots, one for each condition in SQL_DELETE_MCS_IR_WEB_PROCESS.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 8);
                int inx = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "CREATE_TS", createTs);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "UID1", uid1);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "WEB_USERID", webUserid);

                _daoImpl.AddRange(cmd,parameters);

                // No row count is checked, so a key that matches nothing (for example a CREATE_TS
                // that differs by a fraction of a second) deletes nothing and raises no error.
                cmd.ExecuteNonQuery();
            }catch (Exception e){
                logger.fatal("Exception in McsIrWebProcessDaoSql.deleteMcsIrWebProcessDto()-Data[" + SerializationUtil.GiveStringOfParas(inParams) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDaoSql.deleteMcsIrWebProcessDto():" + e.Message, e);
            }finally{
                
                if (cmd!=null)
                    cmd.Dispose();
                if (conn!=null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrWebProcessDaoSql.deleteMcsIrWebProcessDto()");
        }//end of method deleteMcsIrWebProcessDto(int accountNbr,DateTime createTs,short flExpCcyy,short flExpMm,short flNbr,short supNbr,int uid1,string webUserid)
        /// <summary>
        /// All eight columns must match exactly, including CREATE_TS and WEB_USERID, so the caller
        /// needs the timestamp exactly as it was read.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_WEB_PROCESS = "Delete from " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS\r\n            where ACCOUNT_NBR =@ACCOUNT_NBR\r\n              and CREATE_TS =@CREATE_TS\r\n              and FL_EXP_CCYY =@FL_EXP_CCYY\r\n              and FL_EXP_MM =@FL_EXP_MM\r\n              and FL_NBR =@FL_NBR\r\n              and SUP_NBR =@SUP_NBR\r\n              and UID1 =@UID1\r\n              and WEB_USERID =@WEB_USERID";

        //private method to convert resultset to dto.
        private  McsIrWebProcessDto rsToDto(IDataReader dr)
        {
            McsIrWebProcessDto mcsIrWebProcessDto = null;

            // Returns null only when no reader is given. Callers call this after Read() returns
            // true, so the reader is already on a row.
            if (dr != null)
            {
                mcsIrWebProcessDto = new McsIrWebProcessDto();

                // The typed getters on _daoImpl read each named column from the current row, so a
                // renamed column or alias in a SELECT * query shows up here.
                mcsIrWebProcessDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsIrWebProcessDto.AppTypeInd = _daoImpl.getStringValue(dr, "APP_TYPE_IND");
                mcsIrWebProcessDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsIrWebProcessDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                mcsIrWebProcessDto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                mcsIrWebProcessDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                mcsIrWebProcessDto.FuelType = _daoImpl.getStringValue(dr, "FUEL_TYPE");
                mcsIrWebProcessDto.Imagefile = _daoImpl.getStringValue(dr, "IMAGEFILE");
                mcsIrWebProcessDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrWebProcessDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrWebProcessDto.McsComment = _daoImpl.getStringValue(dr, "MCS_COMMENT");
                mcsIrWebProcessDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrWebProcessDto.PriorityInd = _daoImpl.getStringValue(dr, "PRIORITY_IND");
                mcsIrWebProcessDto.ReturnQtr = _daoImpl.getIntValue(dr, "RETURN_QTR");
                mcsIrWebProcessDto.ReturnYear = _daoImpl.getIntValue(dr, "RETURN_YEAR");
                mcsIrWebProcessDto.SrvcLocation = _daoImpl.getStringValue(dr, "SRVC_LOCATION");
                mcsIrWebProcessDto.StatusInd = _daoImpl.getStringValue(dr, "STATUS_IND");
                mcsIrWebProcessDto.SubmittedDt = _daoImpl.getDateTimeValue(dr, "SUBMITTED_DT");
                mcsIrWebProcessDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                mcsIrWebProcessDto.SupTypeInd = _daoImpl.getStringValue(dr, "SUP_TYPE_IND");
                mcsIrWebProcessDto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                mcsIrWebProcessDto.WebUserid = _daoImpl.getStringValue(dr, "WEB_USERID");
                mcsIrWebProcessDto.AssignUserId = _daoImpl.getStringValue(dr, "ASSIGNEE_USERID");

            }

            return mcsIrWebProcessDto;
        }//end of method McsIrWebProcessDto rsToDto(IDataReader dr)
        /// <summary>
        /// Returns the highest UID1 now in the table, or 0 when the table is empty.
        /// </summary>
        public int getMaxUid()
        {
            logger.debug("Entering in McsIrWebProcessDaoSql.getMaxUid()");              
            int maxUid = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MAX_UID);
                // ExecuteScalar returns the first column of the first row, which GET_MAX_UID
                // guarantees is a number because of ISNULL.
                maxUid = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  McsIrWebProcessDaoSql.getMaxUid()-" + e.Message, e);
                // Like getUid, this throws a plain Exception rather than a DaoException.
                throw new Exception("Exception in McsIrWebProcessDaoSql.getMaxUid()-" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
               
            }

            logger.debug("Exiting of McsIrWebProcessDaoSql.getMaxUid() ");
            return maxUid;
        }

        /// <summary>
        /// Returns one page of web process rows for the search screen. A filter is skipped when
        /// accountNbr, fleetNbr, fleetCcyy or flExpMm is 0 or less, when supNbr is -1 or less, when
        /// legalName is blank, or when serviceProviderId is 0 or less. Passing totalCount as -1
        /// asks for the total to be counted and returned through the ref parameter.
        /// </summary>
        public DataSet getMcsIrWebProcessDtoList(int CurrentIndex, int BlockSize,
         string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNbr, short fleetCcyy, short flExpMm, short supNbr, string legalName, int serviceProviderId,
         ref int totalCount)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.getMcsIrWebProcessDtoList()");

            // Any value other than ASC sorts descending.
            string sortDirection = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";

            Dictionary<string, object> inParams = new Dictionary<string, object>();
            inParams.Add("CurrentIndex", CurrentIndex);
            inParams.Add("BlockSize", BlockSize);
            inParams.Add("SortExpression", SortExpression);
            inParams.Add("SortDirection", SortDirection);
            inParams.Add("accountNbr", accountNbr);
            inParams.Add("fleetNbr", fleetNbr);
            inParams.Add("fleetCcyy", fleetCcyy);
            inParams.Add("flExpMm", flExpMm);
            inParams.Add("supNbr", supNbr);

            IDbConnection conn    = null;
            IDbCommand cmd        = null;
            IDataReader dr        = null;
            IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
            DataSet dtInner = new DataSet();

            try
            {
                string sqlQuery = GET_DTO_LIST;
                // GET_DTO_LIST already ends inside a WHERE condition, so the default " AND 1=1"
                // leaves the results unfiltered.
                string sqlWhere = " AND 1=1";
                int length = 0;

                // This assignment replaces the default rather than adding to it. For example,
                // accountNbr 1234 and fleetNbr 2 give " AND a.ACCOUNT_NBR = @ACCOUNT_NBR" followed
                // by the fleet fragment, with length 2.
                if (accountNbr > 0)
                {
                    sqlWhere = " AND a.ACCOUNT_NBR = @ACCOUNT_NBR";
                    length++;
                }
                // The remaining fragments are joined to sqlWhere by ConcateSqlQueryUtil, and
                // length counts one parameter for each filter that is set.
                if (fleetNbr > 0) 
                {
                    sqlWhere = ConcateSqlQueryUtil.concateSqlQuery(sqlWhere, " a.FL_NBR =@FL_NBR");
                    length++;
                }
                if (fleetCcyy > 0) 
                {
                    sqlWhere = ConcateSqlQueryUtil.concateSqlQuery(sqlWhere, " a.FL_EXP_CCYY =@FL_EXP_CCYY");
                    length++;
                }
                if (flExpMm > 0) 
                {
                    sqlWhere = ConcateSqlQueryUtil.concateSqlQuery(sqlWhere, " a.FL_EXP_MM =@FL_EXP_MM");
                    length++;
                }
                // Supplement number 0 counts as a real filter value; only a negative supNbr turns
                // this filter off.
                if (supNbr > -1) 
                {
                    sqlWhere = ConcateSqlQueryUtil.concateSqlQuery(sqlWhere, " a.SUP_NBR =@SUP_NBR");
                    length++;
                }
                if (StringUtil.isNotBlank(legalName)) 
                {
                    // The name is matched with LIKE against the pattern that getNameSearchWildCard
                    // builds from legalName.
                    sqlWhere = ConcateSqlQueryUtil.concateSqlQuery(sqlWhere, " cli.BUS_NAME like @REGISTRANT_NAME");
                    length++;
                }
                if (serviceProviderId > 0)
                {
                    // Appended directly with its own "and" instead of through ConcateSqlQueryUtil.
                    // The subquery refers to the joined fleet row b and keeps only rows whose
                    // fleet has the given service provider.
                    sqlWhere += " and EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_FL where ACCOUNT_NBR = b.ACCOUNT_NBR and FL_NBR = b.FL_NBR and FL_EXP_CCYY = b.FL_EXP_CCYY and FL_EXP_MM = b.FL_EXP_MM and SRVC_PRVDR_ID = @SRVC_PRVDR_ID)";
                    length++;
                }
                sqlQuery += sqlWhere;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlQuery);

                // Sized to the number of filters counted above, so the population pass below must
                // apply the same conditions or an index will run past the array or leave an empty
                // slot.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, length);

                int index = 0;

                // These conditions repeat the ones that built sqlWhere, in the same order, so each
                // parameter lands in the slot counted for it.
                if (accountNbr > 0) 
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
                }
                if (fleetNbr > 0) 
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", fleetNbr);
                }
                if (fleetCcyy > 0) 
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", fleetCcyy);
                }
                if (flExpMm > 0) 
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", flExpMm);
                }
                if (supNbr > -1) 
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", supNbr);
                }
                if (StringUtil.isNotBlank(legalName)) 
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "REGISTRANT_NAME", _daoImpl.getNameSearchWildCard(legalName));
                }
                if (serviceProviderId > 0) 
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "SRVC_PRVDR_ID", serviceProviderId);
                }

                // -1 means the caller does not have the total yet. Any other value is treated as
                // already known, so the count query runs only once for each search.
                if (totalCount == -1) 
                {
                    totalCount = _daoImpl.givePagedCount(conn, parameters, sqlQuery);
                }

                // A non-blank sort expression must be a single identifier, optionally with dots.
                // For example, "cli.BUS_NAME" passes, but "BUS_NAME DESC" or anything with a
                // semicolon is replaced with SUP_STAT_IND. A blank expression is not replaced here
                // and goes to givePaged as it is.
                if (StringUtil.isNotBlank(SortExpression) && !Regex.IsMatch(SortExpression, @"^\s*[A-Za-z_][A-Za-z0-9_\.]*\s*$"))
                {
                    SortExpression = "SUP_STAT_IND ";
                }

                // givePaged gets the same connection, parameters and filtered query as the count,
                // together with the paging values, and returns the command the adapter will run.
                adapter.SelectCommand = _daoImpl.givePaged(conn, parameters, sqlQuery, CurrentIndex, BlockSize, SortExpression, sortDirection, totalCount);    

                // The adapter runs the paged command and loads the rows into a DataSet.
                adapter.Fill(dtInner);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured at McsIrWebProcessDaoSql.getMcsIrWebProcessDtoList() ");
                throw new DaoException("Exception @ McsIrWebProcessDaoSql.getMcsIrWebProcessDtoList() @ " + e.Message, e);
            }
            finally
            {
                 // The connection is closed first. The dr variable is never assigned in this
                 // method, so its check never runs.
                 if (conn != null)
                {
                    conn.Close();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Exiting from McsIrWebProcessDaoSql.getMcsIrWebProcessDtoList()");
            return dtInner;
        }

        /// <summary>
        /// Returns one sorted page of pending supplements for the work queue. A string filter is
        /// skipped when blank, a date filter when it equals DateTime.MinValue, and the account
        /// filter when accNo is 0 or less. status, suppType, servLoc, cmvFltType and legalName are
        /// trimmed without a null check, so null for any of them ends in a DaoException.
        /// </summary>
        public DataSet getGridForPending(int accNo, string suppType, string status, DateTime fromDate, DateTime toDate, string servLoc, string cmvFltType, string legalName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, bool isExcludeClosed,string SupplementStatus,string AssignedUserId)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.getGridForPending()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            string sortDirection = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            IDataReader dr = null;
            IDbDataAdapter adapter = null;
            DataSet dsGrid = new DataSet();
            // intCount is the next free slot in the parameter array, and length is how many slots
            // to create.
            int intCount = 0;
            string strField = "";
            int length = 0;
            string sqlQry = string.Empty;

            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();

                //If SupplementlockingAllowed is true then get LAST_UPD_USERID and LAST_UPD_TS from MCS_SESSION_ACTIVITY
                //Otherwise do not join with MCS_SESSION_ACTIVITY , Attach the blank placeholder to the search query
                if (Constants.isSupplementlockingAllowed)
                {
                    // With supplement locking on, the columns of the active (STATUS 'A')
                    // session-activity row are added as LAST_ACTIVITY_TS and LAST_ACTIVITY_USERID.
                    // The join is a left join, so supplements with no active session still appear,
                    // with those columns null.
                    sqlQry = string.Format(GET_GRID_FOR_PENDING, @", MSA.LAST_UPD_TS AS LAST_ACTIVITY_TS , MSA.LAST_UPD_USERID AS LAST_ACTIVITY_USERID",
                     "LEFT OUTER JOIN " + SCHEMA_TRANS + ".MCS_SESSION_ACTIVITY MSA ON MSA.SESSION_NBR = SUP.SESSION_NBR and MSA.STATUS = 'A' ");
                }
                else
                {
                    // Both placeholders are filled with empty strings, so the result has no
                    // LAST_ACTIVITY columns at all, and a caller must not expect them in this
                    // mode.
                    sqlQry = string.Format(GET_GRID_FOR_PENDING, string.Empty, string.Empty);
                }

                // DateTime.MinValue is the "no date" marker for both ends of the range.
                if (fromDate != DateTime.MinValue)
                {
                    // The first fragment can be added with += because strField is still empty
                    // here. Later fragments go through ConcateSqlQueryUtil.
                    strField += "T.SUBMITTED_DT >=@FROM_DT ";
                    length++;
                }

                if (toDate != DateTime.MinValue)
                {
                    // The upper bound is exclusive; the value bound below is one day after toDate.
                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, "T.SUBMITTED_DT < @TO_DT ");
                    length++;
                }

                if (status.Trim() != "")
                {
                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, " T.STATUS_IND =@STATUS_IND ");
                    length++;
                }

                if (accNo > 0)
                {
                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, " T.ACCOUNT_NBR =@ACCOUNT_NBR_IN ");
                    length++;
                }

                if (suppType.Trim() != "")
                {
                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, " T.SUP_TYPE_IND =@SUP_TYPE_IND ");
                    length++;
                }

                if (servLoc.Trim() != "")
                {
                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, " T.SRVC_LOCATION =@SRVC_LOCATION ");
                    length++;
                }

                if (cmvFltType.Trim() != "")
                {
                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, "T.FL_CARRIER_TYPE_IND=@FL_CARRIER_TYPE_IND ");
                    length++;
                }

                if (legalName.Trim() != "")
                {
                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, "T.REGISTRANT_NAME like @REGISTRANT_NAME ");
                    length++;
                }

                // Excluding closed supplements uses a fixed literal and binds no parameter, so
                // length is not incremented.
                if (isExcludeClosed)
                {
                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, "SUP_STAT_IND NOT IN ('C') ");
                }

                // The supplement-status filter is applied only when SupplementStatus is not empty
                // after trimming.
                if (!StringUtil.isEmptyTrim(SupplementStatus))
                {
                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, " (SUP_STAT_IND = @SUP_STAT_IND)");
                    length++;
                }
                if (StringUtil.isNotBlank(AssignedUserId))
                {

                    strField = ConcateSqlQueryUtil.concateSqlQuery(strField, "T.ASSIGNEE_USERID = @ASSIGNEE_USERID");
                    length++;

                }
                // Unlike getMcsIrWebProcessDtoList, a blank sort expression here also falls back
                // to SUP_STAT_IND, so the ORDER BY built below never ends up empty.
                if (StringUtil.isBlank(sortExpression) || !Regex.IsMatch(sortExpression, @"^\s*[A-Za-z_][A-Za-z0-9_\.]*\s*$"))
                {
                    sortExpression = "SUP_STAT_IND ";
                }
                // The WHERE keyword ends GET_GRID_FOR_PENDING, so an empty strField is replaced
                // by an always-true condition when every filter is off.
                // ConcateSqlQueryUtil is relied on to join the fragments with AND.
                string sqlQuery = sqlQry + (strField == "" ? "1=1" : strField) + " ORDER BY " + sortExpression + " " + sortDirection;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,sqlQuery);

                // length has counted every parameterised fragment above. Each condition below must
                // match its counterpart above, or the array will have too few slots or an unfilled
                // one.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, length);

                if (accNo > 0)
                {
                    // Slots are filled in a different order from the fragments (account first).
                    // The statement refers to parameters only by their @ names, so the order of
                    // the slots does not have to follow the order of the SQL.
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "ACCOUNT_NBR_IN", accNo);
                }

                

                if (fromDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "FROM_DT", fromDate);
                }

                if (toDate != DateTime.MinValue)
                {
                    // One day is added so that the whole of the last day is included. For a toDate
                    // at midnight of day D, the bound becomes midnight of D+1, and "< @TO_DT"
                    // keeps submissions at any time on D.
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "TO_DT", toDate.AddDays(1));
                }

                if (status.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "STATUS_IND", status);
                }

                if (suppType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "SUP_TYPE_IND", suppType);
                }

                if (servLoc.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "SRVC_LOCATION", servLoc);
                }

                if (cmvFltType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "FL_CARRIER_TYPE_IND", cmvFltType);
                }

                if (legalName.Trim() != "")
                {
                    // The name pattern comes from getNameSearchWildCard, as in the list search.
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "REGISTRANT_NAME", _daoImpl.getNameSearchWildCard(legalName));
                }

                if (!StringUtil.isEmptyTrim(SupplementStatus))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "SUP_STAT_IND", SupplementStatus);
                }
                // This check uses isEmptyTrim, while the matching fragment above used isNotBlank,
                // so the two tests must agree for every possible AssignedUserId or the slot count
                // and the filled slots will differ.
                if (!StringUtil.isEmptyTrim(AssignedUserId))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[intCount++], "ASSIGNEE_USERID", AssignedUserId);
                }
                // Counted only when the caller passes -1, as in getMcsIrWebProcessDtoList. The
                // count runs against the query that already includes the ORDER BY.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, parameters, sqlQuery);
                }

                // The sort expression and direction are already in sqlQuery and are also passed to
                // givePaged, together with the page position and the size in count.
                adapter.SelectCommand = _daoImpl.givePaged(conn, parameters, sqlQuery, currentindex, count, sortExpression, sortDirection, totalCount);
                adapter.Fill(dsGrid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured at McsIrWebProcessDaoSql.getGridForPending() ");
                throw new DaoException("Exception @ McsIrWebProcessDaoSql.getGridForPending() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Exiting from McsIrWebProcessDaoSql.getGridForPending()");
            return dsGrid;
        }

        /// <summary>
        /// Returns the SUP_STAT_IND of one supplement, or an empty string when there is no such
        /// supplement.
        /// </summary>
        public string getSupplementForPending(int accountNbr, int fltExpYear, int flNbr, int supNbr)
        {
            // This default is what the caller receives when no row matches.
            string status = "";
            logger.debug("Entering McsIrWebProcessDaoSql.getSupplementForPending()");
            // Collected but not used in the log message of this method.
            Dictionary<string, object> inParams = new Dictionary<string, object>();
            inParams.Add("accountNbr", accountNbr);
            inParams.Add("flExpCcyy", fltExpYear);
            inParams.Add("flNbr", flNbr);
            inParams.Add("supNbr", supNbr);

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,GET_SUP_STAUS_FOR_PENDING);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 4);
                int inx = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(cmd,parameters);
                               
                dr = cmd.ExecuteReader();

                // Only the first row is read. Because the expiry month is not part of the match,
                // several supplements can qualify and no order is given.
                if (dr.Read())
                {
                    status = _daoImpl.getStringValue(dr, "SUP_STAT_IND");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured at McsIrWebProcessDaoSql.getSupplementForPending() ");
                // The exception is rethrown as a DaoException with the original kept as the inner
                // exception.
                throw new DaoException("Exception @ McsIrWebProcessDaoSql.getSupplementForPending() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Exiting from McsIrWebProcessDaoSql.getSupplementForPending()");
            return status;
        }
        /// <summary>
        /// Changes only ASSIGNEE_USERID. LAST_UPD_TS and LAST_UPD_USERID are not touched by this
        /// statement.
        /// </summary>
        public void updateAssigneeUserInMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.updateAssigneeUserInMcsIrWebProcessDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_WEB_PROCESS_ASSIGN_USER);

                // One value slot plus four key slots, matching SQL_UPDATE_WEB_PROCESS_ASSIGN_USER.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int inx = 0;
                                
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ASSIGNEE_USERID", mcsIrWebProcessDto.AssignUserId);                                

                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ACCOUNT_NBR", mcsIrWebProcessDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_CCYY", mcsIrWebProcessDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_NBR", mcsIrWebProcessDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_NBR", mcsIrWebProcessDto.SupNbr);

                _daoImpl.AddRange(cmd,parameters);
                
                // The row count is not checked, so a key that matches nothing passes without
                // error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrWebProcessDaoSql.updateAssigneeUserInMcsIrWebProcessDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrWebProcessDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDaoSql.updateAssigneeUserInMcsIrWebProcessDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrWebProcessDaoSql.updateAssigneeUserInMcsIrWebProcessDto()");
        }//end of method updateAssigneeUserInMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)

        /// <summary>
        /// Returns the location details (id, name, address, city, postal code, jurisdiction) of the
        /// service location recorded on the matching web process rows, as a DataSet with no paging.
        /// </summary>
        public DataSet getLocationData(int accountNbr, int flNbr, int fltExpMonth, int fltExpYear, int supNbr)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.getLocationData()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            string sqlQuery = SQL_GET_LOCATION_DATA;
            IDbDataAdapter adapter = null;
            DataSet dtInner = new DataSet();

            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_LOCATION_DATA);

                // Five slots for the five-part key, including the expiry month.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int inx = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(cmd,parameters);
                
                // The command is run directly by the adapter, with no paging or count step, so all
                // matching rows are loaded.
                adapter.SelectCommand = cmd;

                adapter.Fill(dtInner);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in McsIrWebProcessDaoSql.getLocationData() @ " + e.Message, e);
                // This throws a plain Exception rather than a DaoException, like getUid and
                // getMaxUid.
                throw new Exception("Exception @ McsIrWebProcessDaoSql.getLocationData() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed before the command is released. Both are checked for
                // null because creating either one may have failed.
                if (conn != null)
                    conn.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Ending in McsIrWebProcessDaoSql.getLocationData() ");
            return dtInner;
        }

        /// <summary>
        /// Uses the SCHEMA prefix for both tables instead of SCHEMA_TRANS. The key columns are
        /// unqualified, so each must exist in only one of the two joined tables or the query will
        /// be ambiguous.
        /// </summary>
        private static string SQL_GET_LOCATION_DATA = "SELECT LOC_ID, LOC_NAME, ADDRESS, CITY, POST_CD, JUR \r\n            FROM " + SCHEMA + ".CD_LOCATION CL\r\n            INNER JOIN " + SCHEMA + ".MCS_IR_WEB_PROCESS MIWP \r\n            ON MIWP.SRVC_LOCATION = LOC_ID\r\n            WHERE ACCOUNT_NBR = @ACCOUNT_NBR \r\n            AND FL_NBR = @FL_NBR \r\n            AND FL_EXP_CCYY = @FL_EXP_CCYY \r\n            AND FL_EXP_MM = @FL_EXP_MM\r\n            AND SUP_NBR= @SUP_NBR";

        /// <summary>
        /// Sets the service location and the last-update stamp of the rows matching the full
        /// five-part key, which, unlike the other updates, includes the expiry month.
        /// </summary>
        public void updateLocationInMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.updateLocationInMcsIrWebProcessDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_WEB_PROCESS_LOCATION);

                // Three SET values followed by five WHERE keys.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 8);
                int inx = 0;
                // LAST_UPD_TS and LAST_UPD_USERID are taken from the DTO as they are, so the
                // caller must set them before calling.
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SRVC_LOCATION", mcsIrWebProcessDto.SrvcLocation);
				_daoImpl.PopulateIDbDataParameter(parameters[inx++], "LAST_UPD_TS", mcsIrWebProcessDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[inx++], "LAST_UPD_USERID", mcsIrWebProcessDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "ACCOUNT_NBR", mcsIrWebProcessDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_NBR", mcsIrWebProcessDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_CCYY", mcsIrWebProcessDto.FlExpCcyy);
				_daoImpl.PopulateIDbDataParameter(parameters[inx++], "FL_EXP_MM", mcsIrWebProcessDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[inx++], "SUP_NBR", mcsIrWebProcessDto.SupNbr);

                _daoImpl.AddRange(cmd,parameters);

                // The row count is not checked, so a key that matches nothing raises no error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrWebProcessDaoSql.updateLocationInMcsIrWebProcessDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrWebProcessDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDaoSql.updateLocationInMcsIrWebProcessDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrWebProcessDaoSql.updateLocationInMcsIrWebProcessDto()");
        }

        /// <summary>
        /// Like SQL_GET_LOCATION_DATA, this uses the SCHEMA prefix rather than SCHEMA_TRANS.
        /// </summary>
        private static string SQL_UPDATE_WEB_PROCESS_LOCATION = "UPDATE " + SCHEMA + ".MCS_IR_WEB_PROCESS\r\n            SET SRVC_LOCATION = @SRVC_LOCATION,\r\n\t\t\tLAST_UPD_TS = @LAST_UPD_TS,\r\n\t\t\tLAST_UPD_USERID = @LAST_UPD_USERID\r\n            WHERE ACCOUNT_NBR = @ACCOUNT_NBR             \r\n            AND FL_NBR = @FL_NBR\r\n            AND FL_EXP_CCYY = @FL_EXP_CCYY       \r\n\t\t\tAND FL_EXP_MM = @FL_EXP_MM     \r\n            AND SUP_NBR =@SUP_NBR";
        /// <summary>
        /// Matches on four key columns without FL_EXP_MM, so every row sharing account, expiry
        /// year, fleet and supplement number gets the same assignee.
        /// </summary>
        private static string SQL_UPDATE_WEB_PROCESS_ASSIGN_USER = "Update " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS\r\n            set \r\n                ASSIGNEE_USERID = @ASSIGNEE_USERID\r\n            where ACCOUNT_NBR =@ACCOUNT_NBR             \r\n              and FL_EXP_CCYY =@FL_EXP_CCYY            \r\n              and FL_NBR =@FL_NBR\r\n              and SUP_NBR =@SUP_NBR";
    }//end of class
}//end of namespace
