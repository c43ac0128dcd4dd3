/*
 * Stores and reads rows of the MCS_IR_PRISM_SUSP_VEH table in the SCHEMA_TRANS schema and maps
 * each row to a McsIrPrismSuspVehDto. Every public method follows one pattern. It takes a fresh
 * connection from the injected IDao, builds a command from one of the static SQL strings and binds
 * named parameters through the IDao helpers. It then runs the command and closes the connection
 * and command in a finally block. Read methods turn each row into a DTO through rsToDto, which
 * looks columns up by name, and any failure is logged at fatal level and rethrown as a
 * DaoException that wraps the original exception.
 */
using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System.Data.SqlClient;
using System.Collections.Generic;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Implements McsIrPrismSuspVehDao over SQL text. It keeps no per-call state beyond the IDao
	/// and the logger, and each method opens and closes its own connection, so every call is a
	/// separate round trip.
	/// </summary>
	public class McsIrPrismSuspVehDaoSql : BasicDao, McsIrPrismSuspVehDao
	{

		/// <summary>
		/// The insert names all 22 columns explicitly, so the column list, the placeholders and the
		/// 22 parameters built in insertMcsIrPrismSuspVehDto must stay in step. Adding a column
		/// means changing all three plus the parameter count. SCHEMA_TRANS is declared outside this
		/// class and is concatenated once, when the static strings are initialized.
		/// </summary>
		private static string SQL_INSERT_MCS_IR_PRISM_SUSP_VEH = @"Insert into " + SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH
            (ACTION_CD,
             CASE_NBR,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PLATE_NBR,
             PROC_STATUS,
             UID1,
             VIN,
             VIOLATION_CD,
            ACCOUNT_NBR,
            FL_NBR,
            FL_EXP_CCYY,
            FL_EXP_MM,
            SUP_NBR,
            VEH_ID,WORKSTATION_ID,USDOT_NBR,TIN,COMMENT_NBR)
            values
            (@ACTION_CD,@CASE_NBR,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@PLATE_NBR,@PROC_STATUS,@UID1,@VIN,@VIOLATION_CD,@ACCOUNT_NBR,@FL_NBR,@FL_EXP_CCYY,@FL_EXP_MM,@SUP_NBR,@VEH_ID,@WORKSTATION_ID,@USDOT_NBR,@TIN,@COMMENT_NBR)";

		/// <summary>
		/// Selects every column so that rsToDto finds each name it reads. UID1 is the single-row
		/// key shared by get, update and delete.
		/// </summary>
		private static string SQL_GET_MCS_IR_PRISM_SUSP_VEH = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH
            where UID1 =@UID1";

		/// <summary>
		/// Overwrites all 21 data columns, including CREATE_TS and CREATE_USERID, for the row with
		/// the given UID1. A DTO with only some fields filled would write its defaults into the
		/// rest, so the DTO passed in should carry every current value, as one returned by a read
		/// does.
		/// </summary>
		private static string SQL_UPDATE_MCS_IR_PRISM_SUSP_VEH = @"Update " + SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH
            set ACCOUNT_NBR =@ACCOUNT_NBR,
                ACTION_CD =@ACTION_CD,
                CASE_NBR =@CASE_NBR,
                CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                FL_EXP_CCYY =@FL_EXP_CCYY,
                FL_EXP_MM =@FL_EXP_MM,
                FL_NBR =@FL_NBR,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OFFICE_ID =@OFFICE_ID,
                PLATE_NBR =@PLATE_NBR,
                PROC_STATUS =@PROC_STATUS,
                SUP_NBR =@SUP_NBR,
                VEH_ID =@VEH_ID,
                VIN =@VIN,
                VIOLATION_CD =@VIOLATION_CD,WORKSTATION_ID=@WORKSTATION_ID,
USDOT_NBR=@USDOT_NBR,
TIN=@TIN,
COMMENT_NBR=@COMMENT_NBR
            where UID1 =@UID1
";

		/// <summary>
		/// Deletes by UID1 only. A key with no row affects zero rows.
		/// </summary>
		private static string SQL_DELETE_MCS_IR_PRISM_SUSP_VEH = @"Delete from " + SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH
            where UID1 =@UID1";

		/// <summary>
		/// Uses SQL Server's NEXT VALUE FOR, so each execution advances the sequence even when the
		/// value is never used for an insert.
		/// </summary>
		private static string GET_PRISM_UID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_PRISM_SUSP_VEH__UID1 AS seq";

		
		/// <summary>
		/// A row must match the status exactly and have LAST_UPD_TS strictly before RUNDATE. The
		/// caller binds a bound that has already been moved one day forward.
		/// </summary>
		private static string SQL_DFETCH_MCS_IR_PRISM_SUSP_VEH_DTOS = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH
            where PROC_STATUS=@PROC_STATUS AND LAST_UPD_TS < @RUNDATE ";

		/// <summary>
		/// Matches on the six-part key of account, fleet, fleet expiry year and month, supplement
		/// and vehicle. Rows in status REN are excluded, so they never count as a match.
		/// </summary>
		private static string SQL_FETCH_PRISM_SUSP_VEH_DETAILS = @"SELECT *                        
                FROM " + SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH                
                      WHERE ACCOUNT_NBR =@ACCOUNT_NBR_IN            
                        AND FL_NBR =@FL_NBR_IN                      
                        AND FL_EXP_CCYY =@FL_EXP_CCYY_IN            
                        AND FL_EXP_MM =@FL_EXP_MM_IN                
                        AND SUP_NBR =@SUP_NBR_IN                    
                        AND VEH_ID =@VEH_ID_IN
                        AND PROC_STATUS != 'REN'";

		/// <summary>
		/// Holds the same filter as SQL_FETCH_PRISM_SUSP_VEH_DETAILS. This string serves the
		/// six-key overload of getMcsIrPrismSuspVehDto, while the other serves isPrismSusexist.
		/// </summary>
		private static string SQL_FETCH_PRISM_SUSP_VEH_DETAILS1 = @"SELECT *                        
                FROM " + SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH                
                      WHERE ACCOUNT_NBR =@ACCOUNT_NBR_IN            
                        AND FL_NBR =@FL_NBR_IN                      
                        AND FL_EXP_CCYY =@FL_EXP_CCYY_IN            
                        AND FL_EXP_MM =@FL_EXP_MM_IN                
                        AND SUP_NBR =@SUP_NBR_IN                    
                        AND VEH_ID =@VEH_ID_IN
                        AND PROC_STATUS != 'REN'";

		/// <summary>
		/// The comma joins act as inner joins, so a suspension row appears only when matching
		/// supplement, vehicle and registration rows exist; several matching supplement or vehicle
		/// rows return it once per combination. FROMDATE is inclusive, TODATE exclusive, and only
		/// status POS is selected. Registration USDOT and TIN come back under REG_ aliases so they
		/// stay apart from the same names in PSV.*.
		/// </summary>
		private static string SQL_FETCH_PRISM_SUSP_FOR_DENIAL_REPORT = @"SELECT PSV.*, R.USDOT_NBR AS REG_USDOT_NBR, R.TIN AS REG_TIN
                                FROM   "+SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH PSV,
                                       " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS,
                                       " + SCHEMA_TRANS + @".MCS_IR_VEH V,
                                       " + SCHEMA_TRANS + @".MCS_IR_REG R
                                WHERE  PSV.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                       AND PSV.FL_NBR = VS.FL_NBR
                                       AND PSV.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                       AND PSV.FL_EXP_MM = VS.FL_EXP_MM
                                       AND PSV.SUP_NBR = VS.SUP_NBR
                                       AND PSV.VEH_ID = VS.VEH_ID
                                       AND VS.VEH_ID = V.VEH_ID
                                       AND VS.SEQ_NBR = V.SEQ_NBR
                                       AND VS.REG_ID = R.REG_ID
                                       AND PSV.LAST_UPD_TS >=@FROMDATE
                                       AND PSV.LAST_UPD_TS < @TODATE
                                       AND PSV.PROC_STATUS = 'POS'
                                ORDER  BY R.USDOT_NBR,
                                          PSV.ACCOUNT_NBR,
                                          PSV.FL_NBR,
                                          PSV.FL_EXP_CCYY,
                                          V.VIN_ID";

		/// <summary>
		/// Has no WHERE clause of its own, because CheckDataForPeismSuspensionMT appends the filter
		/// at run time. The trailing space keeps the appended text apart from the table name.
		/// </summary>
		private static string SQL_FETCH_PRISM_SUSP_FOR_MT_DATA_CHECK = @"SELECT *
                                FROM   "+ SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH ";

		/// <summary>
		/// Fixed query for every row in status PND; it takes no parameters.
		/// </summary>
		private static string SQL_FETCH_PRISM_SUSP_FOR_SUSP = @"SELECT *
                                FROM   " + SCHEMA_TRANS + @".MCS_IR_PRISM_SUSP_VEH WHERE PROC_STATUS  IN('PND')" ;

		/// <summary>
		/// Stores the IDao that every method uses for connections, commands, parameters and column
		/// reads, and creates the logger. The fields set here are declared outside this class.
		/// </summary>
		public McsIrPrismSuspVehDaoSql(IDao daoImpl)
		{
			this._daoImpl = daoImpl;
			logger = new AppLogger(typeof(McsIrPrismSuspVehDaoSql));
			this._isInitialized = true;
		}

		/// <summary>
		/// Binds every DTO property to its column and runs the insert on its own connection. No
		/// generated key is read back, and UID1 is written exactly as the DTO holds it, so the key
		/// must be set beforehand, for example from getPrismUIDSeq.
		/// </summary>
		public void insertMcsIrPrismSuspVehDto(McsIrPrismSuspVehDto mcsIrPrismSuspVehDto)
		{
			logger.debug("Entering McsIrPrismSuspVehDaoSql.insertMcsIrPrismSuspVehDto()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;

			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_INSERT_MCS_IR_PRISM_SUSP_VEH);

				// The counter i walks this array one slot per PopulateIDbDataParameter call, so
				// the size 22 must equal the number of calls below. With fewer slots,
				// parameters[i++] would throw IndexOutOfRangeException inside the try and surface
				// as a DaoException.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 22);

				int i = 0;
				// The population order differs from the column list (FL_EXP_CCYY comes before
				// FL_NBR here), so matching to placeholders goes by these names, which are the SQL
				// placeholder names without the @.
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACTION_CD", mcsIrPrismSuspVehDto.ActionCd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CASE_NBR", mcsIrPrismSuspVehDto.CaseNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mcsIrPrismSuspVehDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mcsIrPrismSuspVehDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsIrPrismSuspVehDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsIrPrismSuspVehDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsIrPrismSuspVehDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "PLATE_NBR", mcsIrPrismSuspVehDto.PlateNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "PROC_STATUS", mcsIrPrismSuspVehDto.ProcStatus);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", mcsIrPrismSuspVehDto.Uid);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN", mcsIrPrismSuspVehDto.Vin);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VIOLATION_CD", mcsIrPrismSuspVehDto.ViolationCd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsIrPrismSuspVehDto.AccountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsIrPrismSuspVehDto.FltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsIrPrismSuspVehDto.FltExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsIrPrismSuspVehDto.FleetNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsIrPrismSuspVehDto.SupNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", mcsIrPrismSuspVehDto.VehId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsIrPrismSuspVehDto.WorkStationId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USDOT_NBR", mcsIrPrismSuspVehDto.UsdotNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "TIN", mcsIrPrismSuspVehDto.Tin);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_NBR", mcsIrPrismSuspVehDto.CommentNbr);
				_daoImpl.AddRange(dbCommand, parameters);

				dbCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				// Renders the whole DTO into the fatal log line through
				// SerializationUtil.InvokeMethods. The DaoException that follows keeps the
				// original exception as its inner exception.
				logger.fatal("Exception in McsIrPrismSuspVehDaoSql.insertMcsIrPrismSuspVehDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrPrismSuspVehDto) + "]:" + e.Message);
				throw new DaoException("Exception in McsIrPrismSuspVehDaoSql.insertMcsIrPrismSuspVehDto():" + e.Message, e);
			}
			finally
			{
				// The finally block runs on both the success and the failure path; the connection
				// is closed before the command is disposed.
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.insertMcsIrPrismSuspVehDto()");
		}

		/// <summary>
		/// Returns the DTO for the row whose UID1 equals uid, or null when no row matches. Only the
		/// first row read is mapped.
		/// </summary>
		public McsIrPrismSuspVehDto getMcsIrPrismSuspVehDto(int uid)
		{
			logger.debug("Entering McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDto()");
			// This dictionary is used only to render the input into the fatal log message if the
			// query fails.
			Dictionary<string, object> nameValuePair = new Dictionary<string,object>();

			nameValuePair.Add("uid", uid);

			McsIrPrismSuspVehDto mcsIrPrismSuspVehDto = null;

			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;

			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_GET_MCS_IR_PRISM_SUSP_VEH);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 1);

				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", uid);
				_daoImpl.AddRange(dbCommand, parameters);

				dataReader = dbCommand.ExecuteReader();
				if (dataReader.Read())
				{
					mcsIrPrismSuspVehDto = rsToDto(dataReader);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDto()-Data[" + SerializationUtil.GiveStringOfParas(nameValuePair) + "]:" + e.Message);
				throw new DaoException("Exception in McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDto():" + e.Message, e);
			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
				if (dataReader != null)
					dataReader.Close();
			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDto()");
			return mcsIrPrismSuspVehDto;
		}

		/// <summary>
		/// Writes every field of the DTO over the row with the same UID1. If no row has that key
		/// nothing changes and nothing is reported, because the affected-row count from
		/// ExecuteNonQuery is not read.
		/// </summary>
		public void updateMcsIrPrismSuspVehDto(McsIrPrismSuspVehDto mcsIrPrismSuspVehDto)
		{
			logger.debug("Entering McsIrPrismSuspVehDaoSql.updateMcsIrPrismSuspVehDto()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_UPDATE_MCS_IR_PRISM_SUSP_VEH);

				// The count of 22 is the 21 SET columns plus UID1 in the WHERE clause.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 22);

				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACTION_CD", mcsIrPrismSuspVehDto.ActionCd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CASE_NBR", mcsIrPrismSuspVehDto.CaseNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mcsIrPrismSuspVehDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mcsIrPrismSuspVehDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsIrPrismSuspVehDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsIrPrismSuspVehDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsIrPrismSuspVehDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "PLATE_NBR", mcsIrPrismSuspVehDto.PlateNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "PROC_STATUS", mcsIrPrismSuspVehDto.ProcStatus);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN", mcsIrPrismSuspVehDto.Vin);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VIOLATION_CD", mcsIrPrismSuspVehDto.ViolationCd);
				// UID1 selects which row is overwritten rather than being written itself. A
				// changed Uid on the DTO therefore targets a different row instead of renaming
				// this one.
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", mcsIrPrismSuspVehDto.Uid);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsIrPrismSuspVehDto.AccountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsIrPrismSuspVehDto.FltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsIrPrismSuspVehDto.FltExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsIrPrismSuspVehDto.FleetNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsIrPrismSuspVehDto.SupNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", mcsIrPrismSuspVehDto.VehId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsIrPrismSuspVehDto.WorkStationId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USDOT_NBR", mcsIrPrismSuspVehDto.UsdotNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "TIN", mcsIrPrismSuspVehDto.Tin);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_NBR", mcsIrPrismSuspVehDto.CommentNbr);
				_daoImpl.AddRange(dbCommand, parameters);

				dbCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in McsIrPrismSuspVehDaoSql.updateMcsIrPrismSuspVehDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrPrismSuspVehDto) + "]:" + e.Message);
				throw new DaoException("Exception in McsIrPrismSuspVehDaoSql.updateMcsIrPrismSuspVehDto():" + e.Message, e);
			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
				if (dataReader != null)
					dataReader.Close();

			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.updateMcsIrPrismSuspVehDto()");
		}

		/// <summary>
		/// Removes the row whose UID1 equals uid. A missing key affects no rows and raises nothing,
		/// since the result of ExecuteNonQuery is ignored.
		/// </summary>
		public void deleteMcsIrPrismSuspVehDto(int uid)
		{
			logger.debug("Entering McsIrPrismSuspVehDaoSql.deleteMcsIrPrismSuspVehDto()");
			Dictionary<string, object> nameValuePair = new Dictionary<string,object>();

			nameValuePair.Add("uid", uid);

			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;

			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_DELETE_MCS_IR_PRISM_SUSP_VEH);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 1);

				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", uid);
				_daoImpl.AddRange(dbCommand, parameters);

				dbCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in McsIrPrismSuspVehDaoSql.deleteMcsIrPrismSuspVehDto()-Data[" + SerializationUtil.GiveStringOfParas(nameValuePair) + "]:" + e.Message);
				throw new DaoException("Exception in McsIrPrismSuspVehDaoSql.deleteMcsIrPrismSuspVehDto():" + e.Message, e);
			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.deleteMcsIrPrismSuspVehDto()");
		}

		 /// <summary>
		 /// Maps the reader's current row to a new DTO by column name, so it works with any query
		 /// whose result has all 22 columns, including the PSV.* join in the denial report. It
		 /// returns null only for a null reader; every caller here passes a reader already advanced
		 /// by Read.
		 /// </summary>
		 private McsIrPrismSuspVehDto rsToDto(IDataReader dr)
		{
			McsIrPrismSuspVehDto o = null;

			if (dr != null)
			{
				o = new McsIrPrismSuspVehDto();
				// Each getter's type (short, string, DateTime or int) must match the DTO property
				// it fills. Conversion from the database value happens inside the IDao getters.
				o.ActionCd = _daoImpl.getShortValue(dr, "ACTION_CD");
				o.CaseNbr = _daoImpl.getStringValue(dr, "CASE_NBR");
				o.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				o.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				o.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				o.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				o.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				o.PlateNbr = _daoImpl.getStringValue(dr, "PLATE_NBR");
				o.ProcStatus = _daoImpl.getStringValue(dr, "PROC_STATUS");
				o.Uid = _daoImpl.getIntValue(dr, "UID1");
				o.Vin = _daoImpl.getStringValue(dr, "VIN");
				o.ViolationCd = _daoImpl.getShortValue(dr, "VIOLATION_CD");
				o.AccountNo = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
				o.FltExpYear = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
				o.FltExpMonth = _daoImpl.getShortValue(dr, "FL_EXP_MM");
				o.FleetNbr = _daoImpl.getShortValue(dr, "FL_NBR");
				o.SupNo = _daoImpl.getShortValue(dr, "SUP_NBR");
				o.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
				o.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
				o.UsdotNo = _daoImpl.getIntValue(dr, "USDOT_NBR");
				o.Tin = _daoImpl.getIntValue(dr, "TIN");
				o.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
			}
			return o;
		}

		/// <summary>
		/// Returns the next value of the UID1 sequence as an int. The starting value 1 is returned
		/// only if the query yields no row.
		/// </summary>
		public int getPrismUIDSeq()
		{
			logger.debug("Entering McsIrPrismSuspVehDaoSql.getPrismUIDSeq()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;
			int maxUid = 1;
			
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, GET_PRISM_UID_SEQ);
				dataReader = dbCommand.ExecuteReader();
				if (dataReader.Read())
				{
					// Reads the single seq column by position. Convert.ToInt32 throws
					// OverflowException for a value outside int range, which the catch below
					// rethrows as a DaoException.
					maxUid = Convert.ToInt32(dataReader.GetValue(0));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in McsIrPrismSuspVehDaoSql.getPrismUIDSeq()@" + e.Message, e);
				throw new DaoException("Exception in McsIrPrismSuspVehDaoSql.getPrismUIDSeq()@" + e.Message, e);

			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dataReader != null)
					dataReader.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.getPrismUIDSeq()");
			return maxUid;

		}

		/// <summary>
		/// Returns every row in the given status whose LAST_UPD_TS falls before the day after
		/// rundate, in no stated order. An empty list means nothing matched.
		/// </summary>
		public List<McsIrPrismSuspVehDto> getMcsIrPrismSuspVehDtosForPrismText(string status, DateTime rundate)
		{

			logger.debug("Entering McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDtosForPrismText()");
			List<McsIrPrismSuspVehDto> list = new List<McsIrPrismSuspVehDto>();
			Dictionary<string, object> nameValuePair = new Dictionary<string,object>();

			nameValuePair.Add("uid", status);

			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;

			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_DFETCH_MCS_IR_PRISM_SUSP_VEH_DTOS);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "PROC_STATUS", status);
				// AddDays(1) with the strict < in the SQL makes all of rundate's day count. A
				// rundate at midnight of day D gives a cutoff of midnight of D+1, so a row updated
				// at 23:59 on D is included and one updated at 00:00 on D+1 is not. A time part on
				// rundate shifts the cutoff by the same amount.
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "RUNDATE", rundate.AddDays(1));
				_daoImpl.AddRange(dbCommand, parameters);
				dataReader = dbCommand.ExecuteReader();
				while (dataReader.Read())
				{
					McsIrPrismSuspVehDto mcsIrPrismSuspVehDtoInstance = rsToDto(dataReader);
					list.Add(mcsIrPrismSuspVehDtoInstance);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDtosForPrismText()-Data[" + SerializationUtil.GiveStringOfParas(nameValuePair) + "]:" + e.Message);
				throw new DaoException("Exception in McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDtosForPrismText():" + e.Message, e);
			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
				if (dataReader != null)
					dataReader.Close();

			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDtosForPrismText()");
			return list;

		}

		/// <summary>
		/// Returns true when at least one row matches the six-part key with a status other than
		/// REN, and false when none does. Read is called once and the row is never mapped.
		/// </summary>
		public bool isPrismSusexist(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int vehicleId)
		{
			logger.debug("Entering McsIrPrismSuspVehDaoSql.isPrismSusexist()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;
			bool isSuspActive = false;
			Dictionary<string, object> nameValuePair = new Dictionary<string,object>();

			nameValuePair.Add("accountNo", accountNo);
			nameValuePair.Add("fleetNo", fleetNo);
			nameValuePair.Add("fleetExpYear", fleetExpYear);
			nameValuePair.Add("fleetExpMm", fleetExpMm);
			nameValuePair.Add("suppNo", suppNo);
			nameValuePair.Add("vehicleId", vehicleId);
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_FETCH_PRISM_SUSP_VEH_DETAILS);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 6);

				// Uses fixed indexes 0 to 5 instead of a counter. Each name must match one of the
				// @..._IN placeholders in the SQL.
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehicleId);
				_daoImpl.AddRange(dbCommand, parameters);
				dataReader = dbCommand.ExecuteReader();

				if (dataReader.Read())
				{
					isSuspActive = true;
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  McsIrPrismSuspVehDaoSql.isPrismSusexist() -Data[" + SerializationUtil.GiveStringOfParas(nameValuePair) + "] Exception @ " + e);
				throw new DaoException("Exception @ McsIrPrismSuspVehDaoSql.isPrismSusexist() @ " + e.Message, e);
			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dataReader != null)
					dataReader.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.isPrismSusexist()");
			return isSuspActive;
		}

		/// <summary>
		/// Uses the same filter as isPrismSusexist but maps the first matching row, or returns null
		/// when none matches. With no ORDER BY, the database decides which of several matching rows
		/// comes first.
		/// </summary>
		public McsIrPrismSuspVehDto getMcsIrPrismSuspVehDto(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int vehicleId)
		{
			logger.debug("Entering McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDto()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;
			McsIrPrismSuspVehDto mcsIrPrismSuspVehDto = null;
			Dictionary<string, object> nameValuePair = new Dictionary<string,object>();

			nameValuePair.Add("accountNo", accountNo);
			nameValuePair.Add("fleetNo", fleetNo);
			nameValuePair.Add("fleetExpYear", fleetExpYear);
			nameValuePair.Add("fleetExpMm", fleetExpMm);
			nameValuePair.Add("suppNo", suppNo);
			nameValuePair.Add("vehicleId", vehicleId);
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_FETCH_PRISM_SUSP_VEH_DETAILS1);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 6);

				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehicleId);
				_daoImpl.AddRange(dbCommand, parameters);
				dataReader = dbCommand.ExecuteReader();

				if (dataReader.Read())
				{
					mcsIrPrismSuspVehDto = rsToDto(dataReader);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDto() -Data[" + SerializationUtil.GiveStringOfParas(nameValuePair) + "] Exception @ " + e);
				throw new DaoException("Exception @ McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDto() @ " + e.Message, e);
			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dataReader != null)
					dataReader.Close();
				if (dbCommand != null)
					dbCommand.Dispose();

			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.getMcsIrPrismSuspVehDto()");
			return mcsIrPrismSuspVehDto;
		}

		/// <summary>
		/// Lists suspensions in status POS whose LAST_UPD_TS falls in the days from fromdate
		/// through todate, joined to registration data. Results are sorted by registration USDOT
		/// number, account, fleet, expiry year and VIN_ID.
		/// </summary>
		public List<McsIrPrismSuspVehDto> getdatafordenialreport(DateTime fromdate, DateTime todate)
		{

			logger.debug("Entering McsIrPrismSuspVehDaoSql.getdatafordenialreport()");
			todate.AddDays(1);
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;
			List<McsIrPrismSuspVehDto> result = new List<McsIrPrismSuspVehDto>();
			McsIrPrismSuspVehDto mcsIrPrismSuspVehDto = null;
			Dictionary<string, object> nameValuePair = new Dictionary<string,object>();
			nameValuePair.Add("fromdate", fromdate);
			nameValuePair.Add("todate", todate);
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_FETCH_PRISM_SUSP_FOR_DENIAL_REPORT);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);

				_daoImpl.PopulateIDbDataParameter(parameters[0], "FROMDATE", fromdate);
				// The bound is todate plus one day, used with the strict < in the SQL. With
				// fromdate and todate both at midnight of day D, rows updated at any time on D are
				// selected.
				_daoImpl.PopulateIDbDataParameter(parameters[1], "TODATE", todate.AddDays(1));
				_daoImpl.AddRange(dbCommand, parameters);
				dataReader = dbCommand.ExecuteReader();

				while (dataReader.Read())
				{
					mcsIrPrismSuspVehDto = rsToDto(dataReader);
					// The query returns USDOT_NBR and TIN from PSV.* and, under aliases, from R.
					// These two lines read the aliased values after rsToDto, so the report values
					// come from this second read.
					mcsIrPrismSuspVehDto.UsdotNo = _daoImpl.getIntValue(dataReader, "REG_USDOT_NBR");
					mcsIrPrismSuspVehDto.Tin = _daoImpl.getIntValue(dataReader, "REG_TIN");
					// Each row yields its own DTO instance, so list entries are separate objects.
					result.Add(mcsIrPrismSuspVehDto);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  McsIrPrismSuspVehDaoSql.getdatafordenialreport() -Data[" + SerializationUtil.GiveStringOfParas(nameValuePair) + "] Exception @ " + e);
				throw new DaoException("Exception @ McsIrPrismSuspVehDaoSql.getdatafordenialreport() @ " + e.Message, e);
			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dataReader != null)
					dataReader.Close();
				if (dbCommand != null)
					dbCommand.Dispose();

			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.getdatafordenialreport()");
			return result;
		}

		/// <summary>
		/// Filters on whichever of accountNbr, usdot and tin are greater than zero, always limited
		/// to status PND or PRC, and returns the matching rows. When all three are zero or
		/// negative, it returns every PND or PRC row.
		/// </summary>
		public List<McsIrPrismSuspVehDto> CheckDataForPeismSuspensionMT(int accountNbr, int usdot, int tin)
		{
			logger.debug("Entering McsIrPrismSuspVehDaoSql.CheckDataForPeismSuspensionMT()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;
			string sqlCommandText ="";
			McsIrPrismSuspVehDto mcsIrPrismSuspVehDto = null;
			List<McsIrPrismSuspVehDto> result = new List<McsIrPrismSuspVehDto>();
			Dictionary<string, object> nameValuePair = new Dictionary<string,object>();
			nameValuePair.Add("ACCOUNT_NBR", accountNbr);
			nameValuePair.Add("USDOT", usdot);
			nameValuePair.Add("TIN", tin);
			try
			{
				int parameterCount = 0;
				int parameterIndex = 0;
				string whereClause="";
				// Each positive input adds one condition through ConcateSqlQueryUtil and one to
				// parameterCount. The same three tests appear again below to fill the parameters,
				// so both blocks must test the same inputs in the same order.
				if (accountNbr > 0)
				{
					parameterCount++;
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " ACCOUNT_NBR = @ACCOUNT_NBR ");
				}
				if (usdot > 0)
				{
					parameterCount++;
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " USDOT_NBR = @USDOT ");
				}
				if (tin > 0)
				{
					parameterCount++;
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " TIN = @TIN ");
				}
				// With no condition added, the status test becomes the whole WHERE clause.
				// Otherwise it is appended with AND directly after the built text, and the
				// condition strings passed above each end in a space that keeps them apart from
				// it.
				whereClause = whereClause.Length == 0 ? " WHERE PROC_STATUS  IN('PND','PRC')" : whereClause + "AND PROC_STATUS  IN('PND','PRC')";
				sqlCommandText = SQL_FETCH_PRISM_SUSP_FOR_MT_DATA_CHECK + whereClause;
				
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, sqlCommandText);

				// For example, accountNbr 5, usdot 0 and tin 7 give parameterCount 2, with
				// ACCOUNT_NBR at index 0 and TIN at index 1. With all three zero, the array has
				// length 0 and AddRange receives it empty.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, parameterCount);
				if (accountNbr > 0)
				{
					// parameterIndex advances only for the inputs in use, so the array fills in
					// order without gaps.
					_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", accountNbr);
				}
				if (usdot > 0)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "USDOT", usdot);
				}
				if (tin > 0)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "TIN", tin);
				}
				_daoImpl.AddRange(dbCommand, parameters);
				
				dataReader = dbCommand.ExecuteReader();
				while (dataReader.Read())
				{
					mcsIrPrismSuspVehDto = rsToDto(dataReader);
					result.Add(mcsIrPrismSuspVehDto);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  McsIrPrismSuspVehDaoSql.CheckDataForPeismSuspensionMT() -Data[" + SerializationUtil.GiveStringOfParas(nameValuePair) + "] Exception @ " + e);
				throw new DaoException("Exception @ McsIrPrismSuspVehDaoSql.CheckDataForPeismSuspensionMT() @ " + e.Message, e);
			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dataReader != null)
					dataReader.Close();
				if (dbCommand != null)
					dbCommand.Dispose();

			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.CheckDataForPeismSuspensionMT()");
			return result;

		}

		/// <summary>
		/// Returns every row in status PND as DTOs, in no stated order, using the fixed query with
		/// no parameters. An empty list means no row has that status.
		/// </summary>
		public List<McsIrPrismSuspVehDto> GetDataForPrismSuspension()
		{
			logger.debug("Entering McsIrPrismSuspVehDaoSql.CheckDataForPeismSuspensionMT()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dataReader = null;
			McsIrPrismSuspVehDto mcsIrPrismSuspVehDto = null;
			List<McsIrPrismSuspVehDto> result = new List<McsIrPrismSuspVehDto>();
			
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_FETCH_PRISM_SUSP_FOR_SUSP);
				dataReader = dbCommand.ExecuteReader();
				while (dataReader.Read())
				{
					mcsIrPrismSuspVehDto = rsToDto(dataReader);
					result.Add(mcsIrPrismSuspVehDto);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  McsIrPrismSuspVehDaoSql.GetDataForPeismSuspension()" + e);
				throw new DaoException("Exception @ McsIrPrismSuspVehDaoSql.GetDataForPeismSuspension() @ " + e.Message, e);
			}
			finally
			{
				if (databaseConnection != null)
					databaseConnection.Close();
				if (dataReader != null)
					dataReader.Close();
				if (dbCommand != null)
					dbCommand.Dispose();

			}
			logger.debug("Exiting McsIrPrismSuspVehDaoSql.GetDataForPeismSuspension()");
			return result;
		}
	}
}
