/*
 * Reads and writes smart county fee rows through the injected IDao, which supplies the connection,
 * command, parameter array and typed column getters for every call. Both inserts go through write,
 * which binds the eighteen row values in a fixed order and puts UID1 in front of them only for the
 * history copy. The date-range select and delete share one containment filter, so at any moment
 * they cover the same rows, but each runs on its own connection with no shared transaction. Both
 * reads turn rows into dtos through rsToDto. Only DbException is logged with its inputs and
 * rethrown as DaoException; any other exception passes out unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for MCS_SMART_COUNTY, the smart county distribution fees of a supplement per fee
    /// type for one distribution period (FROM_DATE to TO_DATE), and its history table
    /// MCS_SMART_COUNTY_HIST. UID1 of the live table is assigned by the database. Each call opens
    /// and closes its own connection.
    /// </summary>
    public class McsSmartCountyDaoSql : BasicDao, McsSmartCountyDao
    {
        /// <summary>
        /// UID1 is absent from this column list, so the database gives each inserted row a new key
        /// and any UID1 already set on the dto is ignored.
        /// </summary>
        private static string SQL_INSERT_MCS_SMART_COUNTY = @"Insert into " + SCHEMA_TRANS + @".MCS_SMART_COUNTY
            (ACCOUNT_NBR,
             FL_NBR,
             FL_EXP_CCYY,
             FL_EXP_MM,
             SUP_NBR,
             ADM_FEE_TYPE,
             ADM_FEE_M,
             CMV_FL_TYPE,
             PAYMENT_DT,
             PAY_LOCATION,
             SRVC_LOCATION,
             FROM_DATE,
             TO_DATE,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID)
            values
            (@ACCOUNT_NBR,
             @FL_NBR,
             @FL_EXP_CCYY,
             @FL_EXP_MM,
             @SUP_NBR,
             @ADM_FEE_TYPE,
             @ADM_FEE_M,
             @CMV_FL_TYPE,
             @PAYMENT_DT,
             @PAY_LOCATION,
             @SRVC_LOCATION,
             @FROM_DATE,
             @TO_DATE,
             @CREATE_TS,
             @CREATE_USERID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID)";

        /// <summary>
        /// HIST_TS is filled by GETDATE() rather than by a parameter, so this statement has twenty
        /// columns but only nineteen bound values, UID1 among them.
        /// </summary>
        private static string SQL_INSERT_MCS_SMART_COUNTY_HIST = @"Insert into " + SCHEMA_TRANS + @".MCS_SMART_COUNTY_HIST
            (UID1,
             ACCOUNT_NBR,
             FL_NBR,
             FL_EXP_CCYY,
             FL_EXP_MM,
             SUP_NBR,
             ADM_FEE_TYPE,
             ADM_FEE_M,
             CMV_FL_TYPE,
             PAYMENT_DT,
             PAY_LOCATION,
             SRVC_LOCATION,
             FROM_DATE,
             TO_DATE,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             HIST_TS)
            values
            (@UID1,
             @ACCOUNT_NBR,
             @FL_NBR,
             @FL_EXP_CCYY,
             @FL_EXP_MM,
             @SUP_NBR,
             @ADM_FEE_TYPE,
             @ADM_FEE_M,
             @CMV_FL_TYPE,
             @PAYMENT_DT,
             @PAY_LOCATION,
             @SRVC_LOCATION,
             @FROM_DATE,
             @TO_DATE,
             @CREATE_TS,
             @CREATE_USERID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             GETDATE())";

        /// <summary>
        /// Rows of distribution periods lying within fromDate..toDate, both ends included.
        /// </summary>
        private static string SQL_GET_MCS_SMART_COUNTY_BY_DATE = @"Select * from " + SCHEMA_TRANS + @".MCS_SMART_COUNTY
            where FROM_DATE >= @FROM_DATE AND TO_DATE <= @TO_DATE";

        /// <summary>
        /// Uses the same filter as the date select, so a period that only partly overlaps the range
        /// is kept; with a range of Jan 1 to Jan 31, a row running Dec 15 to Jan 15 fails FROM_DATE
        /// &gt;= fromDate and is not deleted.
        /// </summary>
        private static string SQL_DELETE_MCS_SMART_COUNTY_BY_DATE = @"Delete from " + SCHEMA_TRANS + @".MCS_SMART_COUNTY
            where FROM_DATE >= @FROM_DATE AND TO_DATE <= @TO_DATE";

        /// <summary>
        /// The six columns identify one supplement and fee type; there is no ORDER BY, so if
        /// several rows share these values, the one read first is whichever the database returns
        /// first.
        /// </summary>
        private static string SQL_GET_MCS_SMART_COUNTY = @"Select * from " + SCHEMA_TRANS + @".MCS_SMART_COUNTY
            where ACCOUNT_NBR = @ACCOUNT_NBR AND ADM_FEE_TYPE = @ADM_FEE_TYPE AND FL_EXP_CCYY = @FL_EXP_CCYY
            AND FL_EXP_MM = @FL_EXP_MM AND FL_NBR = @FL_NBR AND SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Every method dereferences the stored IDao without a null check, so daoImpl must not be
        /// null.
        /// </summary>
        public McsSmartCountyDaoSql(IDao daoImpl)
        {
            // Held for the life of the object; no method here replaces it.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsSmartCountyDaoSql));
            _isInitialized = true;
        }

        public void insertMcsSmartCountyDto(McsSmartCountyDto mcsSmartCountyDto)
        {
            logger.debug("Entering McsSmartCountyDaoSql.insertMcsSmartCountyDto()");
            // Passes withUid false, so eighteen values are bound and the database assigns UID1.
            write(SQL_INSERT_MCS_SMART_COUNTY, mcsSmartCountyDto, false, "insertMcsSmartCountyDto");
        }

        /// <summary>
        /// Copies the row, UID1 included, into the history table with the time of the copy.
        /// </summary>
        public void insertMcsSmartCountyDtoToHist(McsSmartCountyDto mcsSmartCountyDto)
        {
            logger.debug("Entering McsSmartCountyDaoSql.insertMcsSmartCountyDtoToHist()");
            // Passes withUid true so the dto's UID1, for example one read by rsToDto, is carried
            // into the history row unchanged.
            write(SQL_INSERT_MCS_SMART_COUNTY_HIST, mcsSmartCountyDto, true, "insertMcsSmartCountyDtoToHist");
        }

        /// <summary>
        /// Shared by both inserts; sql and withUid must agree, because the history statement
        /// expects the UID1 value and the live statement has no slot for it.
        /// </summary>
        private void write(string sql, McsSmartCountyDto mcsSmartCountyDto, bool withUid, string methodName)
        {
            IDbConnection aConnection = null;
            IDbCommand command = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, sql);
                // The array length must equal the number of values filled below: the history
                // insert gets 19 slots, with UID1 at 0 and OFFICE_ID at 18, while the live insert
                // gets 18 slots, with ACCOUNT_NBR at 0 and OFFICE_ID at 17.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, withUid ? 19 : 18);
                // i advances once per value, so the optional UID1 shifts every later value one
                // slot without separate index code for each case.
                int i = 0;
                if (withUid)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "UID1", mcsSmartCountyDto.UID1);
                }
                _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", mcsSmartCountyDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_NBR", mcsSmartCountyDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", mcsSmartCountyDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_MM", mcsSmartCountyDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", mcsSmartCountyDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADM_FEE_TYPE", mcsSmartCountyDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADM_FEE_M", mcsSmartCountyDto.AdmFeeM);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CMV_FL_TYPE", mcsSmartCountyDto.CmvFlType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "PAYMENT_DT", mcsSmartCountyDto.PaymentDt);
                _daoImpl.PopulateIDbDataParameter(param[i++], "PAY_LOCATION", mcsSmartCountyDto.PayLocation);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SRVC_LOCATION", mcsSmartCountyDto.SrvcLocation);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FROM_DATE", mcsSmartCountyDto.FromDate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "TO_DATE", mcsSmartCountyDto.ToDate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_TS", mcsSmartCountyDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_USERID", mcsSmartCountyDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_TS", mcsSmartCountyDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_USERID", mcsSmartCountyDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", mcsSmartCountyDto.OfficeId);
                // Parameters are attached only after all of them are filled, so the command never
                // runs with a partial set.
                _daoImpl.AddRange(command, param);
                // The affected row count is not checked; a row rejected by a constraint surfaces
                // as a DbException instead.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The log line serializes the whole dto, so the failing row's values appear in the
                // log next to the database message.
                logger.fatal("Exception in McsSmartCountyDaoSql." + methodName + "()-Data[" + SerializationUtil.InvokeMethods(mcsSmartCountyDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsSmartCountyDaoSql." + methodName + "():" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike; each resource is released only if it was
                // created before the failure.
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            // Not reached after an exception, because the rethrow leaves the method first.
            logger.debug("Exiting McsSmartCountyDaoSql." + methodName + "()");
        }

        public void deleteMcsSmartCountyDtosByDate(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering McsSmartCountyDaoSql.deleteMcsSmartCountyDtosByDate()");
            // This map is built only to show the inputs in the failure log; it is not sent to the
            // database.
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("fromDate", fromDate);
            paraMap.Add("toDate", toDate);
            IDbConnection aConnection = null;
            IDbCommand command = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_DELETE_MCS_SMART_COUNTY_BY_DATE);
                // Two values, one for each placeholder of the delete filter.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(param[0], "FROM_DATE", fromDate);
                _daoImpl.PopulateIDbDataParameter(param[1], "TO_DATE", toDate);
                _daoImpl.AddRange(command, param);
                // The number of deleted rows is not returned; a range with no matching rows
                // completes silently.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsSmartCountyDaoSql.deleteMcsSmartCountyDtosByDate()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsSmartCountyDaoSql.deleteMcsSmartCountyDtosByDate():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsSmartCountyDaoSql.deleteMcsSmartCountyDtosByDate()");
        }

        /// <summary>
        /// Returns null when the supplement has no row of that fee type.
        /// </summary>
        public McsSmartCountyDto getMcsSmartCountyDto(int accountNbr, string admFeeType, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
        {
            logger.debug("Entering McsSmartCountyDaoSql.getMcsSmartCountyDto()");
            // Like the delete's map, this exists only for the failure log, keyed by the parameter
            // names of this method.
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("admFeeType", admFeeType);
            paraMap.Add("flExpCcyy", flExpCcyy);
            paraMap.Add("flExpMm", flExpMm);
            paraMap.Add("flNbr", flNbr);
            paraMap.Add("supNbr", supNbr);
            McsSmartCountyDto dto = null;
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_MCS_SMART_COUNTY);
                // Six slots, one for each condition in the lookup's WHERE clause.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADM_FEE_TYPE", admFeeType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(command, param);
                reader = command.ExecuteReader();
                // At most one row is mapped; when nothing matches, dto keeps its initial null.
                if (reader.Read())
                {
                    dto = rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsSmartCountyDaoSql.getMcsSmartCountyDto()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsSmartCountyDaoSql.getMcsSmartCountyDto():" + e.Message, e);
            }
            finally
            {
                // The command, reader and connection are each released if they were created,
                // whatever step failed.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting McsSmartCountyDaoSql.getMcsSmartCountyDto()");
            // Null is returned on no match; failures never reach this line because they rethrow.
            return dto;
        }

        public List<McsSmartCountyDto> getMcsSmartCountyDtosByDate(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering McsSmartCountyDaoSql.getMcsSmartCountyDtosByDate()");
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("fromDate", fromDate);
            paraMap.Add("toDate", toDate);
            // Created before the query, so a range with no rows returns an empty list, not null.
            List<McsSmartCountyDto> dtos = new List<McsSmartCountyDto>();
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_MCS_SMART_COUNTY_BY_DATE);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(param[0], "FROM_DATE", fromDate);
                _daoImpl.PopulateIDbDataParameter(param[1], "TO_DATE", toDate);
                _daoImpl.AddRange(command, param);
                reader = command.ExecuteReader();
                // Every matching row is mapped; with no ORDER BY, list order is whatever order the
                // database returns.
                while (reader.Read())
                {
                    dtos.Add(rsToDto(reader));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsSmartCountyDaoSql.getMcsSmartCountyDtosByDate()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsSmartCountyDaoSql.getMcsSmartCountyDtosByDate():" + e.Message, e);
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
            logger.debug("Exiting McsSmartCountyDaoSql.getMcsSmartCountyDtosByDate()");
            return dtos;
        }

        /// <summary>
        /// Shared by both reads; columns are fetched by name, so it depends on Select * returning
        /// every column named here, UID1 included.
        /// </summary>
        private McsSmartCountyDto rsToDto(IDataReader reader)
        {
            McsSmartCountyDto dto = new McsSmartCountyDto();
            // UID1 is kept on the dto so that passing it to insertMcsSmartCountyDtoToHist copies
            // the same key into the history row.
            dto.UID1 = _daoImpl.getIntValue(reader, "UID1");
            dto.AccountNbr = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
            dto.FlNbr = _daoImpl.getShortValue(reader, "FL_NBR");
            dto.FlExpCcyy = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
            dto.FlExpMm = _daoImpl.getShortValue(reader, "FL_EXP_MM");
            dto.SupNbr = _daoImpl.getShortValue(reader, "SUP_NBR");
            dto.AdmFeeType = _daoImpl.getStringValue(reader, "ADM_FEE_TYPE");
            // The fee amount is read as a decimal, so the fee value keeps its exact decimal digits
            // rather than being converted to floating point.
            dto.AdmFeeM = _daoImpl.getDecimalValue(reader, "ADM_FEE_M");
            dto.CmvFlType = _daoImpl.getStringValue(reader, "CMV_FL_TYPE");
            dto.PaymentDt = _daoImpl.getDateTimeValue(reader, "PAYMENT_DT");
            dto.PayLocation = _daoImpl.getStringValue(reader, "PAY_LOCATION");
            dto.SrvcLocation = _daoImpl.getStringValue(reader, "SRVC_LOCATION");
            dto.FromDate = _daoImpl.getDateTimeValue(reader, "FROM_DATE");
            dto.ToDate = _daoImpl.getDateTimeValue(reader, "TO_DATE");
            dto.CreateTs = _daoImpl.getDateTimeValue(reader, "CREATE_TS");
            dto.CreateUserid = _daoImpl.getStringValue(reader, "CREATE_USERID");
            dto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
            dto.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
            dto.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
            // Every dto field written by write is set here, so a row read and then written back
            // keeps all of its column values.
            return dto;
        }
    }
}
