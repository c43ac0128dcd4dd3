/*
 * Reads and writes rows of MCS_IR_AUDITFEES through the injected IDao, which supplies connections,
 * commands, parameters and typed column reads. Each public method builds a command from one of the
 * static SQL strings and binds its values by name. It runs the command and turns each result row
 * into a McsIrAuditfeesDto through rsToDto. Because of this, a column change has to be made in the
 * SQL text, in the bindings and in rsToDto together. Inserting a DTO whose Id is 0 first draws a
 * key from a database sequence in getNextId. Only DbException is caught: it is logged with the
 * call's input and rethrown as a plain Exception that keeps it as InnerException, while finally
 * blocks release the command, reader and connection on both paths.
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

namespace IRPDataLayer.Standard.dao.sql
{
    /// <summary>
    /// Data access for MCS_IR_AUDITFEES, one row per fee action (CLOSED, RCLOSED, REOPEND) of an
    /// audit in MCS_IR_AUDITS. Written in the style of McsIrAuditjurisdictionsDaoSql, whose rows
    /// point at these by AUDITFEEID. Each call opens and closes its own connection.
    /// </summary>
    public class McsIrAuditfeesDaoSql : BasicDao, McsIrAuditfeesDao
    {
        /// <summary>
        /// Names 35 columns with 35 placeholders, matching the 35 parameters created in
        /// insertMcsIrAuditfeesDto. A new column needs a placeholder here, a binding there, a SET
        /// entry in the update and a read in rsToDto. The schema prefix is joined in once, when the
        /// static strings are first initialized.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_AUDITFEES = @"Insert into " + SCHEMA_TRANS + @".MCS_IR_AUDITFEES
            (ARRIVALDATE,
             AUDITACTION,
             AUDITID,
             BACKEDOUTIND,
             CDNFEE,
             CDNINTEREST,
             CDNNCC,
             CDNPENALTY,
             CDNREFUND,
             CDNREFUNDDATE,
             CDNREFUNDOFFICE,
             CDNREFUNDOPERATOR,
             CDNREFUNDSTATUS,
             CDNSMALLBALANCE,
             CDNTAX,
             DUPLICATEREFUNDIND,
             ID,
             LASTCHANGEDATE,
             MOFUPLOADDATE,
             REGID,
             RELATEDFEEID,
             RELEASEDATE,
             REOPENREASON,
             RIN,
             USFEE,
             USINTEREST,
             USREFUND,
             USREFUNDDATE,
             USREFUNDOFFICE,
             USREFUNDOPERATOR,
             USREFUNDSTATUS,
             USSMALLBALANCE,
             USTAX,
             SUPPORT_USERID,
             WORKSTATION_ID)
            values
            (@ARRIVALDATE,
             @AUDITACTION,
             @AUDITID,
             @BACKEDOUTIND,
             @CDNFEE,
             @CDNINTEREST,
             @CDNNCC,
             @CDNPENALTY,
             @CDNREFUND,
             @CDNREFUNDDATE,
             @CDNREFUNDOFFICE,
             @CDNREFUNDOPERATOR,
             @CDNREFUNDSTATUS,
             @CDNSMALLBALANCE,
             @CDNTAX,
             @DUPLICATEREFUNDIND,
             @ID,
             @LASTCHANGEDATE,
             @MOFUPLOADDATE,
             @REGID,
             @RELATEDFEEID,
             @RELEASEDATE,
             @REOPENREASON,
             @RIN,
             @USFEE,
             @USINTEREST,
             @USREFUND,
             @USREFUNDDATE,
             @USREFUNDOFFICE,
             @USREFUNDOPERATOR,
             @USREFUNDSTATUS,
             @USSMALLBALANCE,
             @USTAX,
             @SUPPORT_USERID,
             @WORKSTATION_ID)";

        /// <summary>
        /// Returns every column. rsToDto reads columns by name, so the order of the table's columns
        /// does not matter to the mapping.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDITFEES = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDITFEES
            where ID = @ID";

        /// <summary>
        /// ID is left out of the SET list and used only in the WHERE clause, so the 34 SET columns
        /// plus ID give the same 35 parameters the insert binds. A row's key never changes through
        /// an update.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_AUDITFEES = @"Update " + SCHEMA_TRANS + @".MCS_IR_AUDITFEES
            set ARRIVALDATE = @ARRIVALDATE,
                AUDITACTION = @AUDITACTION,
                AUDITID = @AUDITID,
                BACKEDOUTIND = @BACKEDOUTIND,
                CDNFEE = @CDNFEE,
                CDNINTEREST = @CDNINTEREST,
                CDNNCC = @CDNNCC,
                CDNPENALTY = @CDNPENALTY,
                CDNREFUND = @CDNREFUND,
                CDNREFUNDDATE = @CDNREFUNDDATE,
                CDNREFUNDOFFICE = @CDNREFUNDOFFICE,
                CDNREFUNDOPERATOR = @CDNREFUNDOPERATOR,
                CDNREFUNDSTATUS = @CDNREFUNDSTATUS,
                CDNSMALLBALANCE = @CDNSMALLBALANCE,
                CDNTAX = @CDNTAX,
                DUPLICATEREFUNDIND = @DUPLICATEREFUNDIND,
                LASTCHANGEDATE = @LASTCHANGEDATE,
                MOFUPLOADDATE = @MOFUPLOADDATE,
                REGID = @REGID,
                RELATEDFEEID = @RELATEDFEEID,
                RELEASEDATE = @RELEASEDATE,
                REOPENREASON = @REOPENREASON,
                RIN = @RIN,
                USFEE = @USFEE,
                USINTEREST = @USINTEREST,
                USREFUND = @USREFUND,
                USREFUNDDATE = @USREFUNDDATE,
                USREFUNDOFFICE = @USREFUNDOFFICE,
                USREFUNDOPERATOR = @USREFUNDOPERATOR,
                USREFUNDSTATUS = @USREFUNDSTATUS,
                USSMALLBALANCE = @USSMALLBALANCE,
                USTAX = @USTAX,
                SUPPORT_USERID = @SUPPORT_USERID,
                WORKSTATION_ID = @WORKSTATION_ID
            where ID = @ID";

        private static string SQL_DELETE_MCS_IR_AUDITFEES = @"Delete from " + SCHEMA_TRANS + @".MCS_IR_AUDITFEES
            where ID = @ID";

        /// <summary>
        /// The sequence value comes back in a column aliased seq, which is the name getNextId
        /// reads.
        /// </summary>
        private static string GET_MCS_IR_AUDITFEES_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_AUDITFEES__ID AS seq";

        /// <summary>
        /// Fee rows of the audit case (account, fleet, expiry, case number), newest first. The
        /// action filter is appended as an IN list of bound parameters.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDITFEES_FOR_CASE = @"Select F.* from " + SCHEMA_TRANS + @".MCS_IR_AUDITFEES F
            INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_AUDITS A ON A.ID = F.AUDITID
            where A.IRPACCOUNT = @IRPACCOUNT AND A.FLEETNUMBER = @FLEETNUMBER AND A.FLEETEXPIRYYEAR = @FLEETEXPIRYYEAR
            AND A.FLEETEXPIRYMONTH = @FLEETEXPIRYMONTH AND A.CASENUMBER = @CASENUMBER";

        /// <summary>
        /// Uses the same five-part case filter as the fee query but reads MCS_IR_AUDITS alone, with
        /// no join. An audit that has no fee rows is still counted. The parameter names match the
        /// fee query, so one set of bindings serves both.
        /// </summary>
        private static string SQL_COUNT_MCS_IR_AUDITS_FOR_CASE = @"Select COUNT(*) AS CNT from " + SCHEMA_TRANS + @".MCS_IR_AUDITS A
            where A.IRPACCOUNT = @IRPACCOUNT AND A.FLEETNUMBER = @FLEETNUMBER AND A.FLEETEXPIRYYEAR = @FLEETEXPIRYYEAR
            AND A.FLEETEXPIRYMONTH = @FLEETEXPIRYMONTH AND A.CASENUMBER = @CASENUMBER";

        /// <summary>
        /// Rows come back in ascending ID, so for keys drawn from the sequence the earliest fee row
        /// of the audit is first.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDITFEES_BY_AUDITID = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDITFEES
            where AUDITID = @AUDITID ORDER BY ID";

        /// <summary>
        /// CLOSED fee rows released in the half-open date range; the transmittal reports the
        /// jurisdictions of these (McsIrAuditjurisdictionsDaoSql joins on the CLOSED row too).
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDITFEES_FOR_TRANSMITTAL = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDITFEES
            where AUDITACTION = 'CLOSED' AND RELEASEDATE >= @STARTDATE AND RELEASEDATE < @ENDDATE ORDER BY AUDITID, ID";

        /// <summary>
        /// Every fee row released in the half-open date range, whatever its action.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDITFEES_FOR_RMS = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_AUDITFEES
            where RELEASEDATE >= @STARTDATE AND RELEASEDATE < @ENDDATE ORDER BY AUDITID, ID";

        /// <summary>
        /// Stores the IDao that every method uses for connections, commands, parameters and column
        /// reads. No connection is opened here.
        /// </summary>
        public McsIrAuditfeesDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrAuditfeesDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// An Id of 0 marks a new row: the key is drawn from the sequence and written back onto
        /// the DTO.
        /// </summary>
        public void insertMcsIrAuditfeesDto(McsIrAuditfeesDto mcsIrAuditfeesDto)
        {
            logger.debug("Entering McsIrAuditfeesDaoSql.insertMcsIrAuditfeesDto()");
            IDbConnection aConnection = null;
            IDbCommand command = null;
            try
            {
                // A nonzero Id is used as given, and getNextId is skipped. The key is drawn on a
                // separate connection before the insert's own connection opens, so an insert of a
                // new row opens two connections in turn. The drawn Id stays on the DTO even when
                // the insert then fails, so a retry with the same DTO reuses that key instead of
                // drawing another.
                if (mcsIrAuditfeesDto.Id == 0)
                {
                    mcsIrAuditfeesDto.Id = getNextId();
                }
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_INSERT_MCS_IR_AUDITFEES);
                // The 35 must equal the number of PopulateIDbDataParameter calls below. i walks
                // the array in order, so adding a binding without raising the count overruns the
                // array.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 35);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ARRIVALDATE", mcsIrAuditfeesDto.Arrivaldate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITACTION", mcsIrAuditfeesDto.Auditaction);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITID", mcsIrAuditfeesDto.Auditid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "BACKEDOUTIND", mcsIrAuditfeesDto.Backedoutind);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNFEE", mcsIrAuditfeesDto.Cdnfee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNINTEREST", mcsIrAuditfeesDto.Cdninterest);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNNCC", mcsIrAuditfeesDto.Cdnncc);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNPENALTY", mcsIrAuditfeesDto.Cdnpenalty);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUND", mcsIrAuditfeesDto.Cdnrefund);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUNDDATE", mcsIrAuditfeesDto.Cdnrefunddate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUNDOFFICE", mcsIrAuditfeesDto.Cdnrefundoffice);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUNDOPERATOR", mcsIrAuditfeesDto.Cdnrefundoperator);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUNDSTATUS", mcsIrAuditfeesDto.Cdnrefundstatus);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNSMALLBALANCE", mcsIrAuditfeesDto.Cdnsmallbalance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNTAX", mcsIrAuditfeesDto.Cdntax);
                _daoImpl.PopulateIDbDataParameter(param[i++], "DUPLICATEREFUNDIND", mcsIrAuditfeesDto.Duplicaterefundind);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ID", mcsIrAuditfeesDto.Id);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LASTCHANGEDATE", mcsIrAuditfeesDto.Lastchangedate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "MOFUPLOADDATE", mcsIrAuditfeesDto.Mofuploaddate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REGID", mcsIrAuditfeesDto.Regid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "RELATEDFEEID", mcsIrAuditfeesDto.Relatedfeeid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "RELEASEDATE", mcsIrAuditfeesDto.Releasedate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REOPENREASON", mcsIrAuditfeesDto.Reopenreason);
                _daoImpl.PopulateIDbDataParameter(param[i++], "RIN", mcsIrAuditfeesDto.Rin);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USFEE", mcsIrAuditfeesDto.Usfee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USINTEREST", mcsIrAuditfeesDto.Usinterest);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUND", mcsIrAuditfeesDto.Usrefund);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUNDDATE", mcsIrAuditfeesDto.Usrefunddate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUNDOFFICE", mcsIrAuditfeesDto.Usrefundoffice);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUNDOPERATOR", mcsIrAuditfeesDto.Usrefundoperator);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUNDSTATUS", mcsIrAuditfeesDto.Usrefundstatus);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USSMALLBALANCE", mcsIrAuditfeesDto.Ussmallbalance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USTAX", mcsIrAuditfeesDto.Ustax);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUPPORT_USERID", mcsIrAuditfeesDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mcsIrAuditfeesDto.WorkStationId);
                _daoImpl.AddRange(command, param);
                // The affected-row count is not read. A successful call only means the statement
                // ran without a DbException.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Exceptions other than DbException pass out unwrapped and unlogged here. That
                // includes any non-database exception thrown by getNextId, which runs inside this
                // try.
                logger.fatal("Exception in McsIrAuditfeesDaoSql.insertMcsIrAuditfeesDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditfeesDto) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditfeesDaoSql.insertMcsIrAuditfeesDto():" + e.Message, e);
            }
            finally
            {
                // When getNextId fails before the connection is opened, command and aConnection
                // are still null, and these checks skip them.
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            // Reached only on success. A failed call leaves the fatal line as its last log entry.
            logger.debug("Exiting McsIrAuditfeesDaoSql.insertMcsIrAuditfeesDto()");
        }

        /// <summary>
        /// Returns null when no row has this ID.
        /// </summary>
        public McsIrAuditfeesDto getMcsIrAuditfeesDto(int id)
        {
            logger.debug("Entering McsIrAuditfeesDaoSql.getMcsIrAuditfeesDto()");
            // paraMap feeds only the error log text, not the query.
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("id", id);
            McsIrAuditfeesDto aMcsIrAuditfeesDto = null;
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_MCS_IR_AUDITFEES);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(param[0], "ID", id);
                _daoImpl.AddRange(command, param);
                reader = command.ExecuteReader();
                // Only the first row is mapped. With no matching row, aMcsIrAuditfeesDto stays
                // null and null is returned.
                if (reader.Read())
                {
                    aMcsIrAuditfeesDto = rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditfeesDaoSql.getMcsIrAuditfeesDto()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditfeesDaoSql.getMcsIrAuditfeesDto():" + e.Message, e);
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
            logger.debug("Exiting McsIrAuditfeesDaoSql.getMcsIrAuditfeesDto()");
            return aMcsIrAuditfeesDto;
        }

        /// <summary>
        /// Every column except ID is overwritten from the DTO.
        /// </summary>
        public void updateMcsIrAuditfeesDto(McsIrAuditfeesDto mcsIrAuditfeesDto)
        {
            logger.debug("Entering McsIrAuditfeesDaoSql.updateMcsIrAuditfeesDto()");
            IDbConnection aConnection = null;
            IDbCommand command = null;
            try
            {
                // Unlike the insert, the Id is neither checked nor drawn here, since the DTO's Id
                // chooses the row. When no row has that Id nothing changes and no error is raised,
                // because the affected-row count is ignored.
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_UPDATE_MCS_IR_AUDITFEES);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 35);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ARRIVALDATE", mcsIrAuditfeesDto.Arrivaldate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITACTION", mcsIrAuditfeesDto.Auditaction);
                _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITID", mcsIrAuditfeesDto.Auditid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "BACKEDOUTIND", mcsIrAuditfeesDto.Backedoutind);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNFEE", mcsIrAuditfeesDto.Cdnfee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNINTEREST", mcsIrAuditfeesDto.Cdninterest);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNNCC", mcsIrAuditfeesDto.Cdnncc);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNPENALTY", mcsIrAuditfeesDto.Cdnpenalty);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUND", mcsIrAuditfeesDto.Cdnrefund);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUNDDATE", mcsIrAuditfeesDto.Cdnrefunddate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUNDOFFICE", mcsIrAuditfeesDto.Cdnrefundoffice);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUNDOPERATOR", mcsIrAuditfeesDto.Cdnrefundoperator);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNREFUNDSTATUS", mcsIrAuditfeesDto.Cdnrefundstatus);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNSMALLBALANCE", mcsIrAuditfeesDto.Cdnsmallbalance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CDNTAX", mcsIrAuditfeesDto.Cdntax);
                _daoImpl.PopulateIDbDataParameter(param[i++], "DUPLICATEREFUNDIND", mcsIrAuditfeesDto.Duplicaterefundind);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ID", mcsIrAuditfeesDto.Id);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LASTCHANGEDATE", mcsIrAuditfeesDto.Lastchangedate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "MOFUPLOADDATE", mcsIrAuditfeesDto.Mofuploaddate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REGID", mcsIrAuditfeesDto.Regid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "RELATEDFEEID", mcsIrAuditfeesDto.Relatedfeeid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "RELEASEDATE", mcsIrAuditfeesDto.Releasedate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REOPENREASON", mcsIrAuditfeesDto.Reopenreason);
                _daoImpl.PopulateIDbDataParameter(param[i++], "RIN", mcsIrAuditfeesDto.Rin);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USFEE", mcsIrAuditfeesDto.Usfee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USINTEREST", mcsIrAuditfeesDto.Usinterest);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUND", mcsIrAuditfeesDto.Usrefund);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUNDDATE", mcsIrAuditfeesDto.Usrefunddate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUNDOFFICE", mcsIrAuditfeesDto.Usrefundoffice);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUNDOPERATOR", mcsIrAuditfeesDto.Usrefundoperator);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USREFUNDSTATUS", mcsIrAuditfeesDto.Usrefundstatus);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USSMALLBALANCE", mcsIrAuditfeesDto.Ussmallbalance);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USTAX", mcsIrAuditfeesDto.Ustax);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUPPORT_USERID", mcsIrAuditfeesDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mcsIrAuditfeesDto.WorkStationId);
                _daoImpl.AddRange(command, param);
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditfeesDaoSql.updateMcsIrAuditfeesDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditfeesDto) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditfeesDaoSql.updateMcsIrAuditfeesDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsIrAuditfeesDaoSql.updateMcsIrAuditfeesDto()");
        }

        /// <summary>
        /// Removes the row with this ID. A missing ID deletes nothing and is not reported, since
        /// the affected-row count is ignored.
        /// </summary>
        public void deleteMcsIrAuditfeesDto(int id)
        {
            logger.debug("Entering McsIrAuditfeesDaoSql.deleteMcsIrAuditfeesDto()");
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("id", id);
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_DELETE_MCS_IR_AUDITFEES);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(param[0], "ID", id);
                _daoImpl.AddRange(command, param);
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditfeesDaoSql.deleteMcsIrAuditfeesDto()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditfeesDaoSql.deleteMcsIrAuditfeesDto():" + e.Message, e);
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
            logger.debug("Exiting McsIrAuditfeesDaoSql.deleteMcsIrAuditfeesDto()");
        }

        /// <summary>
        /// Adds to the caller's list the fee rows of the audit case whose action is in
        /// auditAction, a quoted list such as "'CLOSED','RCLOSED'"; each value is bound as a
        /// parameter. Newest row first.
        /// </summary>
        public void getMcsIrAuditfeesDtoForReOpenRecord(List<McsIrAuditfeesDto> mcsIrAuditfeesDtos, int accountNbr, int fleetNbr, int fleetExpyr, int fleetExpMnth, int caseNbr, string auditAction)
        {
            logger.debug("Entering McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoForReOpenRecord()");
            // Only the account, case and action values go into the error log. The fleet number and
            // expiry values are bound to the query but not logged.
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("caseNbr", caseNbr);
            paraMap.Add("auditAction", auditAction);
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                List<string> actions = new List<string>();
                // Splits the action list on commas. A null or empty auditAction becomes one empty
                // piece that the length check drops. Example: "'CLOSED','RCLOSED'" splits into
                // "'CLOSED'" and "'RCLOSED'", which become CLOSED and RCLOSED.
                foreach (string action in (auditAction ?? string.Empty).Split(','))
                {
                    // The outer Trim removes spaces around a piece, Trim('\'') removes its quotes
                    // and the last Trim removes spaces inside them. For example, " ' REOPEND '"
                    // becomes REOPEND. Pieces left empty, such as one from a trailing comma, are
                    // skipped.
                    string value = action.Trim().Trim('\'').Trim();
                    if (value.Length > 0)
                        actions.Add(value);
                }
                // The base query selects F.* rather than *, which keeps the audit table's columns,
                // including its own ID, out of the result. rsToDto therefore reads the fee row's
                // ID.
                string sql = SQL_GET_MCS_IR_AUDITFEES_FOR_CASE;
                // With no action values, no IN clause is added, and rows of every action for the
                // case are returned.
                if (actions.Count > 0)
                {
                    // Each value gets its own numbered placeholder, so the action text is never
                    // written into the SQL. For two actions this appends " AND F.AUDITACTION IN
                    // (@AUDITACTION0,@AUDITACTION1)".
                    string[] names = new string[actions.Count];
                    for (int k = 0; k < actions.Count; k++)
                        names[k] = "@AUDITACTION" + k;
                    sql += " AND F.AUDITACTION IN (" + string.Join(",", names) + ")";
                }
                // ORDER BY is added after the optional IN clause because it must end the
                // statement. Descending ID puts the row with the highest sequence key first.
                sql += " ORDER BY F.ID DESC";

                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, sql);
                // Creates five case-key parameters plus one per action, so two actions give 7.
                // They are filled in that order, the keys first and then AUDITACTION0 up to the
                // last index, matching the names generated above.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 5 + actions.Count);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "IRPACCOUNT", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FLEETNUMBER", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FLEETEXPIRYYEAR", fleetExpyr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FLEETEXPIRYMONTH", fleetExpMnth);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CASENUMBER", caseNbr);
                for (int k = 0; k < actions.Count; k++)
                    _daoImpl.PopulateIDbDataParameter(param[i++], "AUDITACTION" + k, actions[k]);
                _daoImpl.AddRange(command, param);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Rows are appended to the caller's list, which is not cleared first, so
                    // entries already in it stay ahead of the new ones. The list must not be null.
                    mcsIrAuditfeesDtos.Add(rsToDto(reader));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoForReOpenRecord()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoForReOpenRecord():" + e.Message, e);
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
            logger.debug("Exiting McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoForReOpenRecord()");
        }

        /// <summary>
        /// Returns how many audit rows the case has; mcsIrAuditfeesDto is set to the case's newest
        /// fee row, or null when it has none.
        /// </summary>
        public int getMcsIrAuditfeesDtoAndAuditRecord(ref McsIrAuditfeesDto mcsIrAuditfeesDto, int accountNbr, int fleetNbr, int fleetExpyr, int fleetExpMnth, int caseNbr)
        {
            logger.debug("Entering McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoAndAuditRecord()");
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("caseNbr", caseNbr);
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            int count = 0;
            // Cleared before any query runs, so the caller gets null unless the fee query returns
            // a row.
            mcsIrAuditfeesDto = null;
            try
            {
                // One connection serves both queries and is closed once, in the finally block.
                aConnection = _daoImpl.getDatabaseConnection();
                // Runs the audit count first and the fee query second, newest first. Each gets a
                // fresh command with the same five case-key values bound.
                foreach (string sql in new string[] { SQL_COUNT_MCS_IR_AUDITS_FOR_CASE, SQL_GET_MCS_IR_AUDITFEES_FOR_CASE + " ORDER BY F.ID DESC" })
                {
                    command = _daoImpl.CreateIDbCommand(aConnection, sql);
                    IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 5);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(param[i++], "IRPACCOUNT", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "FLEETNUMBER", fleetNbr);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "FLEETEXPIRYYEAR", fleetExpyr);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "FLEETEXPIRYMONTH", fleetExpMnth);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "CASENUMBER", caseNbr);
                    _daoImpl.AddRange(command, param);
                    reader = command.ExecuteReader();
                    // Only the first row of each result is used. COUNT(*) always yields one row,
                    // and the fee query's first row is the one with the highest ID.
                    if (reader.Read())
                    {
                        // Tells the two passes apart by comparing string contents. The fee text
                        // differs because ORDER BY is appended to it.
                        if (sql == SQL_COUNT_MCS_IR_AUDITS_FOR_CASE)
                            count = _daoImpl.getIntValue(reader, "CNT");
                        else
                            mcsIrAuditfeesDto = rsToDto(reader);
                    }
                    // The reader is closed and the command disposed before the next pass, so the
                    // second query never runs while the first reader is still open on the shared
                    // connection. Setting both to null keeps the finally block from releasing them
                    // a second time.
                    reader.Close();
                    reader = null;
                    command.Dispose();
                    command = null;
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
            // Example: a case with two audit rows and no fee rows returns 2 with the DTO left
            // null. An unknown case returns 0 and null.
            return count;
        }

        /// <summary>
        /// Returns every fee row of one audit in ascending ID order. The list is new and empty,
        /// never null, when the audit has no fee rows.
        /// </summary>
        public List<McsIrAuditfeesDto> getMcsIrAuditFeeList(int auditId)
        {
            logger.debug("Entering McsIrAuditfeesDaoSql.getMcsIrAuditFeeList()");
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("auditId", auditId);
            List<McsIrAuditfeesDto> aList = new List<McsIrAuditfeesDto>();
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_MCS_IR_AUDITFEES_BY_AUDITID);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(param[0], "AUDITID", auditId);
                _daoImpl.AddRange(command, param);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    aList.Add(rsToDto(reader));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditfeesDaoSql.getMcsIrAuditFeeList()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditfeesDaoSql.getMcsIrAuditFeeList():" + e.Message, e);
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
            logger.debug("Exiting McsIrAuditfeesDaoSql.getMcsIrAuditFeeList()");
            return aList;
        }

        /// <summary>
        /// Only CLOSED rows released in the range are returned, ordered by audit and then by fee
        /// ID.
        /// </summary>
        public List<McsIrAuditfeesDto> getMcsIrAuditfeesDtoOFAUDITIDforTransmittal(DateTime startDate, DateTime endDate)
        {
            logger.debug("Entering McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtoOFAUDITIDforTransmittal()");
            return getByReleaseDate(SQL_GET_MCS_IR_AUDITFEES_FOR_TRANSMITTAL, startDate, endDate, "getMcsIrAuditfeesDtoOFAUDITIDforTransmittal");
        }

        /// <summary>
        /// Returns rows of any action released in the range, ordered by audit and then by fee ID.
        /// </summary>
        public List<McsIrAuditfeesDto> getMcsIrAuditfeesDtosforRMS(DateTime startDate, DateTime endDate)
        {
            logger.debug("Entering McsIrAuditfeesDaoSql.getMcsIrAuditfeesDtosforRMS()");
            return getByReleaseDate(SQL_GET_MCS_IR_AUDITFEES_FOR_RMS, startDate, endDate, "getMcsIrAuditfeesDtosforRMS");
        }

        /// <summary>
        /// Shared by both release-date queries. methodName only labels the log and exception text,
        /// so a failure reads as the public method that called this. Entering is logged by the
        /// caller, and exiting is logged here.
        /// </summary>
        private List<McsIrAuditfeesDto> getByReleaseDate(string sql, DateTime startDate, DateTime endDate, string methodName)
        {
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("startDate", startDate);
            paraMap.Add("endDate", endDate);
            List<McsIrAuditfeesDto> aList = new List<McsIrAuditfeesDto>();
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, sql);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 2);
                // The range is half-open. For example, a start at midnight of one day and an end
                // at midnight of the next covers exactly that day, and a row released exactly at
                // the end value falls into the next range instead.
                _daoImpl.PopulateIDbDataParameter(param[0], "STARTDATE", startDate);
                _daoImpl.PopulateIDbDataParameter(param[1], "ENDDATE", endDate);
                _daoImpl.AddRange(command, param);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    aList.Add(rsToDto(reader));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditfeesDaoSql." + methodName + "()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new Exception("Exception in McsIrAuditfeesDaoSql." + methodName + "():" + e.Message, e);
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
            logger.debug("Exiting McsIrAuditfeesDaoSql." + methodName + "()");
            return aList;
        }

        /// <summary>
        /// The next value of the fee ID sequence, read on its own connection.
        /// </summary>
        private int getNextId()
        {
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            // Stays 0 if the sequence query returns no row. insertMcsIrAuditfeesDto would then
            // bind 0 as the key.
            int id = 0;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, GET_MCS_IR_AUDITFEES_ID_SEQ);
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // The value is converted to int. If the sequence ever passes int's range,
                    // Convert.ToInt32 throws OverflowException, which is not a DbException and so
                    // leaves this method unlogged and unwrapped.
                    id = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrAuditfeesDaoSql.getNextId():" + e.Message);
                throw new Exception("Exception in McsIrAuditfeesDaoSql.getNextId():" + e.Message, e);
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
            return id;
        }

        /// <summary>
        /// Maps the reader's current row, so the caller must already have called Read and got true.
        /// A null reader gives null. Each column is read by name through the IDao typed getters,
        /// whose handling of database nulls decides the values set on the DTO.
        /// </summary>
        private McsIrAuditfeesDto rsToDto(IDataReader reader)
        {
            McsIrAuditfeesDto aMcsIrAuditfeesDto = null;
            if (reader != null)
            {
                aMcsIrAuditfeesDto = new McsIrAuditfeesDto();
                aMcsIrAuditfeesDto.Arrivaldate = _daoImpl.getDateTimeValue(reader, "ARRIVALDATE");
                aMcsIrAuditfeesDto.Auditaction = _daoImpl.getStringValue(reader, "AUDITACTION");
                aMcsIrAuditfeesDto.Auditid = _daoImpl.getIntValue(reader, "AUDITID");
                aMcsIrAuditfeesDto.Backedoutind = _daoImpl.getIntValue(reader, "BACKEDOUTIND");
                aMcsIrAuditfeesDto.Cdnfee = _daoImpl.getDecimalValue(reader, "CDNFEE");
                aMcsIrAuditfeesDto.Cdninterest = _daoImpl.getDecimalValue(reader, "CDNINTEREST");
                aMcsIrAuditfeesDto.Cdnncc = _daoImpl.getDecimalValue(reader, "CDNNCC");
                aMcsIrAuditfeesDto.Cdnpenalty = _daoImpl.getDecimalValue(reader, "CDNPENALTY");
                aMcsIrAuditfeesDto.Cdnrefund = _daoImpl.getDecimalValue(reader, "CDNREFUND");
                aMcsIrAuditfeesDto.Cdnrefunddate = _daoImpl.getDateTimeValue(reader, "CDNREFUNDDATE");
                aMcsIrAuditfeesDto.Cdnrefundoffice = _daoImpl.getStringValue(reader, "CDNREFUNDOFFICE");
                aMcsIrAuditfeesDto.Cdnrefundoperator = _daoImpl.getStringValue(reader, "CDNREFUNDOPERATOR");
                aMcsIrAuditfeesDto.Cdnrefundstatus = _daoImpl.getStringValue(reader, "CDNREFUNDSTATUS");
                aMcsIrAuditfeesDto.Cdnsmallbalance = _daoImpl.getDecimalValue(reader, "CDNSMALLBALANCE");
                aMcsIrAuditfeesDto.Cdntax = _daoImpl.getDecimalValue(reader, "CDNTAX");
                aMcsIrAuditfeesDto.Duplicaterefundind = _daoImpl.getIntValue(reader, "DUPLICATEREFUNDIND");
                aMcsIrAuditfeesDto.Id = _daoImpl.getIntValue(reader, "ID");
                aMcsIrAuditfeesDto.Lastchangedate = _daoImpl.getDateTimeValue(reader, "LASTCHANGEDATE");
                aMcsIrAuditfeesDto.Mofuploaddate = _daoImpl.getDateTimeValue(reader, "MOFUPLOADDATE");
                aMcsIrAuditfeesDto.Regid = _daoImpl.getIntValue(reader, "REGID");
                aMcsIrAuditfeesDto.Relatedfeeid = _daoImpl.getIntValue(reader, "RELATEDFEEID");
                aMcsIrAuditfeesDto.Releasedate = _daoImpl.getDateTimeValue(reader, "RELEASEDATE");
                aMcsIrAuditfeesDto.Reopenreason = _daoImpl.getStringValue(reader, "REOPENREASON");
                aMcsIrAuditfeesDto.Rin = _daoImpl.getStringValue(reader, "RIN");
                aMcsIrAuditfeesDto.Usfee = _daoImpl.getDecimalValue(reader, "USFEE");
                aMcsIrAuditfeesDto.Usinterest = _daoImpl.getDecimalValue(reader, "USINTEREST");
                aMcsIrAuditfeesDto.Usrefund = _daoImpl.getDecimalValue(reader, "USREFUND");
                aMcsIrAuditfeesDto.Usrefunddate = _daoImpl.getDateTimeValue(reader, "USREFUNDDATE");
                aMcsIrAuditfeesDto.Usrefundoffice = _daoImpl.getStringValue(reader, "USREFUNDOFFICE");
                aMcsIrAuditfeesDto.Usrefundoperator = _daoImpl.getStringValue(reader, "USREFUNDOPERATOR");
                aMcsIrAuditfeesDto.Usrefundstatus = _daoImpl.getStringValue(reader, "USREFUNDSTATUS");
                aMcsIrAuditfeesDto.Ussmallbalance = _daoImpl.getDecimalValue(reader, "USSMALLBALANCE");
                aMcsIrAuditfeesDto.Ustax = _daoImpl.getDecimalValue(reader, "USTAX");
                aMcsIrAuditfeesDto.SupportUserId = _daoImpl.getStringValue(reader, "SUPPORT_USERID");
                aMcsIrAuditfeesDto.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
            }
            return aMcsIrAuditfeesDto;
        }
    }
}
