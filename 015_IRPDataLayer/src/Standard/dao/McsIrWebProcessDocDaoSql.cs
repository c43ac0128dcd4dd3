/*
 * Reads and writes rows of MCS_IR_WEB_PROCESS_DOC, which hold a file name, path, DOC_TYPE and
 * DOC_STATUS under the key columns ACCOUNT_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_NBR and SUP_NBR, and
 * runs dashboard count queries over MCS_IR_WEB_PROCESS and MCS_IR_SUP. Every public method follows
 * one path: pick or build a SQL string, get a connection from the injected IDao, create a
 * parameter array sized to the placeholders, fill it, execute, map rows, and close everything in
 * finally. Optional filters are appended to the SQL and counted in the same step, so the SQL text
 * and the parameter array must stay in step. Inserts draw UID1 from a database sequence through
 * getUID1Seq first. Most database errors are logged with the inputs and rethrown as DaoException;
 * the sequence and dashboard methods rethrow plain Exception instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Each call opens and closes its own connection, so between calls an instance holds only the
    /// IDao, the logger and the static SQL strings.
    /// </summary>
    public class McsIrWebProcessDocDaoSql : BasicDao, McsIrWebProcessDocDao
    {

        /// <summary>
        /// Stores the IDao used below for every connection, command, parameter and typed column
        /// read; _daoImpl, logger and _isInitialized are not declared in this class, so they come
        /// from BasicDao.
        /// </summary>
        public McsIrWebProcessDocDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            // The logger is created per instance, so each DAO object has its own logger.
            this.logger = new AppLogger(typeof(McsIrWebProcessDocDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// The INSERT pairs the column list and the values list by position, so both lists must
        /// keep the same order. Its 17 placeholders match the 17 parameters that
        /// insertMcsIrWebProcessDocDto creates. SCHEMA_TRANS is concatenated once, when the static
        /// field is initialized.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_WEB_PROCESS_DOC = "Insert into " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC
            (ACCOUNT_NBR,
             CREATE_TS,
             CREATE_USERID,
             DOC_TYPE,
             FILE_NAME,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PATH,
             SUP_NBR,
             UID1,
             VIN_ID,WORKSTATION_ID,DOC_STATUS)
            values
            ( @ACCOUNT_NBR,
                @CREATE_TS,
                @CREATE_USERID,
                @DOC_TYPE,
                @FILE_NAME,
                @FL_EXP_CCYY,
                @FL_EXP_MM,
                @FL_NBR,
                @LAST_UPD_TS,
                @LAST_UPD_USERID,
                @OFFICE_ID,
                @PATH,
                @SUP_NBR,
                @UID1,
                @VIN_ID, @WORKSTATION_ID,@DOC_STATUS)";

        /// <summary>
        /// Filters on the five key columns only. getMcsIrWebProcessDocDtos appends its DOC_TYPE,
        /// UID1 and VIN_ID clauses to a local copy of this text, which is why it ends without a
        /// trailing clause.
        /// </summary>
        private static string SQL_GET_MCS_IR_WEB_PROCESS_DOC = "Select * from " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC
            where ACCOUNT_NBR = @ACCOUNT_NBR            
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";



        /// <summary>
        /// Inner joins tie each web-process row to its document relation (same key plus DOC_TYPE),
        /// to the document, to the vehicle with the same VIN_ID and to the VEHSUP row for that
        /// vehicle and key. A row that lacks any one of these is dropped. UNIT_NBR comes from a
        /// correlated subquery on MCS_IR_REG by REG_ID; it is NULL when no REG row matches, and SQL
        /// Server raises an error if more than one does.
        /// </summary>
        private static string SQL_GET_MCS_IR_WEB_PROCESS_DOC_VO_FOR_VEH = "Select WP.*, DOC.DOC_REF_NBR, DOC.QUEUE_ID, DOC.DOC_NBR, VEHSUP.VEH_ID, (SELECT R.UNIT_NBR FROM " + SCHEMA_TRANS + @".MCS_IR_REG R WHERE R.REG_ID = VEHSUP.REG_ID) AS UNIT_NBR from " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC WP,  " +
SCHEMA_TRANS + @".MCS_DOCUMENT DOC,
            " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP DOCREL,  " + SCHEMA_TRANS + @".MCS_IR_VEH VEH,  " +
SCHEMA_TRANS + @".MCS_IR_VEH_SUP VEHSUP
            where WP.ACCOUNT_NBR = DOCREL.ACCOUNT_NBR            
              and WP.FL_NBR = DOCREL.FL_NBR
              and WP.FL_EXP_CCYY = DOCREL.FL_EXP_CCYY
              and WP.FL_EXP_MM = DOCREL.FL_EXP_MM
              and WP.SUP_NBR = DOCREL.SUP_NBR
              and WP.DOC_TYPE = DOCREL.DOC_TYPE
              and WP.VIN_ID = VEH.VIN_ID
              and DOCREL.DOC_NBR = DOC.DOC_NBR
              and DOCREL.VEH_ID = VEHSUP.VEH_ID
              and WP.ACCOUNT_NBR = VEHSUP.ACCOUNT_NBR            
              and WP.FL_NBR = VEHSUP.FL_NBR
              and WP.FL_EXP_CCYY = VEHSUP.FL_EXP_CCYY
              and WP.FL_EXP_MM = VEHSUP.FL_EXP_MM
              and WP.SUP_NBR = VEHSUP.SUP_NBR
              and VEH.VEH_ID = VEHSUP.VEH_ID
              and VEH.SEQ_NBR = VEHSUP.SEQ_NBR
              and WP.ACCOUNT_NBR = @ACCOUNT_NBR            
              and WP.FL_EXP_CCYY = @FL_EXP_CCYY
              and WP.FL_EXP_MM = @FL_EXP_MM
              and WP.FL_NBR = @FL_NBR
              and WP.SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Uses the same relation and document joins as the vehicle query but no vehicle tables,
        /// and keeps only relation rows whose VEH_ID is 0. Each result row therefore carries
        /// document fields and no vehicle fields.
        /// </summary>
        private static string SQL_GET_MCS_IR_WEB_PROCESS_DOC_VO_FOR_FLEET = "Select WP.*, DOC.DOC_REF_NBR, DOC.QUEUE_ID, DOC.DOC_NBR from " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC WP,  " +
SCHEMA_TRANS + @".MCS_DOCUMENT DOC,
            " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP DOCREL
            where WP.ACCOUNT_NBR = DOCREL.ACCOUNT_NBR            
              and WP.FL_NBR = DOCREL.FL_NBR
              and WP.FL_EXP_CCYY = DOCREL.FL_EXP_CCYY
              and WP.FL_EXP_MM = DOCREL.FL_EXP_MM
              and WP.SUP_NBR = DOCREL.SUP_NBR
              and WP.DOC_TYPE = DOCREL.DOC_TYPE
              and DOCREL.DOC_NBR = DOC.DOC_NBR
              and DOCREL.VEH_ID = 0
              and WP.ACCOUNT_NBR = @ACCOUNT_NBR            
              and WP.FL_EXP_CCYY = @FL_EXP_CCYY
              and WP.FL_EXP_MM = @FL_EXP_MM
              and WP.FL_NBR = @FL_NBR
              and WP.SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Rewrites the file and audit columns of the rows that match all eight WHERE columns.
        /// DOC_TYPE, UID1 and VIN_ID are only matched, never changed, and DOC_STATUS is not touched
        /// here.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_WEB_PROCESS_DOC = "Update " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                FILE_NAME = @FILE_NAME,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                PATH = @PATH,
                WORKSTATION_ID = @WORKSTATION_ID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and DOC_TYPE = @DOC_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and UID1 = @UID1
              and VIN_ID = @VIN_ID";

        /// <summary>
        /// Changes only the audit columns and DOC_STATUS. It matches on the same eight columns as
        /// the full update, so FILE_NAME, PATH and the CREATE_ columns keep their stored values.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_WEB_PROCESS_DOC_STATUS = "Update " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC
            set LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                WORKSTATION_ID = @WORKSTATION_ID,
                DOC_STATUS = @DOC_STATUS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and DOC_TYPE = @DOC_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and UID1 = @UID1
              and VIN_ID = @VIN_ID";

        /// <summary>
        /// Both multi-doc-type lookups use this to remove every run of whitespace anywhere in a doc
        /// type code, not only at its ends, before they trim the quotes. It is static, so the
        /// pattern is built once for the type.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex sWhitespace = new System.Text.RegularExpressions.Regex(@"\s+");

        /// <summary>
        /// Deletes by the five key columns. deleteMcsIrWebProcessDocDto narrows this only when its
        /// optional arguments are present, so with none of them every row of the key is removed.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_WEB_PROCESS_DOC = "Delete from " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC
            where ACCOUNT_NBR = @ACCOUNT_NBR              
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";



        /// <summary>
        /// Takes UID1 from the sequence, writes it into the passed DTO and then inserts all 17
        /// columns. The caller's DTO keeps the new Uid1 even if the insert fails afterwards. A
        /// failure inside getUID1Seq escapes as that method's plain Exception, because the catch
        /// below handles only DbException.
        /// </summary>
        public void insertMcsIrWebProcessDocDto(McsIrWebProcessDocDto mcsIrWebProcessDocDto)
        {
            this.logger.info("Entering McsIrWebProcessDocDaoSql.insertMcsIrWebProcessDocDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            // Anything other than a DbException thrown inside this try, such as an
            // IndexOutOfRangeException from a miscounted parameter array, passes through unwrapped
            // and unlogged.
            try
            {
                // Get the UID1 number from sequence.
                mcsIrWebProcessDocDto.Uid1 = getUID1Seq();

                // This is a second connection; getUID1Seq has already opened and closed its own,
                // so the sequence read and the insert are separate round trips with no transaction
                // shared between them.
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_IR_WEB_PROCESS_DOC);

                // The 17 must equal the populate calls below. If it were smaller, parameters[i++]
                // would throw IndexOutOfRangeException before anything is executed.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, 17);

                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsIrWebProcessDocDto.AccountNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mcsIrWebProcessDocDto.CreateTs);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mcsIrWebProcessDocDto.CreateUserid);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "DOC_TYPE", mcsIrWebProcessDocDto.DocType);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FILE_NAME", mcsIrWebProcessDocDto.FileName);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsIrWebProcessDocDto.FlExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsIrWebProcessDocDto.FlExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsIrWebProcessDocDto.FlNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsIrWebProcessDocDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsIrWebProcessDocDto.LastUpdUserid);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsIrWebProcessDocDto.OfficeId);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "PATH", mcsIrWebProcessDocDto.Path);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsIrWebProcessDocDto.SupNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", mcsIrWebProcessDocDto.Uid1);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", mcsIrWebProcessDocDto.VinId);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsIrWebProcessDocDto.WorkstationId);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "DOC_STATUS", mcsIrWebProcessDocDto.DocStatus);

                this._daoImpl.AddRange(command, parameters);

                // The affected-row count is discarded, so a successful return means only that the
                // statement ran without a database error.
                command.ExecuteNonQuery();

            }
            catch (DbException e)
            {
                // SerializationUtil.InvokeMethods renders the whole DTO into the fatal log entry.
                // The DaoException then keeps the DbException as its inner exception.
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.insertMcsIrWebProcessDocDto()-Data["
                    + SerializationUtil.InvokeMethods(mcsIrWebProcessDocDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.insertMcsIrWebProcessDocDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure alike; the command is disposed before its
                // connection is closed.
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }

            this.logger.info("Exiting McsIrWebProcessDocDaoSql.insertMcsIrWebProcessDocDto()");
        }

        /// <summary>
        /// Filters on the five key columns plus optional ones: DOC_TYPE when docType is non-blank,
        /// UID1 unless uid1 is -1, and VIN_ID when vinId is non-blank. With IsFromSubmitScreen set,
        /// docType is treated as a comma list and matched with IN over one placeholder per code;
        /// otherwise the whole string must equal DOC_TYPE. The result is an empty list when nothing
        /// matches.
        /// </summary>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessDocDtos(int accountNbr, string docType, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int uid1, string vinId, bool IsFromSubmitScreen = false)
        {
            this.logger.debug("Entering McsIrWebProcessDocDaoSql.getMcsIrWebProcessDocDtos()");

            // paramMap is used only in the error log, so its keys follow the argument names, not
            // the SQL parameter names.
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("docType", docType);
            paramMap.Add("flExpCcyy", flExpCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("supNbr", supNbr);
            paramMap.Add("uid1", uid1);
            paramMap.Add("vinId", vinId);

            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = new List<McsIrWebProcessDocDto>();
            McsIrWebProcessDocDto mcsIrWebProcessDocDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            // Starts at 5 for the key placeholders. Each optional clause appended below raises it
            // by one per placeholder, and the array created from it must be filled exactly by the
            // populate section.
            int count = 5;

            // Strings are immutable, so the += appends below build a new local string and leave
            // the static base query unchanged.
            string sql = SQL_GET_MCS_IR_WEB_PROCESS_DOC;

            // docType is split on commas, rejoined through StringUtil, and the joined text is
            // split again when IsFromSubmitScreen is set, so the placeholder count follows the
            // joined text.
            string[] docTypeCodes = StringUtil.isNotBlank(docType) ? docType.Split(",") : new string[0];
            string strCommaSeperatedParameterValues = StringUtil.getCommaSeparatedStringFromArray(docTypeCodes);

            try
            {
                string strCommaSeperatedParameters = "";
                string strCommaSeperatedParameterValues1 = "";
                string[] arrCommaSeperatedParameterValues1 = null;
                string idparamname = "";
                if (docType != null && docType.Trim() != string.Empty)
                {
                    // The Length check below means the IN clause is added only when the joined
                    // text is non-empty.
                    if (IsFromSubmitScreen)// when doctype='ALL', we have to give value like 'AFD','BIL','OOS','CST'.
                    {
                        if (strCommaSeperatedParameterValues.Length > 0)
                        {
                            int i = 1;
                            strCommaSeperatedParameterValues1 = strCommaSeperatedParameterValues;
                            arrCommaSeperatedParameterValues1 = strCommaSeperatedParameterValues1.Split(',');
                            foreach (var strParameterValue in arrCommaSeperatedParameterValues1)
                            {
                                // Placeholders are numbered from 1. With three codes the loop
                                // yields @ID_PARAM_1,@ID_PARAM_2,@ID_PARAM_3, and count rises from
                                // 5 to 8.
                                idparamname = "@ID_PARAM_" + i.ToString();
                                strCommaSeperatedParameters += idparamname + ",";
                                i++;
                                count++;
                            }
                            // Removes the last comma the loop left behind. The Length check above
                            // guarantees that at least one placeholder, and so at least one comma,
                            // exists.
                            strCommaSeperatedParameters = strCommaSeperatedParameters.ToString().Remove(strCommaSeperatedParameters.LastIndexOf(","), 1);
                            sql = sql + " AND DOC_TYPE In (" + strCommaSeperatedParameters + ")";
                        }
                    }
                    else
                    {
                        // A single placeholder covers the whole docType string, so a comma list
                        // reaching this branch is compared as one literal value.
                        count++;
                        sql += " and DOC_TYPE = @DOC_TYPE ";
                    }
                }
                // -1 is the marker for no UID1 filter. A uid1 of 0 is still matched here, unlike
                // in deleteMcsIrWebProcessDocDto, which also skips 0.
                if (uid1 != -1)
                {
                    count++;
                    sql += "  and UID1 = @UID1 ";
                }

                // A vinId that is null, empty or whitespace adds no VIN_ID clause.
                if (vinId != null && vinId.Trim() != string.Empty)
                {
                    count++;
                    sql += "  and VIN_ID = @VIN_ID ";
                }
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, count);

                // Parameters are filled under the same branch conditions that extended the SQL, so
                // the number filled equals count. If a condition here drifted from its twin above,
                // the array would be overrun or left with slots that are never filled.
                int i1 = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i1++], "ACCOUNT_NBR", accountNbr);
                if (docType != null && docType.Trim() != string.Empty)
                {
                    if (!IsFromSubmitScreen) this._daoImpl.PopulateIDbDataParameter(parameters[i1++], "DOC_TYPE", docType);
                    else if (IsFromSubmitScreen)
                    {
                        // j restarts at 1 to reproduce the ID_PARAM_n names given to the
                        // placeholders, and it walks the same array that produced them.
                        int j = 1;
                        string strTrimedParameterValue = string.Empty;
                        string idparam = string.Empty;
                        foreach (var strParameterValue in arrCommaSeperatedParameterValues1)
                        {
                            idparam = "ID_PARAM_" + j.ToString();
                            j++;
                            // Each code loses all of its whitespace and then any leading or
                            // trailing single quotes, so an entry written as 'BIL' with spaces
                            // around it is bound as the plain text BIL.
                            strTrimedParameterValue = sWhitespace.Replace(strParameterValue, "");
                            this._daoImpl.PopulateIDbDataParameter(parameters[i1++], idparam, strTrimedParameterValue.Trim('\''));
                        }
                    }
                }
                // The key values are filled after the doc type values; the array position does not
                // follow the order of the placeholders in the SQL text.
                this._daoImpl.PopulateIDbDataParameter(parameters[i1++], "FL_EXP_CCYY", flExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i1++], "FL_EXP_MM", flExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i1++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i1++], "SUP_NBR", supNbr);

                if (uid1 != -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i1++], "UID1", uid1);
                }

                if (vinId != null && vinId.Trim() != string.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i1++], "VIN_ID", vinId);
                }

                this._daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                // Each row passes through rsToDto, so only web-process columns are mapped and no
                // document or vehicle fields are set.
                while (dr.Read())
                {
                    mcsIrWebProcessDocDto = this.rsToDto(dr);
                    mcsIrWebProcessDocDtos.Add(mcsIrWebProcessDocDto);
                }
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessDocDtos()-Data["
                    + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessDocDtos():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }

            this.logger.debug("Exiting McsIrWebProcessDocDaoSql.getMcsIrWebProcessDocDtos()");
            return mcsIrWebProcessDocDtos;
        }

        /// <summary>
        /// Runs the vehicle join query for one key, optionally narrowed to one DOC_TYPE. When
        /// docType is empty, the filter is skipped and VehId and UnitNbr are left unset on each
        /// DTO, even though the query selects them. When a docType is given, both are read.
        /// </summary>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessVehDocDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr, string docType)
        {
            this.logger.debug("Entering McsIrWebProcessDocDaoSql.getMcsIrWebProcessVehDocDtos()");

            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("flExpCcyy", flExpCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("supNbr", supNbr);
            // The map key is spelled doctype here, which affects only the log text.
            paramMap.Add("doctype", docType);

            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = new List<McsIrWebProcessDocDto>();
            McsIrWebProcessDocDto mcsIrWebProcessDocDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            int count = 5;
            string sql = SQL_GET_MCS_IR_WEB_PROCESS_DOC_VO_FOR_VEH;

            try
            {
                // This equalsIgnoreCase test against the empty string decides whether the filter
                // is appended, whether its value is bound and whether the vehicle columns are
                // read. All three checks must agree.
                if (!StringUtil.equalsIgnoreCase(docType, string.Empty))
                {
                    sql += " AND WP.DOC_TYPE = @DOC_TYPE";
                    count++;
                }
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, sql);
                // count is 5, or 6 with the DOC_TYPE clause, matching the populate calls below.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, count);

                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", flExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);


                if (!StringUtil.equalsIgnoreCase(docType, string.Empty))
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "DOC_TYPE", docType);
                }

                this._daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    mcsIrWebProcessDocDto = this.rsToDto(dr);
                    // DOC_REF_NBR, QUEUE_ID and DOC_NBR come from the joined MCS_DOCUMENT row.
                    // DOC_STATUS is read again from the same column that rsToDto has already
                    // mapped.
                    mcsIrWebProcessDocDto.DocRefNbr = this._daoImpl.getLongValue(dr, "DOC_REF_NBR");
                    mcsIrWebProcessDocDto.QueueId = this._daoImpl.getLongValue(dr, "QUEUE_ID");
                    mcsIrWebProcessDocDto.DocNbr = this._daoImpl.getLongValue(dr, "DOC_NBR");
                    mcsIrWebProcessDocDto.DocStatus = this._daoImpl.getStringValue(dr, "DOC_STATUS");

                    // Vehicle fields are set only in the docType branch, so callers that pass an
                    // empty docType receive their default values.
                    if (!StringUtil.equalsIgnoreCase(docType, string.Empty))
                    {
                        mcsIrWebProcessDocDto.VehId = this._daoImpl.getIntValue(dr, "VEH_ID");
                        mcsIrWebProcessDocDto.UnitNbr = this._daoImpl.getStringValue(dr, "UNIT_NBR");
                    }

                    mcsIrWebProcessDocDtos.Add(mcsIrWebProcessDocDto);
                }
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessVehDocDtos()-Data["
                    + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessVehDocDtos():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }

            this.logger.debug("Exiting McsIrWebProcessDocDaoSql.getMcsIrWebProcessVehDocDtos()");
            return mcsIrWebProcessDocDtos;
        }


        /// <summary>
        /// Runs the fixed five-parameter query, which has no optional filters. Each mapped row also
        /// gets the document's reference number, queue and number, but no vehicle fields, since the
        /// query keeps only relations with VEH_ID 0.
        /// </summary>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessFleetDocDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
        {
            this.logger.debug("Entering McsIrWebProcessDocDaoSql.getMcsIrWebProcessFleetDocDtos()");

            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("flExpCcyy", flExpCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("supNbr", supNbr);

            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = new List<McsIrWebProcessDocDto>();
            McsIrWebProcessDocDto mcsIrWebProcessDocDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            int count = 5;
            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_IR_WEB_PROCESS_DOC_VO_FOR_FLEET);
                // count never changes in this method, so the array always has five slots for the
                // five key placeholders.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, count);

                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", flExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);

                this._daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    mcsIrWebProcessDocDto = this.rsToDto(dr);
                    mcsIrWebProcessDocDto.DocRefNbr = this._daoImpl.getLongValue(dr, "DOC_REF_NBR");
                    mcsIrWebProcessDocDto.QueueId = this._daoImpl.getLongValue(dr, "QUEUE_ID");
                    mcsIrWebProcessDocDto.DocNbr = this._daoImpl.getLongValue(dr, "DOC_NBR");
                    mcsIrWebProcessDocDto.DocStatus = this._daoImpl.getStringValue(dr, "DOC_STATUS");

                    mcsIrWebProcessDocDtos.Add(mcsIrWebProcessDocDto);
                }
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessFleetDocDtos()-Data["
                    + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessFleetDocDtos():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }

            this.logger.debug("Exiting McsIrWebProcessDocDaoSql.getMcsIrWebProcessFleetDocDtos()");
            return mcsIrWebProcessDocDtos;
        }

        /// <summary>
        /// Writes DOC_STATUS and the audit fields to the rows that match the DTO's eight
        /// identifying values. If none match, ExecuteNonQuery affects zero rows and the method
        /// still returns normally, because the affected count is not checked.
        /// </summary>
        public void updateMcsIrWebProcessDocStatusDto(McsIrWebProcessDocDto mcsIrWebProcessDocDto)
        {
            this.logger.debug("Entering McsIrWebProcessDocDaoSql.updateMcsIrWebProcessDocStatusDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_IR_WEB_PROCESS_DOC_STATUS);

                // The 13 parameters are the five SET values followed by the eight WHERE values.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, 13);

                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsIrWebProcessDocDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsIrWebProcessDocDto.LastUpdUserid);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsIrWebProcessDocDto.OfficeId);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsIrWebProcessDocDto.WorkstationId);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "DOC_STATUS", mcsIrWebProcessDocDto.DocStatus);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsIrWebProcessDocDto.AccountNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "DOC_TYPE", mcsIrWebProcessDocDto.DocType);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsIrWebProcessDocDto.FlExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsIrWebProcessDocDto.FlExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsIrWebProcessDocDto.FlNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsIrWebProcessDocDto.SupNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", mcsIrWebProcessDocDto.Uid1);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", mcsIrWebProcessDocDto.VinId);

                this._daoImpl.AddRange(command, parameters);

                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.updateMcsIrWebProcessDocStatusDto()-Data["
                    + SerializationUtil.InvokeMethods(mcsIrWebProcessDocDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.updateMcsIrWebProcessDocStatusDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }

            this.logger.debug("Exiting McsIrWebProcessDocDaoSql.updateMcsIrWebProcessDocStatusDto()");
        }

        /// <summary>
        /// Uses the same matching rule as the status update, with the 16 values of the full UPDATE.
        /// A DTO whose DOC_TYPE, UID1 or VIN_ID differs from the stored row updates nothing,
        /// because those columns are only matched and never set.
        /// </summary>
        public void updateMcsIrWebProcessDocDto(McsIrWebProcessDocDto mcsIrWebProcessDocDto)
        {
            this.logger.debug("Entering McsIrWebProcessDocDaoSql.updateMcsIrWebProcessDocDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_IR_WEB_PROCESS_DOC);

                // The 16 are the eight SET values and the eight WHERE values; WORKSTATION_ID is a
                // SET value even though it is filled last.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, 16);

                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mcsIrWebProcessDocDto.CreateTs);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mcsIrWebProcessDocDto.CreateUserid);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FILE_NAME", mcsIrWebProcessDocDto.FileName);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsIrWebProcessDocDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsIrWebProcessDocDto.LastUpdUserid);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsIrWebProcessDocDto.OfficeId);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "PATH", mcsIrWebProcessDocDto.Path);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsIrWebProcessDocDto.AccountNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "DOC_TYPE", mcsIrWebProcessDocDto.DocType);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsIrWebProcessDocDto.FlExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsIrWebProcessDocDto.FlExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsIrWebProcessDocDto.FlNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsIrWebProcessDocDto.SupNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", mcsIrWebProcessDocDto.Uid1);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", mcsIrWebProcessDocDto.VinId);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsIrWebProcessDocDto.WorkstationId);

                this._daoImpl.AddRange(command, parameters);

                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.updateMcsIrWebProcessDocDto()-Data["
                    + SerializationUtil.InvokeMethods(mcsIrWebProcessDocDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.updateMcsIrWebProcessDocDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }

            this.logger.debug("Exiting McsIrWebProcessDocDaoSql.updateMcsIrWebProcessDocDto()");
        }

        /// <summary>
        /// Deletes the rows of one key, narrowed by docType and vinId when they are non-blank and
        /// by uid1 unless it is -1 or 0. Passing uid1 as 0 or -1 together with a blank docType and
        /// vinId removes every row of the key. The extra clauses are AND-ed, so each one can only
        /// shrink the deleted set.
        /// </summary>
        public void deleteMcsIrWebProcessDocDto(int accountNbr, string docType, short flExpCcyy, short flExpMm,
            short flNbr, short supNbr, int uid1, string vinId)
        {
            this.logger.info("Entering McsIrWebProcessDocDaoSql.deleteMcsIrWebProcessDocDto()");

            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("docType", docType);
            paramMap.Add("flExpCcyy", flExpCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("supNbr", supNbr);
            paramMap.Add("uid1", uid1);
            paramMap.Add("vinId", vinId);

            IDbConnection connection = null;
            IDbCommand command = null;
            int count = 5;
            string sql = SQL_DELETE_MCS_IR_WEB_PROCESS_DOC;

            try
            {
                if (docType != null && docType.Trim() != string.Empty)
                {
                    count++;
                    sql += " and DOC_TYPE = @DOC_TYPE ";
                }
                if (vinId != null && vinId.Trim() != string.Empty)
                {
                    count++;
                    sql += " and VIN_ID = @VIN_ID ";
                }
                // Both -1 and 0 mean no UID1 filter here, so a row whose UID1 is 0 cannot be
                // singled out by this method.
                if (uid1 != -1 && uid1 != 0)
                {
                    count++;
                    sql += " and UID1 = @UID1 ";
                }

                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, sql);

                // count is 5 plus one for each optional clause added above, at most 8 when all
                // three filters apply.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, count);

                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                if (docType != null && docType.Trim() != string.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "DOC_TYPE", docType);
                }
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", flExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);
                if (vinId != null && vinId.Trim() != string.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", vinId);
                }
                if (uid1 != -1 && uid1 != 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", uid1);
                }
                this._daoImpl.AddRange(command, parameters);

                // The number of deleted rows is not returned; a key with no matching rows deletes
                // nothing and raises no error.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.deleteMcsIrWebProcessDocDto()-Data["
                    + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.deleteMcsIrWebProcessDocDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }

            this.logger.info("Exiting McsIrWebProcessDocDaoSql.deleteMcsIrWebProcessDocDto()");
        }

        /// <summary>
        /// NEXT VALUE FOR advances the SQL Server sequence on every call, so a value drawn for an
        /// insert that later fails is not handed out again.
        /// </summary>
        private static string GET_UID1_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + @".SEQ_MCS_IR_WEB_PROCESS_DOC__UID1 AS seq";

        // Function to get the sequence number for UID1
        public int getUID1Seq()
        {
            // Reads one value from the sequence on its own connection and returns it as an int, or
            // 0 if no row or a NULL comes back. Convert.ToInt32 throws OverflowException if the
            // value is larger than Int32.MaxValue. Like every error in this method, that is logged
            // and rethrown as a plain Exception that wraps the original.
            logger.debug("Entering McsIrWebProcessDocDaoSql().getUID1Seq()");
            int seq = 0;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, GET_UID1_SEQ);
                // The statement has no placeholders, so the command runs without any parameter
                // array.
                dr = command.ExecuteReader();

                if (dr.Read())
                {
                    // The column is read through its alias seq, which the SQL text defines.
                    seq = dr["seq"] == DBNull.Value ? 0 : Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql().getUID1Seq():" + ex);
                throw new Exception("Exception in McsIrWebProcessDocDaoSql().getUID1Seq():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrWebProcessDocDaoSql().getUID1Seq()");
            return seq;
        }

        /// <summary>
        /// Maps the 17 web-process columns of the current reader row onto a new DTO through the
        /// IDao typed getters, and returns null only when the reader itself is null. Callers must
        /// call Read first. Extra joined columns such as DOC_NBR are set by the callers after this
        /// returns.
        /// </summary>
        private McsIrWebProcessDocDto rsToDto(IDataReader dr)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql().rsToDto()");
            McsIrWebProcessDocDto mcsIrWebProcessDocDto = null;
            if (dr != null)
            {
                mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();

                mcsIrWebProcessDocDto.AccountNbr = this._daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsIrWebProcessDocDto.CreateTs = this._daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsIrWebProcessDocDto.CreateUserid = this._daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsIrWebProcessDocDto.DocType = this._daoImpl.getStringValue(dr, "DOC_TYPE");
                mcsIrWebProcessDocDto.FileName = this._daoImpl.getStringValue(dr, "FILE_NAME");
                mcsIrWebProcessDocDto.FlExpCcyy = this._daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                mcsIrWebProcessDocDto.FlExpMm = this._daoImpl.getShortValue(dr, "FL_EXP_MM");
                mcsIrWebProcessDocDto.FlNbr = this._daoImpl.getShortValue(dr, "FL_NBR");
                mcsIrWebProcessDocDto.LastUpdTs = this._daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrWebProcessDocDto.LastUpdUserid = this._daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrWebProcessDocDto.OfficeId = this._daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrWebProcessDocDto.Path = this._daoImpl.getStringValue(dr, "PATH");
                mcsIrWebProcessDocDto.SupNbr = this._daoImpl.getShortValue(dr, "SUP_NBR");
                // UID1 is read as an int, matching the int that getUID1Seq produces.
                mcsIrWebProcessDocDto.Uid1 = this._daoImpl.getIntValue(dr, "UID1");
                mcsIrWebProcessDocDto.VinId = this._daoImpl.getStringValue(dr, "VIN_ID");
                mcsIrWebProcessDocDto.WorkstationId = this._daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsIrWebProcessDocDto.DocStatus = this._daoImpl.getStringValue(dr, "DOC_STATUS");
            }
            logger.debug("Exiting McsIrWebProcessDocDaoSql().rsToDto()");
            return mcsIrWebProcessDocDto;
        }


        /// <summary>
        /// Left outer joins keep every matching web-process row even when it has no relation or
        /// document, leaving DOC_REF_NBR, QUEUE_ID and DOC_NBR NULL on those rows. Relations whose
        /// MODULE_NAME is FLT or VEH are excluded inside the join condition, not in the WHERE
        /// clause, so they never remove web-process rows. Only the eight listed doc types and rows
        /// whose VIN_ID equals '' qualify.
        /// </summary>
        private static string SQL_GET_MCS_IR_WEB_PROCESS_DOC_VO_FOR_SUPPORTDOC = "Select WP.* , DOC.DOC_REF_NBR, DOC.QUEUE_ID, DOC.DOC_NBR from MCS_IR_WEB_PROCESS_DOC WP" +
            @"
            LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP DOCREL ON WP.ACCOUNT_NBR = DOCREL.ACCOUNT_NBR  
            and WP.FL_NBR = DOCREL.FL_NBR" +
            @"
              and WP.FL_EXP_CCYY = DOCREL.FL_EXP_CCYY
              and WP.FL_EXP_MM = DOCREL.FL_EXP_MM
              and WP.SUP_NBR = DOCREL.SUP_NBR
              and WP.DOC_TYPE = DOCREL.DOC_TYPE
              and DOCREL.MODULE_NAME not in ('FLT','VEH')" +
            @"
              LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_DOCUMENT doc on doc.DOC_NBR = DOCREL.DOC_NBR
            where WP.ACCOUNT_NBR = @ACCOUNT_NBR            
              and WP.FL_EXP_CCYY = @FL_EXP_CCYY
              and WP.FL_EXP_MM = @FL_EXP_MM
              and WP.FL_NBR = @FL_NBR
              and WP.SUP_NBR = @SUP_NBR
              and WP.DOC_TYPE in ('LSAFD', 'SP1', 'SP2', 'SP3', 'SP4', 'SP5', 'HVUT', 'AFD')
              and WP.VIN_ID=''";

        /// <summary>
		/// fetchs MCS_IR_WEB_PROCESS_DOC VOs by account_nbr, fl_nbr, fl_exp_ccyy, fl_exp_mm, sup_nbr and doc_type.
		/// </summary>
		public List<McsIrWebProcessDocDto> fetchMcsIrWebProcessVehDocDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr, string docType)
        {
            // Returns, for one key, the vehicles covered by web-process rows whose VIN_ID is the
            // literal [ALL], with the vehicle id and unit number filled in. A non-empty docType
            // narrows the result to one DOC_TYPE. The SQL is a local string built on each call,
            // because the optional clause is appended to it.
            this.logger.debug("Entering McsIrWebProcessDocDaoSql.fetchMcsIrWebProcessVehDocDtos()");

            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("flExpCcyy", flExpCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("supNbr", supNbr);
            paramMap.Add("doctype", docType);

            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = new List<McsIrWebProcessDocDto>();
            McsIrWebProcessDocDto mcsIrWebProcessDocDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            int count = 5;

            try
            {
                // The OR lets a row through in two ways: an [ALL] row paired with each vehicle
                // whose VIN has no web-process row of its own for the same key and doc type, or an
                // exact VIN match. The later WP.VIN_ID != VEH.VIN_ID rejects every exact match, so
                // only [ALL] rows remain. If any subquery row has a NULL VIN_ID, NOT IN yields
                // unknown and the [ALL] branch matches nothing. MCS_IR_REG is an inner join, so a
                // VEHSUP row without a REG row drops out.
                string sqlforallitems = "Select WP.*, DOC.DOC_REF_NBR, DOC.QUEUE_ID, DOC.DOC_NBR, VEHSUP.VEH_ID, R.UNIT_NBR from " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS_DOC WP,  " + SCHEMA_TRANS + @".MCS_DOCUMENT DOC,
            " + SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP DOCREL,  " + SCHEMA_TRANS + ".MCS_IR_VEH VEH,  " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VEHSUP, " + SCHEMA_TRANS + @".MCS_IR_REG R
            where WP.ACCOUNT_NBR = DOCREL.ACCOUNT_NBR            
              and WP.FL_NBR = DOCREL.FL_NBR
              and WP.FL_EXP_CCYY = DOCREL.FL_EXP_CCYY
              and WP.FL_EXP_MM = DOCREL.FL_EXP_MM
              and WP.SUP_NBR = DOCREL.SUP_NBR
              and WP.DOC_TYPE = DOCREL.DOC_TYPE
              and ((WP.VIN_ID = '[ALL]' and VEH.VIN_ID NOT IN (SELECT WP2.VIN_ID FROM " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC WP2
              WHERE WP.ACCOUNT_NBR = WP2.ACCOUNT_NBR            
              and WP.FL_NBR = WP2.FL_NBR
              and WP.FL_EXP_CCYY = WP2.FL_EXP_CCYY
              and WP.FL_EXP_MM = WP2.FL_EXP_MM
              and WP.SUP_NBR = WP2.SUP_NBR
              AND WP.DOC_TYPE=WP2.DOC_TYPE))
               OR WP.VIN_ID=VEH.VIN_ID)
              and DOCREL.DOC_NBR = DOC.DOC_NBR
              and DOCREL.VEH_ID = VEHSUP.VEH_ID
              and WP.ACCOUNT_NBR = VEHSUP.ACCOUNT_NBR            
              and WP.FL_NBR = VEHSUP.FL_NBR
              and WP.FL_EXP_CCYY = VEHSUP.FL_EXP_CCYY
              and WP.FL_EXP_MM = VEHSUP.FL_EXP_MM
              and WP.SUP_NBR = VEHSUP.SUP_NBR
              and VEH.VEH_ID = VEHSUP.VEH_ID
              and VEH.SEQ_NBR = VEHSUP.SEQ_NBR
              and VEHSUP.REG_ID = R.REG_ID
              and WP.VIN_ID != VEH.VIN_ID
              and WP.ACCOUNT_NBR = @ACCOUNT_NBR            
              and WP.FL_EXP_CCYY = @FL_EXP_CCYY
              and WP.FL_EXP_MM = @FL_EXP_MM
              and WP.FL_NBR = @FL_NBR
              and WP.SUP_NBR = @SUP_NBR";
                // The filter and the count must change together: count goes from 5 to 6 when a doc
                // type is given.
                if (!StringUtil.equalsIgnoreCase(docType, string.Empty))
                {
                    sqlforallitems += " and WP.DOC_TYPE = @DOC_TYPE";
                    count++;
                }
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, sqlforallitems);
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, count);

                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", flExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);

                if (!StringUtil.equalsIgnoreCase(docType, string.Empty))
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "DOC_TYPE", docType);
                }

                this._daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    mcsIrWebProcessDocDto = this.rsToDto(dr);
                    mcsIrWebProcessDocDto.DocRefNbr = this._daoImpl.getLongValue(dr, "DOC_REF_NBR");
                    mcsIrWebProcessDocDto.QueueId = this._daoImpl.getLongValue(dr, "QUEUE_ID");
                    mcsIrWebProcessDocDto.DocNbr = this._daoImpl.getLongValue(dr, "DOC_NBR");
                    mcsIrWebProcessDocDto.DocStatus = this._daoImpl.getStringValue(dr, "DOC_STATUS");
                    // VEH_ID and UNIT_NBR are read on every row here, unlike in
                    // getMcsIrWebProcessVehDocDtos, because this query always selects them.
                    mcsIrWebProcessDocDto.VehId = this._daoImpl.getIntValue(dr, "VEH_ID");
                    mcsIrWebProcessDocDto.UnitNbr = this._daoImpl.getStringValue(dr, "UNIT_NBR");

                    mcsIrWebProcessDocDtos.Add(mcsIrWebProcessDocDto);
                }
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.fetchMcsIrWebProcessVehDocDtos()-Data["
                    + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.fetchMcsIrWebProcessVehDocDtos():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }

            this.logger.debug("Exiting McsIrWebProcessDocDaoSql.fetchMcsIrWebProcessVehDocDtos()");
            return mcsIrWebProcessDocDtos;
        }

        /// <summary>
        /// fetchs MCS_IR_WEB_PROCESS_DOC VOs by account_nbr, fl_nbr, fl_exp_ccyy, fl_exp_mm, sup_nbr.
        /// </summary>
        public List<McsIrWebProcessDocDto> fetchMcsIrpWebProcessDocForALLDocument(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
        {
            // Returns web-process rows for one key that have both a document relation and a
            // document, and a relation joins only when VIN_ID is [ALL]. Because MCS_DOCUMENT is an
            // INNER JOIN on DOCREL.DOC_NBR, rows for which the LEFT JOIN found no relation, and
            // whose DOC_NBR is therefore NULL, are discarded too. The LEFT JOIN thus keeps nothing
            // beyond what an inner join would.
            this.logger.debug("Entering McsIrWebProcessDocDaoSql.fetchMcsIrpWebProcessDocForALLDocument()");

            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("flExpCcyy", flExpCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("supNbr", supNbr);
            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = new List<McsIrWebProcessDocDto>();
            McsIrWebProcessDocDto mcsIrWebProcessDocDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            int count = 5;

            try
            {
                // SELECT * returns the columns of all three tables, so names such as ACCOUNT_NBR
                // and DOC_TYPE appear more than once in each result row.
                string sqlforallitems = @"
                                SELECT * from  
                                " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC WP
                                LEFT JOIN
                                " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP DOCREL 
                                ON WP.ACCOUNT_NBR = DOCREL.ACCOUNT_NBR            
                                              and WP.FL_NBR = DOCREL.FL_NBR
                                              and WP.FL_EXP_CCYY = DOCREL.FL_EXP_CCYY
                                              and WP.FL_EXP_MM = DOCREL.FL_EXP_MM
                                              and WP.SUP_NBR = DOCREL.SUP_NBR
                                              and WP.DOC_TYPE = DOCREL.DOC_TYPE
                                              and WP.VIN_ID = '[ALL]'
                                              
                                              
                                INNER JOIN " + SCHEMA_TRANS + @".MCS_DOCUMENT DOC
                                ON
                                DOCREL.DOC_NBR = DOC.DOC_NBR
                                and DOCREL.DOC_NBR = DOC.DOC_NBR
                                WHERE 
                                WP.ACCOUNT_NBR = @ACCOUNT_NBR and WP.FL_NBR = @FL_NBR and " +

                                @" WP.FL_EXP_CCYY = @FL_EXP_CCYY and WP.FL_EXP_MM = @FL_EXP_MM and WP.SUP_NBR = @SUP_NBR";
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, sqlforallitems);
                // The five key placeholders are the only ones, so count stays at 5.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, count);

                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", flExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);

                this._daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    mcsIrWebProcessDocDto = this.rsToDto(dr);
                    mcsIrWebProcessDocDto.DocRefNbr = this._daoImpl.getLongValue(dr, "DOC_REF_NBR");
                    mcsIrWebProcessDocDto.QueueId = this._daoImpl.getLongValue(dr, "QUEUE_ID");
                    mcsIrWebProcessDocDto.DocNbr = this._daoImpl.getLongValue(dr, "DOC_NBR");
                    mcsIrWebProcessDocDto.DocStatus = this._daoImpl.getStringValue(dr, "DOC_STATUS");
                    // No vehicle table is joined here. VEH_ID is a column of MCS_DOCUMENT_REL_IRP,
                    // as the vehicle queries' joins on DOCREL.VEH_ID show.
                    mcsIrWebProcessDocDto.VehId = this._daoImpl.getIntValue(dr, "VEH_ID");

                    mcsIrWebProcessDocDtos.Add(mcsIrWebProcessDocDto);
                }
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.fetchMcsIrpWebProcessDocForALLDocument()-Data["
                    + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.fetchMcsIrpWebProcessDocForALLDocument():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }

            this.logger.debug("Exiting McsIrWebProcessDocDaoSql.fetchMcsIrpWebProcessDocForALLDocument()");
            return mcsIrWebProcessDocDtos;
        }

        /// <summary>
        /// The text is identical to SQL_GET_MCS_IR_WEB_PROCESS_DOC;
        /// getMcsIrWebProcessFleetSupportDocDtos appends its optional filters to a local copy.
        /// </summary>
        private static string SQL_GET_MCS_IR_WEB_PROCESS_FLEET_SUPPORT_DOC = "Select * from " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS_DOC
            where ACCOUNT_NBR = @ACCOUNT_NBR            
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";


        /// <summary>
        /// Applies the same filtering rules as getMcsIrWebProcessDocDtos but has its own argument
        /// order: flNbr and supNbr come before uid1, and flExpMm comes after it, so positional
        /// callers must follow this signature. Rows are mapped with rsToDto only.
        /// </summary>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessFleetSupportDocDtos(int accountNbr, string docType, short flExpCcyy, short flNbr, short supNbr, int uid1, short flExpMm, string vinId, bool isFromSubmitScreen = false)
        {
            this.logger.debug("Entering McsIrWebProcessDocDaoSql.getMcsIrWebProcessFleetSupportDocDtos()");

            string[] docTypeCodes = StringUtil.isNotBlank(docType) ? docType.Split(",") : new string[0];
            string strCommaSeparatedDocTypeCodes = StringUtil.getCommaSeparatedStringFromArray(docTypeCodes);
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("docType", docType);
            paramMap.Add("flExpCcyy", flExpCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("supNbr", supNbr);
            paramMap.Add("uid1", uid1);
            paramMap.Add("vinId", vinId);

            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = new List<McsIrWebProcessDocDto>();
            McsIrWebProcessDocDto mcsIrWebProcessDocDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            int count = 5;

            string sql = SQL_GET_MCS_IR_WEB_PROCESS_FLEET_SUPPORT_DOC;

            try
            {
                string[] arrDocTypeCodes = null;
                if (docType != null && docType.Trim() != string.Empty)
                {
                    if (isFromSubmitScreen)// when doctype='ALL', we have to give value like 'AFD','BIL','OOS','CST'.
                    {
                        // The joined string is split here without a length check, and Split always
                        // returns at least one element, so at least one placeholder is produced.
                        // With three codes, count rises from 5 to 8 and TrimEnd removes the final
                        // comma of @ID_PARAM_1,@ID_PARAM_2,@ID_PARAM_3,.
                        arrDocTypeCodes = strCommaSeparatedDocTypeCodes.Split(',');
                        string strDocTypeParameters = "";
                        for (int j = 1; j <= arrDocTypeCodes.Length; j++)
                        {
                            strDocTypeParameters += "@ID_PARAM_" + j.ToString() + ",";
                            count++;
                        }
                        sql = sql + " and DOC_TYPE In (" + strDocTypeParameters.TrimEnd(',') + ")";
                    }
                    else
                    {
                        count++;
                        sql += " and DOC_TYPE = @DOC_TYPE ";
                    }
                }
                // As in the other lookup, only -1 disables the UID1 filter; 0 is matched.
                if (uid1 != -1)
                {
                    count++;
                    sql += "  and UID1 = @UID1 ";
                }
                if (vinId != null && vinId.Trim() != string.Empty)
                {
                    count++;
                    sql += "  and VIN_ID = @VIN_ID ";
                }
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, sql);
                // count already includes the key, doc type, UID1 and VIN_ID placeholders added
                // above, so the populate section must follow the same three conditions.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, count);

                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);

                if (docType != null && docType.Trim() != string.Empty)
                {
                    if (!isFromSubmitScreen) this._daoImpl.PopulateIDbDataParameter(parameters[i++], "DOC_TYPE", docType);
                    else
                    {
                        int j = 1;
                        foreach (var strDocTypeCode in arrDocTypeCodes)
                        {
                            // Builds the same ID_PARAM_n names as the placeholder loop and strips
                            // the whitespace and the outer single quotes of each code in a single
                            // expression.
                            this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ID_PARAM_" + j.ToString(), sWhitespace.Replace(strDocTypeCode, "").Trim('\''));
                            j++;
                        }
                    }
                }
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", flExpMm);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);

                if (uid1 != -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", uid1);
                }
                if (vinId != null && vinId.Trim() != string.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", vinId);
                }

                this._daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    mcsIrWebProcessDocDto = this.rsToDto(dr);

                    mcsIrWebProcessDocDtos.Add(mcsIrWebProcessDocDto);
                }
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessFleetSupportDocDtos()-Data["
                    + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessFleetSupportDocDtos():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }

            this.logger.debug("Exiting McsIrWebProcessDocDaoSql.getMcsIrWebProcessFleetSupportDocDtos()");
            return mcsIrWebProcessDocDtos;
        }

        /// <summary>
        /// Counts web-process rows joined to MCS_IR_SUP on ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY and
        /// SUP_NBR; FL_EXP_MM is not part of this join. Only STATUS_IND PEN or APR with a NULL
        /// REMITTED_DT count. The caller appends the office filter and the GROUP BY, so the text
        /// ends inside the WHERE clause.
        /// </summary>
        private static string SQL_GET_METRICS_COUNT_PENDINGAPPROVED = "SELECT  A.STATUS_IND AS STAT,  COUNT(1) AS CNT " +
            @"
            FROM " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS A,
            " + SCHEMA_TRANS + @".MCS_IR_SUP B
            WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR
            AND A.FL_NBR = B.FL_NBR
            AND A.FL_EXP_CCYY = B.FL_EXP_CCYY
            AND A.SUP_NBR = B.SUP_NBR
            --AND B.SUP_STAT_IND IN ('O', 'I')
            AND A.STATUS_IND IN ( 'PEN' , 'APR' )
            AND B.REMITTED_DT IS NULL ";

        /// <summary>
        /// Counts joined rows whose SUP_STAT_IND is P and REMITTED_DT is NULL. The aliases STAT and
        /// CNT line up with the other two blocks, so their rows union into the same two columns.
        /// </summary>
        private static string SQL_GET_METRICS_COUNT_PAID = "SELECT SUP_STAT_IND AS STAT, " +
            @"
            COUNT(1) AS CNT
            FROM " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS A, 
            " + SCHEMA_TRANS + @".MCS_IR_SUP B
            WHERE SUP_STAT_IND = 'P' 
            AND A.ACCOUNT_NBR = B.ACCOUNT_NBR
            AND A.FL_NBR = B.FL_NBR
            AND A.FL_EXP_CCYY = B.FL_EXP_CCYY
            AND A.SUP_NBR = B.SUP_NBR 
            AND REMITTED_DT IS NULL ";

        /// <summary>
        /// Gives the average number of days from web-process creation to supplement last update,
        /// for SUP_STAT_IND C supplements created in the past 12 months. DATEDIFF and COUNT both
        /// return integers, so the division truncates: 10 total days over 4 rows gives 2. The
        /// column has no alias; after UNION it is read under CNT, the name from the first block.
        /// </summary>
        private static string SQL_GET_METRICS_COUNT_AVERAGE = "SELECT SUP_STAT_IND AS STAT, " +
            @"
            SUM(DATEDIFF(DAY, A.CREATE_TS, B.LAST_UPD_TS)) / COUNT(1)   
            FROM " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS A, " + SCHEMA_TRANS + @".MCS_IR_SUP B
            WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR
            AND A.FL_NBR = B.FL_NBR
            AND A.FL_EXP_CCYY = B.FL_EXP_CCYY
            AND A.SUP_NBR = B.SUP_NBR
            AND B.SUP_STAT_IND IN ('C')
            AND B.CREATE_TS >= DATEADD(MONTH, -12, GETDATE())
            AND B.REMITTED_DT IS NULL ";

        /// <summary>
        /// Unions three grouped queries into rows of STAT and CNT: one row for each STATUS_IND
        /// among PEN and APR, one for P, and one for C that carries the average in days. Any
        /// serviceLocation other than ALL adds an office filter to each block. The comparison is an
        /// exact, case-sensitive string comparison, so a value such as all is treated as an office
        /// code.
        /// </summary>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessMetricsCount(string serviceLocation)
        {
            this.logger.debug("Entering McsIrWebProcessDocDaoSql.getMcsIrWebProcessMetricsCount()");

            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("serviceLocation", serviceLocation);

            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = new List<McsIrWebProcessDocDto>();
            McsIrWebProcessDocDto mcsIrWebProcessDocDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            int count = 0;
            string sql = string.Empty;

            try
            {
                // One @OFFICE_ID parameter serves all three blocks, so count is 1. The first two
                // blocks filter on A.SRVC_LOCATION and the third on B.OFFICE_ID. Each block gets
                // its GROUP BY after the filter, so the filter stays part of that block's WHERE.
                if (serviceLocation != "ALL")
                {
                    count++;
                    sql = SQL_GET_METRICS_COUNT_PENDINGAPPROVED + "\n" +
                        " AND A.SRVC_LOCATION = @OFFICE_ID \n" +
                        " GROUP BY A.STATUS_IND \n" +
                        " UNION \n" +
                        SQL_GET_METRICS_COUNT_PAID + "\n" +
                        " AND A.SRVC_LOCATION = @OFFICE_ID \n" +
                        " GROUP BY SUP_STAT_IND\n" +
                        " UNION \n" +
                        SQL_GET_METRICS_COUNT_AVERAGE + "\n" +
                        " AND B.OFFICE_ID = @OFFICE_ID \n" +
                        " GROUP BY SUP_STAT_IND";
                }
                else
                {
                    // For ALL there are no placeholders; count stays 0, so an empty parameter
                    // array is created and added. UNION removes duplicate rows, but the three
                    // blocks cannot collide because their STAT values differ.
                    sql = SQL_GET_METRICS_COUNT_PENDINGAPPROVED + "\n"
                        + " GROUP BY A.STATUS_IND\n"
                        + " UNION \n"
                        + SQL_GET_METRICS_COUNT_PAID + "\n"
                        + "  GROUP BY SUP_STAT_IND\n"
                        + " UNION \n"
                        + SQL_GET_METRICS_COUNT_AVERAGE + "\n"
                        + "  GROUP BY SUP_STAT_IND";
                }
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, count);

                int i = 0;
                if (serviceLocation != "ALL")
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", serviceLocation);
                }

                this._daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    mcsIrWebProcessDocDto = this.rsToMetricsDto(dr);

                    mcsIrWebProcessDocDtos.Add(mcsIrWebProcessDocDto);
                }
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessMetricsCount()-Data["
                    + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrWebProcessDocDaoSql.getMcsIrWebProcessMetricsCount():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }

            this.logger.debug("Exiting McsIrWebProcessDocDaoSql.getMcsIrWebProcessMetricsCount()");
            return mcsIrWebProcessDocDtos;
        }

        /// <summary>
        /// Maps only STAT and CNT, into MetricsType and MetricsCount, and leaves every other DTO
        /// field at its default. For the C row, CNT holds average days, not a count.
        /// </summary>
        private McsIrWebProcessDocDto rsToMetricsDto(IDataReader dr)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql().rsToMetricsDto()");
            McsIrWebProcessDocDto mcsIrWebProcessDocDto = null;
            if (dr != null)
            {
                mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();

                mcsIrWebProcessDocDto.MetricsType = this._daoImpl.getStringValue(dr, "STAT");
                mcsIrWebProcessDocDto.MetricsCount = this._daoImpl.getIntValue(dr, "CNT");
            }
            logger.debug("Exiting McsIrWebProcessDocDaoSql().rsToMetricsDto()");
            return mcsIrWebProcessDocDto;
        }

        /// <summary>
        /// CONVERT style 11 renders yy/mm/dd, and VARCHAR(5) keeps the leading yy/mm, so RWC
        /// supplements with status P or C from the last 12 months are grouped by month. The
        /// bracketed alias is read back by the name YY/MM.
        /// </summary>
        private static string SQL_GET_RENEWAL_SUBMISSION_MONTHLY_COUNT = "SELECT CONVERT(VARCHAR(5), CREATE_TS, 11) AS [YY/MM]," +
            @"
        COUNT(1) AS CNT
        FROM " + SCHEMA_TRANS + @".MCS_IR_SUP  
        WHERE SUP_STAT_IND IN ('P', 'C') 
        AND CREATE_TS >= DATEADD(MONTH, -12, GETDATE())
        AND SUP_TYPE_IND = 'RWC' ";

        /// <summary>
        /// Returns one WidgetsVO per month, with the month label in InvtType and the row count in
        /// Count, ordered by the yy/mm string, which sorts in time order within one century. The
        /// window starts on the same day twelve months back, so it can touch 13 distinct month
        /// labels. ALL skips the office filter; otherwise one OFFICE_ID parameter is bound.
        /// </summary>
        public List<WidgetsVO> getRenewalSubmissionMonthlyCount(string serviceLocation)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql.getRenewalSubmissionMonthlyCount()");

            List<WidgetsVO> portalUploadCountVoList = new List<WidgetsVO>();

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            string sql = "";
            int count = 0;
            // paramCount sizes the array and count indexes into it; both end at 0 or both at 1.
            int paramCount = 0;

            try
            {
                sql = SQL_GET_RENEWAL_SUBMISSION_MONTHLY_COUNT;

                if (serviceLocation != "ALL")
                {
                    paramCount++;
                    sql += "\n AND OFFICE_ID = @OFFICE_ID ";
                }

                // The GROUP BY and ORDER BY repeat the CONVERT expression instead of the alias,
                // and they are appended after the optional office filter, so that filter stays in
                // the WHERE clause.
                sql += "\n GROUP BY CONVERT(VARCHAR(5), CREATE_TS, 11) \n ORDER BY CONVERT(VARCHAR(5), CREATE_TS, 11) ASC";

                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, sql);

                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, paramCount);

                if (serviceLocation != "ALL")
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[count++], "OFFICE_ID", serviceLocation);
                }

                this._daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                if (dr != null)
                {
                    // With no rows the loop never runs and an empty list is returned.
                    while (dr.Read())
                    {
                        WidgetsVO ao = new WidgetsVO();
                        ao.InvtType = this._daoImpl.getStringValue(dr, "YY/MM");
                        ao.Count = this._daoImpl.getIntValue(dr, "CNT");
                        portalUploadCountVoList.Add(ao);
                    }
                }
            }
            catch (Exception je)
            {
                // Any exception, a DbException included, is logged and rethrown as a plain
                // Exception that wraps it, so callers that catch only DaoException will not see
                // these failures.
                this.logger.fatal("Exception while fetching DashboardDaoSql.getRenewalSubmissionMonthlyCount() from database.", je);
                throw new Exception("Exception while DashboardDaoSql.getRenewalSubmissionMonthlyCount() from database." + je.Message, je);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Existing of DashboardDaoSql.getRenewalSubmissionMonthlyCount() ");
            return portalUploadCountVoList;
        }

        /// <summary>
        /// SUP_NAME is a correlated lookup of TABLE_E in CD_TABLE_OF for the row's SUP_TYPE_IND
        /// under TABLE_NAME SUPPTYPE. TOP 1 keeps it a single value when several code rows match,
        /// and it is NULL when none does. COUNT(1) counts joined supplement and web-process pairs,
        /// so a supplement with two matching web-process rows is counted twice.
        /// </summary>
        private static string SQL_GET_TRANSACTION_DISTRIBUTION = "SELECT ( SELECT TOP 1 TABLE_E " +
            @"
            FROM " + SCHEMA_TRANS + @".CD_TABLE_OF 
            WHERE TABLE_CD = MIS.SUP_TYPE_IND AND TABLE_NAME = 'SUPPTYPE') AS SUP_NAME,
            MIS.SUP_TYPE_IND,
            COUNT(1) AS CNT
            FROM " + SCHEMA_TRANS + @".MCS_IR_SUP AS MIS,
            " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS as MIWP
            WHERE SUP_STAT_IND IN ('P', 'C')
            AND MIS.CREATE_TS >= DATEADD(MONTH, -12, GETDATE())
            AND MIS.SUP_TYPE_IND = MIWP.SUP_TYPE_IND
            AND MIS.ACCOUNT_NBR = MIWP.ACCOUNT_NBR
            AND MIS.FL_NBR = MIWP.FL_NBR
            AND MIS.FL_EXP_CCYY = MIWP.FL_EXP_CCYY
            AND MIS.SUP_NBR = MIWP.SUP_NBR ";

        /// <summary>
        /// Groups by SUP_TYPE_IND and returns one WidgetsVO per type, with the looked-up name in
        /// InvtType and the count in Count. ALL removes the filter on MIS.OFFICE_ID; any other
        /// value binds it as the single parameter.
        /// </summary>
        public List<WidgetsVO> getTransactionDistributionDto(string serviceLocation)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql.getTransactionDistributionDto()");

            List<WidgetsVO> portalUploadCountVoList = new List<WidgetsVO>();

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            string sql = "";
            int count = 0;
            int paramCount = 0;

            try
            {
                sql = SQL_GET_TRANSACTION_DISTRIBUTION;

                if (serviceLocation != "ALL")
                {
                    paramCount++;
                    sql += "\n AND MIS.OFFICE_ID = @OFFICE_ID ";
                }

                // The SUP_NAME subquery refers only to the grouped column SUP_TYPE_IND, which lets
                // it sit in the SELECT list of this grouped query.
                sql += "\n GROUP BY MIS.SUP_TYPE_IND ";

                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, sql);

                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(command, paramCount);

                if (serviceLocation != "ALL")
                {
                    this._daoImpl.PopulateIDbDataParameter(parameters[count++], "OFFICE_ID", serviceLocation);
                }

                this._daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        WidgetsVO ao = new WidgetsVO();
                        // A type with no code-table row gives a NULL SUP_NAME; what InvtType then
                        // holds depends on getStringValue.
                        ao.InvtType = this._daoImpl.getStringValue(dr, "SUP_NAME");
                        ao.Count = this._daoImpl.getIntValue(dr, "CNT");
                        portalUploadCountVoList.Add(ao);
                    }
                }
            }
            catch (Exception je)
            {
                this.logger.fatal("Exception while fetching DashboardDaoSql.getTransactionDistributionDto() from database.", je);
                // Rethrown as a plain Exception, as in getRenewalSubmissionMonthlyCount, not as a
                // DaoException.
                throw new Exception("Exception while DashboardDaoSql.getTransactionDistributionDto() from database." + je.Message, je);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Existing of DashboardDaoSql.getTransactionDistributionDto() ");
            return portalUploadCountVoList;
        }
    }
}
