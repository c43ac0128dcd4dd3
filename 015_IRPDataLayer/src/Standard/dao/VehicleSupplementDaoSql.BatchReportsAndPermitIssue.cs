/*
 * Reads vehicle supplement, registration, cab card/TA and permit data for batch reports, renewal,
 * audit and online permit issue. Every public method gets its own connection from _daoImpl,
 * creates a command, sizes a parameter array, fills it in the same order the conditions were
 * built, and then reads rows into DTOs or fills a DataSet. Connections, readers and commands are
 * closed in finally blocks. Failures are logged with the input values and rethrown wrapped with
 * the method name. The paged methods run givePagedCount only when the caller passes a sentinel
 * count, and then call givePaged for the requested page.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Collections;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Vo.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
	/// <summary>
	/// Class VehicleSupplementDaoSql
	/// Database sql class for table MCS_IR_VEH_SUP
	/// </summary>
	public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
	{
        #region Batch 1 methods

        #region MyRegion
        /// <summary>
        /// Lists vehicles with status 'D' and service type DEV on supplements of type DEV or CMB in
        /// status R or C, leaving out trailer body types. A numeric filter of -1, a blank string or
        /// a DateTime.MinValue date skips that filter. totalCount is by ref: it is filled when
        /// passed in as 0 and is reused as given otherwise.
        /// </summary>
        public VehicleSelectionDto[] fetchvehiclesupplementforReprintDeleteVehicleLetter(string SortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int accountNo, short fleetNo,short fleetExpCcyy,short fleetExpMonth,
                                                                                       short  suppNo, string plateno, string vinId,string unitno, DateTime letterIssuDt, int PageNo, int BlockSize, ref int totalCount)
        {
           
            logger.debug("Entering VehicleSupplementDaoSql.fetchvehiclesupplementforReprintDeleteVehicleLetter()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            int count = 0;
            List<VehicleSelectionDto> listOfDto = new List<VehicleSelectionDto>();


            // Maps the grid's sort names to column names. Any other value, including a raw column
            // name, passes through unchanged to the pattern check below.
            if (SortExpression == "UnitNo")
            {
                SortExpression = "UNIT_NBR";
            }
            else if (SortExpression == "PlateNo")
            {
                SortExpression = "PLATE_NBR";
            }
            else if (SortExpression == "SuppNo")
            {
                SortExpression = "SUP_NBR";
            }
            else if (SortExpression == "Vin")
            {
                SortExpression = "VIN_ID";
            }

            // SortExpression is concatenated into the ORDER BY text rather than bound as a
            // parameter, so only letters, digits, underscore and dot are let through. A null value
            // or any other text falls back to UNIT_NBR; for example "UNIT_NBR;X" becomes
            // "UNIT_NBR".
            if (SortExpression == null || !System.Text.RegularExpressions.Regex.IsMatch(SortExpression, @"^[A-Za-z0-9_\.]+$"))
            {
                SortExpression = "UNIT_NBR";
            }

            // Only ASC gives ascending order; any other enum value sorts descending.
            string SortDir = SortDirection == Utility.Standard.Vo.Enterprise.SortDirection.ASC ? "ASC" : "DESC";

            // This dictionary is used only to log the inputs if the query fails. The key names are
            // free text and do not have to match the SQL parameters.
            Dictionary<string, Object> dicData = new Dictionary<string, Object>();
            dicData.Add("supNo", suppNo);
            dicData.Add("accountNbr", accountNo);
            dicData.Add("fleetNo", fleetNo);
            dicData.Add("fleetExpCcyy", fleetExpCcyy);
            dicData.Add("fleetExpMonth", fleetExpMonth);
            dicData.Add("Startinedx", PageNo);
            dicData.Add("Endindex", BlockSize);
            dicData.Add("SortExpression", SortExpression);
            dicData.Add("SortDirection", SortDirection);
            try
            {
                // The fixed joins tie each supplement row to its vehicle, registration, fleet
                // vehicle and supplement header on the full account/fleet/expiry/supplement key.
                // The trailer body types from Constants are put into the text as a comma-separated
                // list.
                string sql_to_get_vehicle = @"SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR,
                        B.VIN_ID,A.VEH_ID,A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY
                        FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + @".MCS_IR_VEH B, " + SCHEMA_TRANS + @".MCS_IR_REG C, " + SCHEMA_TRANS + @".MCS_IR_FL_VEH E , " + SCHEMA_TRANS + @".MCS_IR_SUP SUP
                        WHERE A.VEH_ID = B.VEH_ID 
                        AND A.SEQ_NBR=B.SEQ_NBR 
                        AND A.REG_ID = C.REG_ID 
                        AND A.ACCOUNT_NBR = E.ACCOUNT_NBR 
                        AND A.FL_NBR = E.FL_NBR 
                        AND A.FL_EXP_CCYY = E.FL_EXP_CCYY 
                        AND A.VEH_ID = E.VEH_ID
                        AND SUP.ACCOUNT_NBR=A.ACCOUNT_NBR
                        AND SUP.FL_NBR=A.FL_NBR
                        AND SUP.FL_EXP_CCYY=A.FL_EXP_CCYY
                        AND SUP.FL_EXP_MM=A.FL_EXP_MM
                        AND SUP.SUP_NBR=A.SUP_NBR
                        AND E.VEH_STATUS_IND='D'
                        AND A.SRVC_TYPE_IND IN('DEV')
                        AND SUP.SUP_TYPE_IND IN ('DEV','CMB') 
                        AND SUP.SUP_STAT_IND IN ('R','C')
                        AND B.BODY_STYLE_IND NOT IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray()) + ")";


                // Each optional filter appends one condition and bumps count, and count sizes the
                // parameter array. The parameters must be populated below under exactly the same
                // conditions and in the same order. For example, accountNo 123 with only vinId
                // "ABC" also given gives count 2, with ACCOUNT_NBR in slot 0 and VIN_ID in slot 1.
                if (accountNo != -1)
                {

                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    count++;

                }

                if (fleetNo != -1)
                {
                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" A.FL_NBR = @FL_NBR ");
                    count++;

                }
                if (fleetExpCcyy != -1)
                {
                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    count++;
                }
                if (fleetExpMonth != -1)
                {

                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" A.FL_EXP_MM = @FL_EXP_MM ");
                    count++;
                }
                if (suppNo != -1)
                {
                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" A.SUP_NBR = @SUP_NBR ");
                    count++;
                }
                // Blank strings are skipped here, and the value is bound trimmed below, so input
                // padded with spaces still matches the stored value.
                if (StringUtil.isNotBlank(vinId))
                {
                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" B.VIN_ID = @VIN_ID ");
                    count++;

                }
                if (StringUtil.isNotBlank(unitno))
                {
                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" C.UNIT_NBR = @UNIT_NBR ");
                    count++;

                }
                if (StringUtil.isNotBlank(plateno))
                {
                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" C.PLATE_NBR = @PLATE_NBR ");
                    count++;

                }
                //Logic for cab Card/TA letter from previous date to current date
                if (letterIssuDt != DateTime.MinValue)
                {
                    // Together with the next condition this keeps rows whose LAST_UPD_TS lies
                    // after letterIssuDt minus one day and at or before letterIssuDt. If
                    // letterIssuDt is midnight of day D, the rows kept are those updated after
                    // midnight of D-1 up to exactly midnight of D.
                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" SUP.LAST_UPD_TS <= @LETTER_ISSUE_DT_1");
                    sql_to_get_vehicle = ConcateSqlQueryUtil.concateSqlQuery(sql_to_get_vehicle, @" SUP.LAST_UPD_TS > @LETTER_ISSUE_DT_2");
                    count++;
                    count++;
                }

                // The same ORDER BY text is passed to givePaged as well as appended here. Account,
                // expiry year and fleet follow the chosen key so that rows with equal sort values
                // keep a repeatable order across pages.
                string orderByCondition = " ORDER BY " + SortExpression + " " + SortDir + " ,ACCOUNT_NBR, FL_EXP_CCYY DESC,FL_NBR ";

                sql_to_get_vehicle += orderByCondition;

                // i is the next free parameter slot and advances once for each parameter that is
                // populated.
                int i = 0;
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, sql_to_get_vehicle);

                // Creates count parameters. A slot that is left unpopulated or filled twice would
                // put the array out of step with the placeholders.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, count);
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fleetNo);
                }
                if (fleetExpCcyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fleetExpCcyy);
                }
                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", fleetExpMonth);
                }
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suppNo);
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "UNIT_NBR", unitno.Trim());
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "PLATE_NBR", plateno.Trim());
                }
                //Logic for cab Card/TA letter from previous date to current date
                if (letterIssuDt != DateTime.MinValue)
                {
                    // The end of the window is bound as given, including any time of day.
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_ISSUE_DT_1", letterIssuDt);
                    // The start of the window is exactly 24 hours earlier. The query uses a strict
                    // greater-than, so this earlier instant itself is excluded.
                    DateTime prevDate = letterIssuDt.AddDays(-1);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_ISSUE_DT_2", prevDate);
                }

                // When the caller passes back the count from an earlier page, the count query is
                // skipped. If the true count is 0, the count query runs again on every call.
                if (totalCount == 0)
                {
                    totalCount = _daoImpl.givePagedCount(connection, parameters, sql_to_get_vehicle);
                }
                // The first command is disposed, and cmd then holds the command that givePaged
                // returns, so the finally block disposes the command that was actually executed.
                cmd.Dispose();
                cmd = _daoImpl.givePaged(connection, parameters, sql_to_get_vehicle, PageNo, BlockSize, orderByCondition, "", totalCount);
                reader = cmd.ExecuteReader();

                // Each row becomes one DTO. Fleet, expiry and supplement numbers are read as short
                // values, and vehicle id and account are read as int values.
                while (reader.Read())
                {
                    VehicleSelectionDto dto = new VehicleSelectionDto();

                    dto.FltExpMonth = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                    dto.SuppNo = _daoImpl.getShortValue(reader, "SUP_NBR");
                    dto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    dto.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    dto.Vin = _daoImpl.getStringValue(reader, "VIN_ID");
                    dto.VehicleId = _daoImpl.getIntValue(reader, "VEH_ID");
                    dto.AccountNo = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                    dto.FleetNo = _daoImpl.getShortValue(reader, "FL_NBR");
                    dto.FltExpYear = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                    listOfDto.Add(dto);

                }

            }
            catch (Exception e)
            {
                // The logged text includes every input value gathered in dicData. The rethrown
                // exception keeps the original as its inner exception.
                logger.fatal("Exception occured in VehicleSupplementDaoSql.fetchvehiclesupplementforReprintDeleteVehicleLetter()" +
                        "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dicData) + "]" + e.Message, e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforReprintDeleteVehicleLetter() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed before the reader and the command are released.
                if (connection != null)
                    connection.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchvehiclesupplementforReprintDeleteVehicleLetter()");
            return listOfDto.ToArray();

        }
        #endregion
        /// <summary>
        /// Returns REG_START_DATE from the first row that matches all six key values, or
        /// DateTime.MinValue when no row matches. Callers have to test for that value.
        /// </summary>
        public DateTime getRegistrationStartDate(int accountNbr, short flNbr, short fleetYear,
										short fleetMonth, short supNbr, string vinId)
		{
			logger.debug("Entering FleetVehicleDaoDb2sp.getRegistrationStartDate()");

			IDbConnection dbConnection = null;
			IDbCommand dbCmd = null;
			IDataReader dataReader = null;
			DateTime regStartDate = DateTime.MinValue;

			try
			{

				dbConnection = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_REGISTRATION_START_DATE);
				int nextIndex = 0;
				// The array holds exactly the six parameters populated below, and their names must
				// match the placeholders in SQL_GET_REGISTRATION_START_DATE.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 6);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "FL_NBR", flNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "FL_EXP_CCYY", fleetYear);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "FL_EXP_MM", fleetMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "SUP_NBR", supNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "VIN_ID", vinId);
				// The parameters are attached to the command here. Without this step the query
				// would run with unbound placeholders.
				_daoImpl.AddRange(dbCmd, parameters);
				dataReader = dbCmd.ExecuteReader();
				// Only the first row is read, and any further matching rows are ignored.
				if (dataReader.Read())
				{
					regStartDate = _daoImpl.getDateTimeValue(dataReader, "REG_START_DATE");
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception occured in VehicleSupplementDaoSql.getRegistrationStartDate()", e);
				throw new DaoException("Exception : VehicleSupplementDaoSql.getRegistrationStartDate() : " + e.Message, e);
			}
			finally
			{
				if (dbCmd != null) dbCmd.Dispose();
				if (dataReader != null) dataReader.Close();
				if (dbConnection != null) dbConnection.Close();
			}

			logger.debug("Exiting VehicleSupplementDaoSql.getRegistrationStartDate()");
			return regStartDate;
		}
		/// <summary>
		/// Method to get  CabCard and TA list
		/// </summary>
		/// <param name="accountNbr"></param>
		/// <param name="platNo"></param>
		/// <param name="unitNo"></param>
		/// <param name="vin"></param>
		/// <param name="ta"></param>
		/// <param name="fromYear"></param>
		/// <param name="toYear"></param>
		/// <returns></returns>
		public List<Credential> GetCabCardTAForAccount(string accountNbr, string platNo, string unitNo, string vin, string ta, int fromYear, int toYear)
		{
			// The query text held in GET_CAB_CARD_TA_FOR_ACCOUNT must contain a {0} slot, because
			// string.Format below inserts the optional filter clause there.
			logger.debug("Entering VehicleSupplementDaoSql.GetCabCardTAForAccount()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader sqlDataReader = null;
			List<Credential> credentialDtoist = new List<Credential>();
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("accountNbr", accountNbr);
			data.Add("platNo", platNo);
			data.Add("unitNo", unitNo);
			data.Add("vin", vin);
			data.Add("ta", ta);

			try
			{
				string sql_to_get_record = GET_CAB_CARD_TA_FOR_ACCOUNT;
				string whereClause = string.Empty;
				// Account number, FromYear and ToYear are always bound, so the array starts at
				// three and grows to four when an optional filter applies.
				int parameterDimension = 3;

				// Only the first non-blank value among plate, unit, VIN and TA is used as a
				// filter. For example, if both plate and VIN are given, the results are filtered
				// by plate alone.
				if (StringUtil.isNotBlank(platNo))
				{
					parameterDimension++;
					whereClause = @" AND C.PLATE_NBR = @PLATE_NBR ";
				}
				else if (StringUtil.isNotBlank(unitNo))
				{
					parameterDimension++;
					whereClause += @" AND C.UNIT_NBR = @UNIT_NBR ";
				}
				else if (StringUtil.isNotBlank(vin))
				{
					parameterDimension++;
					whereClause += @" AND B.VIN_ID = @VIN_ID ";
				}
				else if (StringUtil.isNotBlank(ta))
				{
					parameterDimension++;
					whereClause += @" AND C.TMP_AUTH_NBR = @TMP_AUTH_NBR ";
				}

				// Both branches fill the {0} slot. With no filter, the slot becomes empty and only
				// the account and year limits apply.
				if (StringUtil.isNotBlank(whereClause))
					sql_to_get_record = string.Format(sql_to_get_record, whereClause);
				else
					sql_to_get_record = string.Format(sql_to_get_record, string.Empty);

				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, sql_to_get_record);

				// The array gets the current value of parameterDimension, either 3 or 4, before
				// the increment takes effect.
				IDbDataParameter[] idbDataParameters = _daoImpl.CreateIDbDataParameter(cmd, parameterDimension++);
				int idbDataParameterIndex = 0;
				_daoImpl.PopulateIDbDataParameter(idbDataParameters[idbDataParameterIndex++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(idbDataParameters[idbDataParameterIndex++], "FromYear", fromYear);
				_daoImpl.PopulateIDbDataParameter(idbDataParameters[idbDataParameterIndex++], "ToYear", toYear);

				// This follows the same priority chain as the clause above, so the one optional
				// parameter matches the one condition that was added.
				if (StringUtil.isNotBlank(platNo))
					_daoImpl.PopulateIDbDataParameter(idbDataParameters[idbDataParameterIndex++], "PLATE_NBR", platNo);
				else if (StringUtil.isNotBlank(unitNo))
					_daoImpl.PopulateIDbDataParameter(idbDataParameters[idbDataParameterIndex++], "UNIT_NBR", unitNo);
				else if (StringUtil.isNotBlank(vin))
					_daoImpl.PopulateIDbDataParameter(idbDataParameters[idbDataParameterIndex++], "VIN_ID", vin);
				else if (StringUtil.isNotBlank(ta))
					_daoImpl.PopulateIDbDataParameter(idbDataParameters[idbDataParameterIndex++], "TMP_AUTH_NBR", ta);

				_daoImpl.AddRange(cmd, idbDataParameters);
				sqlDataReader = cmd.ExecuteReader();

				while (sqlDataReader.Read())
				{
					// rstoDtoCredential maps each row, so every column it reads has to be present
					// in the query's select list.
					credentialDtoist.Add(rstoDtoCredential(sqlDataReader));
				}
			}
			catch (Exception ex)
			{
				// The input values are logged, but fromYear and toYear are not in the dictionary
				// and so do not appear in the message.
				logger.fatal("Exception in VehicleSupplementDaoSql.GetCabCardTAForAccount()-Data[" + Constants.AppUtil.GiveStringOfParas(data)
					+ "] @ " + ex);
				throw new DaoException("Exception in VehicleSupplementDaoSql.GetCabCardTAForAccount(): " + ex.Message, ex);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (sqlDataReader != null)
					sqlDataReader.Close();
				if (cmd != null)
				{
					// Cancel is called on the command before it is disposed.
					cmd.Cancel();
					cmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDaoSql.GetCabCardTAForAccount()");
			return credentialDtoist;
		}

		/// <summary>
		/// Method to Map the Object to the SQLData Rreader to CredentialDto object
		/// </summary>
		/// <param name="sqlDataReader"></param>
		/// <returns></returns>
		private Credential rstoDtoCredential(IDataReader sqlDataReader)
		{
			// Copies one reader row into a Credential with every field as a string. The six date
			// columns are cut to their date part and formatted through StringUtil.DateToString. A
			// null reader returns null.
			logger.debug("entering VehicleSupplementDaoSql.rstoDtoCredential()");

			Credential dto = null;

			if (sqlDataReader != null)
			{
				dto = new Credential();
				dto.ACCOUNT_NBR = _daoImpl.getStringValue(sqlDataReader, "ACCOUNT_NBR");
				dto.FL_NBR = _daoImpl.getStringValue(sqlDataReader, "FL_NBR");
				dto.FL_EXP_CCYY = _daoImpl.getStringValue(sqlDataReader, "FL_EXP_CCYY");
				dto.FL_EXP_MM = _daoImpl.getStringValue(sqlDataReader, "FL_EXP_MM");
				dto.SUP_NBR = _daoImpl.getStringValue(sqlDataReader, "SUP_NBR");
				dto.PLATE_NO = _daoImpl.getStringValue(sqlDataReader, "PLATE_NBR");
				dto.UNIT_NO = _daoImpl.getStringValue(sqlDataReader, "UNIT_NBR");
				dto.VIN = _daoImpl.getStringValue(sqlDataReader, "VIN_ID");
				dto.TA = _daoImpl.getStringValue(sqlDataReader, "TMP_AUTH_NBR");
				// Taking .Date drops the time of day before formatting, so only the calendar date
				// is kept.
				dto.TA_ISSUE_DATE = StringUtil.DateToString(_daoImpl.getDateTimeValue(sqlDataReader, "TMP_AUTH_ISSUE_DT").Date);
				dto.TA_START_DATE = StringUtil.DateToString(_daoImpl.getDateTimeValue(sqlDataReader, "TMP_AUTH_EFF_DT").Date);
				dto.TA_EXP_DATE = StringUtil.DateToString(_daoImpl.getDateTimeValue(sqlDataReader, "TMP_AUTH_EXP_DT").Date);
				dto.CAB_CARD_ISSUE_DATE = StringUtil.DateToString(_daoImpl.getDateTimeValue(sqlDataReader, "CAB_CARD_ISSUE_DT").Date);
				dto.SUP_EFF_DT = StringUtil.DateToString(_daoImpl.getDateTimeValue(sqlDataReader, "SUP_EFF_DT").Date);
				dto.FL_EXP_DT = StringUtil.DateToString(_daoImpl.getDateTimeValue(sqlDataReader, "FL_EXP_DT").Date);
				dto.VEH_ID = _daoImpl.getStringValue(sqlDataReader, "VEH_ID");
				dto.REG_ID = _daoImpl.getStringValue(sqlDataReader, "REG_ID");
				// The credential kind comes from the CRED_TYPE column that the query supplies.
				dto.TYPE = _daoImpl.getStringValue(sqlDataReader, "CRED_TYPE");
			}

			logger.debug("Exiting VehicleSupplementDaoSql.rstoDtoCredential()");
			return dto;
		}
		#endregion

		#region Batch3 methods
		/// <summary>
		/// Returns every result set of SQL_TO_GET_VEH_SUP_DATA_IN_DATASE for one supplement,
		/// identified by account, fleet, expiry year, expiry month and supplement number, as tables
		/// in a DataSet.
		/// </summary>
		public DataSet fetchVehicleSuppDetailsForRenewalDS(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsForRenewal()");

			IDbConnection dbConnection = null;
			IDbCommand dbCmd = null;
			IDataReader dataReader = null;
			DataSet ds = new DataSet();

			ArrayList vehicleDtoList = new ArrayList();
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("accountNbr", accountNbr);
			data.Add("fleetNumber", fleetNumber);
			data.Add("fleetExpYear", fleetExpYear);
			data.Add("fleetExpMonth", fleetExpMonth);
			data.Add("suppNo", suppNo);
			IDbDataAdapter adapter = null;

			try
			{

				dbConnection = _daoImpl.getDatabaseConnection();
				adapter = _daoImpl.CreateIDbDataAdapter();
				dbCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_TO_GET_VEH_SUP_DATA_IN_DATASE);

				// Five key parameters are bound in the order the supplement key is listed.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
				int nextIndex = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "FL_NBR", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "FL_EXP_CCYY", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "FL_EXP_MM", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "SUP_NBR", suppNo);
				_daoImpl.AddRange(dbCmd, parameters);
				// The adapter runs the bound command, and Fill adds one table to the DataSet for
				// each result set the query returns.
				adapter.SelectCommand = dbCmd;
				adapter.Fill(ds);
			}
			catch (Exception e)
			{
				// The logged data records the full supplement key that was asked for.
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsForRenewal() -Data[" +
					 Utility.Standard.Util.SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsForRenewal() @ " + e.Message, e);
			}
			finally
			{
				if (dbConnection != null)
				{
					dbConnection.Close();
				}
				if (dataReader != null)
				{
					dataReader.Close();
				}
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
			}
			vehicleDtoList.TrimToSize();
			logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSuppDetailsForRenewal()");
			return ds;
		}


		#endregion
		#region Batch4 methods

		/// <summary>
		/// Returns one page of SQL_TO_GET_VEH_DATA_FOR_INTRASTATE_AUDIT for a fleet as a DataSet.
		/// currentindex and count choose the page, and sortExpr with sortDirection set the order.
		/// </summary>
		public DataSet fetchVehicleDataForAuditDS(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth,
			int currentindex, SortDirection sortDirection, int count, string sortExpr, ref int allTablesCount)

		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleDataForAuditDS()");

			IDbConnection dbConnection = null;
			IDbCommand dbCmd = null;
			IDataReader dataReader = null;
			// Any direction other than ASC gives DESC.
			string sortDirectionStr = sortDirection.Equals(SortDirection.ASC) ? "ASC" : "DESC";
			DataSet ds = new DataSet();
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("accountNbr", accountNbr);
			data.Add("fleetNumber", fleetNumber);
			data.Add("fleetExpYear", fleetExpYear);
			data.Add("fleetExpMonth", fleetExpMonth);
			IDbDataAdapter adapter = null;

			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				adapter = _daoImpl.CreateIDbDataAdapter();
				dbCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_TO_GET_VEH_DATA_FOR_INTRASTATE_AUDIT);

				// Four fleet-key parameters are created. They are handed to givePaged and
				// givePagedCount rather than attached to dbCmd.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 4);
				int nextIndex = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "FL_NBR", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "FL_EXP_CCYY", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "FL_EXP_MM", fleetExpMonth);
				

				// Here the sentinel for "count not yet known" is -1, unlike the other paged method
				// above, which uses 0. A caller that passes back the earlier total skips the count
				// query.
				if (allTablesCount == -1)
				{
					allTablesCount = _daoImpl.givePagedCount(dbConnection, parameters, SQL_TO_GET_VEH_DATA_FOR_INTRASTATE_AUDIT);
				}
				// The paged command from givePaged becomes the adapter's select command. The sort
				// column and direction are passed separately rather than as a prebuilt ORDER BY.
				adapter.SelectCommand = _daoImpl.givePaged(dbConnection, parameters, SQL_TO_GET_VEH_DATA_FOR_INTRASTATE_AUDIT, currentindex, count, sortExpr,
				   sortDirectionStr, allTablesCount);
				adapter.Fill(ds);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleDataForAuditDS() -Data[" +
					Utility.Standard.Util.SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleDataForAuditDS() @ " + e.Message, e);
			}
			finally
			{
				if (dbConnection != null)
				{
					dbConnection.Close();
				}
				if (dataReader != null)
				{
					dataReader.Close();
				}
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleDataForAuditDS()");
			return ds;
		}

        #endregion

        #region IRPWeb Online Permit Issue

		/// <summary>
		/// Looks up a supplement by permit number and maps the row through rsToDto. It returns null
		/// when no row matches.
		/// </summary>
		public VehicleSupplementDto getVehSupDetailsByPermitNbr(string permitNbr)
		{
			logger.debug("Entering VehicleSupplementDaoSql.getVehSupDetailsByPermitNbr()");

			VehicleSupplementDto vehSupDto = null;
			IDbConnection dbConnection = null;
			IDbCommand dbCmd = null;
			IDataReader dataReader = null;

			Dictionary<string, Object> data = new Dictionary<string, Object>();
			data.Add("PERMIT_NUMBER", permitNbr);
			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_VEH_SUPP_BY_PMT_NBR);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

				int nextIndex = 0;
				// The name must match the PERMIT_NUMBER placeholder in
				// SQL_GET_VEH_SUPP_BY_PMT_NBR.
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "PERMIT_NUMBER", permitNbr);
				_daoImpl.AddRange(dbCmd, parameters);

				dataReader = dbCmd.ExecuteReader();

				// Every row overwrites the previous one, so when more than one row matches, the
				// last row read is returned.
				while (dataReader.Read())
				{
					vehSupDto = rsToDto(dataReader);

				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.getVehSupDetailsByPermitNbr() -Data[" +
				   Utility.Standard.Util.SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
				throw new Exception("Exception @ VehicleSupplementDaoSql.getVehSupDetailsByPermitNbr() @ " + e.Message, e);
			}
			finally
			{
				// The same cleanup order as the other methods applies: connection, then reader,
				// then command.
				if (dbConnection != null)
				{
					dbConnection.Close();
				}
				if (dataReader != null)
				{
					dataReader.Close();
				}
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDaoSql.getVehSupDetailsByPermitNbr()");
			return vehSupDto;
		}



		/// <summary>
		/// Looks up a supplement by county plate number in the same way as the permit lookup: one
		/// bound parameter, with the last matching row returned, or null when there is none.
		/// </summary>
		public VehicleSupplementDto getVehSupDetailsByCntyPlateNbr(string cntyPlateNbr)
		{
			logger.debug("Entering VehicleSupplementDaoSql.getVehSupDetailsByCntyPlateNbr()");

			VehicleSupplementDto vehSupDto = null;
			IDbConnection dbConnection = null;
			IDbCommand dbCmd = null;
			IDataReader dataReader = null;

			Dictionary<string, Object> data = new Dictionary<string, Object>();
			data.Add("CNTY_PLATE_NBR", cntyPlateNbr);
			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_VEH_SUPP_BY_CNTY_PLATE_NBR);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
				int nextIndex = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[nextIndex++], "CNTY_PLATE_NBR", cntyPlateNbr);
				_daoImpl.AddRange(dbCmd, parameters);
				dataReader = dbCmd.ExecuteReader();

				// As in the permit lookup, later rows replace earlier ones, so the result depends
				// on the row order of SQL_GET_VEH_SUPP_BY_CNTY_PLATE_NBR.
				while (dataReader.Read())
				{
					vehSupDto = rsToDto(dataReader);

				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.getVehSupDetailsByCntyPlateNbr() -Data[" +
				   Utility.Standard.Util.SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
				throw new Exception("Exception @ VehicleSupplementDaoSql.getVehSupDetailsByCntyPlateNbr() @ " + e.Message, e);
			}
			finally
			{
				if (dbConnection != null)
				{
					dbConnection.Close();
				}
				if (dataReader != null)
				{
					dataReader.Close();
				}
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDaoSql.getVehSupDetailsByCntyPlateNbr()");
			return vehSupDto;
		}
        #endregion


    }
}
