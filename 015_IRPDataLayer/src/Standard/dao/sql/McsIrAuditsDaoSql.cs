/*
 * Gives create, read, update and delete access to the MCS_IR_AUDITS table in the transaction
 * schema, and maps its rows to and from McsIrAuditsDto. Each method that runs a statement gets a
 * connection and a command from the injected IDao, binds named parameters where the statement has
 * them, executes it, and releases the command, reader and connection in a finally block. An insert
 * whose Id is 0 first draws a new key from a database sequence through the parameterless
 * getMcsIrAuditsDto. All read paths build DTOs through rsToDto, so the column lists in the SQL
 * text, the parameter blocks and rsToDto must stay in step with each other. Database errors are
 * logged and rethrown as a System.Exception that wraps the original DbException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using IRPDataLayer.Standard.dao.sql;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.dao.sql
{
    /// <summary>
    /// Holds no state of its own beyond the inherited _daoImpl, logger and _isInitialized set in
    /// the constructor, so one instance can serve many calls, each of which opens and closes its
    /// own connection.
    /// </summary>
    public class McsIrAuditsDaoSql : BasicDao, McsIrAuditsDao
    {
        /// <summary>
        /// The IDao passed in supplies every connection, command, parameter array and typed column
        /// reader used below, so all database access by this class goes through it.
        /// </summary>
        public McsIrAuditsDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrAuditsDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// The statement text is built once, when the type is initialized, by joining the inherited
        /// SCHEMA_TRANS prefix to the table name; the 26 columns here must match the 26 parameters
        /// bound in insertMcsIrAuditsDto, including ID, which is supplied by the caller or the
        /// sequence rather than generated by the insert itself.
        /// </summary>
        private static String SQL_INSERT_MCS_IR_AUDITS = @"Insert into " + SCHEMA_TRANS + @".MCS_IR_AUDITS
            (ADDRESSLINE1,
             ADDRESSLINE2,
             ASSESSMENTNUMBER,
             AUDITCOMPLETEDATE,
             AUDITPERIOD,
             CASENUMBER,
             CITY,
             COUNTRY,
             FLEETEXPIRYMONTH,
             FLEETEXPIRYYEAR,
             FLEETNUMBER,
             ID,
             IRPACCOUNT,
             LASTCHANGEDATE,
             LEGALNAME,
             PAYMENTSTATUS,
             POSTALZIPCODE,
             PROCESS_DATE,
             PROVINCESTATE,
             REGID,
             REGISTRATIONYEAR,
             RIN,
             VEHAPPORTIONED,
             LEGACY_IRP_NBR,
			 SUPPORT_USERID,
			 WORKSTATION_ID)
            values
            (@ADDRESSLINE1,
             @ADDRESSLINE2,
             @ASSESSMENTNUMBER,
             @AUDITCOMPLETEDATE,
             @AUDITPERIOD,
             @CASENUMBER,
             @CITY,
             @COUNTRY,
             @FLEETEXPIRYMONTH,
             @FLEETEXPIRYYEAR,
             @FLEETNUMBER,
             @ID,
             @IRPACCOUNT,
             @LASTCHANGEDATE,
             @LEGALNAME,
             @PAYMENTSTATUS,
             @POSTALZIPCODE,
             @PROCESS_DATE,
             @PROVINCESTATE,
             @REGID,
             @REGISTRATIONYEAR,
             @RIN,
             @VEHAPPORTIONED,
             @LEGACY_IRP_NBR,
			 @SUPPORT_USERID,
			 @WORKSTATION_ID)";

        /// <summary>
        /// Returns every column, which is what rsToDto needs because it reads each field by column
        /// name rather than by position.
        /// </summary>
        private static String SQL_GET_MCS_IR_AUDITS = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDITS
            where ID = @ID";

        /// <summary>
        /// ID appears only in the WHERE clause, so an update can never change a row's key; every
        /// other column is overwritten with the DTO's current values, so fields left unset on the
        /// DTO are written as well.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_AUDITS = @"Update " + SCHEMA_TRANS + @".MCS_IR_AUDITS
            set ADDRESSLINE1 = @ADDRESSLINE1,
                ADDRESSLINE2 = @ADDRESSLINE2,
                ASSESSMENTNUMBER = @ASSESSMENTNUMBER,
                AUDITCOMPLETEDATE = @AUDITCOMPLETEDATE,
                AUDITPERIOD = @AUDITPERIOD,
                CASENUMBER = @CASENUMBER,
                CITY = @CITY,
                COUNTRY = @COUNTRY,
                FLEETEXPIRYMONTH = @FLEETEXPIRYMONTH,
                FLEETEXPIRYYEAR = @FLEETEXPIRYYEAR,
                FLEETNUMBER = @FLEETNUMBER,
                IRPACCOUNT = @IRPACCOUNT,
                LASTCHANGEDATE = @LASTCHANGEDATE,
                LEGALNAME = @LEGALNAME,
                PAYMENTSTATUS = @PAYMENTSTATUS,
                POSTALZIPCODE = @POSTALZIPCODE,
                PROCESS_DATE = @PROCESS_DATE,
                PROVINCESTATE = @PROVINCESTATE,
                REGID = @REGID,
                REGISTRATIONYEAR = @REGISTRATIONYEAR,
                RIN = @RIN,
                VEHAPPORTIONED = @VEHAPPORTIONED,
                LEGACY_IRP_NBR=@LEGACY_IRP_NBR,
				SUPPORT_USERID=@SUPPORT_USERID,
				WORKSTATION_ID=@WORKSTATION_ID
            where ID = @ID
";

        /// <summary>
        /// Removes at most the rows whose ID matches; a missing ID deletes nothing and raises no
        /// error.
        /// </summary>
        private static String SQL_DELETE_MCS_IR_AUDITS = @"Delete from " + SCHEMA_TRANS + @".MCS_IR_AUDITS
            where ID = @ID";

        /// <summary>
        /// Uses the SQL Server NEXT VALUE FOR syntax on the table's sequence; the result column is
        /// aliased seq, and the parameterless getMcsIrAuditsDto reads it by that name, so the alias
        /// and that lookup must change together.
        /// </summary>
        private static String GET_MCS_IR_AUDITS_ID_SEQ = @"SELECT NEXT VALUE FOR " + SCHEMA_TRANS + @".SEQ_MCS_IR_AUDITS__ID AS seq";

        /// <summary>
        /// All five filters are combined with AND, so a row is returned only when the account,
        /// fleet number, expiry year, expiry month and case number all match.
        /// </summary>
        private static String SQL_GET_MCS_IR_AUDITS_BY_ACTNBR_FLNBR_FLEXP_CASHNBR = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDITS
            where IRPACCOUNT = @IRPACCOUNT AND FLEETNUMBER=@FLEETNUMBER AND FLEETEXPIRYYEAR=@FLEETEXPIRYYEAR AND FLEETEXPIRYMONTH=@FLEETEXPIRYMONTH AND CASENUMBER=@CASENUMBER";

        /// <summary>
        /// Writes one row from the DTO; a database error is logged together with a dump of the DTO
        /// and rethrown wrapped, while any other exception, such as a null DTO, passes through
        /// unwrapped and skips the exit log line.
        /// </summary>
        public void insertMcsIrAuditsDto(McsIrAuditsDto mcsIrAuditsDto)
        {
            logger.debug("Entering McsIrAuditsDaoSql.insertMcsIrAuditsDto()");
            IDbConnection connsql = null;
            IDbCommand cmdsql = null;
            try
            {
                // An Id of 0 means no key has been assigned yet; any non-zero Id is inserted as
                // given, so a caller that sets one must make sure it does not already exist.
                if (mcsIrAuditsDto.Id == 0)
                {
                    // The key is fetched on a separate connection before the insert connection is
                    // opened, and it is written back into the caller's DTO, so after a successful
                    // call the caller can read the new row's Id; if the insert then fails, that
                    // sequence value stays consumed.
                    mcsIrAuditsDto.Id = getMcsIrAuditsDto();
                }

                // Any failure from here on reaches the finally block, which closes whatever was
                // opened.
                connsql = _daoImpl.getDatabaseConnection();
                cmdsql = _daoImpl.CreateIDbCommand(connsql, SQL_INSERT_MCS_IR_AUDITS);
                // The array size must equal the number of Populate calls that follow; adding a
                // column without raising 26 makes the next j++ index run past the array.
                IDbDataParameter[] updatedparms = _daoImpl.CreateIDbDataParameter(cmdsql, 26);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ADDRESSLINE1", mcsIrAuditsDto.Addressline1);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ADDRESSLINE2", mcsIrAuditsDto.Addressline2);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ASSESSMENTNUMBER", mcsIrAuditsDto.Assessmentnumber);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "AUDITCOMPLETEDATE", mcsIrAuditsDto.Auditcompletedate);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "AUDITPERIOD", mcsIrAuditsDto.Auditperiod);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "CASENUMBER", mcsIrAuditsDto.Casenumber);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "CITY", mcsIrAuditsDto.City);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "COUNTRY", mcsIrAuditsDto.Country);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "FLEETEXPIRYMONTH", mcsIrAuditsDto.Fleetexpirymonth);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "FLEETEXPIRYYEAR", mcsIrAuditsDto.Fleetexpiryyear);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "FLEETNUMBER", mcsIrAuditsDto.Fleetnumber);
                // The parameters are filled in the same order as the columns in the INSERT text,
                // and each is also given the name of its placeholder.
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ID", mcsIrAuditsDto.Id);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "IRPACCOUNT", mcsIrAuditsDto.Irpaccount);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "LASTCHANGEDATE", mcsIrAuditsDto.Lastchangedate);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "LEGALNAME", mcsIrAuditsDto.Legalname);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "PAYMENTSTATUS", mcsIrAuditsDto.Paymentstatus);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "POSTALZIPCODE", mcsIrAuditsDto.Postalzipcode);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "PROCESS_DATE", mcsIrAuditsDto.ProcessDate);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "PROVINCESTATE", mcsIrAuditsDto.Provincestate);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "REGID", mcsIrAuditsDto.Regid);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "REGISTRATIONYEAR", mcsIrAuditsDto.Registrationyear);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "RIN", mcsIrAuditsDto.Rin);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "VEHAPPORTIONED", mcsIrAuditsDto.Vehapportioned);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "LEGACY_IRP_NBR", mcsIrAuditsDto.LegacyIrpNbr);
				_daoImpl.PopulateIDbDataParameter(updatedparms[j++], "SUPPORT_USERID", mcsIrAuditsDto.SupportUserId);
				_daoImpl.PopulateIDbDataParameter(updatedparms[j++], "WORKSTATION_ID", mcsIrAuditsDto.WorkStationId);
				// Parameters are attached only after all 26 are filled, so a failure while filling
				// leaves the command without any of them.
				_daoImpl.AddRange(cmdsql, updatedparms);
                // The affected row count is not checked; success means only that the statement ran
                // without a database error.
                cmdsql.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // SerializationUtil.InvokeMethods dumps the DTO's values into the log so the
                // failing row can be identified; the rethrown exception keeps the DbException as
                // its inner exception.
                logger.fatal("Exception in McsIrAuditsDaoSql.insertMcsIrAuditsDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditsDto) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrAuditsDaoSql.insertMcsIrAuditsDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed, and each is checked for
                // null because an early failure may leave either unassigned.
                if (cmdsql != null)
                    cmdsql.Dispose();
                if (connsql != null)
                    connsql.Close();
            }
            logger.debug("Exiting McsIrAuditsDaoSql.insertMcsIrAuditsDto()");
        }

        /// <summary>
        /// Returns the next value of the MCS_IR_AUDITS ID sequence, or 0 if the query yields no
        /// row; the zero result matches the value insertMcsIrAuditsDto treats as unassigned.
        /// </summary>
        public int getMcsIrAuditsDto()
        {
            logger.debug("Entering McsIrAuditsDaoSql.getMcsIrAuditsDto()");
            int id = 0;

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_MCS_IR_AUDITS_ID_SEQ);

                reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    // Convert.ToInt32 throws OverflowException if the sequence value exceeds the
                    // int range; that is caught by the general catch below and rethrown wrapped.
                    id = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException e)
            {
                logger.fatal("DbException in McsIrAuditsDaoSql.getMcsIrAuditsDto():" + e);
                throw new System.Exception("DbException in McsIrAuditsDaoSql.getMcsIrAuditsDto():" + e.Message, e);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in McsIrAuditsDaoSql.getMcsIrAuditsDto():" + e);
                throw new System.Exception("Exception in McsIrAuditsDaoSql.getMcsIrAuditsDto():" + e.Message, e);
            }
            finally
            {
                // The reader is closed before the connection so the connection is not closed while
                // a result set is still open on it.
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsIrAuditsDaoSql.getMcsIrAuditsDto()");
            return id;
        }

        /// <summary>
        /// Returns the row with the given ID as a DTO, or null when no row matches, so callers must
        /// check for null rather than expect an exception.
        /// </summary>
        public McsIrAuditsDto getMcsIrAuditsDto(int id)
        {
            logger.debug("Entering McsIrAuditsDaoSql.getMcsIrAuditsDto()");

            // This dictionary is used only to show the ID in the fatal log entry if the query
            // fails; it plays no part in the query itself.
            Dictionary<String, object> paramsValue = new Dictionary<String, object>();
            paramsValue.Add("id", id);

            McsIrAuditsDto mcsIrAuditsDto = null;

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MCS_IR_AUDITS);
                IDbDataParameter[] updatedparms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ID", id);
                _daoImpl.AddRange(cmd, updatedparms);

                reader = cmd.ExecuteReader();

                // Only the first row is read; if several rows ever shared an ID, the rest would be
                // ignored.
                if (reader.Read())
                {
                    mcsIrAuditsDto = rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditsDaoSql.getMcsIrAuditsDto()-Data[" + SerializationUtil.GiveStringOfParas(paramsValue) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrAuditsDaoSql.getMcsIrAuditsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsIrAuditsDaoSql.getMcsIrAuditsDto()");
            return mcsIrAuditsDto;
        }

        /// <summary>
        /// Appends matching rows to the list the caller passes in rather than returning a new one;
        /// the list is not cleared first, so rows from earlier calls stay, and an empty result
        /// leaves it unchanged.
        /// </summary>
        public void getMcsIrAuditsDtobyAccNbrFlnbrFlExpmtnyrCashNbr(List<McsIrAuditsDto> mcsIrAuditsDto, int accountNbr, int flNbr, int flExpYr, int flExpMn, int cashNbr)
        {
            logger.debug("Entering McsIrAuditsDaoSql.getMcsIrAuditsDtobyAccNbrFlnbrFlExpmtnyrCashNbr()");

            // The labels here exist only to make the fatal log entry readable and do not need to
            // match the SQL parameter names.
            Dictionary<String, object> paramsValue = new Dictionary<String, object>();
            paramsValue.Add("Account No:", accountNbr);
            paramsValue.Add("Fleet No:", flNbr);
            paramsValue.Add("Fleet ExpYr:", flExpYr);
            paramsValue.Add("Fleet ExpMnth :", flExpMn);
            paramsValue.Add("Case Nbr :", cashNbr);



            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MCS_IR_AUDITS_BY_ACTNBR_FLNBR_FLEXP_CASHNBR);
                IDbDataParameter[] updatedparms = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "IRPACCOUNT", accountNbr);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "FLEETNUMBER", flNbr);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "FLEETEXPIRYYEAR", flExpYr);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "FLEETEXPIRYMONTH", flExpMn);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "CASENUMBER", cashNbr);
                _daoImpl.AddRange(cmd, updatedparms);

                reader = cmd.ExecuteReader();

                // Every matching row is added, in whatever order the database returns them, since
                // the query has no ORDER BY.
                while (reader.Read())
                {
                    // A null list passed by the caller fails here with a NullReferenceException,
                    // which is not a DbException and so reaches the caller unwrapped.
                    mcsIrAuditsDto.Add(rsToDto(reader));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditsDaoSql.getMcsIrAuditsDtobyAccNbrFlnbrFlExpmtnyrCashNbr()-Data[" + SerializationUtil.GiveStringOfParas(paramsValue) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrAuditsDaoSql.getMcsIrAuditsDtobyAccNbrFlnbrFlExpmtnyrCashNbr():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsIrAuditsDaoSql.getMcsIrAuditsDtobyAccNbrFlnbrFlExpmtnyrCashNbr()");
        }

        /// <summary>
        /// Overwrites the row whose ID equals the DTO's Id with all of the DTO's other fields; if
        /// no row has that ID, nothing changes and no error is raised, because the row count is not
        /// checked.
        /// </summary>
        public void updateMcsIrAuditsDto(McsIrAuditsDto mcsIrAuditsDto)
        {
            logger.debug("Entering McsIrAuditsDaoSql.updateMcsIrAuditsDto()");

            IDbConnection con = null;
            IDbCommand cmd = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_MCS_IR_AUDITS);
                // The count of 26 matches the 25 SET columns plus ID for the WHERE clause.
                IDbDataParameter[] updatedparms = _daoImpl.CreateIDbDataParameter(cmd, 26);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ADDRESSLINE1", mcsIrAuditsDto.Addressline1);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ADDRESSLINE2", mcsIrAuditsDto.Addressline2);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ASSESSMENTNUMBER", mcsIrAuditsDto.Assessmentnumber);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "AUDITCOMPLETEDATE", mcsIrAuditsDto.Auditcompletedate);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "AUDITPERIOD", mcsIrAuditsDto.Auditperiod);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "CASENUMBER", mcsIrAuditsDto.Casenumber);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "CITY", mcsIrAuditsDto.City);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "COUNTRY", mcsIrAuditsDto.Country);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "FLEETEXPIRYMONTH", mcsIrAuditsDto.Fleetexpirymonth);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "FLEETEXPIRYYEAR", mcsIrAuditsDto.Fleetexpiryyear);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "FLEETNUMBER", mcsIrAuditsDto.Fleetnumber);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "IRPACCOUNT", mcsIrAuditsDto.Irpaccount);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "LASTCHANGEDATE", mcsIrAuditsDto.Lastchangedate);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "LEGALNAME", mcsIrAuditsDto.Legalname);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "PAYMENTSTATUS", mcsIrAuditsDto.Paymentstatus);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "POSTALZIPCODE", mcsIrAuditsDto.Postalzipcode);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "PROCESS_DATE", mcsIrAuditsDto.ProcessDate);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "PROVINCESTATE", mcsIrAuditsDto.Provincestate);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "REGID", mcsIrAuditsDto.Regid);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "REGISTRATIONYEAR", mcsIrAuditsDto.Registrationyear);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "RIN", mcsIrAuditsDto.Rin);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "VEHAPPORTIONED", mcsIrAuditsDto.Vehapportioned);
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "LEGACY_IRP_NBR", mcsIrAuditsDto.LegacyIrpNbr);
                // ID is filled here, before SUPPORT_USERID and WORKSTATION_ID, which is not the
                // order in which the placeholders appear in the UPDATE text; each parameter
                // carries its placeholder's name.
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ID", mcsIrAuditsDto.Id);
				_daoImpl.PopulateIDbDataParameter(updatedparms[j++], "SUPPORT_USERID", mcsIrAuditsDto.SupportUserId);
				_daoImpl.PopulateIDbDataParameter(updatedparms[j++], "WORKSTATION_ID", mcsIrAuditsDto.WorkStationId);
				_daoImpl.AddRange(cmd, updatedparms);

                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditsDaoSql.updateMcsIrAuditsDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditsDto) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrAuditsDaoSql.updateMcsIrAuditsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsIrAuditsDaoSql.updateMcsIrAuditsDto()");
        }

        /// <summary>
        /// Deletes the row with the given ID; the affected row count is not checked, so deleting an
        /// ID that does not exist succeeds silently.
        /// </summary>
        public void deleteMcsIrAuditsDto(int id)
        {
            logger.debug("Entering McsIrAuditsDaoSql.deleteMcsIrAuditsDto()");

            Dictionary<String, object> paramsValue = new Dictionary<String, object>();
            paramsValue.Add("id", id);

            IDbConnection con = null;
            IDbCommand cmd = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_DELETE_MCS_IR_AUDITS);
                IDbDataParameter[] updatedparms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(updatedparms[j++], "ID", id);
                _daoImpl.AddRange(cmd, updatedparms);

                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditsDaoSql.deleteMcsIrAuditsDto()-Data[" + SerializationUtil.GiveStringOfParas(paramsValue) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrAuditsDaoSql.deleteMcsIrAuditsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsIrAuditsDaoSql.deleteMcsIrAuditsDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO, reading each column by name through the
        /// typed getters on _daoImpl; the caller must already have called Read and got true, and a
        /// null reader yields null.
        /// </summary>
        private McsIrAuditsDto rsToDto(IDataReader reader)
        {
            McsIrAuditsDto mcsIrAuditsDto = null;
            if (reader != null)
            {
                mcsIrAuditsDto = new McsIrAuditsDto();
                mcsIrAuditsDto.Addressline1 = _daoImpl.getStringValue(reader, "ADDRESSLINE1");
                mcsIrAuditsDto.Addressline2 = _daoImpl.getStringValue(reader, "ADDRESSLINE2");
                mcsIrAuditsDto.Assessmentnumber = _daoImpl.getIntValue(reader, "ASSESSMENTNUMBER");
                mcsIrAuditsDto.Auditcompletedate = _daoImpl.getDateTimeValue(reader, "AUDITCOMPLETEDATE");
                mcsIrAuditsDto.Auditperiod = _daoImpl.getStringValue(reader, "AUDITPERIOD");
                mcsIrAuditsDto.Casenumber = _daoImpl.getIntValue(reader, "CASENUMBER");
                mcsIrAuditsDto.City = _daoImpl.getStringValue(reader, "CITY");
                mcsIrAuditsDto.Country = _daoImpl.getStringValue(reader, "COUNTRY");
                // Fleet expiry month, expiry year, fleet number and payment status are read as
                // short values, while the other numeric columns are read as int; changing a
                // column's database type means changing its getter here.
                mcsIrAuditsDto.Fleetexpirymonth = _daoImpl.getShortValue(reader, "FLEETEXPIRYMONTH");
                mcsIrAuditsDto.Fleetexpiryyear = _daoImpl.getShortValue(reader, "FLEETEXPIRYYEAR");
                mcsIrAuditsDto.Fleetnumber = _daoImpl.getShortValue(reader, "FLEETNUMBER");
                mcsIrAuditsDto.Id = _daoImpl.getIntValue(reader, "ID");
                mcsIrAuditsDto.Irpaccount = _daoImpl.getIntValue(reader, "IRPACCOUNT");
                mcsIrAuditsDto.Lastchangedate = _daoImpl.getDateTimeValue(reader, "LASTCHANGEDATE");
                mcsIrAuditsDto.Legalname = _daoImpl.getStringValue(reader, "LEGALNAME");
                mcsIrAuditsDto.Paymentstatus = _daoImpl.getShortValue(reader, "PAYMENTSTATUS");
                mcsIrAuditsDto.Postalzipcode = _daoImpl.getStringValue(reader, "POSTALZIPCODE");
                mcsIrAuditsDto.ProcessDate = _daoImpl.getDateTimeValue(reader, "PROCESS_DATE");
                mcsIrAuditsDto.Provincestate = _daoImpl.getStringValue(reader, "PROVINCESTATE");
                mcsIrAuditsDto.Regid = _daoImpl.getIntValue(reader, "REGID");
                mcsIrAuditsDto.Registrationyear = _daoImpl.getIntValue(reader, "REGISTRATIONYEAR");
                mcsIrAuditsDto.Rin = _daoImpl.getStringValue(reader, "RIN");
                mcsIrAuditsDto.Vehapportioned = _daoImpl.getIntValue(reader, "VEHAPPORTIONED");
                mcsIrAuditsDto.LegacyIrpNbr = _daoImpl.getIntValue(reader, "LEGACY_IRP_NBR");
				mcsIrAuditsDto.SupportUserId = _daoImpl.getStringValue(reader, "SUPPORT_USERID");
				mcsIrAuditsDto.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
			}
            return mcsIrAuditsDto;
        }

        /// <summary>
        /// Loads the rows whose IDs are in the given list; an empty list returns an empty result
        /// without opening a connection, and a null list throws before any database work.
        /// </summary>
        public List<McsIrAuditsDto> getMcsIrAuditDtoListFromIds(List<int> auditIds)
        {
            logger.debug("Entering McsIrAuditsDaoSql.getMcsIrAuditDtoListFromIds()");

            List<McsIrAuditsDto> retVal = new List<McsIrAuditsDto>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            // The statement is built per call because its IN list depends on the IDs passed in.
            string sql = "";
            try
            {
                if (auditIds.Count > 0)
                {
                    // The IDs are written into the SQL text itself rather than bound as
                    // parameters, so each distinct list size and content produces a different
                    // statement.
                    sql = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_AUDITS WHERE ID IN (" + StringUtil.getCommaSeparatedStringFromArray(auditIds.ToArray()) + ")";
                    con = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(con, sql);

                    reader = cmd.ExecuteReader();

                    // A duplicated ID in the input still matches its row only once, and rows come
                    // back in no guaranteed order, so callers must not rely on the result lining
                    // up with the input list.
                    while (reader.Read())
                    {
                        retVal.Add(rsToDto(reader));
                    }
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditsDaoSql.getMcsIrAuditDtoListFromIds():" + e);
                throw new System.Exception("Exception in McsIrAuditsDaoSql.getMcsIrAuditDtoListFromIds():" + e.Message, e);
            }
            finally
            {
                // When the input list is empty, cmd, reader and con all stay null and nothing here
                // runs.
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (con != null)
                    con.Close();
            }

            logger.debug("Exiting McsIrAuditsDaoSql.getMcsIrAuditDtoListFromIds()");
            return retVal;
        }


    }
}
