/*
 * Stores and reads deposit records of one table. It offers an insert whose UID1 comes from a
 * database sequence inside the SQL, a lookup by UID1, the next batch number for a jurisdiction and
 * transmittal month, and a filtered, sorted page of deposits as a DataSet. Each method takes its
 * own connection from the injected IDao and releases it with a using declaration when the method
 * returns or throws. Errors are not caught here and reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    public class McsAavtDepositDaoSql : BasicDao, McsAavtDepositDao
    {

        public McsAavtDepositDaoSql(IDao daoImpl) {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsAavtDepositDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// One list drives the insert's column names, its @ placeholders and its parameter names.
        /// The values array in insertMcsAavtDepositDto must follow it entry for entry: index 6 is
        /// CHECK_AMT and takes dto.CheckAmt.
        /// </summary>
        private static readonly string[] Columns = { "JUR_CD", "BATCH_NBR", "TRANSMITTAL_FROM_DT", "TRANSMITTAL_TO_DT", "CHECK_NO", "CHECK_RECIEVE_DT", "CHECK_AMT",
            "REG_PERC", "FOREIGN_JUR_POST_DT", "TRANSMITTAL_RECIEVE_DT", "TRANSMITTAL_AMT", "REG_AMT", "AAVT_AMT", "CREATE_TS", "CREATE_USERID", "LAST_UPD_TS",
            "LAST_UPD_USERID", "OFFICE_ID", "WORKSTATION_ID" };

        /// <summary>A new deposit, its UID1 the next of SEQ_MCS_AAVT_DEPOSIT__UID1.</summary>
        public void insertMcsAavtDepositDto(McsAavtDepositDto dto)
        {
            using IDbConnection conn = _daoImpl.getDatabaseConnection();
            using IDbCommand cmd = _daoImpl.CreateIDbCommand(conn, "INSERT INTO " + SCHEMA + ".MCS_AAVT_DEPOSIT (UID1, " + string.Join(", ", Columns)
                + ") VALUES (NEXT VALUE FOR " + SCHEMA + ".SEQ_MCS_AAVT_DEPOSIT__UID1, " + string.Join(", ", Columns.Select(c => "@" + c)) + ")");
            // Nineteen values in Columns order. A shorter array makes the loop index past its end,
            // and a reordered one puts values in the wrong columns.
            object[] values = { dto.JurCd, dto.BatchNbr, dto.TransmittalFromDt, dto.TransmittalToDt, dto.CheckNo, dto.CheckRecieveDt, dto.CheckAmt, dto.RegPerc,
                dto.ForeignJurPostDt, dto.TransmittalRecieveDt, dto.TransmittalAmt, dto.RegAmt, dto.AavtAmt, dto.CreateTs, dto.CreateUserid, dto.LastUpdTs,
                dto.LastUpdUserid, dto.OfficeId, dto.WorkstationId };
            IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, Columns.Length);
            for (int i = 0; i < Columns.Length; i++)
                _daoImpl.PopulateIDbDataParameter(paras[i], Columns[i], values[i]);
            _daoImpl.AddRange(cmd, paras);
            // UID1 is assigned by the sequence inside the statement and is not read back, so the
            // caller does not learn the new id.
            cmd.ExecuteNonQuery();
        }

        /// <summary>The deposit of this UID1, or null.</summary>
        public McsAavtDepositDto getMcsAavtDepositDto(int uid1)
        {
            using IDbConnection conn = _daoImpl.getDatabaseConnection();
            using IDbCommand cmd = _daoImpl.CreateIDbCommand(conn, "SELECT * FROM " + SCHEMA + ".MCS_AAVT_DEPOSIT WHERE UID1 = @UID1");
            IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
            _daoImpl.PopulateIDbDataParameter(paras[0], "UID1", uid1);
            _daoImpl.AddRange(cmd, paras);
            using IDataReader rs = cmd.ExecuteReader();
            // No matching row gives null rather than an exception, and only the first row read is
            // mapped. The reader, command and connection are disposed in reverse order of
            // declaration on return.
            if (!rs.Read()) return null;
            return new McsAavtDepositDto
            {
                Uid1 = _daoImpl.getIntValue(rs, "UID1"),
                JurCd = _daoImpl.getStringValue(rs, "JUR_CD"),
                BatchNbr = _daoImpl.getShortValue(rs, "BATCH_NBR"),
                TransmittalFromDt = _daoImpl.getDateTimeValue(rs, "TRANSMITTAL_FROM_DT"),
                TransmittalToDt = _daoImpl.getDateTimeValue(rs, "TRANSMITTAL_TO_DT"),
                CheckNo = _daoImpl.getStringValue(rs, "CHECK_NO"),
                CheckRecieveDt = _daoImpl.getDateTimeValue(rs, "CHECK_RECIEVE_DT"),
                CheckAmt = _daoImpl.getDecimalValue(rs, "CHECK_AMT"),
                RegPerc = _daoImpl.getDecimalValue(rs, "REG_PERC"),
                ForeignJurPostDt = _daoImpl.getDateTimeValue(rs, "FOREIGN_JUR_POST_DT"),
                TransmittalRecieveDt = _daoImpl.getDateTimeValue(rs, "TRANSMITTAL_RECIEVE_DT"),
                TransmittalAmt = _daoImpl.getDecimalValue(rs, "TRANSMITTAL_AMT"),
                RegAmt = _daoImpl.getDecimalValue(rs, "REG_AMT"),
                AavtAmt = _daoImpl.getDecimalValue(rs, "AAVT_AMT"),
                CreateTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS"),
                CreateUserid = _daoImpl.getStringValue(rs, "CREATE_USERID"),
                LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"),
                LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID"),
                OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID"),
                WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID"),
            };
        }

        /// <summary>The next batch of the jurisdiction's transmittal month: one more than the last one entered, 1 for the first.</summary>
        public int getBatchNo(string month, string year, string jur)
        {
            using IDbConnection conn = _daoImpl.getDatabaseConnection();
            using IDbCommand cmd = _daoImpl.CreateIDbCommand(conn, "SELECT ISNULL(MAX(BATCH_NBR), 0) + 1 FROM " + SCHEMA + ".MCS_AAVT_DEPOSIT"
                + " WHERE JUR_CD = @JUR_CD AND MONTH(TRANSMITTAL_FROM_DT) = @MM AND YEAR(TRANSMITTAL_FROM_DT) = @YY");
            // Example: batches 1 to 3 already entered for the jurisdiction in month 5 of a year
            // give 4. With no batch yet, MAX is NULL, ISNULL makes it 0, and the result is 1. Only
            // TRANSMITTAL_FROM_DT is matched against the month and year.
            IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 3);
            _daoImpl.PopulateIDbDataParameter(paras[0], "JUR_CD", jur);
            _daoImpl.PopulateIDbDataParameter(paras[1], "MM", StringUtil.ConvertToInt(month));
            _daoImpl.PopulateIDbDataParameter(paras[2], "YY", StringUtil.ConvertToInt(year));
            _daoImpl.AddRange(cmd, paras);
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// A page of the deposits: JUR_CD as given, the transmittal period from TRANSMITTAL_FROM_DT and before TRANSMITTAL_TO_DT
        /// (the caller gives the day after the last).
        /// </summary>
        public DataSet getDsAavtDepositFor(Dictionary<string, Object> Params, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            // Only these three keys add conditions. The from date is inclusive and the to date
            // exclusive, so a period through the end of a month passes the first day of the next
            // month.
            var where = new List<string>();
            if (Params.ContainsKey("JUR_CD")) where.Add("JUR_CD = @JUR_CD");
            if (Params.ContainsKey("TRANSMITTAL_FROM_DT")) where.Add("TRANSMITTAL_FROM_DT >= @TRANSMITTAL_FROM_DT");
            if (Params.ContainsKey("TRANSMITTAL_TO_DT")) where.Add("TRANSMITTAL_TO_DT < @TRANSMITTAL_TO_DT");
            string query = "SELECT * FROM " + SCHEMA + ".MCS_AAVT_DEPOSIT" + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "");
            DataSet ds = new DataSet();
            using IDbConnection conn = _daoImpl.getDatabaseConnection();
            IDbCommand cmd = _daoImpl.CreateIDbCommand(conn, query);
            // A parameter is made for every Params entry under its key, and the array is handed to
            // the paging calls rather than added to cmd.
            IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, Params.Count);
            int i = 0;
            foreach (var param in Params)
                _daoImpl.PopulateIDbDataParameter(paras[i++], param.Key, param.Value);
            // A totalCount of -1 asks for a fresh count, written back through ref; any other value
            // is reused, so a caller paging through the same filter can skip the count query.
            if (totalCount == -1)
                totalCount = _daoImpl.givePagedCount(conn, paras, query);
            IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
            // Any direction other than Ascending sorts DESC. The IDao builds the paged command
            // from the filtered query, start index, page size, sort column and total.
            adapter.SelectCommand = _daoImpl.givePaged(conn, paras, query, currentindex, count, sortExpression, sortDirection == SortDirection.Ascending ? "ASC" : "DESC", totalCount);
            // Filled before the using connection is disposed at return; the DataSet keeps its rows
            // afterwards because it holds no connection.
            adapter.Fill(ds);
            return ds;
        }
    }
}
