/*
 * Reads and writes MV_DEPOSIT_PAY_TYPE rows, keyed by deposit id plus pay type, and runs report
 * queries that join them to the CD_PAY_TYPE code table. Each data method follows the same path: it
 * gets a connection from the injected IDao and builds a command from one of the static SQL
 * strings. It fills named parameters through PopulateIDbDataParameter, executes, and copies reader
 * columns into MvDepositPayTypeDto objects through the _daoImpl getters. Failures are logged as
 * fatal and rethrown wrapped in a new Exception, and the command, reader and connection are
 * released in finally. The three report methods choose office-filtered or all-offices SQL
 * depending on whether locId is the literal "O".
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using System.Data;

namespace EntDataLayer.Standard.Dao.Sql
{
	/******************************************************************************
	  Project Name	: ENTERPRISE BUSINESS MIGRATION
	  File Type	    : DAO -SQL Class File
	  File Name     : MvDepositPayTypeDaoSql
	  Parent Class  : BasicDao
	******************************************************************************/
	public class MvDepositPayTypeDaoSql : BasicDao, MvDepositPayTypeDao
	{
		/// <summary>
		/// Column list and value list are in the same order, twelve each, and the parameter names
		/// match the keys used in insertMvDepositPayTypeDto; adding a column means changing the
		/// SQL, the parameter count and the populate calls together. Schema prefixes come from
		/// BasicDao constants concatenated once when the static fields are initialised.
		/// </summary>
		private static String SQL_INSERT_MV_DEPOSIT_PAY_TYPE = "Insert into " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE\r\n" +
			"            (CREATE_TS,\r\n" +
			"             CREATE_USERID,\r\n" +
			"             DEP_ID,\r\n" +
			"             LAST_UPD_TS,\r\n" +
			"             LAST_UPD_USERID,\r\n" +
			"             OFFICE_ID,\r\n" +
			"             PAY_TYPE,\r\n" +
			"             TOTAL_DEPOSIT_AMT_CAD,\r\n" +
			"             TOTAL_DEPOSIT_AMT_USD,\r\n" +
			"             TOTAL_RECON_AMT_CAD,\r\n" +
			"             TOTAL_RECON_AMT_USD,\r\n" +
			"             WORKSTATION_ID)\r\n" +
			"            values\r\n" +
			"            ( @CREATE_TS,\r\n" +
			"                    @CREATE_USERID,\r\n" +
			"                    @DEP_ID,\r\n" +
			"                    @LAST_UPD_TS,\r\n" +
			"                    @LAST_UPD_USERID,\r\n" +
			"                    @OFFICE_ID,\r\n" +
			"                    @PAY_TYPE,\r\n" +
			"                    @TOTAL_DEPOSIT_AMT_CAD,\r\n" +
			"                    @TOTAL_DEPOSIT_AMT_USD,\r\n" +
			"                    @TOTAL_RECON_AMT_CAD,\r\n" +
			"                    @TOTAL_RECON_AMT_USD,\r\n" +
			"                    @WORKSTATION_ID)";
		/// <summary>
		/// Selects only the table's own columns, so rsToDto cannot fill CurrType or PayTypeDesc
		/// from this result; those stay at their DTO defaults for getMvDepositPayTypeDto.
		/// </summary>
		private static String SQL_GET_MV_DEPOSIT_PAY_TYPE = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE\r\n" +
			"            where DEP_ID = @DEP_ID\r\n" +
			"              and PAY_TYPE = @PAY_TYPE";
		/// <summary>
		/// DEP_ID and PAY_TYPE appear only in the where clause, so an update can never change a
		/// row's key; moving a row to another pay type needs a delete followed by an insert.
		/// </summary>
		private static String SQL_UPDATE_MV_DEPOSIT_PAY_TYPE = "Update " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE\r\n" +
			"            set CREATE_TS = @CREATE_TS,\r\n" +
			"                CREATE_USERID = @CREATE_USERID,\r\n" +
			"                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
			"                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
			"                OFFICE_ID = @OFFICE_ID,\r\n" +
			"                TOTAL_DEPOSIT_AMT_CAD = @TOTAL_DEPOSIT_AMT_CAD,\r\n" +
			"                TOTAL_DEPOSIT_AMT_USD = @TOTAL_DEPOSIT_AMT_USD,\r\n" +
			"                TOTAL_RECON_AMT_CAD = @TOTAL_RECON_AMT_CAD,\r\n" +
			"                TOTAL_RECON_AMT_USD = @TOTAL_RECON_AMT_USD,\r\n" +
			"                WORKSTATION_ID = @WORKSTATION_ID\r\n" +
			"            where DEP_ID = @DEP_ID\r\n" +
			"              and PAY_TYPE = @PAY_TYPE\r\n" +
			"";
		/// <summary>
		/// Removes at most the rows matching the pair of key values; other pay types under the same
		/// deposit are untouched.
		/// </summary>
		private static String SQL_DELETE_MV_DEPOSIT_PAY_TYPE = "Delete from " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE\r\n" +
			"            where DEP_ID = @DEP_ID\r\n" +
			"              and PAY_TYPE = @PAY_TYPE";
		/// <summary>
		/// The correlated subquery keeps only the code-table row with the latest CD_EFF_DT for each
		/// pay type. For example, if a pay type has code rows effective in two different years,
		/// only the later one supplies CURRENCY_TYPE, PAY_TYPE_DESC and the priority_order used for
		/// sorting.
		/// </summary>
		private static String SQL_Fetch_MV_DEPOSIT_PAY_TYPE = "Select p.*, c.CURRENCY_TYPE,c.PAY_TYPE_DESC from " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE p,\r\n" +
			"                                                                        " + BasicDao.SCHEMA_CD + ".CD_PAY_TYPE c where p.PAY_TYPE = c.PAY_TYPE and\r\n" +
			" c.CD_EFF_DT = (select MAX(CD_EFF_DT) from " + BasicDao.SCHEMA_CD + ".CD_PAY_TYPE  where PAY_TYPE = p.PAY_TYPE) and p.DEP_ID = @DEP_ID order by c.priority_order";

		private static String SQL_Fetch_MV_DEPOSIT_PAY_TYPE_BY_DATE = "Select p.*, c.CURRENCY_TYPE,c.PAY_TYPE_DESC from " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE p,\r\n" +
			"                                                                        " + BasicDao.SCHEMA_CD + ".CD_PAY_TYPE c where p.PAY_TYPE = c.PAY_TYPE and\r\n" +
			" c.CD_EFF_DT = (select MAX(CD_EFF_DT) from " + BasicDao.SCHEMA_CD + ".CD_PAY_TYPE  where PAY_TYPE = p.PAY_TYPE)  and Charindex(',' + cast(DEP_ID as varchar(8000)) + ',', ',' + @DEP_ID + ',') > 0 order by c.priority_order";
		/// <summary>
		/// Sums deposit amounts per pay type description, office and currency type, for rows whose
		/// pay type ends in one of the four listed suffixes. The join to MV_DEPOSIT excludes
		/// deposits whose DEP_STAT_IND is 'D'. Both ends of the CREATE_TS range are inclusive.
		/// Because the grouping is by description rather than pay type code, two codes sharing a
		/// description are added together.
		/// </summary>
		private static String SQL_GET_DTO_FOR_BANKDEPO_MOTH_TO_DATE = "select SUM( a.TOTAL_DEPOSIT_AMT_CAD) as CAD_TOTAL, sum(a.TOTAL_DEPOSIT_AMT_USD) AS USD_TOTAL ,b.PAY_TYPE_DESC,a.OFFICE_ID,b.CURRENCY_TYPE  " +
			"from  " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE a," + BasicDao.SCHEMA_CD + ".CD_PAY_TYPE b, dbo.MV_DEPOSIT D where " +
			"  a.PAY_TYPE = b.PAY_TYPE and (b.PAY_TYPE like '%ICSH' OR b.PAY_TYPE LIKE '%ICHQ' OR b.PAY_TYPE LIKE '%ICEF'OR b.PAY_TYPE LIKE '%IEFT')\r\n" +
			"            and  a.CREATE_TS >= @FROM_TS and a.CREATE_TS <= @TO_TS and a.DEP_ID=D.DEP_ID and D.DEP_STAT_IND !='D' and a.OFFICE_ID= @OFFICE_ID " +
			" group by b.PAY_TYPE_DESC,a.OFFICE_ID,b.CURRENCY_TYPE ";
		/// <summary>
		/// Same as the office-filtered month-to-date query but without the OFFICE_ID condition, so
		/// one summed row comes back for each office, description and currency combination in the
		/// range.
		/// </summary>
		private static String SQL_GET_DTO_FOR_BANKDEPO_MOTH_TO_DATE_ALL = "select SUM( a.TOTAL_DEPOSIT_AMT_CAD) as CAD_TOTAL, sum(a.TOTAL_DEPOSIT_AMT_USD) AS USD_TOTAL ,b.PAY_TYPE_DESC,a.OFFICE_ID,b.CURRENCY_TYPE  " +
			"from  " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE a," + BasicDao.SCHEMA_CD + ".CD_PAY_TYPE b, dbo.MV_DEPOSIT D where " +
			"  a.PAY_TYPE = b.PAY_TYPE and (b.PAY_TYPE like '%ICSH' OR b.PAY_TYPE LIKE '%ICHQ' OR b.PAY_TYPE LIKE '%ICEF'OR b.PAY_TYPE LIKE '%IEFT')\r\n" +
			"            and  a.CREATE_TS >= @FROM_TS and a.CREATE_TS <= @TO_TS and a.DEP_ID=D.DEP_ID and D.DEP_STAT_IND !='D' " +
			" group by b.PAY_TYPE_DESC,a.OFFICE_ID,b.CURRENCY_TYPE ";
		/// <summary>
		/// The correction figure is reconciled minus deposited for each row, so it is positive when
		/// reconciliation exceeds the deposit. For example, recon 1,050.00 against deposit 1,000.00
		/// gives 50.00. The group by includes all four amount columns and the deposit id and pay
		/// type, so rows are not summed and each deposit pay type row stays separate.
		/// </summary>
		private static String SQL_GET_DTO_FOR_BANKDEPO_CORRECTION = "select a.OFFICE_ID ,(a.TOTAL_RECON_AMT_CAD-a.TOTAL_DEPOSIT_AMT_CAD) as CAD, (a.TOTAL_RECON_AMT_USD-a.TOTAL_DEPOSIT_AMT_USD) as USD ,b.PAY_TYPE_DESC, b.CURRENCY_TYPE " +
			"from  " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE a," + BasicDao.SCHEMA_CD + ".CD_PAY_TYPE b where " +
			"  a.PAY_TYPE = b.PAY_TYPE and (b.PAY_TYPE like '%ICSH' OR b.PAY_TYPE LIKE '%ICHQ' OR b.PAY_TYPE LIKE '%ICEF' OR b.PAY_TYPE LIKE '%IEFT')\r\n" +
			"            and  a.CREATE_TS >= @FROM_TS and a.CREATE_TS <= @TO_TS and a.OFFICE_ID= @OFFICE_ID " +
			"  group by b.PAY_TYPE_DESC,a.OFFICE_ID,b.CURRENCY_TYPE,a.TOTAL_RECON_AMT_CAD,a.TOTAL_RECON_AMT_USD,a.TOTAL_DEPOSIT_AMT_CAD,a.TOTAL_DEPOSIT_AMT_USD,a.DEP_ID,a.PAY_TYPE ";
		/// <summary>
		/// Same per-row recon-minus-deposit figures as the correction query above, with no office
		/// filter, so rows for all offices are returned and each carries its own OFFICE_ID.
		/// </summary>
		private static String SQL_GET_DTO_FOR_BANKDEPO_CORRECTION_ALL = "select a.OFFICE_ID ,(a.TOTAL_RECON_AMT_CAD-a.TOTAL_DEPOSIT_AMT_CAD) as CAD, (a.TOTAL_RECON_AMT_USD-a.TOTAL_DEPOSIT_AMT_USD) as USD ,b.PAY_TYPE_DESC, b.CURRENCY_TYPE " +
			"from  " + BasicDao.SCHEMA_TRANS + ".MV_DEPOSIT_PAY_TYPE a," + BasicDao.SCHEMA_CD + ".CD_PAY_TYPE b where " +
			"  a.PAY_TYPE = b.PAY_TYPE and (b.PAY_TYPE like '%ICSH' OR b.PAY_TYPE LIKE '%ICHQ' OR b.PAY_TYPE LIKE '%ICEF' OR b.PAY_TYPE LIKE '%IEFT')\r\n" +
			"            and  a.CREATE_TS >= @FROM_TS and a.CREATE_TS <= @TO_TS  " +
			"  group by b.PAY_TYPE_DESC,a.OFFICE_ID,b.CURRENCY_TYPE,a.TOTAL_RECON_AMT_CAD,a.TOTAL_RECON_AMT_USD,a.TOTAL_DEPOSIT_AMT_CAD,a.TOTAL_DEPOSIT_AMT_USD,a.DEP_ID,a.PAY_TYPE ";

		/// <summary>
		/// All database access goes through the supplied IDao, which supplies connections,
		/// commands, parameters and typed column readers; the class itself holds no other state
		/// besides the logger.
		/// </summary>
		public MvDepositPayTypeDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(MvDepositPayTypeDaoSql));
			_isInitialized = true;
		}
		/// <summary>
		/// Adds one row built from every persisted field of the DTO. It does not look for an
		/// existing row with the same deposit id and pay type first.
		/// </summary>
		public void insertMvDepositPayTypeDto(MvDepositPayTypeDto mvDepositPayTypeDto)
		{
			logger.debug("Entering MvDepositPayTypeDaoSql.insertMvDepositPayTypeDto()");
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MV_DEPOSIT_PAY_TYPE);
				// cParams is indexed from 0 through 11 below, so the requested count must cover
				// all twelve populate calls or the indexing throws.
				IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCmd, 12);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "CREATE_TS", mvDepositPayTypeDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "CREATE_USERID", mvDepositPayTypeDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "DEP_ID", mvDepositPayTypeDto.DepId);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "LAST_UPD_TS", mvDepositPayTypeDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "LAST_UPD_USERID", mvDepositPayTypeDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "OFFICE_ID", mvDepositPayTypeDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "PAY_TYPE", mvDepositPayTypeDto.PayType);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "TOTAL_DEPOSIT_AMT_CAD", mvDepositPayTypeDto.TotalDepositAmtCad);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "TOTAL_DEPOSIT_AMT_USD", mvDepositPayTypeDto.TotalDepositAmtUsd);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "TOTAL_RECON_AMT_CAD", mvDepositPayTypeDto.TotalReconAmtCad);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "TOTAL_RECON_AMT_USD", mvDepositPayTypeDto.TotalReconAmtUsd);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "WORKSTATION_ID", mvDepositPayTypeDto.WorkstationId);
				_daoImpl.AddRange(dbCmd, cParams);
				// The affected-row count is not read; success means only that no exception was
				// thrown.
				dbCmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				// The DTO's data is serialised into the log before the wrap, and the original
				// exception is kept as the inner exception so its stack trace survives.
				logger.fatal("Exception in MvDepositPayTypeDaoSql.insertMvDepositPayTypeDto()-Data[" + SerializationUtil.InvokeMethods(mvDepositPayTypeDto) + "]:" + exp.Message);
				throw new Exception("Exception in MvDepositPayTypeDaoSql.insertMvDepositPayTypeDto():" + exp.Message, exp);
			}
			finally
			{
				// Runs on success and on failure alike, so the connection is closed even when the
				// insert throws.
				if (dbCmd != null) dbCmd.Dispose();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting MvDepositPayTypeDaoSql.insertMvDepositPayTypeDto()");
		}
		/// <summary>
		/// Returns the row for the given deposit id and pay type, or null when no row matches.
		/// </summary>
		public MvDepositPayTypeDto getMvDepositPayTypeDto(int depId, String payType)
		{
			logger.debug("Entering MvDepositPayTypeDaoSql.getMvDepositPayTypeDto()");
			// Collects the inputs only so they can be written into the fatal log entry if the
			// query fails.
			Dictionary<String, Object> logparameters = new Dictionary<String, Object>();
			logparameters.Add("depId", depId);
			logparameters.Add("payType", payType);
			MvDepositPayTypeDto mvDepositPayTypeDto = null;
			IDbConnection dbConn = null;
			IDbCommand dbCHKEmpCmd = null;
			IDataReader dr = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCHKEmpCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MV_DEPOSIT_PAY_TYPE);
				IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCHKEmpCmd, 2);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "DEP_ID", depId);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "PAY_TYPE", payType);
				_daoImpl.AddRange(dbCHKEmpCmd, cParams);
				dr = dbCHKEmpCmd.ExecuteReader();
				// Only the first row is read; the key pair is expected to identify at most one
				// row, and any further rows are ignored.
				if (dr.Read())
				{
					// rsToDto maps only the table's own columns, matching what
					// SQL_GET_MV_DEPOSIT_PAY_TYPE selects.
					mvDepositPayTypeDto = rsToDto(dr);

				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in MvDepositPayTypeDaoSql.getMvDepositPayTypeDto()-Data[" + SerializationUtil.GiveStringOfParas(logparameters) + "]:" + exp.Message);
				throw new Exception("Exception in MvDepositPayTypeDaoSql.getMvDepositPayTypeDto():" + exp.Message, exp);
			}
			finally
			{
				if (dbCHKEmpCmd != null) dbCHKEmpCmd.Dispose();
				if (dr != null) dr.Close();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting MvDepositPayTypeDaoSql.getMvDepositPayTypeDto()");
			// Stays null when the reader produced no row, so callers must check before use.
			return mvDepositPayTypeDto;
		}

		/// <summary>
		/// Returns every pay type row for one deposit, ordered by the code table's priority_order,
		/// with currency type and description filled from the joined code row. An unknown deposit
		/// id gives an empty list rather than null.
		/// </summary>
		public List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDepId(int Dep_Id)
		{
			List<MvDepositPayTypeDto> mvDepositPayTypeDtoList = new List<MvDepositPayTypeDto>();
			IDbConnection dbConn = null;
			IDbCommand dbCHKEmpCmd = null;
			IDataReader dr = null;
			try
			{
				ArrayList aDepositList = new ArrayList();

				dbConn = _daoImpl.getDatabaseConnection();
				dbCHKEmpCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_Fetch_MV_DEPOSIT_PAY_TYPE);
				IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCHKEmpCmd, 1);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "DEP_ID", Dep_Id);
				_daoImpl.AddRange(dbCHKEmpCmd, cParams);
				dr = dbCHKEmpCmd.ExecuteReader();
				// Each reader row becomes a new DTO; unlike rsToDto, this mapping also reads the
				// two joined code-table columns.
				while (dr.Read())
				{
					MvDepositPayTypeDto payTypeDto = new MvDepositPayTypeDto();
					payTypeDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
					payTypeDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
					payTypeDto.DepId = _daoImpl.getIntValue(dr, "DEP_ID");
					payTypeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
					payTypeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
					payTypeDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
					payTypeDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
					payTypeDto.TotalDepositAmtCad = _daoImpl.getDecimalValue(dr, "TOTAL_DEPOSIT_AMT_CAD");
					payTypeDto.TotalDepositAmtUsd = _daoImpl.getDecimalValue(dr, "TOTAL_DEPOSIT_AMT_USD");
					payTypeDto.TotalReconAmtCad = _daoImpl.getDecimalValue(dr, "TOTAL_RECON_AMT_CAD");
					payTypeDto.TotalReconAmtUsd = _daoImpl.getDecimalValue(dr, "TOTAL_RECON_AMT_USD");
					payTypeDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
					// CURRENCY_TYPE and PAY_TYPE_DESC come from the CD_PAY_TYPE join, not from
					// MV_DEPOSIT_PAY_TYPE itself.
					payTypeDto.CurrType = _daoImpl.getStringValue(dr, "CURRENCY_TYPE");
					payTypeDto.PayTypeDesc = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC"); 
					mvDepositPayTypeDtoList.Add(payTypeDto);

				}
			}
			catch (Exception exp)
			{
				// Unlike the single-row methods, this log entry carries no input values; the
				// deposit id is not recorded.
				logger.fatal("Exception in MvDepositPayTypeDaoSql.getMvDepositPayTypeDtosByDepId()");
				throw new Exception("Exception in MvDepositPayTypeDaoSql.getMvDepositPayTypeDtosByDepId():" + exp.Message, exp);
			}
			finally
			{
				if (dbCHKEmpCmd != null) dbCHKEmpCmd.Dispose();
				if (dr != null) dr.Close();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting MvDepositPayTypeDaoSql.getMvDepositPayTypeDtosByDepId()");
			return mvDepositPayTypeDtoList;
		}

		/// <summary>
		/// Dep_Ids is one comma-separated string, such as "12,15", in which each id is matched
		/// whole between the commas, not a parsed list. The list is in the code table's priority order and is empty
		/// when nothing matches.
		/// </summary>
		public List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDate(String Dep_Ids)
		{
			List<MvDepositPayTypeDto> mvDepositPayTypeDtoList = new List<MvDepositPayTypeDto>();
			IDbConnection dbConn = null;
			IDbCommand dbCHKEmpCmd = null;
			IDataReader dr = null;
			try
			{
				ArrayList aDepositList = new ArrayList();

				dbConn = _daoImpl.getDatabaseConnection();
				dbCHKEmpCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_Fetch_MV_DEPOSIT_PAY_TYPE_BY_DATE);
				IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCHKEmpCmd, 1);
				int i = 0;
				// The whole comma-separated string is bound as one parameter; the database does
				// the splitting through Charindex, so no id list is built here.
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "DEP_ID", Dep_Ids);
				_daoImpl.AddRange(dbCHKEmpCmd, cParams);
				dr = dbCHKEmpCmd.ExecuteReader();
				// Rows for all matching deposits arrive in one list sorted only by priority_order,
				// so rows from different deposits can interleave.
				while (dr.Read())
				{
					MvDepositPayTypeDto payTypeDto = new MvDepositPayTypeDto();
					payTypeDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
					payTypeDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
					payTypeDto.DepId = _daoImpl.getIntValue(dr, "DEP_ID");
					payTypeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
					payTypeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
					payTypeDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
					payTypeDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
					payTypeDto.TotalDepositAmtCad = _daoImpl.getDecimalValue(dr, "TOTAL_DEPOSIT_AMT_CAD");
					payTypeDto.TotalDepositAmtUsd = _daoImpl.getDecimalValue(dr, "TOTAL_DEPOSIT_AMT_USD");
					payTypeDto.TotalReconAmtCad = _daoImpl.getDecimalValue(dr, "TOTAL_RECON_AMT_CAD");
					payTypeDto.TotalReconAmtUsd = _daoImpl.getDecimalValue(dr, "TOTAL_RECON_AMT_USD");
					payTypeDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
					payTypeDto.CurrType = _daoImpl.getStringValue(dr, "CURRENCY_TYPE");
					payTypeDto.PayTypeDesc = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC");
					mvDepositPayTypeDtoList.Add(payTypeDto);

				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in MvDepositPayTypeDaoSql.getMvDepositPayTypeDtosByDepId()");
				throw new Exception("Exception in MvDepositPayTypeDaoSql.getMvDepositPayTypeDtosByDepId():" + exp.Message, exp);
			}
			finally
			{
				if (dbCHKEmpCmd != null) dbCHKEmpCmd.Dispose();
				if (dr != null) dr.Close();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting MvDepositPayTypeDaoSql.getMvDepositPayTypeDtosByDepId()");
			return mvDepositPayTypeDtoList;
		}
		/// <summary>
		/// Overwrites every non-key column of the row identified by the DTO's DepId and PayType,
		/// including the creation timestamp and user, so the DTO must carry those values unchanged
		/// to keep them.
		/// </summary>
		public void updateMvDepositPayTypeDto(MvDepositPayTypeDto mvDepositPayTypeDto)
		{
			logger.debug("Entering MvDepositPayTypeDaoSql.updateMvDepositPayTypeDto()");
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MV_DEPOSIT_PAY_TYPE);
				// Twelve parameters again: ten for the set list and two for the where clause.
				IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCmd, 12);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "CREATE_TS", mvDepositPayTypeDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "CREATE_USERID", mvDepositPayTypeDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "LAST_UPD_TS", mvDepositPayTypeDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "LAST_UPD_USERID", mvDepositPayTypeDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "OFFICE_ID", mvDepositPayTypeDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "TOTAL_DEPOSIT_AMT_CAD", mvDepositPayTypeDto.TotalDepositAmtCad);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "TOTAL_DEPOSIT_AMT_USD", mvDepositPayTypeDto.TotalDepositAmtUsd);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "TOTAL_RECON_AMT_CAD", mvDepositPayTypeDto.TotalReconAmtCad);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "TOTAL_RECON_AMT_USD", mvDepositPayTypeDto.TotalReconAmtUsd);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "WORKSTATION_ID", mvDepositPayTypeDto.WorkstationId);
				// The key values are bound last, but the SQL uses named parameters, so the binding
				// order does not have to match their position in the statement.
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "DEP_ID", mvDepositPayTypeDto.DepId);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "PAY_TYPE", mvDepositPayTypeDto.PayType);
				_daoImpl.AddRange(dbCmd, cParams);
				// If no row has this key pair the statement affects zero rows and the method still
				// returns normally.
				dbCmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in MvDepositPayTypeDaoSql.updateMvDepositPayTypeDto()-Data[" + SerializationUtil.InvokeMethods(mvDepositPayTypeDto) + "]:" + exp.Message);
				throw new Exception("Exception in MvDepositPayTypeDaoSql.updateMvDepositPayTypeDto():" + exp.Message, exp);
			}
			finally
			{
				if (dbCmd != null) dbCmd.Dispose();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting MvDepositPayTypeDaoSql.updateMvDepositPayTypeDto()");
		}
		/// <summary>
		/// Deletes by key pair; deleting a row that does not exist completes without error because
		/// the affected-row count is not checked.
		/// </summary>
		public void deleteMvDepositPayTypeDto(int depId, String payType)
		{
			logger.debug("Entering MvDepositPayTypeDaoSql.deleteMvDepositPayTypeDto()");
			Dictionary<String, Object> logparameters = new Dictionary<String, Object>();
			logparameters.Add("depId", depId);
			logparameters.Add("payType", payType);
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MV_DEPOSIT_PAY_TYPE);
				IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "DEP_ID", depId);
				_daoImpl.PopulateIDbDataParameter(cParams[i++], "PAY_TYPE", payType);
				_daoImpl.AddRange(dbCmd, cParams);
				dbCmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in MvDepositPayTypeDaoSql.deleteMvDepositPayTypeDto()-Data[" + SerializationUtil.GiveStringOfParas(logparameters) + "]:" + exp.Message);
				throw new Exception("Exception in MvDepositPayTypeDaoSql.deleteMvDepositPayTypeDto():" + exp.Message, exp);
			}
			finally
			{
				if (dbCmd != null) dbCmd.Dispose();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting MvDepositPayTypeDaoSql.deleteMvDepositPayTypeDto()");
		}
		/// <summary>
		/// Copies the twelve table columns from the reader's current row into a new DTO; the caller
		/// must already have advanced the reader with Read.
		/// </summary>
		private MvDepositPayTypeDto rsToDto(IDataReader dr)
		{
			MvDepositPayTypeDto mvDepositPayTypeDto = null;
			// Returns null only when no reader is passed; an open reader always yields a DTO.
			if (dr != null)
			{
				mvDepositPayTypeDto = new MvDepositPayTypeDto();
				mvDepositPayTypeDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				mvDepositPayTypeDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				mvDepositPayTypeDto.DepId = _daoImpl.getIntValue(dr, "DEP_ID");
				mvDepositPayTypeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				mvDepositPayTypeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				mvDepositPayTypeDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				mvDepositPayTypeDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
				mvDepositPayTypeDto.TotalDepositAmtCad = _daoImpl.getDecimalValue(dr, "TOTAL_DEPOSIT_AMT_CAD");
				mvDepositPayTypeDto.TotalDepositAmtUsd = _daoImpl.getDecimalValue(dr, "TOTAL_DEPOSIT_AMT_USD");
				mvDepositPayTypeDto.TotalReconAmtCad = _daoImpl.getDecimalValue(dr, "TOTAL_RECON_AMT_CAD");
				mvDepositPayTypeDto.TotalReconAmtUsd = _daoImpl.getDecimalValue(dr, "TOTAL_RECON_AMT_USD");
				mvDepositPayTypeDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			}
			return mvDepositPayTypeDto;
		}


		/// <summary>
		/// This method will use to retrieve depositpay type  Dtos
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		public List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForMonthToDate(DateTime startDate, DateTime endDate, String locId)
		{
			// Returns summed deposit amounts per description, office and currency over the
			// inclusive date range; an empty list means no qualifying rows.
			List<MvDepositPayTypeDto> mvDepositPayTypeDtoList = new List<MvDepositPayTypeDto>();
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			try
			{
				// String comparison here is by value, so only the exact text "O" selects the
				// all-offices query; any other value, including a lowercase "o", is used as an
				// office id filter.
				if (locId != "O")
				{
					dbConn = _daoImpl.getDatabaseConnection();
					dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_DTO_FOR_BANKDEPO_MOTH_TO_DATE);
					// Three parameters for the office-filtered query; the else branch below uses
					// two because the all-offices SQL has no @OFFICE_ID.
					IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);
					int i = 0;
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "FROM_TS", startDate);
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "TO_TS", endDate);
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "OFFICE_ID", locId);
					_daoImpl.AddRange(dbCmd, cParams);
					dr = dbCmd.ExecuteReader();
				}
				else
				{ 
					dbConn = _daoImpl.getDatabaseConnection();
					dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_DTO_FOR_BANKDEPO_MOTH_TO_DATE_ALL);
					IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
					int i = 0;
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "FROM_TS", startDate);
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "TO_TS", endDate);
					_daoImpl.AddRange(dbCmd, cParams);
					dr = dbCmd.ExecuteReader();
				}
				
				// dr is assigned on both branches, so it is set here unless an earlier step threw,
				// in which case control has already gone to the catch.
				while (dr.Read())
				{
					MvDepositPayTypeDto MdepoPayDto = new MvDepositPayTypeDto();
					// The summed totals are placed in the deposit amount fields. The remaining DTO
					// fields, including DepId and PayType, are left at their defaults because the
					// grouped query does not return them.
					MdepoPayDto.TotalDepositAmtCad = _daoImpl.getDecimalValue(dr, "CAD_TOTAL");
					MdepoPayDto.TotalDepositAmtUsd = _daoImpl.getDecimalValue(dr, "USD_TOTAL");
					MdepoPayDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
					MdepoPayDto.PayTypeDesc = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC");
					MdepoPayDto.CurrType = _daoImpl.getStringValue(dr, "CURRENCY_TYPE"); 

					mvDepositPayTypeDtoList.Add(MdepoPayDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in MvDepositPayTypeDaoSql.getDepoPaytypeDtoForBankDepositcontrolForMonthToDate()");
				throw new Exception("Exception in MvDepositPayTypeDaoSql.getDepoPaytypeDtoForBankDepositcontrolForMonthToDate():" + exp.Message, exp);
			}
			finally
			{
				if (dbCmd != null) dbCmd.Dispose();
				if (dr != null) dr.Close();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting MvDepositPayTypeDaoSql.getDepoPaytypeDtoForBankDepositcontrolForMonthToDate()");
			return mvDepositPayTypeDtoList;
		}


		/// <summary>
		/// Uses the same month-to-date SQL and mapping as the method above. The daily figure comes
		/// only from the narrower currDate to endDate range the caller passes, and both bounds are
		/// inclusive.
		/// </summary>
		public List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForDaily(DateTime currDate, DateTime endDate, String locId)
		{
			List<MvDepositPayTypeDto> mvDepositPayTypeDtoList = new List<MvDepositPayTypeDto>();
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			try
			{
				// As in the month-to-date method, "O" chooses the all-offices query and any other
				// value filters on that office.
				if (locId != "O")
				{
					dbConn = _daoImpl.getDatabaseConnection();
					dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_DTO_FOR_BANKDEPO_MOTH_TO_DATE);
					IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);
					int i = 0;
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "FROM_TS", currDate);
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "TO_TS", endDate);
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "OFFICE_ID", locId);
					_daoImpl.AddRange(dbCmd, cParams);
					dr = dbCmd.ExecuteReader();
				}
				else
				{
					dbConn = _daoImpl.getDatabaseConnection();
					dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_DTO_FOR_BANKDEPO_MOTH_TO_DATE_ALL);
					IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
					int i = 0;
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "FROM_TS", currDate);
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "TO_TS", endDate);
					_daoImpl.AddRange(dbCmd, cParams);
					dr = dbCmd.ExecuteReader();
				}
				// Each row is one description, office and currency group of summed deposit
				// amounts.
				while (dr.Read())
				{
					MvDepositPayTypeDto MdepoPayDto = new MvDepositPayTypeDto();
					MdepoPayDto.TotalDepositAmtCad = _daoImpl.getDecimalValue(dr, "CAD_TOTAL");
					MdepoPayDto.TotalDepositAmtUsd = _daoImpl.getDecimalValue(dr, "USD_TOTAL");
					MdepoPayDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
					MdepoPayDto.PayTypeDesc = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC");
					MdepoPayDto.CurrType = _daoImpl.getStringValue(dr, "CURRENCY_TYPE");

					mvDepositPayTypeDtoList.Add(MdepoPayDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in MvDepositPayTypeDaoSql.getDepoPaytypeDtoForBankDepositcontrolForDaily()");
				throw new Exception("Exception in MvDepositPayTypeDaoSql.getDepoPaytypeDtoForBankDepositcontrolForDaily():" + exp.Message, exp);
			}
			finally
			{
				if (dbCmd != null) dbCmd.Dispose();
				if (dr != null) dr.Close();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting MvDepositPayTypeDaoSql.getDepoPaytypeDtoForBankDepositcontrolForDaily()");
			return mvDepositPayTypeDtoList;
		}

		/// <summary>
		/// Returns one entry per deposit pay type row in the date range, holding recon minus
		/// deposit for each currency. Unlike the other two report queries, deposits are not
		/// filtered by MV_DEPOSIT status here, since that table is not joined.
		/// </summary>
		public List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForCorrection(DateTime currDate, DateTime endDate, String locId)
		{
			List<MvDepositPayTypeDto> mvDepositPayTypeDtoList = new List<MvDepositPayTypeDto>();
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			try
			{
				// Same "O" switch as the other report methods: "O" returns corrections for all
				// offices, and any other value returns them for that office only.
				if (locId != "O")
				{
					dbConn = _daoImpl.getDatabaseConnection();
					dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_DTO_FOR_BANKDEPO_CORRECTION);
					IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);
					int i = 0;
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "FROM_TS", currDate);
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "TO_TS", endDate);
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "OFFICE_ID", locId);
					_daoImpl.AddRange(dbCmd, cParams);
					dr = dbCmd.ExecuteReader();
				}
				else
				{
					dbConn = _daoImpl.getDatabaseConnection();
					dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_DTO_FOR_BANKDEPO_CORRECTION_ALL);
					IDbDataParameter[] cParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
					int i = 0;
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "FROM_TS", currDate);
					_daoImpl.PopulateIDbDataParameter(cParams[i++], "TO_TS", endDate);
					_daoImpl.AddRange(dbCmd, cParams);
					dr = dbCmd.ExecuteReader();
				}
				while (dr.Read())
				{
					MvDepositPayTypeDto MdepoPayDto = new MvDepositPayTypeDto();
					// The CAD and USD differences are stored in the deposit amount fields, so
					// callers read correction amounts from TotalDepositAmtCad and
					// TotalDepositAmtUsd. A positive value means the reconciled amount was higher
					// than the deposit.
					MdepoPayDto.TotalDepositAmtCad = _daoImpl.getDecimalValue(dr, "CAD");
					MdepoPayDto.TotalDepositAmtUsd = _daoImpl.getDecimalValue(dr, "USD");
					MdepoPayDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
					MdepoPayDto.PayTypeDesc = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC");
					MdepoPayDto.CurrType = _daoImpl.getStringValue(dr, "CURRENCY_TYPE");

					mvDepositPayTypeDtoList.Add(MdepoPayDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in MvDepositPayTypeDaoSql.getDepoPaytypeDtoForBankDepositcontrolForCorrection()");
				throw new Exception("Exception in MvDepositPayTypeDaoSql.getDepoPaytypeDtoForBankDepositcontrolForCorrection():" + exp.Message, exp);
			}
			finally
			{
				if (dbCmd != null) dbCmd.Dispose();
				if (dr != null) dr.Close();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting MvDepositPayTypeDaoSql.getDepoPaytypeDtoForBankDepositcontrolForCorrection()");
			// Never null; the list is empty when no row in the range has one of the listed pay
			// type suffixes.
			return mvDepositPayTypeDtoList;
		}
	}
}
