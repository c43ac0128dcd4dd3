/*
 * Writes and removes rows of the MCS_AUDIT_SELECTION_IRP_MLG table through the injected IDao
 * helper, which supplies connections, commands and parameters. One insert takes its values from a
 * single DTO; two others copy rows with INSERT ... SELECT, either from the MCS_IR_MLG table or
 * from the IFTA tax return jurisdiction tables. Two deletes clear rows for one sample and fleet,
 * or for a whole sample. Each method opens its own connection, builds one parameterised command,
 * runs ExecuteNonQuery, and releases the command and connection in a finally block, so no state is
 * shared between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
	/// <summary> 
	/// This is a SQL Implementation of the DAO class MCS_AUDIT_SELECTION_IRP_MLG table.
	///  This class extends from BasicDao
	/// </summary>

	public class AuditSelectionIrpMlgDaoSql : BasicDao, AuditSelectionIrpMlgDao
	{

		//List Of SQL Statements
		private static string SQL_INSERT_AUDIT_SELECTION_IRP_MLG = "Insert into " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_IRP_MLG\r\n" +
			"            (ACCOUNT_NBR,\r\n" +
			"             ADD_JUR_F,\r\n" +
			"             FL_EXP_CCYY,\r\n" +
			"             FL_EXP_MM,\r\n" +
			"             FL_NBR,\r\n" +
			"             FUEL_TYPE,\r\n" +
			"             JUR,\r\n" +
			"             LAST_UPD_TS,\r\n" +
			"             LAST_UPD_USERID,\r\n" +
			"             MLG,\r\n" +
			"             MLG_TYPE_IND,\r\n" +
			"             PERCENTAGE1,\r\n" +
			"             RETURN_QTR,\r\n" +
			"             SAMPLE_ID,\r\n" +
			"             TAX_PAID_GALLONS,\r\n" +
			"             TAXABLE_GALLONS,\r\n" +
			"             WORKSTATION_ID)\r\n" +
			"            values\r\n" +
			"            (@ACCOUNT_NBR,\r\n" +
			"             @ADD_JUR_F,\r\n" +
			"             @FL_EXP_CCYY,\r\n" +
			"             @FL_EXP_MM,\r\n" +
			"             @FL_NBR,\r\n" +
			"             @FUEL_TYPE,\r\n" +
			"             @JUR,\r\n" +
			"             @LAST_UPD_TS,\r\n" +
			"             @LAST_UPD_USERID,\r\n" +
			"             @MLG,\r\n" +
			"             @MLG_TYPE_IND,\r\n" +
			"             @PERCENTAGE1,\r\n" +
			"             @RETURN_QTR,\r\n" +
			"             @SAMPLE_ID,\r\n" +
			"           \r\n" +
			"             @TAX_PAID_GALLONS,\r\n" +
			"             @TAXABLE_GALLONS,\r\n" +
			"             @WORKSTATION_ID)";

		/// <summary>
		/// Removes only the rows of one sample that also match the account, fleet number and fleet
		/// expiry year and month; all five keys must match.
		/// </summary>
		private static string SQL_DEL_AUDIT_SELECTION_IRP_MLGS = "DELETE FROM " + SCHEMA_TRANS +
			".MCS_AUDIT_SELECTION_IRP_MLG WHERE SAMPLE_ID = @SAMPLE_ID AND ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM ";

		/// <summary>
		/// Copy template for insertAuditSelectionIrpMlgDtos. The {0} slot must expand to the
		/// LAST_UPD_USERID, SAMPLE_ID and WORKSTATION_ID values with a trailing comma, because the
		/// column list names those three columns before MLG. SUP_NBR decides ADD_JUR_F: for
		/// example, 2 gives 'Y' and 0 gives 'N'. FUEL_TYPE is set to an empty string, LAST_UPD_TS
		/// to the server's Getdate(), and RETURN_QTR and both gallon columns to 0. The query has no
		/// braces other than the placeholder, so string.Format can expand it.
		/// </summary>
		private static string SQL_INSERT_AUDIT_SELECTION_IRP_MLG1 = "Insert into " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_IRP_MLG\r\n" +
			"                 (ACCOUNT_NBR,\r\n" +
			"             ADD_JUR_F,\r\n" +
			"             FL_EXP_CCYY,\r\n" +
			"             FL_EXP_MM,\r\n" +
			"             FL_NBR,\r\n" +
			"             FUEL_TYPE,\r\n" +
			"             JUR,\r\n" +
			"             LAST_UPD_TS,\r\n" +
			"             LAST_UPD_USERID,\r\n" +
			"             SAMPLE_ID,\r\n" +
			"             WORKSTATION_ID,\r\n" +
			"             MLG,\r\n" +
			"             MLG_TYPE_IND,\r\n" +
			"             PERCENTAGE1,\r\n" +
			"             RETURN_QTR,             \r\n" +
			"             TAX_PAID_GALLONS,\r\n" +
			"             TAXABLE_GALLONS)\r\n" +
			"   \r\n" +
			"SELECT ACCOUNT_NBR,\r\n" +
			"       ( CASE\r\n" +
			"           WHEN SUP_NBR > 0 THEN 'Y'\r\n" +
			"           ELSE 'N'\r\n" +
			"         END ) AS ADD_jur,\r\n" +
			"       FL_EXP_CCYY,\r\n" +
			"       FL_EXP_MM,\r\n" +
			"       FL_NBR,\r\n" +
			"       '',\r\n" +
			"       JUR,\r\n" +
			"       Getdate(),\r\n" +
			"       {0}\r\n" +
			"       MLG,\r\n" +
			"       MLG_TYPE_IND,\r\n" +
			"      MLG_PERCENT,\r\n" +
			"       0,      \r\n" +
			"       0,\r\n" +
			"       0\r\n" +
			"       \r\n" +
			"FROM   " + SCHEMA_TRANS + ".MCS_IR_MLG\r\n" +
			"WHERE  ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
			"       AND FL_NBR = @FL_NBR\r\n" +
			"       AND FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
			"       AND FL_EXP_MM = @FL_EXP_MM  ";

		/// <summary>
		/// Copy template for insertAuditSelectionIrpMlgDtosIfta. {0} fills LAST_UPD_USERID and
		/// SAMPLE_ID, and there is no WORKSTATION_ID column. {1} is either empty or an extra
		/// fuel-type condition. RETURN_YEAR goes into FL_EXP_CCYY, TOTAL_MILES into MLG, and
		/// FL_EXP_MM and PERCENTAGE1 are set to 0. Rows are kept only if they are not surcharge
		/// rows, their status is neither OPEN nor WEBP, they carry the highest such amendment for
		/// their account, fleet, year, quarter and fuel, and they carry the latest RATE_EFF_DT for
		/// that jurisdiction. DISTINCT then drops duplicate rows.
		/// </summary>
		private static string SQL_INSERT_AUDIT_SELECTION_IRP_MLG1_IF = "Insert into " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_IRP_MLG\r\n" +
			"              (ACCOUNT_NBR,\r\n" +
			"             ADD_JUR_F,\r\n" +
			"             FL_EXP_CCYY,\r\n" +
			"             FL_EXP_MM,\r\n" +
			"             FL_NBR,\r\n" +
			"             FUEL_TYPE,\r\n" +
			"             JUR,\r\n" +
			"             LAST_UPD_TS,\r\n" +
			"             LAST_UPD_USERID,\r\n" +
			"             SAMPLE_ID,\r\n" +
			"             MLG,\r\n" +
			"             MLG_TYPE_IND,\r\n" +
			"             PERCENTAGE1,\r\n" +
			"             RETURN_QTR,             \r\n" +
			"             TAX_PAID_GALLONS,\r\n" +
			"             TAXABLE_GALLONS)\r\n" +
			"            \r\n" +
			"            SELECT\tDISTINCT\tJur.can,\r\n" +
			"             '',\r\n" +
			"             Jur.RETURN_YEAR,\r\n" +
			"             0,\r\n" +
			"             Jur.FL_NBR,\r\n" +
			"             Jur.FUEL_TYPE,\r\n" +
			"             JUR,\r\n" +
			"             Getdate(),\r\n" +
			"              {0}\r\n" +
			"             Jur.TOTAL_MILES,\r\n" +
			"             '',\r\n" +
			"             0,\r\n" +
			"             Jur.RETURN_QTR,            \r\n" +
			"             TAX_PAID_GALLONS,\r\n" +
			"             TAXABLE_GALLONS    \r\n" +
			"FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN_JUR Jur,  " + IftaSCHEMA_TRANS + ".mcs_if_tax_return t1\r\n" +
			"WHERE  jur.RETURN_YEAR= t1.RETURN_YEAR\r\n" +
			"\tAND jur.RETURN_QTR= t1.RETURN_QTR\r\n" +
			"AND jur.FUEL_TYPE= t1.FUEL_TYPE\r\n" +
			"AND jur.can= t1.can\r\n" +
			"AND jur.AMENDMENT_NBR= t1.AMENDMENT_NBR\r\n" +
			"\r\n" +
			"\tAND\tjur.CAN = @ACCOUNT_NBR\r\n" +
			"\tAND\tjur.FL_NBR = @FL_NBR\r\n" +
			"          {1}\r\n" +
			"       AND jur.RETURN_YEAR = @FL_EXP_CCYY\r\n" +
			"       AND jur.RETURN_QTR BETWEEN @RETURN_QTR_FROM AND @RETURN_QTR_TO AND SURCHARGE_F='N'\r\n" +
			"        AND RETURN_STATUS NOT IN('OPEN','WEBP')\r\n" +
			"        AND jur.AMENDMENT_NBR =  (SELECT Max(amendment_nbr)\r\n" +
			"                            FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN tax\r\n" +
			"                            WHERE  tax.can = Jur.can\r\n" +
			"                                   AND tax.fl_nbr = Jur.fl_nbr\r\n" +
			"                                   AND tax.return_year = Jur.return_year\r\n" +
			"                                   AND tax.return_qtr = Jur.return_qtr\r\n" +
			"                                   AND tax.fuel_type = Jur.fuel_type\r\n" +
			"                                   and tax.RETURN_STATUS NOT IN('OPEN','WEBP')\r\n" +
			"                                   ) \r\n" +
			"     AND  RATE_EFF_DT =  (SELECT Max(tax.RATE_EFF_DT)\r\n" +
			"                            FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN_JUR tax\r\n" +
			"                            WHERE  tax.can = Jur.can\r\n" +
			"                                   AND tax.fl_nbr = Jur.fl_nbr\r\n" +
			"                                   AND tax.return_year = Jur.return_year\r\n" +
			"                                   AND tax.return_qtr = Jur.return_qtr\r\n" +
			"                                   AND tax.fuel_type = Jur.fuel_type\r\n" +
			"                                   AND tax.AMENDMENT_NBR = jur.AMENDMENT_NBR\r\n" +
			"                                   and tax.JUR = Jur.JUR\r\n" +
			"                                   ) \r\n" +
			"\r\n" +
			"                                   ";
		/// <summary>
		/// Unlike SQL_DEL_AUDIT_SELECTION_IRP_MLGS, this removes every row of the sample, whatever
		/// its account or fleet.
		/// </summary>
		private static string SQL_DELETE_MCS_AUDIT_SELECTION_IRP_MLG = "Delete from " + SCHEMA_TRANS +
			".MCS_AUDIT_SELECTION_IRP_MLG\r\n" +
			"            where SAMPLE_ID = @SAMPLE_ID";

		/// <summary>
		/// Keeps the IDao helper that every method uses for connections and parameters, and sets up
		/// the logger and the initialised flag.
		/// </summary>
		public AuditSelectionIrpMlgDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(AuditSelectionIrpMlgDaoSql));
			_isInitialized = true;
		}

		/// <summary>
		/// Inserts one row built entirely from the DTO's getters and properties; an empty DTO value
		/// is passed to the parameter exactly as it comes.
		/// </summary>
		public void insertAuditSelectionIrpMlgDto(AuditSelectionIrpMlgDto auditSelectionIrpMlgDto)
		{
			logger.debug("Entering AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDto()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader rs = null;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				// The command gets its own connection, which the finally block closes whether the
				// insert succeeds or fails.
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_AUDIT_SELECTION_IRP_MLG);
				// The array size must equal the number of PopulateIDbDataParameter calls below;
				// adding a column means raising 17, or the index runs past the array end.
				IDbDataParameter[] parameterList =
					_daoImpl.CreateIDbDataParameter(stmt, 17);

				// csrIdx moves forward once per call, so the array slots are filled in the order
				// of the calls; the names given tie each value to its @ placeholder in the SQL.
				int csrIdx = 0;
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "ACCOUNT_NBR",
					auditSelectionIrpMlgDto.getAccountNbr());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "ADD_JUR_F",
					auditSelectionIrpMlgDto.getAddJurF());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_EXP_CCYY",
					auditSelectionIrpMlgDto.getFlExpCcyy());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_EXP_MM",
					auditSelectionIrpMlgDto.getFlExpMm());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_NBR",
					auditSelectionIrpMlgDto.getFlNbr());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FUEL_TYPE",
					auditSelectionIrpMlgDto.FuelType);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "JUR", auditSelectionIrpMlgDto.getJur());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "LAST_UPD_TS",
					auditSelectionIrpMlgDto.getLastUpdTs());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "LAST_UPD_USERID",
					auditSelectionIrpMlgDto.getLastUpdUserid());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "MLG", auditSelectionIrpMlgDto.getMlg());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "MLG_TYPE_IND",
					auditSelectionIrpMlgDto.getMlgTypeInd());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "PERCENTAGE1",
					auditSelectionIrpMlgDto.getPercentage1());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "RETURN_QTR",
					auditSelectionIrpMlgDto.ReturnQtr);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "SAMPLE_ID",
					auditSelectionIrpMlgDto.getSampleId());
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "TAX_PAID_GALLONS",
					auditSelectionIrpMlgDto.TaxPaidGallons);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "TAXABLE_GALLONS",
					auditSelectionIrpMlgDto.TaxableGallons);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "WORKSTATION_ID",
					auditSelectionIrpMlgDto.WorkStationId);

				// The parameters are attached to the command only after every slot has been
				// filled.
				_daoImpl.AddRange(stmt, parameterList);

				stmt.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				// The serialised DTO is logged so the failing values can be seen; the new
				// exception keeps the original as its inner exception, so callers can still
				// inspect the provider's error.
				logger.fatal("Exception in  AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDto()-Data[" +
					SerializationUtil.InvokeMethods((object)auditSelectionIrpMlgDto) + "] Exception : " + ex.Message, ex);
				throw new Exception(
					"SQLException : AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDto() : " + ex.Message, ex);
			}
			finally
			{
				// rs is never assigned in this method, so this check is always false; only the
				// command and connection are released here.
				if (rs != null)
				{
					rs.Close();
				}
				if (stmt != null)
				{
					stmt.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDto()");
		} //insertAuditSelectionIrpMlgDto

		/// <summary>
		/// The five key values bind to the WHERE clause of SQL_DEL_AUDIT_SELECTION_IRP_MLGS; if no
		/// row matches, nothing is deleted and no error is raised.
		/// </summary>
		public void deleteAuditSelectionIrpMlgs(long sampleId, int accountNbr, short fltNbr, short fltExpCcyy,
			short fltExpMm)
		{
			logger.debug("Entering AuditSelectionIrpMlgDaoDb2.deleteAuditSelectionIrpMlgs()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader rs = null;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_AUDIT_SELECTION_IRP_MLGS);
				// Five slots, one for each key filled below.
				IDbDataParameter[] parameterList =
					_daoImpl.CreateIDbDataParameter(stmt, 5);

				int csrIdx = 0;
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "SAMPLE_ID", sampleId);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_NBR", fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_EXP_CCYY", fltExpCcyy);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_EXP_MM", fltExpMm);

				_daoImpl.AddRange(stmt, parameterList);

				stmt.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in  AuditSelectionIrpMlgDaoDb2.deleteAuditSelectionIrpMlgs() : " + ex.Message, ex);
				throw new Exception(
					"SQLException : AuditSelectionIrpMlgDaoDb2.deleteAuditSelectionIrpMlgs() : " + ex.Message, ex);
			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}
				if (stmt != null)
				{
					stmt.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting AuditSelectionIrpMlgDaoDb2.deleteAuditSelectionIrpMlgs()");
		} //deleteAuditSelectionIrpMlgs

		/// <summary>
		/// Copies the mileage rows of one account, fleet and expiry month from MCS_IR_MLG into the
		/// audit sample in a single statement, so the number of rows inserted depends on the source
		/// data and may be zero.
		/// </summary>
		public void insertAuditSelectionIrpMlgDtos(AuditSelectionIrpDtlsVO auditSelectionIrpMlgDto)
		{
			logger.debug("Entering AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDtos()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader rs = null;

			string qryMlg = "";
			try
			{
				qryMlg = SQL_INSERT_AUDIT_SELECTION_IRP_MLG1;
				// Expands {0} into three placeholders that end in a comma, so the SELECT list
				// lines up column by column with the INSERT list.
				qryMlg = string.Format(qryMlg, "@LAST_UPD_USERID , @SAMPLE_ID , @WORKSTATION_ID , ");

				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, qryMlg);

				// Seven slots: the four WHERE keys plus the user id, sample id and workstation id
				// used in the SELECT list.
				IDbDataParameter[] parameterList =
					_daoImpl.CreateIDbDataParameter(stmt, 7);
				int csrIdx = 0;

				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "ACCOUNT_NBR", auditSelectionIrpMlgDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_EXP_CCYY", auditSelectionIrpMlgDto.FlExpCcyy);

                _daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_EXP_MM", auditSelectionIrpMlgDto.FltExpMonth);
				
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_NBR", auditSelectionIrpMlgDto.FlNbr);
				// A null user id is replaced with an empty string so the parameter always holds a
				// string value.
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "LAST_UPD_USERID", auditSelectionIrpMlgDto.LastUpdUserid ?? "");
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "SAMPLE_ID", auditSelectionIrpMlgDto.SampleId);
				// Workstation id is handled the same way, with null becoming an empty string.
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "WORKSTATION_ID", auditSelectionIrpMlgDto.WorkStationId ?? "");
				_daoImpl.AddRange(stmt, parameterList);
				stmt.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in  AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDtos()-Data[" +
					SerializationUtil.InvokeMethods((object)auditSelectionIrpMlgDto) + "] Exception : " + ex.Message, ex);
				throw new Exception(
					"SQLException : AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDtos() : " + ex.Message, ex);
			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}
				if (stmt != null)
				{
					stmt.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDtos()");
		} //insertAuditSelectionIrpMlgDtos

		/// <summary>
		/// Copies IFTA tax return jurisdiction mileage for one account, fleet and return year into
		/// the audit sample, limited to returns from fromQtr to toQtr inclusive; for example,
		/// fromQtr 1 and toQtr 4 take the whole year. If fueltype is "ALL", no fuel condition is
		/// added; any other value limits the copy to that fuel type.
		/// </summary>
		public void insertAuditSelectionIrpMlgDtosIfta(AuditSelectionIrpDtlsVO auditSelectionIrpMlgDto,
			int fromQtr, int toQtr, string fueltype)
		{
			logger.debug("Entering AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDtosIfta()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader rs = null;

			string qryMlg = "";
			string qryMlgFuel = "";
			try
			{
				// The comparison is exact and case-sensitive, so only "ALL" skips the filter. A
				// null fueltype makes this call throw, and the catch block below wraps that
				// exception.
				bool filterFuel = !fueltype.Equals("ALL");
				if (filterFuel)
				{
					qryMlgFuel = "AND jur.FUEL_TYPE = @FUEL_TYPE";
				}

				qryMlg = SQL_INSERT_AUDIT_SELECTION_IRP_MLG1_IF;
				// The second argument replaces {1} with the fuel condition, or with an empty
				// string when filterFuel is false; here {0} ends after SAMPLE_ID because this
				// column list has no WORKSTATION_ID.
				qryMlg = string.Format(qryMlg, "@LAST_UPD_USERID , @SAMPLE_ID,",
					qryMlgFuel);

				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, qryMlg);

				// The slot count follows filterFuel, 8 with the fuel parameter and 7 without, so
				// it stays equal to the number of values filled in below.
				IDbDataParameter[] parameterList =
					_daoImpl.CreateIDbDataParameter(stmt, filterFuel ? 8 : 7);
				int csrIdx = 0;
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "ACCOUNT_NBR", auditSelectionIrpMlgDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_EXP_CCYY", auditSelectionIrpMlgDto.FlExpCcyy);
				// The quarter bounds go to the BETWEEN test on jur.RETURN_QTR; if fromQtr is
				// greater than toQtr, no rows match.
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "RETURN_QTR_FROM", fromQtr);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "RETURN_QTR_TO", toQtr);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FL_NBR",auditSelectionIrpMlgDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "LAST_UPD_USERID", auditSelectionIrpMlgDto.LastUpdUserid ?? "");
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "SAMPLE_ID", auditSelectionIrpMlgDto.SampleId);
				// @FUEL_TYPE is bound only when the condition containing it was placed into the
				// SQL, keeping the placeholders and the parameters matched.
				if (filterFuel)
				{
					_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "FUEL_TYPE", fueltype);
				}
				_daoImpl.AddRange(stmt, parameterList);
				stmt.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in  AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDtosIfta()-Data[" +
					SerializationUtil.InvokeMethods((object)auditSelectionIrpMlgDto) + "] Exception : " + ex.Message, ex);
				throw new Exception(
					"SQLException : AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDtosIfta() : " + ex.Message, ex);
			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}
				if (stmt != null)
				{
					stmt.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting AuditSelectionIrpMlgDaoDb2.insertAuditSelectionIrpMlgDtosIfta()");
		} //insertAuditSelectionIrpMlgDtosIfta

		/// <summary>
		/// Deletes every row of the given sample, using SQL_DELETE_MCS_AUDIT_SELECTION_IRP_MLG.
		/// </summary>
		public void deleteMcsAuditSelectionIrpMlgDto(int sampleId)
		{
			logger.debug("Entering McsAuditSelectionIrpMlgDaoSql.deleteMcsAuditSelectionIrpMlgDto()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_AUDIT_SELECTION_IRP_MLG);
				IDbDataParameter[] parameterList =
					_daoImpl.CreateIDbDataParameter(stmt, 1);
				int csrIdx = 0;
				_daoImpl.PopulateIDbDataParameter(parameterList[csrIdx++], "SAMPLE_ID", sampleId);
				_daoImpl.AddRange(stmt, parameterList);
				stmt.ExecuteNonQuery();
			}
			catch (DbException se)
			{
				logger.fatal("Exception in McsAuditSelectionIrpMlgDaoSql.deleteMcsAuditSelectionIrpMlgDto()" + se.Message);
				throw new Exception(
					"Exception in McsAuditSelectionIrpMlgDaoSql.deleteMcsAuditSelectionIrpMlgDto():" + se.Message, se);
			}
			finally
			{
				// This method declares no reader, so the command is disposed first and then the
				// connection is closed.
				if (stmt != null)
				{
					stmt.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting McsAuditSelectionIrpMlgDaoSql.deleteMcsAuditSelectionIrpMlgDto()");
		} //deleteMcsAuditSelectionIrpMlgDto
	} //end of class
} //end of nameSpace()
