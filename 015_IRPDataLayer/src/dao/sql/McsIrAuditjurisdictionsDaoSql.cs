/*
 * Reads and writes rows of the MCS_IR_AUDITJURISDICTIONS table in the SCHEMA_TRANS schema, mapping
 * each row to and from a McsIrAuditjurisdictionsDto. Each public method asks the IDao for a
 * connection, builds a command with named parameters, runs it, and then closes the command, any
 * reader and the connection in a finally block. An insert draws a new ID from a database sequence
 * when the DTO's Id is 0. Every DTO that a read returns is built by the private mapper rsToDto.
 * Database errors are logged as fatal along with the input data and then rethrown as a plain
 * Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IRPDataLayer.Standard.dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.dao.sql
{
    /// <summary>
    /// Gets its connection, command and parameter helpers from the IDao passed to the constructor,
    /// and gets its logger and initialised flag from BasicDao, so the constructor must run before
    /// any query method is called.
    /// </summary>
    public class McsIrAuditjurisdictionsDaoSql : BasicDao, McsIrAuditjurisdictionsDao
    {
        /// <summary>
        /// The insert names all 26 columns, including ID. The row's key therefore comes from the
        /// DTO, which insertMcsIrAuditjurisdictionsDto fills from the sequence when it is 0. The
        /// column list, the values list and the 26 parameters bound in the insert method must stay
        /// in step.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_AUDITJURISDICTIONS = @"Insert into " + SCHEMA_TRANS + @".MCS_IR_AUDITJURISDICTIONS
            (ADJUSTEDDISTANCE,
             ADJUSTEDPRORATEPCT,
             AUDITEDDISTANCE,
             AUDITEDFEES,
             AUDITEDPRORATEPCT,
             AUDITEDTAX,
             AUDITFEEID,
             AUDITID,
             ID,
             JURISDICTIONCODE,
             LASTCHANGEDATE,
             NETFEEDUE,
             NETTAXDUE,
             NETTOTALDUE,
             ORIGINALFEES,
             ORIGINALTAX,
             REFUNDDATE,
             REFUNDOFFICE,
             REFUNDOPERATOR,
             REFUNDSTATUS,
             REGID,
             REPORTEDDISTANCE,
             REPORTEDPRORATEPCT,
             RIN,
			 SUPPORT_USERID,
			 WORKSTATION_ID)
            values
            (@ADJUSTEDDISTANCE,
             @ADJUSTEDPRORATEPCT,
             @AUDITEDDISTANCE,
             @AUDITEDFEES,
             @AUDITEDPRORATEPCT,
             @AUDITEDTAX,
             @AUDITFEEID,
             @AUDITID,
             @ID,
             @JURISDICTIONCODE,
             @LASTCHANGEDATE,
             @NETFEEDUE,
             @NETTAXDUE,
             @NETTOTALDUE,
             @ORIGINALFEES,
             @ORIGINALTAX,
             @REFUNDDATE,
             @REFUNDOFFICE,
             @REFUNDOPERATOR,
             @REFUNDSTATUS,
             @REGID,
             @REPORTEDDISTANCE,
             @REPORTEDPRORATEPCT,
             @RIN,
			 @SUPPORT_USERID,
			 @WORKSTATION_ID)";
        /// <summary>
        /// Looks a row up by its ID. SELECT * is used because rsToDto reads every column by name,
        /// so the table must keep all the column names that rsToDto expects.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDITJURISDICTIONS = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDITJURISDICTIONS
            where ID = @ID";
        /// <summary>
        /// Sets every column except ID, which appears only in the WHERE clause, so an update never
        /// changes a row's key. If no row has that ID, zero rows change and no error is raised.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_AUDITJURISDICTIONS = @"Update " + SCHEMA_TRANS + @".MCS_IR_AUDITJURISDICTIONS
            set ADJUSTEDDISTANCE = @ADJUSTEDDISTANCE,
                ADJUSTEDPRORATEPCT = @ADJUSTEDPRORATEPCT,
                AUDITEDDISTANCE = @AUDITEDDISTANCE,
                AUDITEDFEES = @AUDITEDFEES,
                AUDITEDPRORATEPCT = @AUDITEDPRORATEPCT,
                AUDITEDTAX = @AUDITEDTAX,
                AUDITFEEID = @AUDITFEEID,
                AUDITID = @AUDITID,
                JURISDICTIONCODE = @JURISDICTIONCODE,
                LASTCHANGEDATE = @LASTCHANGEDATE,
                NETFEEDUE = @NETFEEDUE,
                NETTAXDUE = @NETTAXDUE,
                NETTOTALDUE = @NETTOTALDUE,
                ORIGINALFEES = @ORIGINALFEES,
                ORIGINALTAX = @ORIGINALTAX,
                REFUNDDATE = @REFUNDDATE,
                REFUNDOFFICE = @REFUNDOFFICE,
                REFUNDOPERATOR = @REFUNDOPERATOR,
                REFUNDSTATUS = @REFUNDSTATUS,
                REGID = @REGID,
                REPORTEDDISTANCE = @REPORTEDDISTANCE,
                REPORTEDPRORATEPCT = @REPORTEDPRORATEPCT,
                RIN = @RIN,
				SUPPORT_USERID=@SUPPORT_USERID,
				WORKSTATION_ID=@WORKSTATION_ID
            where ID = @ID
";
        /// <summary>
        /// Removes at most the row whose ID matches. A missing ID deletes nothing and is not
        /// reported.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_AUDITJURISDICTIONS = @"Delete from " + SCHEMA_TRANS + @".MCS_IR_AUDITJURISDICTIONS
            where ID = @ID";

        /// <summary>
        /// Uses SQL Server's NEXT VALUE FOR syntax. Every execution advances the sequence, so a
        /// value that is fetched but never inserted is not reused.
        /// </summary>
        private static string GET_MCS_IR_AUDITS_JURISDICTION_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_AUDITJURISDICTIONS__ID AS seq";

		/// <summary>
		/// Returns the audit's jurisdiction rows that belong to the audit fee row marked
		/// AUDITACTION = 'CLOSED' for the same audit. If that audit has no closed fee row, the
		/// subquery yields NULL, the equality test matches nothing, and the result is empty.
		/// </summary>
		private static string SQL_GET_MCS_IR_AUDITJURISDICTIONS_FOR_TRANSMITTAL = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDITJURISDICTIONS J
            where AUDITID = @AUDITID AND AUDITFEEID = (SELECT ID FROM " + SCHEMA_TRANS + @".MCS_IR_AUDITFEES WHERE AUDITID=J.AUDITID AND AUDITACTION ='CLOSED')";

        /// <summary>
        /// Both tables are prefixed with SCHEMA_TRANS, like the other statements.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDITFEES_AND_AUDIT = @"SELECT *FROM " + SCHEMA_TRANS + @".MCS_IR_AUDITS A, " + SCHEMA_TRANS + @".MCS_IR_AUDITJURISDICTIONS B
                                where A.ID=B.AUDITID AND A.IRPACCOUNT=@IRPACCOUNT AND A.FLEETNUMBER=@FLEETNUMBER
                                AND A.FLEETEXPIRYMONTH=@FLEETEXPIRYMONTH AND A.FLEETEXPIRYYEAR=@FLEETEXPIRYYEAR 
                                AND A.CASENUMBER=@CASENUMBER AND JURISDICTIONCODE=@JURISDICTIONCODE";

        /// <summary>
        /// Selects every jurisdiction row linked to one audit fee row, with no filter on the audit
        /// itself.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDITJURISDICTIONS_FOR_RMS = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDITJURISDICTIONS
            where AUDITFEEID = @AUDITFEEID";
        /// <summary>
        /// Sets the inherited DAO, logger and initialised flag. No connection is opened here; each
        /// method opens its own.
        /// </summary>
        public McsIrAuditjurisdictionsDaoSql(IDao daoImpl)
        {

            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrAuditjurisdictionsDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Saves one DTO as a new row. When Id is 0 it assigns a sequence value to the DTO's Id
        /// before the insert, so the caller's object carries the new key afterwards.
        /// </summary>
        public void insertMcsIrAuditjurisdictionsDto(McsIrAuditjurisdictionsDto mcsIrAuditjurisdictionsDto)
        {

            logger.debug("Entering McsIrAuditjurisdictionsDaoSql.insertMcsIrAuditjurisdictionsDto()");


            IDbConnection aConnection = null;
            IDbCommand command = null;


            try
            {
                // An Id of 0 means no key has been assigned. Any non-zero Id is inserted as given,
                // so a duplicate key fails in the database and surfaces through the DbException
                // path.
                if (mcsIrAuditjurisdictionsDto.Id == 0)
                {
                    // This call runs on its own connection, which is closed before the insert
                    // connection below is opened. If it fails, it throws before any insert is
                    // tried, and the DTO keeps Id 0.
                    mcsIrAuditjurisdictionsDto.Id = getMcsIrAuditjurisdictionsDto();
                }
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_INSERT_MCS_IR_AUDITJURISDICTIONS);
                // The array size must equal the number of PopulateIDbDataParameter calls below,
                // because i indexes slots 0 to 25. A call past the end throws
                // IndexOutOfRangeException, which is not a DbException and so leaves the method
                // unwrapped.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 26);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADJUSTEDDISTANCE", mcsIrAuditjurisdictionsDto.Adjusteddistance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADJUSTEDPRORATEPCT", mcsIrAuditjurisdictionsDto.Adjustedproratepct);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITEDDISTANCE", mcsIrAuditjurisdictionsDto.Auditeddistance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITEDFEES", mcsIrAuditjurisdictionsDto.Auditedfees);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITEDPRORATEPCT", mcsIrAuditjurisdictionsDto.Auditedproratepct);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITEDTAX", mcsIrAuditjurisdictionsDto.Auditedtax);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITFEEID", mcsIrAuditjurisdictionsDto.Auditfeeid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITID", mcsIrAuditjurisdictionsDto.Auditid);
                // ID is bound from the DTO after the possible sequence assignment above, so it
                // carries either the caller's key or the new one.
                _daoImpl.PopulateIDbDataParameter(param[i++], "ID", mcsIrAuditjurisdictionsDto.Id);
                _daoImpl.PopulateIDbDataParameter(param[i++], "JURISDICTIONCODE", mcsIrAuditjurisdictionsDto.Jurisdictioncode);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LASTCHANGEDATE", mcsIrAuditjurisdictionsDto.Lastchangedate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "NETFEEDUE", mcsIrAuditjurisdictionsDto.Netfeedue);
                _daoImpl.PopulateIDbDataParameter(param[i++], "NETTAXDUE", mcsIrAuditjurisdictionsDto.Nettaxdue);
                _daoImpl.PopulateIDbDataParameter(param[i++], "NETTOTALDUE", mcsIrAuditjurisdictionsDto.Nettotaldue);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ORIGINALFEES", mcsIrAuditjurisdictionsDto.Originalfees);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ORIGINALTAX", mcsIrAuditjurisdictionsDto.Originaltax);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REFUNDDATE", mcsIrAuditjurisdictionsDto.Refunddate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REFUNDOFFICE", mcsIrAuditjurisdictionsDto.Refundoffice);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REFUNDOPERATOR", mcsIrAuditjurisdictionsDto.Refundoperator);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REFUNDSTATUS", mcsIrAuditjurisdictionsDto.Refundstatus);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REGID", mcsIrAuditjurisdictionsDto.Regid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REPORTEDDISTANCE", mcsIrAuditjurisdictionsDto.Reporteddistance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REPORTEDPRORATEPCT", mcsIrAuditjurisdictionsDto.Reportedproratepct);
                _daoImpl.PopulateIDbDataParameter(param[i++], "RIN", mcsIrAuditjurisdictionsDto.Rin);
				_daoImpl.PopulateIDbDataParameter(param[i++], "SUPPORT_USERID", mcsIrAuditjurisdictionsDto.SupportUserId);
				_daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mcsIrAuditjurisdictionsDto.WorkStationId);
				// Parameters are attached only after all of them are filled, so the command is
				// never run with a partly set parameter list.
				_daoImpl.AddRange(command, param);
                // The affected-row count is ignored. Success is known only by the absence of an
                // exception.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is caught here. The log line includes the DTO's values as
                // rendered by SerializationUtil.InvokeMethods, to show what failed to insert.
                logger.fatal("Exception in McsIrAuditjurisdictionsDaoSql.insertMcsIrAuditjurisdictionsDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditjurisdictionsDto) + "]:" + e.Message);
                // The original DbException is kept as the inner exception, so callers can still
                // inspect the provider error.
                throw new Exception("Exception in McsIrAuditjurisdictionsDaoSql.insertMcsIrAuditjurisdictionsDto():" + e.Message, e);
            }
            finally
            {
                // The command and connection are released on both the success and the failure
                // paths. The null checks cover a failure before either was created.
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsIrAuditjurisdictionsDaoSql.insertMcsIrAuditjurisdictionsDto()");

        }
        /// <summary>
        /// Returns the next value of the jurisdiction ID sequence. It returns 0 if the query yields
        /// no row, and 0 is the same value insertMcsIrAuditjurisdictionsDto treats as no key
        /// assigned.
        /// </summary>
        public int getMcsIrAuditjurisdictionsDto()
        {

            logger.debug("Entering McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()");


            // This stays 0 unless a row is read, which is the value returned when the sequence
            // query yields no row.
            int id = 0;
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;


            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, GET_MCS_IR_AUDITS_JURISDICTION_ID_SEQ);
                reader = command.ExecuteReader();
                // NEXT VALUE FOR yields a single row, so one Read is enough.
                if (reader.Read())
                {
                    // The value is read through the alias seq set in the query. Convert.ToInt32
                    // throws OverflowException once the sequence passes Int32.MaxValue
                    // (2147483647), and the general catch below wraps that exception.
                    id = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException e)
            {
                logger.fatal("DbException in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto():" + e);
                throw new Exception("DbException in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto():" + e.Message, e);
            }
            catch (Exception e)
            {
                // Unlike the other methods, this one also wraps errors that are not database
                // errors, such as a conversion overflow, in the same Exception form.
                logger.fatal("Exception in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto():" + e);
                throw new Exception("Exception in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto():" + e.Message, e);
            }
            finally
            {
                // The reader is closed after the command is disposed, and the connection is closed
                // last.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()");
            return id;
        }
        /// <summary>
        /// Fetches one row by primary key. It returns null when no row has that ID, so callers must
        /// check for null before using the result.
        /// </summary>
        public McsIrAuditjurisdictionsDto getMcsIrAuditjurisdictionsDto(Int32 id)
        {

            logger.debug("Entering McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()");

            // This dictionary is used only to render the input in the fatal log line; it is never
            // sent to the database.
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("id", id);

            McsIrAuditjurisdictionsDto aMcsIrAuditjurisdictionsDto = null;
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;


            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_MCS_IR_AUDITJURISDICTIONS);

                // One slot holds the single ID parameter used by the WHERE clause.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ID", id);
                _daoImpl.AddRange(command, param);

                reader = command.ExecuteReader();
                // Only the first row is read, and ID is expected to be unique.
                if (reader.Read())
                {
                    // rsToDto reads the row the reader is positioned on, so it must be called only
                    // after Read has returned true.
                    aMcsIrAuditjurisdictionsDto = rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                // The log records the requested ID rather than a DTO, since no row has been loaded
                // at this point.
                logger.fatal("Exception in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()");
            return aMcsIrAuditjurisdictionsDto;
        }
        /// <summary>
        /// Overwrites every non-key column of the row whose ID equals the DTO's Id with the DTO's
        /// values. Fields left at their defaults in the DTO are written as those defaults, so
        /// callers should load the row first and change only what they need.
        /// </summary>
        public void updateMcsIrAuditjurisdictionsDto(McsIrAuditjurisdictionsDto mcsIrAuditjurisdictionsDto)
        {

            logger.debug("Entering McsIrAuditjurisdictionsDaoSql.updateMcsIrAuditjurisdictionsDto()");


            IDbConnection aConnection = null;
            IDbCommand command = null;


            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_UPDATE_MCS_IR_AUDITJURISDICTIONS);
                // This is the same 26-slot count as the insert. Here ID fills a slot near the end,
                // and it is used only by the WHERE clause.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 26);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADJUSTEDDISTANCE", mcsIrAuditjurisdictionsDto.Adjusteddistance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADJUSTEDPRORATEPCT", mcsIrAuditjurisdictionsDto.Adjustedproratepct);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITEDDISTANCE", mcsIrAuditjurisdictionsDto.Auditeddistance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITEDFEES", mcsIrAuditjurisdictionsDto.Auditedfees);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITEDPRORATEPCT", mcsIrAuditjurisdictionsDto.Auditedproratepct);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITEDTAX", mcsIrAuditjurisdictionsDto.Auditedtax);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITFEEID", mcsIrAuditjurisdictionsDto.Auditfeeid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITID", mcsIrAuditjurisdictionsDto.Auditid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "JURISDICTIONCODE", mcsIrAuditjurisdictionsDto.Jurisdictioncode);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LASTCHANGEDATE", mcsIrAuditjurisdictionsDto.Lastchangedate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "NETFEEDUE", mcsIrAuditjurisdictionsDto.Netfeedue);
                _daoImpl.PopulateIDbDataParameter(param[i++], "NETTAXDUE", mcsIrAuditjurisdictionsDto.Nettaxdue);
                _daoImpl.PopulateIDbDataParameter(param[i++], "NETTOTALDUE", mcsIrAuditjurisdictionsDto.Nettotaldue);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ORIGINALFEES", mcsIrAuditjurisdictionsDto.Originalfees);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ORIGINALTAX", mcsIrAuditjurisdictionsDto.Originaltax);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REFUNDDATE", mcsIrAuditjurisdictionsDto.Refunddate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REFUNDOFFICE", mcsIrAuditjurisdictionsDto.Refundoffice);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REFUNDOPERATOR", mcsIrAuditjurisdictionsDto.Refundoperator);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REFUNDSTATUS", mcsIrAuditjurisdictionsDto.Refundstatus);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REGID", mcsIrAuditjurisdictionsDto.Regid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REPORTEDDISTANCE", mcsIrAuditjurisdictionsDto.Reporteddistance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REPORTEDPRORATEPCT", mcsIrAuditjurisdictionsDto.Reportedproratepct);
                _daoImpl.PopulateIDbDataParameter(param[i++], "RIN", mcsIrAuditjurisdictionsDto.Rin);
                // Binding Id here chooses which row is updated. An Id of 0 or an unknown Id
                // updates nothing, with no error.
                _daoImpl.PopulateIDbDataParameter(param[i++], "ID", mcsIrAuditjurisdictionsDto.Id);
				_daoImpl.PopulateIDbDataParameter(param[i++], "SUPPORT_USERID", mcsIrAuditjurisdictionsDto.SupportUserId);
				_daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mcsIrAuditjurisdictionsDto.WorkStationId);
				_daoImpl.AddRange(command, param);
                // The number of affected rows is discarded, so a missing row cannot be told apart
                // from a successful update.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditjurisdictionsDaoSql.updateMcsIrAuditjurisdictionsDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditjurisdictionsDto) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditjurisdictionsDaoSql.updateMcsIrAuditjurisdictionsDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsIrAuditjurisdictionsDaoSql.updateMcsIrAuditjurisdictionsDto()");

        }
        /// <summary>
        /// Deletes by primary key. It succeeds silently whether or not a row with that ID existed.
        /// </summary>
        public void deleteMcsIrAuditjurisdictionsDto(Int32 id)
        {

            logger.debug("Entering McsIrAuditjurisdictionsDaoSql.deleteMcsIrAuditjurisdictionsDto()");

            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("id", id);

            IDbConnection aConnection = null;
            IDbCommand command = null;


            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_DELETE_MCS_IR_AUDITJURISDICTIONS);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ID", id);
                _daoImpl.AddRange(command, param);

                // The affected-row count is ignored, as in the update.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditjurisdictionsDaoSql.deleteMcsIrAuditjurisdictionsDto()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditjurisdictionsDaoSql.deleteMcsIrAuditjurisdictionsDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsIrAuditjurisdictionsDaoSql.deleteMcsIrAuditjurisdictionsDto()");

        }

        /// <summary>
        /// Copies the reader's current row into a new DTO, reading each column by name through the
        /// IDao typed getters. It returns null only when the reader itself is null. It does not
        /// advance the reader, so the caller controls Read.
        /// </summary>
        private McsIrAuditjurisdictionsDto rsToDto(IDataReader reader)
        {

            McsIrAuditjurisdictionsDto aMcsIrAuditjurisdictionsDto = null;

            // A null reader gives a null DTO instead of an exception. Every caller in this class
            // passes a reader that has just read a row.
            if (reader != null)
            {
                aMcsIrAuditjurisdictionsDto = new McsIrAuditjurisdictionsDto();

                // Distances and the ID columns are read as integers, and fees, taxes, amounts due
                // and percentages are read as decimals. Each DTO field's type must match the
                // getter used for it.
                aMcsIrAuditjurisdictionsDto.Adjusteddistance = _daoImpl.getIntValue(reader, "ADJUSTEDDISTANCE");
                aMcsIrAuditjurisdictionsDto.Adjustedproratepct = _daoImpl.getDecimalValue(reader, "ADJUSTEDPRORATEPCT");
                aMcsIrAuditjurisdictionsDto.Auditeddistance = _daoImpl.getIntValue(reader, "AUDITEDDISTANCE");
                aMcsIrAuditjurisdictionsDto.Auditedfees = _daoImpl.getDecimalValue(reader, "AUDITEDFEES");
                aMcsIrAuditjurisdictionsDto.Auditedproratepct = _daoImpl.getDecimalValue(reader, "AUDITEDPRORATEPCT");
                aMcsIrAuditjurisdictionsDto.Auditedtax = _daoImpl.getDecimalValue(reader, "AUDITEDTAX");
                aMcsIrAuditjurisdictionsDto.Auditfeeid = _daoImpl.getIntValue(reader, "AUDITFEEID");
                aMcsIrAuditjurisdictionsDto.Auditid = _daoImpl.getIntValue(reader, "AUDITID");
                aMcsIrAuditjurisdictionsDto.Id = _daoImpl.getIntValue(reader, "ID");
                aMcsIrAuditjurisdictionsDto.Jurisdictioncode = _daoImpl.getStringValue(reader, "JURISDICTIONCODE");
                // LASTCHANGEDATE and REFUNDDATE are read through the same date getter, and how
                // that getter handles database NULLs is up to the IDao.
                aMcsIrAuditjurisdictionsDto.Lastchangedate = _daoImpl.getDateTimeValue(reader, "LASTCHANGEDATE");
                aMcsIrAuditjurisdictionsDto.Netfeedue = _daoImpl.getDecimalValue(reader, "NETFEEDUE");
                aMcsIrAuditjurisdictionsDto.Nettaxdue = _daoImpl.getDecimalValue(reader, "NETTAXDUE");
                aMcsIrAuditjurisdictionsDto.Nettotaldue = _daoImpl.getDecimalValue(reader, "NETTOTALDUE");
                aMcsIrAuditjurisdictionsDto.Originalfees = _daoImpl.getDecimalValue(reader, "ORIGINALFEES");
                aMcsIrAuditjurisdictionsDto.Originaltax = _daoImpl.getDecimalValue(reader, "ORIGINALTAX");
                aMcsIrAuditjurisdictionsDto.Refunddate = _daoImpl.getDateTimeValue(reader, "REFUNDDATE");
                aMcsIrAuditjurisdictionsDto.Refundoffice = _daoImpl.getStringValue(reader, "REFUNDOFFICE");
                aMcsIrAuditjurisdictionsDto.Refundoperator = _daoImpl.getStringValue(reader, "REFUNDOPERATOR");
                aMcsIrAuditjurisdictionsDto.Refundstatus = _daoImpl.getStringValue(reader, "REFUNDSTATUS");
                aMcsIrAuditjurisdictionsDto.Regid = _daoImpl.getIntValue(reader, "REGID");
                aMcsIrAuditjurisdictionsDto.Reporteddistance = _daoImpl.getIntValue(reader, "REPORTEDDISTANCE");
                aMcsIrAuditjurisdictionsDto.Reportedproratepct = _daoImpl.getDecimalValue(reader, "REPORTEDPRORATEPCT");
                aMcsIrAuditjurisdictionsDto.Rin = _daoImpl.getStringValue(reader, "RIN");
				aMcsIrAuditjurisdictionsDto.SupportUserId = _daoImpl.getStringValue(reader, "SUPPORT_USERID");
				aMcsIrAuditjurisdictionsDto.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
			}
            return aMcsIrAuditjurisdictionsDto;
        }

		/// <summary>
		/// Returns the jurisdiction rows of an audit that are tied to that audit's CLOSED fee row.
		/// It returns an empty list, never null, when nothing matches or when the audit has no
		/// closed fee row.
		/// </summary>
		public List<McsIrAuditjurisdictionsDto> getMcsIrAuditjurisdictionsDtobyAuditId(int auditId)
		{

			logger.debug("Entering McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()");

			Dictionary<String, object> paraMap = new Dictionary<String, object>();
			paraMap.Add("id", auditId);

			List<McsIrAuditjurisdictionsDto> aList = new List<McsIrAuditjurisdictionsDto>();
			IDbConnection aConnection = null;
			IDbCommand command = null;
			IDataReader reader = null;


			try
			{
				aConnection = _daoImpl.getDatabaseConnection();
				// The transmittal query binds only AUDITID. The fee link is resolved inside the
				// SQL subquery instead of being passed in.
				command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_MCS_IR_AUDITJURISDICTIONS_FOR_TRANSMITTAL);

				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(param[i++], "AUDITID", auditId);
				_daoImpl.AddRange(command, param);

				reader = command.ExecuteReader();
				// Each row is mapped in turn while the reader is positioned on it, so the list
				// keeps the order in which the database returns the rows.
				while (reader.Read())
				{
					aList.Add(rsToDto(reader));
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
				throw new Exception("Exception in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto():" + e.Message, e);
			}
			finally
			{
				if (command != null)
					command.Dispose();
				if (reader != null)
					reader.Close();
				if (aConnection != null)
					aConnection.Close();
			}
			logger.debug("Exiting McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()");
			return aList;
		}
        /// <summary>
        /// Checks whether an audit with the given account, fleet, fleet expiry, case number and
        /// jurisdiction code has at least one jurisdiction row. It returns 1 if a row matches and 0
        /// if none does, and it never returns a larger count. For example, three matching rows
        /// still give 1.
        /// </summary>
        public int getMcsIrAuditfeesDtoAndAuditRecord(Int32 accountNbr, Int32 fleetNbr, Int32 fleetExpyr, Int32 fleetExpMnth, Int32 caseNbr, String jur)
        {

            logger.debug("Entering McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoAndAuditRecord()");

            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("id", accountNbr);

            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            // This stays 0 unless the first Read succeeds, which makes the return value a
            // yes-or-no flag.
            int count = 0;

            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                // The query joins audits to their jurisdiction rows on A.ID = B.AUDITID, so an
                // audit with no jurisdiction rows matches nothing and gives 0.
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_MCS_IR_AUDITFEES_AND_AUDIT);

                // Six slots hold the six filter values used in the WHERE clause.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "IRPACCOUNT", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FLEETNUMBER", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FLEETEXPIRYYEAR", fleetExpyr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FLEETEXPIRYMONTH", fleetExpMnth);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CASENUMBER", caseNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "JURISDICTIONCODE",jur);
                _daoImpl.AddRange(command, param);

                reader = command.ExecuteReader();
                // Only the first row is checked; the reader is not read further.
                if (reader.Read())
                {
                    // count is only ever 0 or 1 here.
                    count = count + 1;
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoAndAuditRecord()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoAndAuditRecord():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoAndAuditRecord()");
            // Callers should treat any non-zero result as meaning a matching record exists.
            return count;
        }


        /// <summary>
        /// Returns every jurisdiction row linked to one audit fee ID. The list is empty, never
        /// null, when the fee has no jurisdiction rows.
        /// </summary>
        public List<McsIrAuditjurisdictionsDto> getMcsIrAuditjurisdictionsDtobyAuditFeeId(int auditFeeId)
        {

            logger.debug("Entering McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()");

            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("id", auditFeeId);

            List<McsIrAuditjurisdictionsDto> aList = new List<McsIrAuditjurisdictionsDto>();
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;


            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                // Unlike the transmittal lookup, this query filters on the fee ID alone and does
                // not check the fee's AUDITACTION.
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_MCS_IR_AUDITJURISDICTIONS_FOR_RMS);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITFEEID", auditFeeId);
                _daoImpl.AddRange(command, param);

                reader = command.ExecuteReader();
                // Each row is converted by rsToDto as soon as the reader reaches it, which builds
                // one new DTO per row.
                while (reader.Read())
                {
                    aList.Add(rsToDto(reader));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsIrAuditjurisdictionsDaoSql.getMcsIrAuditjurisdictionsDto()");
            // The list is returned after the reader and connection are closed. It holds DTOs that
            // have been fully copied, so it keeps no link to the database.
            return aList;
        }
    }
}
