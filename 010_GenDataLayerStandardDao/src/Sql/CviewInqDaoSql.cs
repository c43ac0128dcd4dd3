/*
 * Stores, updates and reads back inquiry records in the MCS_IR_CVIEW_INQ table under SCHEMA_TRANS.
 * An insert first takes a fresh key from a database sequence through getUID, writes it into the
 * DTO, and then binds all 18 columns. An update binds the same 18 values and finds its row by
 * UID1. Both fetch methods map result rows through rsToDto: one selects by date window, the other
 * by account, VIN, expiry, number and operation type. Each method opens and closes its own
 * connection via the injected IDao, so no transaction spans the sequence call and the insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.CVIEW;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Uses the general database connection from IDao for every query, and keeps no state beyond
    /// the IDao and logger set in the constructor.
    /// </summary>
    public class CviewInqDaoSql : BasicDao, CviewInqDao
    {
        /// <summary>
        /// The column list and the @ placeholders run in the same order, 18 of each, and
        /// insertIntoCviewInq populates its parameters in that same order; adding a column means
        /// changing the list, the values and the parameter count together.
        /// </summary>
        private static String SQL_INSERT_CVIEW_INQ = "Insert into " + SCHEMA_TRANS + ".MCS_IR_CVIEW_INQ\r\n" +
            "            (UID1,\r\n" +
            "             ACCOUNT_NBR,\r\n" +
            "             FL_NBR,\r\n" +
            "             FL_EXP_CCYY,\r\n" +
            "             FL_EXP_MM,\r\n" +
            "             VIN_ID,\r\n" +
            "             USDOT_NBR,\r\n" +
            "             TIN,\r\n" +
            "             ENTRY_DT,\r\n" +
            "             MCSIP_FLAG,\r\n" +
            "             MCSIP_LEVEL,\r\n" +
            "             OPERATION_TYPE,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "            WORKSTATION_ID,\r\n" +
            "            SUSPENSION_DT,\r\n" +
            "            REINSTATEMENT_DT)\r\n" +
            "            values\r\n" +
            "            (@UID1,@ACCOUNT_NBR,@FL_NBR,@FL_EXP_CCYY,@FL_EXP_MM,@VIN_ID,@USDOT_NBR,@TIN,@ENTRY_DT,@MCSIP_FLAG,@MCSIP_LEVEL,@OPERATION_TYPE,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@WORKSTATION_ID,@SUSPENSION_DT,@REINSTATEMENT_DT)";

        /// <summary>
        /// Each execution advances the sequence, so every call to getUID uses up one key even if
        /// the following insert fails.
        /// </summary>
        private static String SQL_SEQ_CVIEWINQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_CVIEW_INQ__UID1 AS seq";

        private static String SQL_FETCH_CVIEW_INQ = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_CVIEW_INQ\r\n" +
                                                "                                                WHERE ENTRY_DT >=@FROM_DATE\r\n" +
                                                "                                                AND  ENTRY_DT < @TO_DATE";

        /// <summary>
        /// Rewrites every column except UID1, which only identifies the row; if no row has that
        /// UID1 the statement changes nothing and raises no error here.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_CVIEW_INQ = "Update " + SCHEMA_TRANS + ".MCS_IR_CVIEW_INQ\r\n" +
            "            set ACCOUNT_NBR =@ACCOUNT_NBR,                \r\n" +
            "                ENTRY_DT =@ENTRY_DT,                \r\n" +
            "                FL_EXP_CCYY =@FL_EXP_CCYY,                \r\n" +
            "                FL_EXP_MM =@FL_EXP_MM,                \r\n" +
            "                FL_NBR =@FL_NBR,                \r\n" +
            "                LAST_UPD_TS =@LAST_UPD_TS,              \r\n" +
            "                LAST_UPD_USERID =@LAST_UPD_USERID,                \r\n" +
            "                MCSIP_FLAG =@MCSIP_FLAG,                \r\n" +
            "                MCSIP_LEVEL =@MCSIP_LEVEL,\r\n" +
            "                OFFICE_ID =@OFFICE_ID,\r\n" +
            "                OPERATION_TYPE =@OPERATION_TYPE,\r\n" +
            "                REINSTATEMENT_DT =@REINSTATEMENT_DT,\r\n" +
            "                SUSPENSION_DT =@SUSPENSION_DT,\r\n" +
            "                TIN =@TIN,\r\n" +
            "                USDOT_NBR =@USDOT_NBR,\r\n" +
            "                VIN_ID =@VIN_ID,\r\n" +
            "                WORKSTATION_ID =@WORKSTATION_ID\r\n" +
            "            where UID1=@UID1";

        /// <summary>
        /// Only rows whose REINSTATEMENT_DT is still null match, and all six other conditions must
        /// match exactly.
        /// </summary>
        private static String SQL_FETCH_CVIEW_INQ_DTO = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_CVIEW_INQ\r\n" +
        "                                                WHERE ACCOUNT_NBR =@ACCOUNT_NBR and                \r\n" +
        "                                                VIN_ID =@VIN_ID and                 \r\n" +
        "                                                FL_EXP_CCYY =@FL_EXP_CCYY and                 \r\n" +
        "                                                FL_EXP_MM =@FL_EXP_MM and                 \r\n" +
        "                                                FL_NBR =@FL_NBR and OPERATION_TYPE =@OPERATION_TYPE\r\n" +
        "                                                and REINSTATEMENT_DT IS NULL";


        public CviewInqDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(CviewInqDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Mutates the caller's DTO by giving it a new UID before writing, so after a successful
        /// call the DTO holds the key of the stored row.
        /// </summary>
        public void insertIntoCviewInq(CviewInqDto cviewInqDto)
        {
            logger.debug("Entering CviewInqDaoSql.insertIntoCviewInq()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            try
            {
                // getUID runs on its own connection, which is closed before the insert's
                // connection is opened.
                cviewInqDto.UID = getUID();
                conn = _daoImpl.getDatabaseConnection();

                comm = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_CVIEW_INQ);
                // The 18 passed here must cover every PopulateIDbDataParameter call below, since
                // each call takes the next slot through I++.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(comm, 18);
                int I = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "UID1", cviewInqDto.UID);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "ACCOUNT_NBR", cviewInqDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FL_NBR", cviewInqDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FL_EXP_CCYY", cviewInqDto.FlExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FL_EXP_MM", cviewInqDto.FlExpMM);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "VIN_ID", cviewInqDto.VIN);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "USDOT_NBR", cviewInqDto.USDOT);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "TIN", cviewInqDto.TIN);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "ENTRY_DT", cviewInqDto.EntryDate);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "MCSIP_FLAG", cviewInqDto.MCSPFlag);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "MCSIP_LEVEL", cviewInqDto.MCSIPLevel);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "OPERATION_TYPE", cviewInqDto.OperationType);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "LAST_UPD_TS", cviewInqDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "LAST_UPD_USERID", cviewInqDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "OFFICE_ID", cviewInqDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "WORKSTATION_ID", cviewInqDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "SUSPENSION_DT", cviewInqDto.SuspensionDt);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "REINSTATEMENT_DT", cviewInqDto.ReinstatementDt);
                // Parameters are attached only after all are filled; the insert then runs with
                // ExecuteNonQuery and its row count is not checked.
                _daoImpl.AddRange(comm, parameters);
                comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CviewInqDaoSql.insertIntoCviewInq():" + ex.Message);
                throw new Exception("Exception in CviewInqDaoSql.insertIntoCviewInq():" + ex.Message, ex);
            }
            finally
            {
                if (comm != null)
                    comm.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CviewInqDaoSql.insertIntoCviewInq()");
        }

        /// <summary>
        /// Writes every field of the DTO back to the row that has its UID, so a field left unset in
        /// the DTO overwrites the stored value with whatever the DTO holds.
        /// </summary>
        public void updateMcsIrCviewInqDto(CviewInqDto mcsIrCviewInqDto)
        {
            logger.debug("Entering McsIrCviewInqDaoSql.updateMcsIrCviewInqDto()");
            IDbConnection conn = null;
            IDbCommand comm = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                comm = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_CVIEW_INQ);
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(comm, 18);
                int I = 0;
                // Parameters follow the SET list of SQL_UPDATE_MCS_IR_CVIEW_INQ, with UID1 bound
                // last to match the WHERE clause.
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "ACCOUNT_NBR", mcsIrCviewInqDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "ENTRY_DT", mcsIrCviewInqDto.EntryDate);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FL_EXP_CCYY", mcsIrCviewInqDto.FlExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FL_EXP_MM", mcsIrCviewInqDto.FlExpMM);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FL_NBR", mcsIrCviewInqDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "LAST_UPD_TS", mcsIrCviewInqDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "LAST_UPD_USERID", mcsIrCviewInqDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "MCSIP_FLAG", mcsIrCviewInqDto.MCSPFlag);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "MCSIP_LEVEL", mcsIrCviewInqDto.MCSIPLevel);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "OFFICE_ID", mcsIrCviewInqDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "OPERATION_TYPE", mcsIrCviewInqDto.OperationType);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "REINSTATEMENT_DT", mcsIrCviewInqDto.ReinstatementDt);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "SUSPENSION_DT", mcsIrCviewInqDto.SuspensionDt);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "TIN", mcsIrCviewInqDto.TIN);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "USDOT_NBR", mcsIrCviewInqDto.USDOT);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "VIN_ID", mcsIrCviewInqDto.VIN);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "WORKSTATION_ID", mcsIrCviewInqDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "UID1", mcsIrCviewInqDto.UID);
                _daoImpl.AddRange(comm, parameters);
                comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The fatal log carries the DTO's serialized contents to show which record failed;
                // the rethrow is a DaoException, unlike the plain Exception used by the other
                // methods here.
                logger.fatal("Exception in McsIrCviewInqDaoSql.updateMcsIrCviewInqDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrCviewInqDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsIrCviewInqDaoSql.updateMcsIrCviewInqDto():" + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();

                if (comm != null)
                    comm.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrCviewInqDaoSql.updateMcsIrCviewInqDto()");
        }

        /// <summary>
        /// Returns null when no open row matches. When several match, the loop overwrites
        /// cviewInqDto on each row, so the last row the reader yields is returned and the earlier
        /// ones are dropped.
        /// </summary>
        public CviewInqDto fetchCviewInqDto(int accountNbr, short flNbr, short flExpYeat,short flExpMm, String VIN, String oprType)
        {
            logger.debug("Entering CviewInqDaoSql.fetchCviewInqDto()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            CviewInqDto cviewInqDto = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                comm = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_CVIEW_INQ_DTO);
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(comm, 6);
                int I = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "VIN_ID", VIN);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FL_EXP_CCYY", flExpYeat);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "OPERATION_TYPE", oprType);
                _daoImpl.AddRange(comm, parameters);
                rs = comm.ExecuteReader();

                // rsToDto maps the row the reader is currently on, so it is called only after Read
                // returns true.
                while (rs.Read())
                {
                    cviewInqDto = rsToDto(rs);
                   
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CviewInqDaoSql.fetchCviewInqDto():" + ex.Message);
                throw new Exception("Exception in CviewInqDaoSql.fetchCviewInqDto():" + ex.Message, ex);
            }
            finally
            {

                if (rs != null)
                    rs.Close();

                if (comm != null)
                    comm.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CviewInqDaoSql.fetchCviewInqDto()");
            return cviewInqDto;
        }

        /// <summary>
        /// Reads the next value of the sequence under the column alias seq. If the reader yields no
        /// row, the starting value 1 is returned.
        /// </summary>
        public int getUID()
        {
            logger.debug("Entering in  CviewInqDaoSql.getUID()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            int UID = 1;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_SEQ_CVIEWINQ);

                rs = comm.ExecuteReader();
                while (rs.Read())
                {
                    UID = _daoImpl.getIntValue(rs, "seq");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CviewInqDaoSql.getUID() from database." + e.Message, e);
                throw new DaoException("Exception @ CviewInqDaoSql.getUID() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (comm != null)
                    comm.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending CviewInqDaoSql.getUID()");
            return UID;
            
        }

        /// <summary>
        /// Both bounds are dates supplied by the caller; the result is an empty list, not null,
        /// when nothing falls in the window.
        /// </summary>
        public List<CviewInqDto> fetchCviewInqDtos(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering CviewInqDaoSql.fetchCviewInqDtos()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            List<CviewInqDto> dtos = new List<CviewInqDto>();

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                comm = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_CVIEW_INQ);
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(comm, 2);
                int I = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "FROM_DATE", fromDate);
                // Adding one day makes toDate inclusive at day level: for toDate at midnight of
                // some day, the bound becomes midnight of the next day, so an entry at any time on
                // toDate matches. If toDate carries a time of day, the window instead ends at that
                // same time one day later.
                _daoImpl.PopulateIDbDataParameter(parameters[I++], "TO_DATE",toDate.AddDays(1));
                _daoImpl.AddRange(comm, parameters);
                rs = comm.ExecuteReader();

                while (rs.Read())
                {
                    CviewInqDto dto = rsToDto(rs);
                    dtos.Add(dto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CviewInqDaoSql.fetchCviewInqDtos():" + ex.Message);
                throw new Exception("Exception in CviewInqDaoSql.fetchCviewInqDtos():" + ex.Message, ex);
            }
            finally
            {

                if (rs != null)
                    rs.Close();

                if (comm != null)
                    comm.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CviewInqDaoSql.fetchCviewInqDtos()");
            return dtos;
        }

        /// <summary>
        /// Maps the reader's current row onto a new DTO by column name. The row must contain every
        /// column named here, which the SELECT * queries on MCS_IR_CVIEW_INQ provide.
        /// </summary>
        private CviewInqDto rsToDto(IDataReader rs)
        {
            CviewInqDto dto = null;
            // A null reader yields a null DTO instead of an exception.
            if (rs != null)
            {
                dto = new CviewInqDto();
                dto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                dto.FlNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                dto.FlExpCCYY = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                dto.FlExpMM = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                dto.VIN = _daoImpl.getStringValue(rs, "VIN_ID");
                dto.USDOT = _daoImpl.getIntValue(rs, "USDOT_NBR");
                dto.TIN = _daoImpl.getIntValue(rs, "TIN");
                dto.EntryDate = _daoImpl.getDateTimeValue(rs, "ENTRY_DT");
                dto.MCSIPLevel = _daoImpl.getStringValue(rs, "MCSIP_LEVEL");
                dto.MCSPFlag = _daoImpl.getStringValue(rs, "MCSIP_FLAG");
                dto.OperationType = _daoImpl.getStringValue(rs, "OPERATION_TYPE");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                dto.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                dto.UID = _daoImpl.getIntValue(rs, "UID1");
                dto.ReinstatementDt = _daoImpl.getDateTimeValue(rs, "REINSTATEMENT_DT");
                dto.SuspensionDt = _daoImpl.getDateTimeValue(rs, "SUSPENSION_DT");
            }
            return dto;
        }
    }
}
