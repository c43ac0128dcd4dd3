/*
 * Three searches read vehicle supplement rows from the SCHEMA_TRANS tables. Each one starts from a
 * fixed base query and adds one condition for each numeric argument that is not -1 and each string
 * argument that passes the emptiness test. It counts those conditions, creates exactly that many
 * parameter slots, and then fills the slots in the same order. The first search maps rows to DTOs
 * through rsToDto. The other two fill a DataSet through an adapter, and the last one adds a
 * checked sort column and hands the query to givePaged for paging. Any failure is logged with the
 * serialized arguments and rethrown wrapped, and the connection and command are released in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;

using Utility.Standard.DataLayer.Abstract;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
	public partial class VehicleSupplementDaoSql:BasicDao, VehicleSupplementDao
	{
		/// <summary>
		/// These are the sort columns the paged reprint search accepts, both bare and with a table
		/// alias, and matching ignores case through OrdinalIgnoreCase. The sort expression is
		/// pasted into the ORDER BY text instead of being bound as a parameter, so only names in
		/// this set reach the SQL. To make a new column sortable, add it here in the exact form the
		/// caller sends it.
		/// </summary>
		private static readonly HashSet<string> reprintPreRenewalTASortColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "SUP_NBR", "VEH_ID", "TMP_AUTH_DAYS_NBR",
			"UNIT_NBR", "PLATE_NBR", "VIN_ID", "TMP_AUTH_EFF_DT", "SRVC_TYPE_IND",
			"A.ACCOUNT_NBR", "A.FL_NBR", "A.FL_EXP_CCYY", "A.FL_EXP_MM", "A.SUP_NBR", "A.VEH_ID", "A.TMP_AUTH_DAYS_NBR",
			"C.UNIT_NBR", "C.PLATE_NBR", "B.VIN_ID", "C.TMP_AUTH_EFF_DT", "A.SRVC_TYPE_IND"
		};
		/// <summary>
		/// Returns supplement rows joined to the registration table on REG_ID and to the vehicle
		/// table on VEH_ID and SEQ_NBR, leaving out the listed service types. Each key argument
		/// that is not -1 narrows the result further. Passing -1 for all four arguments removes
		/// every optional filter. Each row is mapped by rsToDto, and when nothing matches the
		/// result is an empty array.
		/// </summary>
		public  VehicleSupplementDto[] searchVehicleSuppForPrintAll(int accountNo, short fleetNo, short fleetExpYear, short suppNo)
		{
			logger.debug("Entering VehicleSupplementDaoSql.searchVehicleSuppForPrintAll()");
			VehicleSupplementDto VehicleSupplementDtoObj = null;
			ArrayList list = new ArrayList();
			IDataReader dataReader = null;
			IDbConnection connection = null;
			IDbCommand cmd = null;
			// inputParameters is used only to serialize the arguments into the fatal log message
			// when the query fails.
			Dictionary<String, Object> inputParameters = new Dictionary<String, Object>();
            inputParameters.Add("accountNo", accountNo);
			inputParameters.Add("fleetNo", fleetNo);
			inputParameters.Add("fleetExpYear", fleetExpYear);
			inputParameters.Add("suppNo", suppNo);

            try
            {
                // The base query already ends in a WHERE clause, so each optional filter below is
                // appended with a plain AND.
                String sql = " SELECT A.*\r\n" +
                                    "                                    FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_REG B," + SCHEMA_TRANS + ".MCS_IR_VEH C \r\n" +
                                      "                                      WHERE A.REG_ID = B.REG_ID AND A.VEH_ID = C.VEH_ID AND A.SEQ_NBR = C.SEQ_NBR \r\n" +
                                      "                                      AND A.SRVC_TYPE_IND NOT IN ('CWT','CFF','CFN','AFF','AXF','RWC') ";
                
                // Counts the optional filters so that the parameter array created later has one
                // slot for each placeholder appended to the SQL.
                int whereParametersCount = 0;

                if (accountNo != -1)
                {
                    sql += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR";
                    whereParametersCount++;
                }
                if (fleetNo != -1)
                {
                    sql += " AND A.FL_NBR = @FL_NBR";
                    whereParametersCount++;
                }
                if (fleetExpYear != -1)
                {
                    sql += " AND A.FL_EXP_CCYY = @FL_EXP_CCYY";
                    whereParametersCount++;
                }
                if (suppNo != -1)
                {
                    sql += " AND A.SUP_NBR = @SUP_NBR";
                    whereParametersCount++;
                }
                
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sql);
                // Exactly whereParametersCount slots are created. The fill blocks below must test
                // the same conditions in the same order as the SQL blocks above, or
                // currentParameter would run past the array or leave a slot unfilled.
                IDbDataParameter[] sqlParam = _daoImpl.CreateIDbDataParameter(cmd, whereParametersCount);

                // The position advances once per filled slot. For example, with accountNo 1234,
                // fleetNo 5, fleetExpYear -1 and suppNo 3, slots 0, 1 and 2 receive ACCOUNT_NBR,
                // FL_NBR and SUP_NBR, and no FL_EXP_CCYY placeholder exists in the SQL.
                int currentParameter = 0;

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "ACCOUNT_NBR", accountNo);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "FL_NBR", fleetNo);
                }
                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "FL_EXP_CCYY", fleetExpYear);
                }
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "SUP_NBR", suppNo);
                }
                _daoImpl.AddRange(cmd, sqlParam);
                dataReader = cmd.ExecuteReader();

                // The reader is drained completely inside the try block, so every DTO is in the
                // list before the finally block runs.
                while (dataReader.Read())
                {
                    VehicleSupplementDtoObj = this.rsToDto(dataReader);

                    list.Add(VehicleSupplementDtoObj);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed connection, is logged at fatal level with the
                // serialized arguments. It is then rethrown as a plain Exception that keeps the
                // original as InnerException, so callers only ever see that one exception type.
                logger.fatal("Exception in  VehicleSupplementDaoSql.searchVehicleSuppForPrintAll()" +
                " -Data[" + SerializationUtil.GiveStringOfParas(inputParameters) + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.searchVehicleSuppForPrintAll() @ " + ex.Message, ex);
            }
            finally
            {
                // Each object is checked for null because the exception may have been thrown
                // before that object was created.
                if (connection != null) connection.Close();
                if (dataReader != null) dataReader.Close();
                if (cmd != null) cmd.Dispose();
            }
            // The list only ever receives results of rsToDto, so the typed ToArray call produces a
            // VehicleSupplementDto array; TrimToSize only releases spare capacity.
            list.TrimToSize();
            logger.debug("Exiting VehicleSupplementDaoSql.searchVehicleSuppForPrintAll()");
            return (VehicleSupplementDto[])list.ToArray(typeof(VehicleSupplementDto));
		}

		/// <summary>
		/// Returns a DataSet of key columns plus WGT_GROUP_NBR and UNIT_NBR. Six numeric keys can
		/// narrow the search, each skipped when it is -1, and four string identifiers can narrow
		/// it, each skipped when StringUtil.isNotEmpty returns false. String values are trimmed and
		/// upper-cased before binding, but the column side of each comparison is not transformed.
		/// </summary>
		public DataSet searchVehSupp(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMnt,
			int wgtGrpNbr, short suppNo, String vinId, String plateNbr,
			String unitNbr, String titleNbr)
		{
			logger.debug("Entering VehicleSupplementDaoSql.searchVehSupp()");
			IDbConnection connection = null;
			IDbCommand cmd = null;
			DataSet ds = new DataSet();
			IDbDataAdapter sqlAdapter = null;
			Dictionary<String, Object> inputParameters = new Dictionary<String, Object>();
            inputParameters.Add("accountNo", accountNo);
			inputParameters.Add("fleetNo", fleetNo);
			inputParameters.Add("fleetExpYear", fleetExpYear);
			inputParameters.Add("fleetExpMnt", fleetExpMnt);
			inputParameters.Add("suppNo", suppNo);
			inputParameters.Add("vinId", vinId);
			inputParameters.Add("plateNbr", plateNbr);
			inputParameters.Add("unitNbr", unitNbr);
			inputParameters.Add("titleNbr", titleNbr);
			inputParameters.Add("wgtGrpNbr", wgtGrpNbr);
            try
            {
                sqlAdapter = _daoImpl.CreateIDbDataAdapter();
                // This base query also ends in a WHERE clause, so the optional filters below
                // append with AND.
                String sql = " SELECT  A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, A.SUP_NBR, A.VEH_ID, A.WGT_GROUP_NBR, B.UNIT_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_REG B," + SCHEMA_TRANS + ".MCS_IR_VEH C WHERE A.VEH_ID = B.VEH_ID AND B.VEH_ID = C.VEH_ID";
                int whereParametersCount = 0;

                if (accountNo != -1)
                {
                    sql += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR";
                    whereParametersCount++;
                }
                if (fleetNo != -1)
                {
                    sql += " AND A.FL_NBR = @FL_NBR";
                    whereParametersCount++;
                }
                if (fleetExpYear != -1)
                {
                    sql += " AND A.FL_EXP_CCYY = @FL_EXP_CCYY";
                    whereParametersCount++;
                }
                if (fleetExpMnt != -1)
                {
                    sql += " AND A.FL_EXP_MM = @FL_EXP_MM";
                    whereParametersCount++;
                }
                if (wgtGrpNbr != -1) 
                {
                    sql += " AND A.WGT_GROUP_NBR = @WGT_GROUP_NBR";
                    whereParametersCount++;
                }
                if (suppNo != -1)
                {
                    sql += " AND A.SUP_NBR = @SUP_NBR";
                    whereParametersCount++;
                }
                // The string filters here use isNotEmpty, while the paged search uses isNotBlank.
                // Whichever test is used must be repeated exactly in the binding block below so
                // the slot count and the placeholders agree.
                if (StringUtil.isNotEmpty(vinId))
                {
                    sql += " AND (C.VIN_ID) = @VIN_ID";
                    whereParametersCount++;
                }
                if (StringUtil.isNotEmpty(plateNbr))
                {
                    sql += " AND (B.PLATE_NBR) = @PLATE_NBR";
                    whereParametersCount++;
                }
                if (StringUtil.isNotEmpty(unitNbr))
                {
                    sql += " AND (B.UNIT_NBR) = @UNIT_NBR";
                    whereParametersCount++;
                }
                if (StringUtil.isNotEmpty(titleNbr))
                {
                    sql += " AND (B.TITLE_NBR) = @TITLE_NBR";
                    whereParametersCount++;
                }

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sql);
                // The ten binding blocks below mirror the ten SQL blocks above, one for one and in
                // the same order.
                IDbDataParameter[] sqlParam = _daoImpl.CreateIDbDataParameter(cmd, whereParametersCount);

                int currentParameter = 0;

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "ACCOUNT_NBR", accountNo);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "FL_NBR", fleetNo);
                }
                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "FL_EXP_CCYY", fleetExpYear);
                }
                if (fleetExpMnt != -1) 
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "FL_EXP_MM", fleetExpMnt);
                }
                if (wgtGrpNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "WGT_GROUP_NBR", wgtGrpNbr);
                }
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "SUP_NBR", suppNo);
                }
                if (StringUtil.isNotEmpty(vinId))
                {
                    // The bound VIN is trimmed and upper-cased, so for example " ab12 " is sent as
                    // "AB12".
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "VIN_ID", vinId.Trim().ToUpper());
                }
                if (StringUtil.isNotEmpty(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "PLATE_NBR", plateNbr.Trim().ToUpper());
                }
                if (StringUtil.isNotEmpty(unitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "UNIT_NBR", unitNbr.Trim().ToUpper());
                }
                if (StringUtil.isNotEmpty(titleNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "TITLE_NBR", titleNbr.Trim().ToUpper());
                }

                _daoImpl.AddRange(cmd, sqlParam);
                // Fill runs the command through the adapter and adds the result as a table in ds.
                // When nothing matches, that table simply has no rows.
                sqlAdapter.SelectCommand = cmd;
                sqlAdapter.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.searchVehSupp() - Data["
                    + SerializationUtil.GiveStringOfParas(inputParameters) + "]Exception @ " + ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.searchVehSupp() @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.searchVehSupp()");
            return ds;
		}


		//search the vehicle supplement for Prerenewal in TA action
		public DataSet fetchvehiclesupplementforreprintprerenewalTA(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,int accountNo, short fleetNo, short fleetExpYear, short suppNo,String vinId, String plateNbr,String unitNbr)
		{
			// Builds a sorted, paged result. The sort expression is normalized and checked, the
			// filtered query and its ORDER BY text are built, and both are passed with the bound
			// parameters, CurrentIndex and BlockSize to givePaged. The command givePaged returns
			// then fills the DataSet.
			DataSet ds = new DataSet();
			IDbConnection connection = null;
			IDbCommand cmd = null;
			logger.debug("Entering  in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTA()");

			// Any SortDirection other than ASCENDING produces DESC.
			string direction = SortDirection == SortDirection.ASCENDING ? "ASC" : "DESC";

			// Only bare SRVC_TYPE_IND and UNIT_NBR receive a table prefix here, A and C
			// respectively, so for example UNIT_NBR becomes C.UNIT_NBR. Every other name passes
			// through unchanged and must already appear in the whitelist, either bare or with its
			// alias.
			if (StringUtil.equalsIgnoreCaseOr(SortExpression, "SRVC_TYPE_IND"))
			{
				SortExpression = "A." + SortExpression;
			}
			else if (StringUtil.equalsIgnoreCaseOr(SortExpression, "UNIT_NBR"))
			{
				SortExpression = "C." + SortExpression;
			}

            Dictionary<String, Object> inputParameters = new Dictionary<String, Object>();
            inputParameters.Add("CurrentIndex", CurrentIndex);
            inputParameters.Add("BlockSize", BlockSize);
            // The logged SortExpression is the value after any prefix has been added.
            inputParameters.Add("SortExpression", SortExpression);
            inputParameters.Add("SortDirection", SortDirection);
            inputParameters.Add("accountNo", accountNo);
            inputParameters.Add("fleetNo", fleetNo);
            inputParameters.Add("fleetExpYear", fleetExpYear);


            inputParameters.Add("suppNo", suppNo);
            inputParameters.Add("vinId", vinId);
            inputParameters.Add("plateNbr", plateNbr);
            inputParameters.Add("unitNbr", unitNbr);
            try
            {
                // The base query joins supplement A to the vehicle table B on VEH_ID and SEQ_NBR,
                // to the registration table C on REG_ID, and to MCS_IR_SUP D on account, fleet,
                // expiry year and supplement number. It keeps only rows where A or D has
                // TMP_AUTH_F set to 'Y'. The last clause keeps a row when its body style is in
                // Constants.PowerUnitFleetBodyTypes or its service type is not RWC, so RWC rows
                // remain only for those body styles.
                String sql = "SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR, \r\n"
                + "                     A.VEH_ID,A.TMP_AUTH_DAYS_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID,C.TMP_AUTH_EFF_DT,A.SRVC_TYPE_IND \r\n"
                + "                     FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_SUP D \r\n"
                + "               WHERE A.VEH_ID = B.VEH_ID \r\n"
                + "               AND A.SEQ_NBR=B.SEQ_NBR \r\n"
                + "               AND A.REG_ID = C.REG_ID \r\n"
                + "               AND A.ACCOUNT_NBR = D.ACCOUNT_NBR \r\n"
                + "               AND A.FL_NBR = D.FL_NBR \r\n"
                + "               AND A.FL_EXP_CCYY = D.FL_EXP_CCYY \r\n"
                + "               AND A.SUP_NBR = D.SUP_NBR \r\n"
                + "               AND (A.TMP_AUTH_F = 'Y' OR D.TMP_AUTH_F = 'Y')\r\n"
                + "               AND D.SUP_TYPE_IND IN('RWC','RNC','AVE','AXV')\r\n"
                + "               AND A.SRVC_TYPE_IND NOT IN('DEV','AXF')\r\n"
                + "               AND (B.BODY_STYLE_IND IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ")\r\n"
                + "                    OR (A.SRVC_TYPE_IND NOT IN ('RWC')))";

                // This counter must equal the number of placeholders the concateSqlQuery calls
                // add, because it sizes the parameter array.
                int whereParametersCount = 0;

                IDbDataAdapter sqlAdapter = null;
                

                sqlAdapter = _daoImpl.CreateIDbDataAdapter();

                if (accountNo != -1)
                {
                    // These key filters are added, each with a parameter slot, only when the
                    // argument is not -1.
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    whereParametersCount++;
                }
                if (fleetNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_NBR = @FL_NBR ");
                    whereParametersCount++;
                }

                if (fleetExpYear != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    whereParametersCount++;
                }
                if (suppNo != -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.SUP_NBR = @SUP_NBR ");
                    whereParametersCount++;
                }
                // For these string filters, a null, empty or blank value adds no condition.
                if (StringUtil.isNotBlank(vinId))
                {
                    // The VIN is matched against B, the vehicle table, while the unit and plate
                    // numbers are matched against C, the registration table. The values are
                    // trimmed here but not upper-cased.
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " (B.VIN_ID) = ( @VIN_ID) ");
                    whereParametersCount++;
                }
                // The SQL order here is VIN, then unit, then plate. The binding block below
                // follows the same order, which it must because slots are filled by position.
                if (StringUtil.isNotBlank(unitNbr))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    whereParametersCount++;
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " (C.PLATE_NBR) = ( @PLATE_NBR) ");
                    whereParametersCount++;
                }
                // The sort check runs before any connection is opened, and the value is trimmed
                // first, so " A.VEH_ID " passes. A null or unlisted expression throws
                // ArgumentException, which the catch block below logs and wraps like any other
                // failure.
                if (SortExpression == null || !reprintPreRenewalTASortColumns.Contains(SortExpression.Trim()))
                {
                    throw new ArgumentException("Invalid sort expression: " + SortExpression);
                }
                // Rows are ordered by the chosen column in the requested direction, then by
                // account, expiry year descending and fleet to settle ties. For example, sorting
                // by PLATE_NBR DESC orders by plate first and account second. This same text is
                // also passed to givePaged separately from the SQL.
                String order = " ORDER BY " + SortExpression.Trim() + " " + direction + " ,A.ACCOUNT_NBR, A.FL_EXP_CCYY DESC, A.FL_NBR ";
                sql += order;



                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] sqlParam = _daoImpl.CreateIDbDataParameter(cmd, whereParametersCount);

                // Once every binding block below has run, this value equals whereParametersCount,
                // and it is forwarded to givePaged as the number of filled slots.
                int currentParameter = 0;

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "ACCOUNT_NBR", accountNo);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "FL_NBR", fleetNo);
                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "FL_EXP_CCYY", fleetExpYear);
                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "SUP_NBR", suppNo);
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "UNIT_NBR", unitNbr.Trim());
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParam[currentParameter++], "PLATE_NBR", plateNbr.Trim());
                }

                // givePaged receives the connection, the filled parameter array, the full SQL,
                // CurrentIndex, BlockSize and the ORDER BY text, and the adapter runs the command
                // it returns.
                sqlAdapter.SelectCommand = _daoImpl.givePaged(connection, sqlParam, sql, CurrentIndex, BlockSize, order, "", currentParameter);
                sqlAdapter.Fill(ds);
            }
            catch (Exception ex)
            {

                // The log includes the serialized arguments, so a rejected sort expression shows
                // up here with its prefixed value.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTA() -Data["+SerializationUtil.GiveStringOfParas(inputParameters)+"] Exception @ " +ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTA() @ " + ex.Message, ex);
            }finally
            {
                // Both the connection and the command are released whether Fill succeeded, the
                // sort check threw, or opening the connection failed.
                if (connection != null) connection.Close();
                if (cmd != null) cmd.Dispose();
            }
			logger.debug("exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTA()");
			return ds;
		}

	}//End of class
}
