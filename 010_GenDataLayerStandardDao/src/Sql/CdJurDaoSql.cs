/*
 * Reads and writes jurisdiction code rows in three tables, CD_JUR, CD_IF_JUR and CD_PERMIT_JUR,
 * and maps them into CdJurDto objects. Every method takes a connection from the injected IDao
 * helper, builds a command from one of the SQL string fields, binds named parameters, executes it
 * and closes the connection in a finally block. Rows become DTOs through rsToDto, rsToDtoForIfta
 * or rsToDtoForPermit, or by copying a few columns. A jurisdiction is stored as several versions
 * that share JUR and differ in JUR_SRVC_TS. Most reads treat the row with MAX(JUR_SRVC_TS) for a
 * code as current, while update and delete target one version by code and exact timestamp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql 
{ 
    /// <summary>
    /// Public methods share one pattern: get a connection from _daoImpl, create a command from a
    /// SQL string field, fill a parameter array whose names match the @ placeholders, execute, map
    /// rows, and release what was opened in a finally block. No method catches exceptions, so
    /// database errors reach the caller after cleanup has run. The SQL fields build
    /// schema-qualified table names by concatenating schema name constants. Instance fields are
    /// built when an object is constructed, and static ones when the type is initialized.
    /// </summary>
    public class CdJurDaoSql : BasicDao,CdJurDao
    { 

		/// <summary>
		/// Lists only codes whose newest version qualifies. The correlated subquery finds
		/// MAX(JUR_SRVC_TS) for the outer row's JUR, and an outer row is kept only if it is that
		/// version and has IRP_JUR_F 'Y' and CLEARINGHOUSE_F 'N'. A jurisdiction whose newest
		/// version fails either flag test is left out, even when an older version would pass. The
		/// result is sorted by code.
		/// </summary>
		private string SQL_GET_JUR_FOR_TRANSMITTAL_REPORT = " SELECT JUR                                 \r\n" +
										 "                     FROM " + SCHEMA_CD + ".CD_JUR  A             \r\n" +
										 "                     WHERE A.JUR_SRVC_TS IN                    \r\n" +
										 "                    ( SELECT MAX(JUR_SRVC_TS)                  \r\n" +
										 "                     FROM " + SCHEMA_CD + ".CD_JUR                \r\n" +
										 "                         WHERE JUR = A.JUR) AND                \r\n" +
										 "                         A.IRP_JUR_F='Y' AND                   \r\n" +
										 "                         A.CLEARINGHOUSE_F='N'                 \r\n" +
										 "                         ORDER BY A.JUR ASC";

				/// <summary>
				/// Picks the row for the given JUR and ADDR_TYPE_IND whose ADDR_SRVC_TS is the
				/// largest among rows sharing that code and address type. In this query versions
				/// are told apart by ADDR_SRVC_TS, not JUR_SRVC_TS. If several rows tie on that
				/// largest timestamp, all of them come back.
				/// </summary>
				private string FETCH_CD_JUR_ADDR_FOR_TYPE_AND_JUR = "SELECT a.*                                     \r\n" +
												"                                    FROM                                              \r\n" +
												"                                    "+SCHEMA_CD+".CD_JUR a                   \r\n" +
												"                                               where a.ADDR_SRVC_TS = (Select max(ADDR_SRVC_TS) from "+SCHEMA_CD+".CD_JUR\r\n" +
												"                                                         where JUR = a.JUR and                                                  \r\n" +
												"                                                         ADDR_TYPE_IND = a.ADDR_TYPE_IND) and                                   \r\n" +
												"                                                         a.JUR = @JUR_IN and                                                    \r\n" +
												"                                                         A.ADDR_TYPE_IND = @ADDR_TYPE_IND_IN";

              private string GET_JURIS_DTO_BY_JURIS_CODE = " SELECT *                                       \r\n" +
                                         "             FROM " + SCHEMA_CD + ".CD_JUR                        \r\n" +
                                         "             WHERE  JUR =@JUR                                 \r\n" +
                                         "                    AND JUR_SRVC_TS =                          \r\n" +
                                         "                   (SELECT MAX(JUR_SRVC_TS)                    \r\n" +
                                         "             FROM " + SCHEMA_CD + ".CD_JUR                        \r\n" +
                                         "             WHERE JUR =@JUR)";

              private string GET_JURIS_DTO_BY_JURIS_CODE_AND_EFF_DATE = " SELECT *\r\n" +
                                                        "                        FROM " + SCHEMA_CD + ".CD_JUR\r\n" +
                                                        "                        WHERE JUR = @JUR\r\n" +
                                                        "                              AND JUR_SRVC_TS =\r\n" +
                                                        "                        (\r\n" +
                                                        "                            SELECT MAX(JUR_SRVC_TS)\r\n" +
                                                        "                            FROM " + SCHEMA_CD + ".CD_JUR\r\n" +
                                                        "                            WHERE JUR = @JUR\r\n" +
                                                        "                                  AND MAX_WGT_EFF_DT =\r\n" +
                                                        "                            (\r\n" +
                                                        "                                SELECT MAX(MAX_WGT_EFF_DT)\r\n" +
                                                        "                                FROM " + SCHEMA_CD + ".CD_JUR\r\n" +
                                                        "                                WHERE JUR = @JUR\r\n" +
                                                        "                                      AND MAX_WGT_EFF_DT <= @MAX_WGT_EFF_DT\r\n" +
                                                        "                            )\r\n" +
                                                        "                        )\r\n" +
                                                        "                        ORDER BY MAX_WGT_EFF_DT DESC";

              /// <summary>
              /// GROUP BY collapses every version of a code into one row. A code is listed if any
              /// of its rows, current or old, carries the requested COUNTRY_CODE_IND.
              /// </summary>
              private string GET_JURIS_BY_COUNTRY_CODE = " Select JUR from " + SCHEMA_CD + ".CD_JUR                  \r\n" +
                                         "                     where COUNTRY_CODE_IND =@COUNTRY_CODE_IND      \r\n" +
                                         "                     group by JUR order by JUR";

              /// <summary>
              /// Keeps a code when its newest version has IRP_JUR_F 'N'. There is no ORDER BY, so
              /// the order of the returned codes is not fixed.
              /// </summary>
              private string GET_JURIS_OF_NONIRP = " Select JUR from " + SCHEMA_CD + ".CD_JUR A                 \r\n" +
                                         "                     where JUR_SRVC_TS  IN                              \r\n" +
                                         "                                    (                                                 \r\n" +
                                         "                                    SELECT MAX(JUR_SRVC_TS)                           \r\n" +
                                         "                                    FROM  " + SCHEMA_CD + ".CD_JUR                                 \r\n" +
                                         "                                    WHERE\t JUR  = A.JUR                             \r\n" +
                                         "                                    )                                                 \r\n" +
                                         "                                 AND IRP_JUR_F='N'";
              /// <summary>
              /// Has no version filter, so every stored version of the code comes back, in no fixed
              /// order. rsToDtoForIfta is run on these rows, so this column list must keep covering
              /// each column that mapper reads. NON_IFTA_MLG_IND is selected, but the mapper does
              /// not read it.
              /// </summary>
              private string SQL_Select_If_JurCode_Info = " SELECT BASE_JUR_F,                             \r\n" +
                                        "                    CLEARINGHOUSE_F,                          \r\n" +
                                        "                    COUNTRY_CODE_IND,                         \r\n" +
                                        "                    IFTA_JUR_F,                               \r\n" +
										"                    INTERNET_ADDR,                            \r\n" +
                                        "                    JUR,                                      \r\n" +
                                        "                    JUR_ADDR_LINE1,                           \r\n" +
                                        "                    JUR_ADDR_LINE2,                           \r\n" +
                                        "                    JUR_CITY,                                 \r\n" +
                                        "                    JUR_CONTACT_NAME,                         \r\n" +
                                        "                    JUR_DEPARTMENT_NAME,                      \r\n" +
                                        "                    JUR_FAX,                                  \r\n" +
                                        "                    JUR_NAME,                                 \r\n" +
                                        "                    JUR_PHONE,                                \r\n" +
                                        "                    JUR_SRVC_TS,                              \r\n" +
                                        "                    JUR_ZIP,                                  \r\n" +
                                        "                    LAST_UPD_TS,                              \r\n" +
                                        "                    LAST_UPD_USERID,                          \r\n" +
                                        "                    NON_IFTA_MLG_IND,                         \r\n" +
                                        "                    RPC_F,                                    \r\n" +
                                        "                    TIN,                                      \r\n" +
                                        "                    HEADING_1_TXT,                            \r\n" +
                                        "                    HEADING_2_TXT,                            \r\n" +
                                        "                    VENDOR_ID,                                \r\n" +
                                        "                    ADDRESS_ID,                               \r\n" +
                                        "                    IRP_JUR_F                                 \r\n" +
                                        "             FROM " + IftaSCHEMA_CD + ".CD_IF_JUR                    \r\n" +
                                        "             WHERE JUR = @JUR";

              private string GET_COUNTRY_CODE_BY_JURIS = " Select COUNTRY_CODE_IND from "+SCHEMA_CD+".CD_JUR A                 \r\n" +
                                   "                     where JUR = @JUR and JUR_SRVC_TS = ( SELECT MAX(JUR_SRVC_TS) FROM "+SCHEMA_CD+".CD_JUR WHERE JUR = A.JUR)     \r\n" +
                                   "                     ";

              /// <summary>
              /// Same newest-version lookup as GET_JURIS_DTO_BY_JURIS_CODE, with one JUR parameter
              /// serving both placeholders, but run against CD_IF_JUR in the IftaSCHEMA_CD schema.
              /// </summary>
              private string GET_IFTA_JURIS_DTO_BY_JURIS_CODE = " SELECT *                                       \r\n" +
                                        "             FROM " + IftaSCHEMA_CD + ".CD_IF_JUR                        \r\n" +
                                        "             WHERE  JUR =@JUR                                 \r\n" +
                                        "                    AND JUR_SRVC_TS =                          \r\n" +
                                        "                   (SELECT MAX(JUR_SRVC_TS)                    \r\n" +
                                        "             FROM " + IftaSCHEMA_CD + ".CD_IF_JUR                        \r\n" +
                                        "             WHERE JUR =@JUR)";

              /// <summary>
              /// Same newest-version lookup against CD_PERMIT_JUR in the OOSCHEMA_CD schema.
              /// getPermitJurisDtoByJurisCode maps its result with rsToDtoForPermit.
              /// </summary>
              private string GET_PERMIT_JURIS_DTO_BY_JURIS_CODE = " SELECT *                                       \r\n" +
                                       "             FROM " + OOSCHEMA_CD + ".CD_PERMIT_JUR                        \r\n" +
                                       "             WHERE  JUR =@JUR                                 \r\n" +
                                       "                    AND JUR_SRVC_TS =                          \r\n" +
                                       "                   (SELECT MAX(JUR_SRVC_TS)                    \r\n" +
                                       "             FROM " + OOSCHEMA_CD + ".CD_PERMIT_JUR                        \r\n" +
                                       "             WHERE JUR =@JUR)";

				/// <summary>
				/// The injected IDao supplies connections, commands, parameter objects and typed
				/// column reads for every method. Apart from that helper and the logger, the object
				/// keeps no database state. Each call opens and closes its own connection, so calls
				/// need no particular order.
				/// </summary>
				public CdJurDaoSql(IDao daoImpl)
				{
					_daoImpl = daoImpl;
					// The logger is created for this type, so the Entering and Exiting debug lines
					// that each method writes are attributed to CdJurDaoSql.
					logger = new AppLogger(typeof(CdJurDaoSql));
				    _isInitialized = true;
				}

			/// <summary>
			/// The column list and the VALUES list are in the same order and must stay that way,
			/// because an INSERT pairs them by position. Its 32 placeholders match the 32
			/// parameters that insertCdJurDto creates. A stored row with a later JUR_SRVC_TS for
			/// the same JUR becomes the version that the MAX(JUR_SRVC_TS) queries in this class
			/// treat as current.
			/// </summary>
			private static string SQL_INSERT_CD_JUR =    "Insert into "+SCHEMA_CD+".CD_JUR\r\n" +
														 "            (BASE_JUR_F,\r\n" +
														 "             BONDHOLDER_F,\r\n" +
														 "             CLEARINGHOUSE_F,\r\n" +
														 "             COUNTRY_CODE_IND,\r\n" +
														 "             ESTIMATED_MI,\r\n" +
														 "             HEADING_1_TXT,\r\n" +
														 "             HEADING_2_TXT,\r\n" +
														 "             IFTA_JUR_F,\r\n" +
														 "             EMAIL_ADDR,\r\n" +
														 "             IRP_JUR_F,\r\n" +
														 "             JUR,\r\n" +
														 "             JUR_ADDR_LINE1,\r\n" +
														 "             JUR_ADDR_LINE2,\r\n" +
														 "             JUR_CITY,\r\n" +
														 "             JUR_CONTACT_NAME,\r\n" +
														 "             JUR_FAX,\r\n" +
														 "             JUR_NAME,\r\n" +
														 "             JUR_PHONE,\r\n" +
														 "             JUR_SRVC_TS,\r\n" +
														 "             JUR_ZIP,\r\n" +
														 "             LAST_UPD_TS,\r\n" +
														 "             LAST_UPD_USERID,\r\n" +
														 "             MAX_WEIGHT,\r\n" +
														 "             PERMIT_F,\r\n" +
														 "             PRISM_F,\r\n" +
														 "             RECAP_F,\r\n" +
														 "             REN_EST_MI,\r\n" +
														 "             TIN,VENDOR_NBR,\r\n" +
														 "             VENDOR_ID,\r\n" +
														 "             ADDRESS_ID,MAX_WGT_EFF_DT)\r\n" +
														 "            values\r\n" +
														 "            (@BASE_JUR_F,@BONDHOLDER_F,@CLEARINGHOUSE_F,@COUNTRY_CODE_IND,@ESTIMATED_MI,@HEADING_1_TXT,@HEADING_2_TXT,@IFTA_JUR_F,@EMAIL_ADDR,@IRP_JUR_F,@JUR,@JUR_ADDR_LINE1,@JUR_ADDR_LINE2,@JUR_CITY,@JUR_CONTACT_NAME,@JUR_FAX,@JUR_NAME,@JUR_PHONE,@JUR_SRVC_TS,@JUR_ZIP,@LAST_UPD_TS,@LAST_UPD_USERID,@MAX_WEIGHT,@PERMIT_F,@PRISM_F,@RECAP_F,@REN_EST_MI,@TIN,@VENDOR_NBR,@VENDOR_ID,@ADDRESS_ID,@MAX_WGT_EFF_DT)";

				/// <summary>
				///  This method inserts the  CD_JURRow to the database 
				/// </summary>
				/// <param name="cdJurDto">Database rowobject</param>
				/// <returns>No  return parameter</returns>
				/// <throws> AppException</throws>
				 public void insertCdJurDto(CdJurDto cdJurDto)
				{
					
					// Inserts one CD_JUR row from the DTO without checking first whether that JUR
					// and JUR_SRVC_TS already exist. Whether a duplicate is accepted is up to the
					// database, and any failure propagates to the caller after cleanup.
					logger.debug("Entering CdJurDaoSql.insertCdJurDto()");
					
					// declare a DB Datasetcommand
					IDbConnection dbCon = null;
					// Declared outside the try so that the finally block can release whatever was
					// created before a failure. A null here means that step never ran.
					IDbCommand dbCmd = null;
					try
					{
						// Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();
						
						// Create the DataSetCommand with the Conncetion object
						dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_INSERT_CD_JUR);			
						
						// Create an array for dbparameters
						IDbDataParameter[] dbParams =  _daoImpl.CreateIDbDataParameter(dbCmd, 32);

						//Populate The dbparameters 
						int paramCount = 0;

						// The array size passed to CreateIDbDataParameter must equal the number of
						// Populate calls, because paramCount advances by one per call and would
						// run past the array otherwise. Each name given here must match a
						// placeholder in SQL_INSERT_CD_JUR. Adding a column therefore means
						// changing the SQL, adding a call and raising the count together.
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"BASE_JUR_F",cdJurDto.BaseJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"BONDHOLDER_F",cdJurDto.BondholderF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"CLEARINGHOUSE_F",cdJurDto.ClearinghouseF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"COUNTRY_CODE_IND",cdJurDto.CountryCodeInd);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"ESTIMATED_MI",cdJurDto.EstimatedMi);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"HEADING_1_TXT",cdJurDto.Heading1Txt);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"HEADING_2_TXT",cdJurDto.Heading2Txt);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"IFTA_JUR_F",cdJurDto.IftaJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"EMAIL_ADDR",cdJurDto.EmailAddr);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"IRP_JUR_F",cdJurDto.IrpJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR",cdJurDto.Jur);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ADDR_LINE1",cdJurDto.JurAddrLine1);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ADDR_LINE2",cdJurDto.JurAddrLine2);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_CITY",cdJurDto.JurCity);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_CONTACT_NAME",cdJurDto.JurContactName);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_FAX",cdJurDto.JurFax);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_NAME",cdJurDto.JurName);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_PHONE",cdJurDto.JurPhone);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_SRVC_TS",cdJurDto.JurSrvcTs);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ZIP",cdJurDto.JurZip);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LAST_UPD_TS",cdJurDto.LastUpdTs);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LAST_UPD_USERID",cdJurDto.LastUpdUserid);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"MAX_WEIGHT",cdJurDto.MaxWeight);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"PERMIT_F",cdJurDto.PermitF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"PRISM_F",cdJurDto.PrismF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"RECAP_F",cdJurDto.RecapF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"REN_EST_MI",cdJurDto.RenEstMi);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"TIN",cdJurDto.Tin);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"VENDOR_NBR",cdJurDto.VendorNbr);
                        _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "VENDOR_ID", cdJurDto.VendorID);
                        _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"ADDRESS_ID",cdJurDto.AddressID);
                        // MaxWeightEffectiveDate fills MAX_WGT_EFF_DT, the column that the
                        // effective-date queries compare against. The value stored here decides
                        // which version those queries pick for a date.
                        _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"MAX_WGT_EFF_DT",cdJurDto.MaxWeightEffectiveDate);
                        _daoImpl.AddRange(dbCmd, dbParams);
						
						// The affected-row count from ExecuteNonQuery is not used, so the caller
						// learns of a failure only through an exception.
						dbCmd.ExecuteNonQuery();
					}
				    finally
				    {
						// The command is disposed before the connection is closed. Both null
						// checks let cleanup run even if getDatabaseConnection or CreateIDbCommand
						// threw before the variable was assigned.
						if (dbCmd != null) dbCmd.Dispose();
						if (dbCon != null) dbCon.Close();
					}
				
					logger.debug("Exiting CdJurDaoSql.insertCdJurDto()");
				}

			private static string SQL_GET_CD_JUR =   "Select * from "+SCHEMA_CD+".CD_JUR\r\n" +
				                                     "            where JUR = @JUR\r\n" + 
                                                    "              AND JUR_SRVC_TS >= @FROM_LAST_UPD_TS\r\n" +
                                                    "              AND JUR_SRVC_TS < @TO_LAST_UPD_TS";

			/// <summary>
			/// The same half-open window lookup against CD_IF_JUR. getCdJurDtoForIfta supplies the
			/// bounds and maps the first row with rsToDtoForIfta.
			/// </summary>
			private static string SQL_GET_CD_IFTA_JUR =   "Select * from "+IftaSCHEMA_TRANS+".CD_IF_JUR\r\n" +
				                                          "            where JUR = @JUR\r\n" + 
                                                          "              AND JUR_SRVC_TS >= @FROM_LAST_UPD_TS\r\n" +
                                                          "              AND JUR_SRVC_TS < @TO_LAST_UPD_TS";

			/// <summary>
			/// The same half-open window lookup against CD_PERMIT_JUR. getCdJurDtoForPermit
			/// supplies the bounds and maps the first row with rsToDtoForPermit.
			/// </summary>
			private static string SQL_GET_CD_PERMIT_JUR =   "Select * from "+OOSCHEMA+".CD_PERMIT_JUR\r\n" +
				                                            "            where JUR = @JUR\r\n" + 
                                                            "              AND JUR_SRVC_TS >= @FROM_LAST_UPD_TS\r\n" +
                                                            "              AND JUR_SRVC_TS < @TO_LAST_UPD_TS";

				/// <summary>
				///  This method retrieves a row from CD_JUR table
				/// </summary>
				/// <param name="jur">jurisdiction code</param>
				/// <param name="jurSrvcTs">service timestamp</param>
				/// <returns>CdJurDto Dto object</returns>
				/// <throws> AppException</throws>
				public CdJurDto getCdJurDto(string jur, DateTime jurSrvcTs)
				{
					// Finds a CD_JUR version of jur whose JUR_SRVC_TS falls from jurSrvcTs up to,
					// but not including, one second later, and maps only the first matching row.
					// It returns null when nothing matches.
					logger.debug("Entering CdJurDaoSql.getCdJurDto()");
					
					CdJurDto cdJurDto = null;
            
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;

		            // Worked window: for a jurSrvcTs of 10:15:30.250 the bounds are 10:15:30.250
		            // and 10:15:31.250. A stored value of 10:15:30.900 matches, but 10:15:30.100
		            // does not, because the window starts at the given value rather than at the
		            // whole second.
		            DateTime fromDate = Convert.ToDateTime(jurSrvcTs);
		            DateTime toDate = fromDate.AddSeconds(1);
				
					try
					{
						dbCon = _daoImpl.getDatabaseConnection();
						dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_CD_JUR);
					
						//Create an array for SqlParameters
						IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);

						_daoImpl.PopulateIDbDataParameter(dbParams[0], "JUR", jur);
						_daoImpl.PopulateIDbDataParameter(dbParams[1], "FROM_LAST_UPD_TS", fromDate);
						_daoImpl.PopulateIDbDataParameter(dbParams[2], "TO_LAST_UPD_TS", toDate);
						
						//Load parameters for query.
						_daoImpl.AddRange(dbCmd, dbParams);
						   
						// Populate the DTO object from the reader
						dr = dbCmd.ExecuteReader();
						// Only the first row is read. If the window holds more than one version,
						// the database decides which one that is, since SQL_GET_CD_JUR has no
						// ORDER BY.
						if (dr.Read())
						{
							cdJurDto = rsToDto(dr);
						}
					}
					finally
					{
						// Cleanup runs whether or not ExecuteReader was reached. The connection is
						// closed last, after the command and reader have been released.
						if (dbCmd != null) dbCmd.Dispose(); 
						if (dr != null) dr.Close();
						if (dbCon != null) dbCon.Close();
					}
					logger.debug("Exiting CdJurDaoSql.getCdJurDto()");
				
					return cdJurDto; 
				}
		/// <summary>
		///  This method retrieves a row from CD_IF_JUR table
		/// </summary>
		/// <param name="jur">jurisdiction code</param>
		/// <param name="jurSrvcTs">service timestamp</param>
		/// <returns>CdJurDto Dto object</returns>
		/// <throws> AppException</throws>
		public CdJurDto getCdJurDtoForIfta(string jur, DateTime jurSrvcTs)
		{
			// Same one-second window lookup as getCdJurDto, against CD_IF_JUR, with the first row
			// mapped by rsToDtoForIfta. DTO fields that mapper does not read, such as MaxWeight,
			// BondholderF and MaxWeightEffectiveDate, are not assigned.
			logger.debug("Entering CdJurDaoSql.getCdJurDtoForIfta()");
					
			CdJurDto cdJurDto = null;
            
			IDbConnection dbCon = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;

			// Gives the same bounds as in getCdJurDto. For example, an input of 08:00:00.000
			// searches from 08:00:00.000 up to, but not including, 08:00:01.000.
			DateTime fromDate = Convert.ToDateTime(jurSrvcTs);
			DateTime toDate = fromDate.AddSeconds(1);
				
			try
			{
				dbCon = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_CD_IFTA_JUR);
					
				//Create an array for SqlParameters
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);

				int paramCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "JUR", jur);
				_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FROM_LAST_UPD_TS", fromDate);
				_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "TO_LAST_UPD_TS", toDate);
						
				//Load parameters for query.
				_daoImpl.AddRange(dbCmd, dbParams);
						   
				// Populate the DTO object from the reader
				dr = dbCmd.ExecuteReader();
				if (dr.Read())
				{
					cdJurDto = rsToDtoForIfta(dr);
				}
			}
			finally
			{
				if (dbCmd != null) dbCmd.Dispose(); 
				if (dr != null) dr.Close();
				if (dbCon != null) dbCon.Close();
			}
			logger.debug("Exiting CdJurDaoSql.getCdJurDtoForIfta()");
				
			return cdJurDto; 
		}

		public CdJurDto getCdJurDtoForPermit(string jur, DateTime jurSrvcTs)
		{
			// Same one-second window lookup against CD_PERMIT_JUR. It returns the first matching
			// row mapped by rsToDtoForPermit, or null when the window is empty.
			logger.debug("Entering CdJurDaoSql.getCdJurDtoForPermit()");
					
			CdJurDto cdJurDto = null;
            
			IDbConnection dbCon = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;

			// The upper bound is one second after the given value, and the query compares with <
			// against it, so the search covers exactly one second.
			DateTime fromDate = Convert.ToDateTime(jurSrvcTs);
			DateTime toDate = fromDate.AddSeconds(1);
				
			try
			{
				dbCon = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_CD_PERMIT_JUR);
					
				//Create an array for SqlParameters
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);

				int paramCount = 0;

				_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "JUR", jur);
				_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FROM_LAST_UPD_TS", fromDate);
				_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "TO_LAST_UPD_TS", toDate);
						
				//Load parameters for query.
				_daoImpl.AddRange(dbCmd, dbParams);
						   
				// Populate the DTO object from the reader
				dr = dbCmd.ExecuteReader();
				if (dr.Read())
				{
					cdJurDto = rsToDtoForPermit(dr);
				}
			}
			finally
			{
				if (dbCmd != null) dbCmd.Dispose(); 
				if (dr != null) dr.Close();
				if (dbCon != null) dbCon.Close();
			}
			logger.debug("Exiting CdJurDaoSql.getCdJurDtoForPermit()");
				
			return cdJurDto; 
		}
		/// <summary>
		///  Converts the IFTA jurisdiction reader data to Dto.
		///</summary>
		private CdJurDto rsToDtoForIfta(IDataReader dr)
		{
			// Returns null only when handed a null reader. Otherwise it copies the reader's
			// current row, so the caller must have called Read and seen it return true. It reads
			// columns by name, so any query passed in must select every column listed below.
			CdJurDto cdJurDto = null;
		
			if (dr != null) 
			{
				cdJurDto = new CdJurDto();
				cdJurDto.Jur =  _daoImpl.getStringValue(dr,"JUR");
				cdJurDto.JurSrvcTs =  _daoImpl.getDateTimeValue(dr,"JUR_SRVC_TS");
				cdJurDto.JurAddrLine1 =  _daoImpl.getStringValue(dr,"JUR_ADDR_LINE1");
				cdJurDto.JurAddrLine2 =  _daoImpl.getStringValue(dr,"JUR_ADDR_LINE2");
				cdJurDto.JurCity =  _daoImpl.getStringValue(dr,"JUR_CITY");
				cdJurDto.JurZip =  _daoImpl.getStringValue(dr,"JUR_ZIP");
				cdJurDto.JurName =  _daoImpl.getStringValue(dr,"JUR_NAME");
				cdJurDto.JurContactName =  _daoImpl.getStringValue(dr,"JUR_CONTACT_NAME");
				cdJurDto.JurFax =  _daoImpl.getStringValue(dr,"JUR_FAX");
				cdJurDto.JurPhone =  _daoImpl.getStringValue(dr,"JUR_PHONE");
				cdJurDto.JurDeptName =  _daoImpl.getStringValue(dr,"JUR_DEPARTMENT_NAME");
				cdJurDto.ClearinghouseF =  _daoImpl.getStringValue(dr,"CLEARINGHOUSE_F");
				// Some IFTA columns land in DTO fields with other names: RPC_F fills RecapF,
				// INTERNET_ADDR fills EmailAddr and JUR_DEPARTMENT_NAME fills JurDeptName.
				// insertCdiftaJurDto writes the same fields back to the same columns, so a read
				// and write round trip keeps them.
				cdJurDto.RecapF =  _daoImpl.getStringValue(dr,"RPC_F");
				cdJurDto.BaseJurF =  _daoImpl.getStringValue(dr,"BASE_JUR_F");
				cdJurDto.IftaJurF =  _daoImpl.getStringValue(dr,"IFTA_JUR_F");
				cdJurDto.EmailAddr =  _daoImpl.getStringValue(dr,"INTERNET_ADDR");
				cdJurDto.CountryCodeInd =  _daoImpl.getStringValue(dr,"COUNTRY_CODE_IND");
				cdJurDto.Tin =  _daoImpl.getStringValue(dr,"TIN");
				cdJurDto.Heading1Txt =  _daoImpl.getStringValue(dr,"HEADING_1_TXT");
				cdJurDto.Heading2Txt =  _daoImpl.getStringValue(dr,"HEADING_2_TXT");
			    cdJurDto.VendorID =  _daoImpl.getStringValue(dr,"VENDOR_ID");
				// ADDRESS_ID is read as an int through getIntValue while VENDOR_ID is read as a
				// string. Every mapper and list method in this class follows the same split.
				cdJurDto.AddressID =  _daoImpl.getIntValue(dr,"ADDRESS_ID");
				cdJurDto.IrpJurF =  _daoImpl.getStringValue(dr,"IRP_JUR_F");
				cdJurDto.LastUpdTs =  _daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
				cdJurDto.LastUpdUserid =  _daoImpl.getStringValue(dr,"LAST_UPD_USERID");
				
			}
			return cdJurDto;
		}

		/// <summary>
		/// Targets the row by both JUR and JUR_SRVC_TS, so only that one version changes. Those two
		/// key columns are not in the SET list and cannot be changed through this statement.
		/// VENDOR_ID and ADDRESS_ID are also absent, so an update keeps their stored values.
		/// </summary>
		private static string SQL_UPDATE_CD_JUR =    "Update "+SCHEMA_CD+".CD_JUR\r\n" +
													 "            set BASE_JUR_F =@BASE_JUR_F,\r\n" +
													 "                BONDHOLDER_F =@BONDHOLDER_F,\r\n" +
													 "                CLEARINGHOUSE_F =@CLEARINGHOUSE_F,\r\n" +
													 "                COUNTRY_CODE_IND =@COUNTRY_CODE_IND,\r\n" +
													 "                ESTIMATED_MI =@ESTIMATED_MI,\r\n" +
													 "                HEADING_1_TXT =@HEADING_1_TXT,\r\n" +
													 "                HEADING_2_TXT =@HEADING_2_TXT,\r\n" +
													 "                IFTA_JUR_F =@IFTA_JUR_F,\r\n" +
													 "                EMAIL_ADDR =@EMAIL_ADDR,\r\n" +
													 "                IRP_JUR_F =@IRP_JUR_F,\r\n" +
													 "                JUR_ADDR_LINE1 =@JUR_ADDR_LINE1,\r\n" +
													 "                JUR_ADDR_LINE2 =@JUR_ADDR_LINE2,\r\n" +
													 "                JUR_CITY =@JUR_CITY,\r\n" +
													 "                JUR_CONTACT_NAME =@JUR_CONTACT_NAME,\r\n" +
													 "                JUR_FAX =@JUR_FAX,\r\n" +
													 "                JUR_NAME =@JUR_NAME,\r\n" +
													 "                JUR_PHONE =@JUR_PHONE,\r\n" +
													 "                JUR_ZIP =@JUR_ZIP,\r\n" +
													 "                LAST_UPD_TS =@LAST_UPD_TS,\r\n" +
													 "                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n" +
													 "                MAX_WEIGHT =@MAX_WEIGHT,\r\n" +
													 "                PERMIT_F =@PERMIT_F,\r\n" +
													 "                PRISM_F =@PRISM_F,\r\n" +
													 "                RECAP_F =@RECAP_F,\r\n" +
													 "                REN_EST_MI =@REN_EST_MI,\r\n" +
													 "                TIN =@TIN,\r\n" +
													 "                VENDOR_NBR =@VENDOR_NBR,\r\n" +
													 "                MAX_WGT_EFF_DT=@MAX_WGT_EFF_DT\r\n" +
													 "            where JUR =@JUR\r\n" +
													 "              and JUR_SRVC_TS =@JUR_SRVC_TS";

				/// <summary>
				///  updates the  CdJurDto object to the database 
				/// </summary>
				/// <param name="cdJurDto">Database rowobject</param>
				/// <returns>No  return parameter</returns>
				/// <throws> AppException</throws>
				public void updateCdJurDto(CdJurDto cdJurDto)
				{
					
					// Rewrites the version named by cdJurDto.Jur and cdJurDto.JurSrvcTs. The
					// timestamp is compared by equality. If it does not match a stored value
					// exactly, zero rows change and no error is raised, because the row count from
					// ExecuteNonQuery is not checked.
					logger.debug("Entering CdJurDaoSql.updateCdJurDto()");
					
					// declare a DB Datasetcommand
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					try
					{
						// Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();
						
						// Create the DataSetCommand with the Conncetion object
						dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_UPDATE_CD_JUR);
						
						// Create an array for dbparameters
						IDbDataParameter[] dbParams =  _daoImpl.CreateIDbDataParameter(dbCmd, 30);

						//Populate The dbparameters 
						int paramCount = 0;

						// The thirty Populate calls match the thirty placeholders and the array
						// size above. The array order differs from the order of the placeholders
						// in the SQL, with JUR, JUR_SRVC_TS and VENDOR_NBR near the end, so each
						// parameter name must match its placeholder exactly.
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"BASE_JUR_F",cdJurDto.BaseJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"BONDHOLDER_F",cdJurDto.BondholderF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"CLEARINGHOUSE_F",cdJurDto.ClearinghouseF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"COUNTRY_CODE_IND",cdJurDto.CountryCodeInd);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"ESTIMATED_MI",cdJurDto.EstimatedMi);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"HEADING_1_TXT",cdJurDto.Heading1Txt);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"HEADING_2_TXT",cdJurDto.Heading2Txt);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"IFTA_JUR_F",cdJurDto.IftaJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"EMAIL_ADDR",cdJurDto.EmailAddr);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"IRP_JUR_F",cdJurDto.IrpJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ADDR_LINE1",cdJurDto.JurAddrLine1);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ADDR_LINE2",cdJurDto.JurAddrLine2);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_CITY",cdJurDto.JurCity);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_CONTACT_NAME",cdJurDto.JurContactName);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_FAX",cdJurDto.JurFax);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_NAME",cdJurDto.JurName);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_PHONE",cdJurDto.JurPhone);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ZIP",cdJurDto.JurZip);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LAST_UPD_TS",cdJurDto.LastUpdTs);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LAST_UPD_USERID",cdJurDto.LastUpdUserid);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"MAX_WEIGHT",cdJurDto.MaxWeight);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"PERMIT_F",cdJurDto.PermitF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"PRISM_F",cdJurDto.PrismF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"RECAP_F",cdJurDto.RecapF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"REN_EST_MI",cdJurDto.RenEstMi);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"TIN",cdJurDto.Tin);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR",cdJurDto.Jur);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_SRVC_TS",cdJurDto.JurSrvcTs);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"VENDOR_NBR",cdJurDto.VendorNbr);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "MAX_WGT_EFF_DT", cdJurDto.MaxWeightEffectiveDate);

                        _daoImpl.AddRange(dbCmd, dbParams);
						
						// One call changes at most the rows with this exact code and timestamp.
						// Other versions of the same code are not touched.
						dbCmd.ExecuteNonQuery();
					}
				    finally
				    {
						if (dbCmd != null) dbCmd.Dispose();
						if (dbCon != null) dbCon.Close();
					}
				
					logger.debug("Exiting CdJurDaoSql.updateCdJurDto()");
				}


		  /// <summary>
		  /// Removes the version with this JUR and JUR_SRVC_TS by equality, unlike the one-second
		  /// window the single-row reads use. The timestamp must therefore match the stored value
		  /// to the precision the database keeps.
		  /// </summary>
		  private static string SQL_DELETE_CD_JUR =    "Delete from "+SCHEMA_CD+".CD_JUR\r\n" +
			  "            where JUR = @JUR\r\n" +
                "              and JUR_SRVC_TS = @JUR_SRVC_TS";

				/// <summary>
				///  This method deletes the row from the datasource.
				/// </summary>
				/// <param name="jur">jurisdiction code</param>
				/// <param name="jurSrvcTs">service timestamp</param>
				/// <returns>void</returns>
				public void deleteCdJurDto(string jur, DateTime jurSrvcTs)
				{
					// Deletes one version. Earlier versions of the same code stay, so after the
					// newest version is deleted, the MAX(JUR_SRVC_TS) queries treat the next
					// newest one as current.
					logger.debug("Entering CdJurDaoSql.deleteCdJurDto()");
					
					// declare a DB Datasetcommand
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					try
					{
						// Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();
						
						// Create the DataSetCommand with the Conncetion object
						dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_DELETE_CD_JUR);
						
						// Create an array for SqlParameters
						IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

						//Populate The dbparameters 
						int paramCount = 0;

						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "JUR", jur);
						// The DateTime is bound as given, and SQL_DELETE_CD_JUR compares it with
						// =, so a value truncated or rounded by the caller matches nothing and
						// nothing is deleted.
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "JUR_SRVC_TS", jurSrvcTs);

						//Load parameters for query.
						_daoImpl.AddRange(dbCmd, dbParams);
						
						dbCmd.ExecuteNonQuery();
					}
				    finally
				    {
						if (dbCmd != null) dbCmd.Dispose();
						if (dbCon != null) dbCon.Close();
					}
				
					logger.debug("Exiting CdJurDaoSql.deleteCdJurDto()");
				}

				/// <summary>
				///  Converts the CD_JUR reader data to Dto.
				///</summary>
				private CdJurDto rsToDto(IDataReader dr)
				{
					// Copies all 32 CD_JUR columns that insertCdJurDto writes. A DTO read here and
					// passed to updateCdJurDto therefore carries every field that statement sets.
					// It returns null only for a null reader, and reads the current row, so Read
					// must already have returned true.
					CdJurDto cdJurDto = null;
				
					if (dr != null) 
					{
						cdJurDto = new CdJurDto();
					    cdJurDto.BaseJurF =  _daoImpl.getStringValue(dr,"BASE_JUR_F");
						cdJurDto.BondholderF =  _daoImpl.getStringValue(dr,"BONDHOLDER_F");
						cdJurDto.ClearinghouseF =  _daoImpl.getStringValue(dr,"CLEARINGHOUSE_F");
						cdJurDto.CountryCodeInd =  _daoImpl.getStringValue(dr,"COUNTRY_CODE_IND");
						cdJurDto.EstimatedMi =  _daoImpl.getStringValue(dr,"ESTIMATED_MI");
						cdJurDto.Heading1Txt =  _daoImpl.getStringValue(dr,"HEADING_1_TXT");
						cdJurDto.Heading2Txt =  _daoImpl.getStringValue(dr,"HEADING_2_TXT");
						cdJurDto.IftaJurF =  _daoImpl.getStringValue(dr,"IFTA_JUR_F");
						cdJurDto.EmailAddr =  _daoImpl.getStringValue(dr,"EMAIL_ADDR");
						cdJurDto.IrpJurF =  _daoImpl.getStringValue(dr,"IRP_JUR_F");
						cdJurDto.Jur =  _daoImpl.getStringValue(dr,"JUR");
						cdJurDto.JurAddrLine1 =  _daoImpl.getStringValue(dr,"JUR_ADDR_LINE1");
						cdJurDto.JurAddrLine2 =  _daoImpl.getStringValue(dr,"JUR_ADDR_LINE2");
						cdJurDto.JurCity =  _daoImpl.getStringValue(dr,"JUR_CITY");
						cdJurDto.JurContactName =  _daoImpl.getStringValue(dr,"JUR_CONTACT_NAME");
						cdJurDto.JurFax =  _daoImpl.getStringValue(dr,"JUR_FAX");
						cdJurDto.JurName =  _daoImpl.getStringValue(dr,"JUR_NAME");
						cdJurDto.JurPhone =  _daoImpl.getStringValue(dr,"JUR_PHONE");
						cdJurDto.JurSrvcTs =  _daoImpl.getDateTimeValue(dr,"JUR_SRVC_TS");
						cdJurDto.JurZip =  _daoImpl.getStringValue(dr,"JUR_ZIP");
						cdJurDto.LastUpdTs =  _daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
						cdJurDto.LastUpdUserid =  _daoImpl.getStringValue(dr,"LAST_UPD_USERID");
						cdJurDto.MaxWeight =  _daoImpl.getStringValue(dr,"MAX_WEIGHT");
						cdJurDto.PermitF =  _daoImpl.getStringValue(dr,"PERMIT_F");
						cdJurDto.PrismF =  _daoImpl.getStringValue(dr,"PRISM_F");
						cdJurDto.RecapF =  _daoImpl.getStringValue(dr,"RECAP_F");
						cdJurDto.RenEstMi =  _daoImpl.getStringValue(dr,"REN_EST_MI");
						cdJurDto.Tin =  _daoImpl.getStringValue(dr,"TIN");
						// VendorNbr and AddressID are read as ints, and every other column is read
						// as a string or a date through the helper.
						cdJurDto.VendorNbr =  _daoImpl.getIntValue(dr,"VENDOR_NBR");
						cdJurDto.VendorID =  _daoImpl.getStringValue(dr,"VENDOR_ID");
						cdJurDto.AddressID =  _daoImpl.getIntValue(dr,"ADDRESS_ID");
						cdJurDto.MaxWeightEffectiveDate =  _daoImpl.getDateTimeValue(dr,"MAX_WGT_EFF_DT");
					}
					return cdJurDto;
				}


				/// <summary>
				/// Returns the full newest version of every jurisdiction, sorted by code. A code
				/// shows up twice only if two of its versions share the maximum JUR_SRVC_TS.
				/// </summary>
				private static string SQL_GET_ALL_JURISDICTION = "SELECT * \r\n" +
                                                                 "                     FROM "+SCHEMA_CD+".CD_JUR A  WHERE JUR_SRVC_TS = ( SELECT MAX(JUR_SRVC_TS)  FROM "+SCHEMA_CD+".CD_JUR  WHERE JUR = A.JUR)  ORDER BY JUR ASC";
				  /// <summary>
				  /// Method to get all the jurisdictions
				  /// </summary>
				  /// <returns>List of CdJurDTO</returns>
        public List<CdJurDto> getAllJurisdictions()
				{
				  // Maps each row with rsToDto. An empty table gives an empty list rather than
				  // null.
				  logger.debug("Entering in CdJurDaoSql.getAllJurisdictions()");
				  // declare a DB Datasetcommand
				  IDbConnection dbCon = null;
				  IDbCommand dbCmd = null;
				  IDataReader dr = null;
				  List<CdJurDto> cdJurDtoCol = new List<CdJurDto>();
				  try
				  {
						// Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();

						// Create the DataSetCommand with the Conncetion object
						dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_GET_ALL_JURISDICTION);			

						// Execute the SQL command
						dr = dbCmd.ExecuteReader();
		
						while (dr.Read())
						{
							cdJurDtoCol.Add(rsToDto(dr));
						}
				  }
				  finally
				  {
						if (dr != null) dr.Close();
						if (dbCmd != null) dbCmd.Dispose();
						if (dbCon != null) dbCon.Close();
				  }
				  logger.debug("Ending of CdJurDaoSql.getAllJurisdictions()");
				  return cdJurDtoCol;
				}

				public string[] getJurListForTransmittalReport()
				{ 
                    // Codes are collected in a List and turned into an array at the end, so no
                    // qualifying rows gives a zero-length array, not null.
                    List<string> jurListForTransmittalReport = new List<string>();
					logger.debug("Start of CdJurDaoSql.getJurListForTransmittalReport()");

					// declare a DB Datasetcommand */
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;

					try
					{
						// Get the database connection 
						dbCon = _daoImpl.getDatabaseConnection();
		
						// Create the Select command which should return only value
						dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_JUR_FOR_TRANSMITTAL_REPORT);
					
						// Execute reader
						dr = dbCmd.ExecuteReader();
					
						while (dr.Read())
						{
								// The code is read through the reader's indexer and ToString
								// instead of the helper. A database NULL would become an empty
								// string through DBNull's ToString.
								jurListForTransmittalReport.Add(dr["jur"].ToString());
						}
					}
					finally
					{
						if (dr != null) dr.Close();
						if (dbCon != null) dbCon.Close();
					}
		
					logger.debug("exiting CdJurDaoSql.getJurListForTransmittalReport() ");
					return jurListForTransmittalReport.ToArray();
				}

				/// <summary>
				/// Newest version of each code with IRP_JUR_F 'Y', sorted by COUNTRY_CODE_IND
				/// descending and then by code. All codes of one country value come together, for
				/// example rows with 'U' before rows with 'C'.
				/// </summary>
				private static string SQL_GET_IRP_JURISDICTION = " SELECT JUR, JUR_NAME, BASE_JUR_F,ADDRESS_ID,VENDOR_ID              \r\n" +
				                                                 "                     FROM " + SCHEMA_CD + ".CD_JUR  A              \r\n" +
																 "                     WHERE JUR_SRVC_TS IN                       \r\n" +
																 "                    ( SELECT MAX(JUR_SRVC_TS)                   \r\n" +
																 "                     FROM "+SCHEMA_CD+".CD_JUR                 \r\n" +
																 "                            WHERE JUR = A.JUR)                  \r\n" +
																 "                            AND IRP_JUR_F ='Y' ORDER BY COUNTRY_CODE_IND DESC, JUR ASC  ";

				/// <summary>
				/// Each DTO gets only five fields: code, name, base flag, address id and vendor id.
				/// The other properties are not assigned, so callers must not rely on them.
				/// </summary>
				public CdJurDto[] getIRPJurisdiction()
				{
					logger.debug("Start of CdJurDaoSql.getIRPJurisdiction()");

					// declare a DB Datasetcommand
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;
					List<CdJurDto> IRPJurisdictions = new List<CdJurDto>();
					try
					{
						// Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();

						// Create the DataSetCommand with the Conncetion object
						dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_GET_IRP_JURISDICTION);			

						// Execute the SQL command
						dr = dbCmd.ExecuteReader();
		            
						while (dr.Read())
						{
							// A new DTO is created per row, so the array holds one independent
							// object for each returned row.
							CdJurDto cdJurDto = new CdJurDto();
							cdJurDto.Jur = _daoImpl.getStringValue(dr,"JUR");
							cdJurDto.JurName = _daoImpl.getStringValue(dr,"JUR_NAME");
							cdJurDto.BaseJurF = _daoImpl.getStringValue(dr,"BASE_JUR_F");
                            cdJurDto.AddressID = _daoImpl.getIntValue(dr, "ADDRESS_ID");
                            cdJurDto.VendorID = _daoImpl.getStringValue(dr, "VENDOR_ID");
                            IRPJurisdictions.Add(cdJurDto);
						}
					}
					finally
					{
						if (dr != null) dr.Close();
						if (dbCmd != null) dbCmd.Dispose();
						if (dbCon != null) dbCon.Close();
					}
					logger.debug("exiting CdJurDaoSql.getIRPJurisdiction() ");
					return IRPJurisdictions.ToArray();
				}
       
		/// <summary>
		/// Newest version of each code with IRP_JUR_F 'Y', returning only the code and MAX_WEIGHT,
		/// sorted by code.
		/// </summary>
		private static string SQL_GET_ALL_JURIS_WEIGHT =                                     " SELECT JUR, MAX_WEIGHT                          \r\n" +
				                                                                             "                     FROM " + SCHEMA_CD + ".CD_JUR  A                \r\n" +
		                                                                                     "                     WHERE JUR_SRVC_TS IN                         \r\n" +
		                                                                                     "                    ( SELECT MAX(JUR_SRVC_TS)                     \r\n" +
		                                                                                     "                     FROM "+SCHEMA_CD+".CD_JUR                   \r\n" +
                                                                                             "                            WHERE JUR = A.JUR)                    \r\n" +
                                                                                             "                            AND A.IRP_JUR_F ='Y' ORDER BY JUR ASC  ";

		/// <summary>
		/// The same effective-date selection as GET_JURIS_DTO_BY_JURIS_CODE_AND_EFF_DATE, applied
		/// to every code at once through A.JUR correlation. The IRP_JUR_F 'Y' test is applied to
		/// the selected row itself. A code whose in-force version is flagged 'N' is left out, as is
		/// a code with no effective date on or before the given one.
		/// </summary>
		private static string SQL_GET_ALL_JURIS_WEIGHT_ON_EFF_DT = " SELECT JUR, \r\n" +
                                                                       "                                   MAX_WEIGHT\r\n" +
                                                                       "                            FROM " + SCHEMA_CD + ".CD_JUR A\r\n" +
                                                                       "                            WHERE  JUR_SRVC_TS IN\r\n" +
                                                                       "                            (\r\n" +
                                                                       "                                SELECT MAX(JUR_SRVC_TS)\r\n" +
                                                                       "                                FROM " + SCHEMA_CD + ".CD_JUR\r\n" +
                                                                       "                                WHERE JUR = A.JUR\r\n" +
                                                                       "                                      AND MAX_WGT_EFF_DT IN\r\n" +
                                                                       "                                (\r\n" +
                                                                       "                                    SELECT MAX(MAX_WGT_EFF_DT)\r\n" +
                                                                       "                                    FROM " + SCHEMA_CD + ".CD_JUR\r\n" +
                                                                       "                                    WHERE JUR = A.JUR\r\n" +
                                                                       "                                          AND MAX_WGT_EFF_DT <= @MAX_WGT_EFF_DT\r\n" +
                                                                       "                                )\r\n" +
                                                                       "                            )\r\n" +
                                                                       "                                  AND A.IRP_JUR_F = 'Y'\r\n" +
                                                                       "                            ORDER BY JUR ASC ";

		/// <summary>
		/// DISTINCT runs over every version, not only the newest. A code is listed when any of its
		/// rows has country 'U' and IRP_JUR_F 'Y', even if its current version no longer does. The
		/// Canadian query below follows the same rule with 'C'.
		/// </summary>
		private static string SQL_GET_ALL_US_JURISDICTION =          " SELECT DISTINCT JUR                         \r\n" +
                                                                        "                 FROM " + SCHEMA_CD + ".CD_JUR                 \r\n" +
                                                                        "                        WHERE  COUNTRY_CODE_IND = 'U'       \r\n" +
                                                                        "                        AND IRP_JUR_F ='Y' ORDER BY JUR ASC ";

		private static string SQL_GET_ALL_CANADIAN_JURISDICTION =          " SELECT DISTINCT JUR                         \r\n" +
				                                                           "                 FROM " + SCHEMA_CD + ".CD_JUR                 \r\n" +
										                                   "                        WHERE  COUNTRY_CODE_IND = 'C'       \r\n" +
										                                   "                        AND IRP_JUR_F ='Y' ORDER BY JUR ASC ";

		private static string GET_IRP_JUR_NAME = " SELECT JUR_NAME FROM "+SCHEMA_CD+".CD_JUR A WHERE JUR =@JUR_IN and JUR_SRVC_TS = ( SELECT MAX(JUR_SRVC_TS) FROM "+SCHEMA_CD+".CD_JUR WHERE JUR = A.JUR) ORDER BY LAST_UPD_TS DESC ";


		/// <summary>
		///  This method returns the JurName for a given Juris
		/// </summary>
		/// <param name="jurCode">Juris code</param>
		/// <returns>Returns the Juris Name</returns>
		public string getIrpJurName(string jurCode)
		{
			// Only the first row is read, so in a tie the name from the most recently updated row
			// is returned.
			logger.debug("Entering CdJurDaoSql.getIrpJurName()");
			IDbConnection dbCon = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			string iteamCodeFlag = null;

			Dictionary<string, dynamic> inputParameters = new Dictionary<string, dynamic>();
			inputParameters.Add("jurCode", jurCode);

			try
			{
				dbCon = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbCon , GET_IRP_JUR_NAME);
						
				// Create an array for SqlParameters
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

				//Populate The dbparameters 
				_daoImpl.PopulateIDbDataParameter(dbParams[0],"JUR_IN", jurCode);

				//Load parameters for query.
				_daoImpl.AddRange(dbCmd, dbParams);
				    
					// Execute the SQL command
				dr = dbCmd.ExecuteReader();
				// If no row is read, the result stays null, which is how a caller can tell the
				// code has no rows.
				if (dr.Read())
				{
					iteamCodeFlag = _daoImpl.getStringValue(dr,"JUR_NAME");
				}
			}
			finally
			{
				if (dr != null) dr.Close();
				if (dbCon != null) dbCon.Close();
			}
					
			return iteamCodeFlag;
		}



				/// <summary>
				/// Uses the same newest-version rule as the other list queries, but keeps codes
				/// with IRP_JUR_F 'N' and returns only code, name and base flag, sorted by code.
				/// </summary>
				private static string SQL_GET_NON_IRP_JURISDICTION = "SELECT                                                  \r\n" +
					                                                 "                                         JUR,                                         \r\n" +
																	 "                                         JUR_NAME,                                    \r\n" +
																	 "                                         BASE_JUR_F                                   \r\n" +
																	 "                                FROM "+SCHEMA_CD+".CD_JUR A                                   \r\n" +
																	 "                                WHERE\t JUR_SRVC_TS  IN                              \r\n" +
																	 "                                    (                                                 \r\n" +
																	 "                                    SELECT MAX(JUR_SRVC_TS)                           \r\n" +
				                                                     "                                    FROM  "+SCHEMA_CD+".CD_JUR                                 \r\n" +
																	 "                                    WHERE\t JUR  = A.JUR                             \r\n" +
																	 "                                    )                                                 \r\n" +
																	 "                                 AND\tIRP_JUR_F  = 'N'                              \r\n" +
																	 "                                ORDER BY JUR ASC";

				public CdJurDto[] getNonIRPJurisdiction()
				{
					// Builds the array from the newest non-IRP versions. An empty result gives a
					// zero-length array.
					logger.debug("Start of CdJurDaoSql.getNonIRPJurisdiction()");
					List<CdJurDto> nonIRPCdJurDtoCol = new List<CdJurDto>();

					// declare a DB Datasetcommand
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;

					try
					{
						// Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();

						// Create the DataSetCommand with the Conncetion object
						dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_GET_NON_IRP_JURISDICTION);			

						// Execute the SQL command
						dr = dbCmd.ExecuteReader();
		            
						while (dr.Read())
						{
							CdJurDto cdJurDto =  new CdJurDto();
							// Columns are read with the reader indexer and ToString rather than
							// the helper, so NULL values arrive as empty strings.
							cdJurDto.Jur = dr["JUR"].ToString();
							cdJurDto.JurName = dr["JUR_NAME"].ToString();
							cdJurDto.BaseJurF = dr["BASE_JUR_F"].ToString();
							nonIRPCdJurDtoCol.Add(cdJurDto);
						}
					}
					finally
					{
						if (dr != null) dr.Close();
						if (dbCon != null) dbCon.Close();
					}
					logger.debug("exiting CdJurDaoSql.getNonIRPJurisdiction() ");
                    return nonIRPCdJurDtoCol.ToArray();
				}

				/// <summary>
				/// This method is used to get IfJur Information corresponding to the Jur Code passed as input parameter.
				/// If the recordset is not found, returns an empty array
				/// </summary>
				/// <param name="jurcode">Jurisdiction Code to be searched for.</param>
				/// <returns>CdJurDto array</returns>

				public CdJurDto[] GetIfJurInfoByCode(string jurcode) 
				{
					// Unlike the other single-code lookups, this returns every stored version of
					// the code from CD_IF_JUR, each mapped by rsToDtoForIfta. An unknown code
					// gives a zero-length array.
					logger.debug("Entering in CdJurDaoSql.GetIfJurInfoByCode()");
					// declare a DB Datasetcommand
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;
					CdJurDto cdJurDto = null;
                    System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

                    try
                    {
                        // Get the database connection
                        dbCon = _daoImpl.getDatabaseConnection();

                        // Create the SQL command with Connection
                        dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_Select_If_JurCode_Info);

                        // Any parameters are cleared first. Then the single JUR parameter is
                        // created directly with CreateParameter instead of through the helper's
                        // array factory, and is then filled and attached through the helper as
                        // usual.
                        dbCmd.Parameters.Clear();

                        IDbDataParameter[] parameter = new IDbDataParameter[1];
                        parameter[0] = dbCmd.CreateParameter();

                        _daoImpl.PopulateIDbDataParameter(parameter[0], "JUR", jurcode);
                        _daoImpl.AddRange(dbCmd, parameter);

                        // Execute the SQL command
                        dr = dbCmd.ExecuteReader();
                        // Each row gets its own DTO from rsToDtoForIfta. The variable is
                        // reassigned every pass, so only the ArrayList keeps the earlier ones.
                        while (dr.Read())
                        {
                            cdJurDto = rsToDtoForIfta(dr);
                            arrayList.Add(cdJurDto);
                        }
                        
					}
					finally
					{
						if (dr != null) dr.Close();
						if (dbCon != null) dbCon.Close();
					}
					logger.debug("Ending of CdJurDaoSql.GetIfJurInfoByCode()");
                    // ToArray(typeof(CdJurDto)) builds a typed array of the list's length. The
                    // cast succeeds because every element added was a CdJurDto.
                    return (CdJurDto[]) arrayList.ToArray(typeof(CdJurDto));
				}

				public CdJurDto getJurisDtoByJurisCode(string jurisCode)
				{
					// Returns the newest CD_JUR version of the code mapped with rsToDto, or null
					// when the code has no rows.
					logger.debug("Entering CdJurDaoSql.getJurisDtoByJurisCode()");

					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;
					CdJurDto cdJurDto = null;

					Dictionary<string,dynamic> inputParameters = new Dictionary<string,dynamic>();
					inputParameters.Add("jurisCode",jurisCode);

					try
					{
						//Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();
						dbCmd=_daoImpl.CreateIDbCommand(dbCon,GET_JURIS_DTO_BY_JURIS_CODE);
						
						//Create an array for SqlParameters
						IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

						//Populate thee dbparameters
						_daoImpl.PopulateIDbDataParameter(dbParams[0],"JUR",jurisCode);

						//Load parameters for query.
						_daoImpl.AddRange(dbCmd,dbParams);

						//Execute the SQL coomand
						dr = dbCmd.ExecuteReader();
						// Only the first row is mapped. If two versions tie on the maximum
						// JUR_SRVC_TS, the other is ignored.
						if(dr.Read())
						{
							cdJurDto = rsToDto(dr);
						}
					}
					finally
					{
						if(dr != null) dr.Close();
						if(dbCon != null) dbCon.Close();
					}
	
					logger.debug("Exiting CdJurDaoSql.getJurisDtoByJurisCode()");
					return cdJurDto;
				}

			  public CdJurDto getJurisDtoByJurisCodeAndEffDate(string jurisCode, System.DateTime WeightEffectiveDate)
			  {
				  // Returns the version in force on WeightEffectiveDate, selected by
				  // GET_JURIS_DTO_BY_JURIS_CODE_AND_EFF_DATE, or null when no version is effective
				  // on or before that date.
				  logger.debug("Entering CdJurDaoSql.getJurisDtoByJurisCodeAndEffDate()");

				  IDbConnection dbCon = null;
				  IDbCommand dbCmd = null;
				  IDataReader dr = null;
				  CdJurDto cdJurDto = null;

				  Dictionary<string, dynamic> inputParameters = new Dictionary<string, dynamic>();
				  inputParameters.Add("jurisCode", jurisCode);
				  inputParameters.Add("WeightEffectiveDate", WeightEffectiveDate);

				  try
				  {
					  //Get the database connection
					  dbCon = _daoImpl.getDatabaseConnection();
					  dbCmd = _daoImpl.CreateIDbCommand(dbCon, GET_JURIS_DTO_BY_JURIS_CODE_AND_EFF_DATE);

					  //Create an array for SqlParameters
					  IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

					  //Populate thee dbparameters
					  _daoImpl.PopulateIDbDataParameter(dbParams[0], "JUR", jurisCode);
					  // The date is bound unchanged, and the query compares MAX_WGT_EFF_DT with
					  // <=. A version whose effective date equals this value counts as in force.
					  _daoImpl.PopulateIDbDataParameter(dbParams[1], "MAX_WGT_EFF_DT", WeightEffectiveDate);

					  //Load parameters for query.
					  _daoImpl.AddRange(dbCmd, dbParams);

					  //Execute the SQL coomand
					  dr = dbCmd.ExecuteReader();
					  // The query orders by MAX_WGT_EFF_DT descending. All its rows share one
					  // effective date, so the first row read is simply the first of the selected
					  // version's rows.
					  if (dr.Read())
					  {
						  cdJurDto = rsToDto(dr);
					  }
				  }
				  finally
				  {
					  if (dr != null) dr.Close();
					  if (dbCon != null) dbCon.Close();
				  }

				  logger.debug("Exiting CdJurDaoSql.getJurisDtoByJurisCode()");
				  return cdJurDto;
			  }

			public List<string> getJurisByCountryCode(string countryCode)
				{
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;
					List<string> Juris = new List<string>();

					// Returns each matching code once, sorted by code. Old versions count toward
					// the match, and a country code with no rows gives an empty list.
					logger.debug("Entering CdJurDaoSql.getJurisByCountryCode()");

					Dictionary<string,dynamic> inputParameters = new Dictionary<string,dynamic>();
					inputParameters.Add("countryCode",countryCode);

					try
					{
						//Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();
						dbCmd=_daoImpl.CreateIDbCommand(dbCon,GET_JURIS_BY_COUNTRY_CODE);
						
						//Create an array for SqlParameters
						IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

						//Populate thee dbparameters
						_daoImpl.PopulateIDbDataParameter(dbParams[0],"COUNTRY_CODE_IND",countryCode);

						//Load parameters for query.
						_daoImpl.AddRange(dbCmd,dbParams);

						//Execute the SQL coomand
						dr = dbCmd.ExecuteReader();
						// Values come through getStringValue, so the handling of a NULL JUR
						// follows that helper.
						while(dr.Read())
						{
							Juris.Add(_daoImpl.getStringValue(dr, "JUR"));
						}
					}
					finally
					{
						if(dr != null) dr.Close();
						if (dbCmd != null) dbCmd.Dispose(); 
						if(dbCon != null) dbCon.Close();
					}
	
					logger.debug("Exiting CdJurDaoSql.getJurisByCountryCode()");
					return Juris;
				}

		public List<string> getJurisForNonIRP()
		{
			IDbConnection dbCon = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			List<string> Juris = new List<string>();
			// Returns codes under the same IRP_JUR_F 'N' newest-version rule as
			// getNonIRPJurisdiction, but in no fixed order, because GET_JURIS_OF_NONIRP has no
			// ORDER BY.
			logger.debug("Entering CdJurDaoSql.getJurisForNonIRP()");
			try
			{
				//Get the database connection
				dbCon = _daoImpl.getDatabaseConnection();
				dbCmd=_daoImpl.CreateIDbCommand(dbCon,GET_JURIS_OF_NONIRP);
						
				//Execute the SQL coomand
				dr = dbCmd.ExecuteReader();
				// Only the code column is read. The list grows by one entry per returned row.
				while(dr.Read())
				{
					Juris.Add(_daoImpl.getStringValue(dr, "JUR"));
				}
			}
			finally
			{
				if(dr != null) dr.Close();
				if (dbCmd != null) dbCmd.Dispose(); 
				if(dbCon != null) dbCon.Close();
			}
			logger.debug("Exiting CdJurDaoSql.getJurisForNonIRP()");
			return Juris;
		}
		/// <summary>
		/// This method is used to get the Country code of the Jur passed
		/// </summary>
		/// <param name="juris"></param>
		/// <returns></returns>
		public string getCountryCodeOfJuris(string juris)
		{
			// Returns the newest version's country code. When the code has no rows, the result is
			// an empty string rather than null.
			logger.debug("Entering in CdJurDaoSql.getCountryCodeOfJuris()");
			string country_code="";
			// declare a DB Datasetcommand
			IDbConnection dbCon = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			try
			{
				dbCon = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbCon , GET_COUNTRY_CODE_BY_JURIS);			
						
				// Create an array for SqlParameters
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

				//Populate The dbparameters 
				_daoImpl.PopulateIDbDataParameter(dbParams[0],"JUR",juris);

				//Load parameters for query.
				_daoImpl.AddRange(dbCmd, dbParams);
				    
				// Execute the SQL command
				dr = dbCmd.ExecuteReader();
				// At most one row is read. Ties on the maximum timestamp would return the first
				// row the database delivers.
				if(dr.Read())
				{
					country_code=_daoImpl.getStringValue(dr,"COUNTRY_CODE_IND");
				}
			}
			finally
			{
				if (dr != null) dr.Close();
				if (dbCon != null) dbCon.Close();
			}
			logger.debug("Exiting CdJurDaoSql.getCountryCodeOfJuris()");
			return country_code;
		}

				/// <summary>
				/// 26 columns and 26 placeholders in matching order, which an INSERT pairs by
				/// position. insertCdiftaJurDto creates a parameter array of the same size.
				/// </summary>
				private static string SQL_INSERT_CD_IFTA_JUR =    "INSERT INTO "+IftaSCHEMA_CD+".CD_IF_JUR\r\n" +
					                                              "            (JUR,\r\n" +
																  "             JUR_SRVC_TS,\r\n" +
																  "             JUR_ADDR_LINE1,\r\n" +
																  "             JUR_ADDR_LINE2,\r\n" +
																  "            JUR_CITY,\r\n" +
																  "            JUR_ZIP,\r\n" +
																  "            JUR_NAME,\r\n" +
																  "            JUR_CONTACT_NAME,\r\n" +
																  "            JUR_FAX,\r\n" +
																  "            JUR_PHONE,\r\n" +
																  "            JUR_DEPARTMENT_NAME,\r\n" +
																  "            CLEARINGHOUSE_F,\r\n" +
																  "            RPC_F,\r\n" +
																  "            BASE_JUR_F,\r\n" +
																  "            IFTA_JUR_F,\r\n" +
																  "            INTERNET_ADDR,\r\n" +
																  "            NON_IFTA_MLG_IND,\r\n" +
																  "            COUNTRY_CODE_IND,\r\n" +
																  "            TIN,\r\n" +
																  "            LAST_UPD_TS,\r\n" +
																  "            LAST_UPD_USERID,\r\n" +
                                                                  "            HEADING_1_TXT,\r\n" +
                                                                  "            HEADING_2_TXT,\r\n" +
                                                                  "            VENDOR_ID,\r\n" +
																  "            ADDRESS_ID,\r\n" +
																  "            IRP_JUR_F)\r\n" +
																  "            values\r\n" +
																  "          (@JUR,\r\n" +
																  "          @JUR_SRVC_TS,\r\n" +
																  "          @JUR_ADDR_LINE1,\r\n" +
																  "          @JUR_ADDR_LINE2,\r\n" +
																  "          @JUR_CITY,\r\n" +
																  "          @JUR_ZIP,\r\n" +
																  "          @JUR_NAME,\r\n" +
																  "          @JUR_CONTACT_NAME,\r\n" +
																  "          @JUR_FAX,\r\n" +
																  "          @JUR_PHONE,\r\n" +
																  "          @JUR_DEPARTMENT_NAME,\r\n" +
																  "          @CLEARINGHOUSE_F,\r\n" +
																  "          @RPC_F,\r\n" +
																  "          @BASE_JUR_F,\r\n" +
																  "          @IFTA_JUR_F,\r\n" +
																  "          @INTERNET_ADDR,\r\n" +
																  "          @NON_IFTA_MLG_IND,\r\n" +
																  "          @COUNTRY_CODE_IND,\r\n" +
																  "          @TIN,\r\n" +
																  "          @LAST_UPD_TS,\r\n" +
																  "          @LAST_UPD_USERID,\r\n" +
																  "          @HEADING_1_TXT,\r\n" +
																  "          @HEADING_2_TXT,\r\n" +
																  "          @VENDOR_ID,\r\n" +
																  "          @ADDRESS_ID,\r\n" +
																  "          @IRP_JUR_F)";

				/// <summary>
				///  This method inserts the  CdJurDto object into CD_IF_JUR
				/// </summary>
				/// <param name="cdJurDto">Database rowobject</param>
				/// <returns>No  return parameter</returns>
				/// <throws> AppException</throws>
				public void insertCdiftaJurDto(CdJurDto cdJurDto)
				{
					// Writes one CD_IF_JUR row. NonIftaMilg goes to NON_IFTA_MLG_IND, but
					// rsToDtoForIfta does not read that column back, so the value is not returned
					// by the IFTA reads in this class.
					logger.debug("Entering CdJurDaoSql.insertCdiftaJurDto()");
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					try
					{
						dbCon = _daoImpl.getDatabaseConnection();
						dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_INSERT_CD_IFTA_JUR); 

						// 26 slots, one per Populate call below. Changing the column list means
						// changing this count, the SQL text and the calls together.
						IDbDataParameter[] dbParams =  _daoImpl.CreateIDbDataParameter(dbCmd, 26);

						//Populate The dbparameters 
						int paramCount = 0;
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR", cdJurDto.Jur);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_SRVC_TS", cdJurDto.JurSrvcTs);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ADDR_LINE1", cdJurDto.JurAddrLine1);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ADDR_LINE2", cdJurDto.JurAddrLine2);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_CITY", cdJurDto.JurCity);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ZIP", cdJurDto.JurZip);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_NAME", cdJurDto.JurName);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_CONTACT_NAME", cdJurDto.JurContactName);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_FAX", cdJurDto.JurFax);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_PHONE", cdJurDto.JurPhone);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_DEPARTMENT_NAME", cdJurDto.JurDeptName);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"CLEARINGHOUSE_F", cdJurDto.ClearinghouseF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"RPC_F", cdJurDto.RecapF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"BASE_JUR_F", cdJurDto.BaseJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"IFTA_JUR_F", cdJurDto.IftaJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"INTERNET_ADDR", cdJurDto.EmailAddr);
						// These columns have names that differ from their DTO fields, matching how
						// rsToDtoForIfta maps them back. That mapper does not read
						// NON_IFTA_MLG_IND.
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"NON_IFTA_MLG_IND", cdJurDto.NonIftaMilg);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"COUNTRY_CODE_IND", cdJurDto.CountryCodeInd);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"TIN", cdJurDto.Tin);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LAST_UPD_TS", cdJurDto.LastUpdTs);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LAST_UPD_USERID", cdJurDto.LastUpdUserid);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"HEADING_1_TXT", cdJurDto.Heading1Txt);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"HEADING_2_TXT", cdJurDto.Heading2Txt);
                        _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "VENDOR_ID", cdJurDto.VendorID);
                        _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "ADDRESS_ID", cdJurDto.AddressID);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"IRP_JUR_F", cdJurDto.IrpJurF);

						_daoImpl.AddRange(dbCmd, dbParams);	
						dbCmd.ExecuteNonQuery();
					}
					finally
					{
						if (dbCmd != null) dbCmd.Dispose(); 
						if(dbCon != null) dbCon.Close();
					}
					logger.debug("Exiting CdJurDaoSql.insertCdiftaJurDto()");
				}

              /// <summary>
              /// Dao method to retrieve the latest IFTA jurisdiction for a code
              /// </summary>
              /// <param name="jurisCode"></param>
              /// <returns></returns>
			  public CdJurDto getIftaJurisDtoByJurisCode(string jurisCode)
				{
					// Returns the newest CD_IF_JUR version of the code, or null when it has none.
					logger.debug("Entering CdJurDaoSql.getIftaJurisDtoByJurisCode()");

					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;
					CdJurDto cdJurDto = null;

					Dictionary<string,dynamic> inputParameters = new Dictionary<string,dynamic>();
					inputParameters.Add("jurisCode",jurisCode);

					try
					{
						//Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();
						dbCmd=_daoImpl.CreateIDbCommand(dbCon,GET_IFTA_JURIS_DTO_BY_JURIS_CODE);
						
						//Create an array for SqlParameters
						IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

						//Populate thee dbparameters
						_daoImpl.PopulateIDbDataParameter(dbParams[0],"JUR",jurisCode);

						//Load parameters for query.
						_daoImpl.AddRange(dbCmd,dbParams);

						//Execute the SQL coomand
						dr = dbCmd.ExecuteReader();
						// Only the first row is mapped, and DTO fields that rsToDtoForIfta does
						// not read are left unassigned.
						if(dr.Read())
						{
							cdJurDto = rsToDtoForIfta(dr);
						}
					}
					finally
					{
						if(dr != null) dr.Close();
						if(dbCon != null) dbCon.Close();
					}
	
					logger.debug("Exiting CdJurDaoSql.getIftaJurisDtoByJurisCode()");
					return cdJurDto;
				}

		// CD_PERMIT_JUR
				private static string SQL_INSERT_CD_PERMIT_JUR =    "INSERT INTO "+OOSCHEMA_CD+".CD_PERMIT_JUR\r\n" +
					                                              "            (JUR,\r\n" +
																  "             JUR_SRVC_TS,\r\n" +
																  "             JUR_ADDR_LINE1,\r\n" +
																  "             JUR_ADDR_LINE2,\r\n" +
																  "            JUR_CITY,\r\n" +
																  "            JUR_ZIP,\r\n" +
																  "            JUR_NAME,\r\n" +
																  "            JUR_CONTACT_NAME,\r\n" +
																  "            JUR_FAX,\r\n" +
																  "            JUR_PHONE,\r\n" +
																  "            CLERARINGHOUSE_F,\r\n" +
																  "            BASE_JUR_F,\r\n" +
																  "            IFTA_JUR_F,\r\n" +
																  "            INTERNET_ADDR,\r\n" +
																  "            COUNTRY_CODE_IND,\r\n" +
																  "            TIN,\r\n" +
																  "            LAST_UPD_TS,\r\n" +
																  "            LAST_UPD_USERID,\r\n" +
                                                                  "            HEADING_1_TXT,\r\n" +
                                                                  "            HEADING_2_TXT,\r\n" +
                                                                  "            VENDOR_ID,\r\n" +
																  "            ADDRESS_ID,\r\n" +
																  "            IRP_JUR_F,\r\n" +
                                                                  "JUR_COUNTY)\r\n" +
																  "            values\r\n" +
																  "          (@JUR,\r\n" +
																  "          @JUR_SRVC_TS,\r\n" +
																  "          @JUR_ADDR_LINE1,\r\n" +
																  "          @JUR_ADDR_LINE2,\r\n" +
																  "          @JUR_CITY,\r\n" +
																  "          @JUR_ZIP,\r\n" +
																  "          @JUR_NAME,\r\n" +
																  "          @JUR_CONTACT_NAME,\r\n" +
																  "          @JUR_FAX,\r\n" +
																  "          @JUR_PHONE,\r\n" +
																  "          @CLERARINGHOUSE_F,\r\n" +
																  "          @BASE_JUR_F,\r\n" +
																  "          @IFTA_JUR_F,\r\n" +
																  "          @INTERNET_ADDR,\r\n" +
																  "          @COUNTRY_CODE_IND,\r\n" +
																  "          @TIN,\r\n" +
																  "          @LAST_UPD_TS,\r\n" +
																  "          @LAST_UPD_USERID,\r\n" +
																  "          @HEADING_1_TXT,\r\n" +
																  "          @HEADING_2_TXT,\r\n" +
																  "          @VENDOR_ID,\r\n" +
																  "          @ADDRESS_ID,\r\n" +
                                                                  "          @IRP_JUR_F,\r\n" +
                                                                  "@JUR_COUNTY)";
				/// <summary>
				/// Writes one CD_PERMIT_JUR row through SQL_INSERT_CD_PERMIT_JUR. The 24 parameters
				/// are created in a different order from the columns, with JUR_COUNTY seventh here
				/// but last in the SQL, so each name must match its placeholder.
				/// </summary>
				public void insertCdPermitJurDto(CdJurDto cdJurDto)
				{
					logger.debug("Entering CdJurDaoSql.insertCdPermitJurDto()");
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					try
					{
						dbCon = _daoImpl.getDatabaseConnection();
						dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_INSERT_CD_PERMIT_JUR); 

						// 24 slots, one per Populate call below. The size, the calls and the SQL's
						// 24 placeholders must change together.
						IDbDataParameter[] dbParams =  _daoImpl.CreateIDbDataParameter(dbCmd, 24);

						//Populate The dbparameters 
						int paramCount = 0;
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR", cdJurDto.Jur);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_SRVC_TS", cdJurDto.JurSrvcTs);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ADDR_LINE1", cdJurDto.JurAddrLine1);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ADDR_LINE2", cdJurDto.JurAddrLine2);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_CITY", cdJurDto.JurCity);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_ZIP", cdJurDto.JurZip);
                        _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "JUR_COUNTY", cdJurDto.CountryCodeInd);
                        _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_NAME", cdJurDto.JurName);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_CONTACT_NAME", cdJurDto.JurContactName);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_FAX", cdJurDto.JurFax);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"JUR_PHONE", cdJurDto.JurPhone);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"CLERARINGHOUSE_F", cdJurDto.ClearinghouseF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"BASE_JUR_F", cdJurDto.BaseJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"IFTA_JUR_F", cdJurDto.IftaJurF);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"INTERNET_ADDR", cdJurDto.EmailAddr);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"COUNTRY_CODE_IND", cdJurDto.CountryCodeInd);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"TIN", cdJurDto.Tin);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LAST_UPD_TS", cdJurDto.LastUpdTs);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LAST_UPD_USERID", cdJurDto.LastUpdUserid);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"HEADING_1_TXT", cdJurDto.Heading1Txt);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"HEADING_2_TXT", cdJurDto.Heading2Txt);
                        _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "VENDOR_ID", cdJurDto.VendorID);
                        _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "ADDRESS_ID", cdJurDto.AddressID);
						_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"IRP_JUR_F", cdJurDto.IrpJurF);
						

						_daoImpl.AddRange(dbCmd, dbParams);	
						dbCmd.ExecuteNonQuery();
					}
					finally
					{
						if (dbCmd != null) dbCmd.Dispose(); 
						if(dbCon != null) dbCon.Close();
					}
					logger.debug("Exiting CdJurDaoSql.insertCdPermitJurDto()");
				}

		/// <summary>
        /// Method to Retrieve DTO for permits
		/// </summary>
		/// <param name="jurisCode"></param>
		/// <returns></returns>
		public CdJurDto getPermitJurisDtoByJurisCode(string jurisCode)
				{
					// Returns the newest CD_PERMIT_JUR version of the code, or null when it has
					// none.
					logger.debug("Entering CdJurDaoSql.getPermitJurisDtoByJurisCode()");

					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;
					CdJurDto cdJurDto = null;

					Dictionary<string,dynamic> inputParameters = new Dictionary<string,dynamic>();
					inputParameters.Add("jurisCode",jurisCode);

					try
					{
						//Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();
						dbCmd=_daoImpl.CreateIDbCommand(dbCon,GET_PERMIT_JURIS_DTO_BY_JURIS_CODE);
						
						//Create an array for SqlParameters
						IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

						//Populate thee dbparameters
						_daoImpl.PopulateIDbDataParameter(dbParams[0],"JUR",jurisCode);

						//Load parameters for query.
						_daoImpl.AddRange(dbCmd,dbParams);

						//Execute the SQL coomand
						dr = dbCmd.ExecuteReader();
						if(dr.Read())
						{
							// Only the first row is mapped. With tied maximum timestamps the other
							// rows are ignored.
							cdJurDto = rsToDtoForPermit(dr);
						}
					}
					finally
					{
						if(dr != null) dr.Close();
						if(dbCon != null) dbCon.Close();
					}
	
					logger.debug("Exiting CdJurDaoSql.getPermitJurisDtoByJurisCode()");
					return cdJurDto;
				}


		  /// <summary>
		  ///  Converts the permit jurisdiction reader data to Dto.
		  ///</summary>
		  private CdJurDto rsToDtoForPermit(IDataReader dr)
		  {
			  // Has the same shape as rsToDtoForIfta minus the department name and RPC_F, which
			  // are not among the permit columns this class writes. It returns null only for a
			  // null reader, and reads the current row, so Read must already have returned true.
			  CdJurDto cdJurDto = null;
		
			  if (dr != null) 
			  {
				  cdJurDto = new CdJurDto();
				  cdJurDto.Jur =  _daoImpl.getStringValue(dr,"JUR");
				  cdJurDto.JurSrvcTs =  _daoImpl.getDateTimeValue(dr,"JUR_SRVC_TS");
				  cdJurDto.JurAddrLine1 =  _daoImpl.getStringValue(dr,"JUR_ADDR_LINE1");
				  cdJurDto.JurAddrLine2 =  _daoImpl.getStringValue(dr,"JUR_ADDR_LINE2");
				  cdJurDto.JurCity =  _daoImpl.getStringValue(dr,"JUR_CITY");
				  cdJurDto.JurZip =  _daoImpl.getStringValue(dr,"JUR_ZIP");
				  cdJurDto.JurName =  _daoImpl.getStringValue(dr,"JUR_NAME");
				  cdJurDto.JurContactName =  _daoImpl.getStringValue(dr,"JUR_CONTACT_NAME");
				  cdJurDto.JurFax =  _daoImpl.getStringValue(dr,"JUR_FAX");
				  cdJurDto.JurPhone =  _daoImpl.getStringValue(dr,"JUR_PHONE");
				  cdJurDto.ClearinghouseF =  _daoImpl.getStringValue(dr,"CLERARINGHOUSE_F");
				  cdJurDto.BaseJurF =  _daoImpl.getStringValue(dr,"BASE_JUR_F");
				  cdJurDto.IftaJurF =  _daoImpl.getStringValue(dr,"IFTA_JUR_F");
				  cdJurDto.EmailAddr =  _daoImpl.getStringValue(dr,"INTERNET_ADDR");
				  cdJurDto.CountryCodeInd =  _daoImpl.getStringValue(dr,"COUNTRY_CODE_IND");
				  cdJurDto.Tin =  _daoImpl.getStringValue(dr,"TIN");
				  cdJurDto.Heading1Txt =  _daoImpl.getStringValue(dr,"HEADING_1_TXT");
				  cdJurDto.Heading2Txt =  _daoImpl.getStringValue(dr,"HEADING_2_TXT");
				  cdJurDto.VendorID =  _daoImpl.getStringValue(dr,"VENDOR_ID");
				  cdJurDto.AddressID =  _daoImpl.getIntValue(dr,"ADDRESS_ID");
				  cdJurDto.IrpJurF =  _daoImpl.getStringValue(dr,"IRP_JUR_F");
				  cdJurDto.LastUpdTs =  _daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
				  cdJurDto.LastUpdUserid =  _daoImpl.getStringValue(dr,"LAST_UPD_USERID");
				
			  }
			  return cdJurDto;
		  }

		/// <summary>
		/// Newest version of each code with IFTA_JUR_F 'Y', five columns, sorted by
		/// COUNTRY_CODE_IND descending and then by code.
		/// </summary>
		private static string SQL_GET_IFTA_JURISDICTION =            " SELECT JUR, JUR_NAME, BASE_JUR_F ,ADDRESS_ID,VENDOR_ID                           \r\n" +
				                                                     "                     FROM "+IftaSCHEMA_CD+".CD_IF_JUR  A              \r\n" +
																	 "                     WHERE JUR_SRVC_TS IN                       \r\n" +
																	 "                    ( SELECT MAX(JUR_SRVC_TS)                   \r\n" +
																	 "                     FROM "+IftaSCHEMA_CD+".CD_IF_JUR                 \r\n" +
																	 "                            WHERE JUR = A.JUR)                  \r\n" +
																	 "                            AND IFTA_JUR_F ='Y' ORDER BY COUNTRY_CODE_IND DESC, JUR ASC  ";

		    /// <summary>
		    /// The same as SQL_GET_IFTA_JURISDICTION, but it also requires the newest version to
		    /// have CLEARINGHOUSE_F 'N'.
		    /// </summary>
		    private static string SQL_GET_IFTA_NON_CLEARING_JURISDICTION =            " SELECT JUR, JUR_NAME, BASE_JUR_F ,ADDRESS_ID,VENDOR_ID                           \r\n" +
		                                                                              "                     FROM "+IftaSCHEMA_CD+".CD_IF_JUR  A              \r\n" +
										                                              "                     WHERE JUR_SRVC_TS IN                       \r\n" +
										                                              "                    ( SELECT MAX(JUR_SRVC_TS)                   \r\n" +
										                                              "                     FROM "+IftaSCHEMA_CD+".CD_IF_JUR                 \r\n" +
										                                              "                            WHERE JUR = A.JUR)                  \r\n" +
										                                              "                            AND IFTA_JUR_F ='Y' AND A.CLEARINGHOUSE_F='N' ORDER BY COUNTRY_CODE_IND DESC, JUR ASC  ";

		  /// <summary>
		  /// Newest version of each permit code with no flag filter. It also returns INTERNET_ADDR,
		  /// which getPermitJurisdiction stores in EmailAddr.
		  /// </summary>
		  private static string SQL_GET_PERMIT_JURISDICTION =            " SELECT JUR, JUR_NAME, BASE_JUR_F, INTERNET_ADDR,ADDRESS_ID,VENDOR_ID                            \r\n" +
			  "                     FROM "+OOSCHEMA_CD+".CD_PERMIT_JUR  A              \r\n" +
			  "                     WHERE JUR_SRVC_TS IN                       \r\n" +
			  "                    ( SELECT MAX(JUR_SRVC_TS)                   \r\n" +
			  "                     FROM "+OOSCHEMA_CD+".CD_PERMIT_JUR                 \r\n" +
			  "                            WHERE JUR = A.JUR) ORDER BY COUNTRY_CODE_IND DESC, JUR ASC  ";

			/// <summary>
			/// These three base selects return every version of every row and end without WHERE or
			/// ORDER BY, so getJurisdictionList and searchJurHistoryForTree can append their own
			/// clauses to them.
			/// </summary>
			private static string SQL_GET_JURISDICTION_LIST =        " SELECT *              \r\n" +
																	 "                     FROM "+SCHEMA_CD+".CD_JUR";

			private static string SQL_GET_IFTA_JURISDICTION_LIST =        " SELECT * FROM "+IftaSCHEMA+".CD_IF_JUR";

		private static string SQL_GET_PERMIT_JURISDICTION_LIST = " SELECT * FROM " + OOSCHEMA + ".CD_PERMIT_JUR";

		/// <summary>
		/// Differs from SQL_GET_IRP_JURISDICTION in two ways. It has no IRP_JUR_F filter, so every
		/// code's newest version is listed, and it sorts COUNTRY_CODE_IND ascending.
		/// </summary>
		private static string SQL_GET_IRP_JURISDICTIONS =  " SELECT JUR, JUR_NAME, BASE_JUR_F,ADDRESS_ID,VENDOR_ID              \r\n" +
                                                           "                     FROM "+SCHEMA_CD+".CD_JUR  A              \r\n" +
                                                           "                     WHERE JUR_SRVC_TS IN                       \r\n" +
                                                           "                    ( SELECT MAX(JUR_SRVC_TS)                   \r\n" +
                                                           "                     FROM "+SCHEMA_CD+".CD_JUR                 \r\n" +
                                                           "                            WHERE JUR = A.JUR)                  \r\n" +
                                                          "                            ORDER BY COUNTRY_CODE_IND ASC, JUR ASC  ";

			/// <summary>
			///  This method retrieves the latest IFTA jurisdictions from CD_IF_JUR table
			/// </summary>
			/// <returns>CdJurDto array</returns>
			/// <throws> AppException</throws>
			public CdJurDto[] getIftaJurisdiction()
			{
				// Lists the newest IFTA versions with five fields per DTO. An empty result gives a
				// zero-length array.
				logger.debug("Start of CdJurDaoSql.getIftaJurisdiction()");

				// declare a DB Datasetcommand
				IDbConnection dbCon = null;
				IDbCommand dbCmd = null;
				IDataReader dr = null;
				List<CdJurDto> iftaJurisdictions = new List<CdJurDto>();
				try
				{
					// Get the database connection
					dbCon = _daoImpl.getDatabaseConnection();

					// Create the DataSetCommand with the Conncetion object
					dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_GET_IFTA_JURISDICTION);			

					// Execute the SQL command
					dr = dbCmd.ExecuteReader();
		            
					// Each row becomes a new DTO holding only code, name, base flag, address id
					// and vendor id.
					while (dr.Read())
					{
						CdJurDto cdJurDto = new CdJurDto();
						cdJurDto.Jur = _daoImpl.getStringValue(dr,"JUR");
						cdJurDto.JurName = _daoImpl.getStringValue(dr,"JUR_NAME");
						cdJurDto.BaseJurF = _daoImpl.getStringValue(dr,"BASE_JUR_F");
						cdJurDto.AddressID = _daoImpl.getIntValue(dr, "ADDRESS_ID");
						cdJurDto.VendorID = _daoImpl.getStringValue(dr, "VENDOR_ID");
						iftaJurisdictions.Add(cdJurDto);
					}
				}
				finally
				{
					if (dr != null) dr.Close();
					if (dbCmd != null) dbCmd.Dispose();
					if (dbCon != null) dbCon.Close();
				}
				logger.debug("exiting CdJurDaoSql.getIftaJurisdiction() ");
				return iftaJurisdictions.ToArray();
			}

		public CdJurDto[] getIftaNonClearingHouseJurisdiction()
			{
				// Works like getIftaJurisdiction, but excludes codes whose newest version is a
				// clearinghouse.
				logger.debug("Start of CdJurDaoSql.getIftaNonClearingHouseJurisdiction()");

				// declare a DB Datasetcommand
				IDbConnection dbCon = null;
				IDbCommand dbCmd = null;
				IDataReader dr = null;
				List<CdJurDto> iftaNonClearingJurisdictions = new List<CdJurDto>();
				try
				{
					// Get the database connection
					dbCon = _daoImpl.getDatabaseConnection();

					// Create the DataSetCommand with the Conncetion object
					dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_GET_IFTA_NON_CLEARING_JURISDICTION);			

					// Execute the SQL command
					dr = dbCmd.ExecuteReader();
		            
					// The same five fields as getIftaJurisdiction. The rest of each DTO is left
					// unassigned.
					while (dr.Read())
					{
						CdJurDto cdJurDto = new CdJurDto();
						cdJurDto.Jur = _daoImpl.getStringValue(dr,"JUR");
						cdJurDto.JurName = _daoImpl.getStringValue(dr,"JUR_NAME");
						cdJurDto.BaseJurF = _daoImpl.getStringValue(dr,"BASE_JUR_F");
						cdJurDto.AddressID = _daoImpl.getIntValue(dr, "ADDRESS_ID");
						cdJurDto.VendorID = _daoImpl.getStringValue(dr, "VENDOR_ID");
						iftaNonClearingJurisdictions.Add(cdJurDto);
					}
				}
				finally
				{
					if (dr != null) dr.Close();
					if (dbCmd != null) dbCmd.Dispose();
					if (dbCon != null) dbCon.Close();
				}
				logger.debug("exiting CdJurDaoSql.getIftaNonClearingHouseJurisdiction() ");
				return iftaNonClearingJurisdictions.ToArray();
			}

		/// <summary>
		///  This method retrieves the latest permit jurisdictions from CD_PERMIT_JUR table
		/// </summary>
		/// <returns>CdJurDto array</returns>
		/// <throws> AppException</throws>
		public CdJurDto[] getPermitJurisdiction()
		{
			// Lists the newest version of every permit code with six fields per DTO.
			logger.debug("Start of CdJurDaoSql.getPermitJurisdiction()");

			// declare a DB Datasetcommand
			IDbConnection dbCon = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			List<CdJurDto> Jurisdictions = new List<CdJurDto>();
			try
			{
				// Get the database connection
				dbCon = _daoImpl.getDatabaseConnection();

				// Create the DataSetCommand with the Conncetion object
				dbCmd = _daoImpl.CreateIDbCommand(dbCon , SQL_GET_PERMIT_JURISDICTION);			

				// Execute the SQL command
				dr = dbCmd.ExecuteReader();
		            
				while (dr.Read())
				{
					CdJurDto cdJurDto = new CdJurDto();
					cdJurDto.Jur = _daoImpl.getStringValue(dr,"JUR");
					cdJurDto.JurName = _daoImpl.getStringValue(dr,"JUR_NAME");
					cdJurDto.BaseJurF = _daoImpl.getStringValue(dr,"BASE_JUR_F");
					// INTERNET_ADDR is stored in EmailAddr, the same mapping rsToDtoForPermit
					// uses.
					cdJurDto.EmailAddr = _daoImpl.getStringValue(dr,"INTERNET_ADDR");
					cdJurDto.AddressID = _daoImpl.getIntValue(dr, "ADDRESS_ID");
					cdJurDto.VendorID = _daoImpl.getStringValue(dr, "VENDOR_ID");
					Jurisdictions.Add(cdJurDto);
				}
			}
			finally
			{
				if (dr != null) dr.Close();
				if (dbCmd != null) dbCmd.Dispose();
				if (dbCon != null) dbCon.Close();
			}
			logger.debug("exiting CdJurDaoSql.getPermitJurisdiction() ");
			return Jurisdictions.ToArray();
		}


				/// <summary>
				///  This method retrieves a jurisdiction list for the given application type
				/// </summary>
				/// <param name="Jur">jurisdiction code, optional</param>
				/// <param name="appType">application type</param>
				/// <returns>CdJurDto array</returns>
				/// <throws> AppException</throws>
				public CdJurDto[] getJurisdictionList(string Jur, string appType)
				{
					// Selects the whole table named by appType, optionally narrowed to one code,
					// with newest versions first. Rows are mapped by that table's own mapper.
					logger.debug("Start of CdJurDaoSql.getJurisdictionList()");

					// declare a DB Datasetcommand
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;
					IDataReader dr = null;
					List<CdJurDto> jurisdictions = new List<CdJurDto>();

					Dictionary<string, dynamic> inputParameters = new Dictionary<string, dynamic>();
					inputParameters.Add("jurisCode", Jur);

					// 0 if No predicate. Should increment by 1 or multiple to add an AND to the predicate
					int whereFieldsCount = 0;

					try
					{
						string CdJurDtoString = string.Empty;

						// appType picks the table text: "IRP" for CD_JUR, "IFTA" for CD_IF_JUR and
						// "Permit" for CD_PERMIT_JUR. The comparison is exact and case-sensitive.
						if (appType == "IRP")
						{
							CdJurDtoString = SQL_GET_JURISDICTION_LIST;
						}
						else if (appType == "IFTA")
						{
							CdJurDtoString = SQL_GET_IFTA_JURISDICTION_LIST;
						}
						else if (appType == "Permit")
						{
							CdJurDtoString = SQL_GET_PERMIT_JURISDICTION_LIST;
						}

						// A blank Jur adds no WHERE clause and returns every version of every
						// code. A non-blank Jur adds one predicate and raises whereFieldsCount to
						// 1.
						if (StringUtil.isNotBlank(Jur))
						{
							CdJurDtoString += " WHERE JUR = @JUR";
							whereFieldsCount++;
						}

						// With newest service timestamps first, the element at index 0 for a
						// single code is its current version.
						CdJurDtoString += " ORDER BY JUR_SRVC_TS DESC  ";

						// Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();

						dbCmd = _daoImpl.CreateIDbCommand(dbCon, CdJurDtoString);
						// whereFieldsCount sizes the parameter array: 0 when no code was given, 1
						// when one was.
						IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, whereFieldsCount);

						int paramCount = 0;

						// This check must give the same answer as the one that appended the WHERE
						// clause, or the number of parameters and placeholders would disagree.
						if (StringUtil.isNotBlank(Jur))
						{
							_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "JUR", Jur);
						}
						_daoImpl.AddRange(dbCmd, dbParams);

						// Execute the SQL command
						dr = dbCmd.ExecuteReader();
						
						while (dr.Read())
						{
							// Each row is mapped by the mapper that matches the table the SQL read
							// from. The freshly created DTO is replaced by the mapper's result for
							// each of the three recognised types.
							CdJurDto cdJurDto = new CdJurDto();
							if (appType == "IRP")
							{
								cdJurDto = rsToDto(dr);
							}
							else if (appType == "IFTA")
							{
								cdJurDto = rsToDtoForIfta(dr);    
							}
							else if (appType == "Permit")
							{
								cdJurDto = rsToDtoForPermit(dr);
							}
							jurisdictions.Add(cdJurDto);
						}
					}
					finally
					{
						if (dr != null) dr.Close();
						if (dbCmd != null) dbCmd.Dispose();
						if (dbCon != null) dbCon.Close();
					}
					logger.debug("exiting CdJurDaoSql.getJurisdictionList() ");
					return jurisdictions.ToArray();
				}

				/// <summary>
				///  This Dao Method retrieves data from the DB and returns a Dataset
				/// </summary>
				/// <param name="Jur">jurisdiction code</param>
				/// <param name="SortText">sort column</param>
				/// <param name="SortDirection">sort direction</param>
				/// <param name="CurrentIndex">start index</param>
				/// <param name="Count">page size</param>
				/// <param name="TotalCount">int ref</param>		
				/// <param name="appType">application type</param>
				/// <returns>DataSet</returns>
				/// <exception>This method throws AppException</exception>
				public DataSet searchJurHistoryForTree(string Jur, 
					                                   string SortText,
					                                   SortDirection SortDirection,
					                                   int CurrentIndex,
					                                   int Count,
					                                   ref int TotalCount, string appType)
				{
								
					// Builds a history select for one application table, optionally for one code.
					// It counts the rows when asked, then lets the helper produce the paged
					// command that fills the DataSet. TotalCount is in and out: pass -1 to have it
					// computed, and pass the count back on later pages to skip the count query.
					logger.debug("Entering in CdJurDaoSql.searchJurHistoryForTree()");
								
					// declare a DB Datasetcommand
					IDbDataAdapter dbAdapter = null;
					IDbConnection dbCon = null;
					IDbCommand dbCmd = null;

					// Any SortDirection other than Ascending produces DESC.
					string SortingDirection = SortDirection==SortDirection.Ascending?"ASC":"DESC";

					// SortText is placed into ORDER BY text, so only a token of letters, digits,
					// underscores and dots that does not start with a digit or dot is kept.
					// Anything else, such as "JUR_NAME DESC" with its space, is replaced by
					// JUR_SRVC_TS. A blank SortText skips this check and is passed on unchanged.
					if (StringUtil.isNotBlank(SortText) && !Regex.IsMatch(SortText, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
					{
						SortText = "JUR_SRVC_TS";
					}
						
					DataSet dsJurHistory = new DataSet();

					// 0 if No predicate. Should increment by 1 or multiple for dynamic query with where
					int whereFieldsCount = 0;
						
					try
					{
						
						dbAdapter = _daoImpl.CreateIDbDataAdapter();
                        // Without a code, "IFTA" and "Permit" pick their own full table, and any
                        // other appType falls back to CD_JUR.
                        String dynamicFields = appType == "IFTA" ? SQL_GET_IFTA_JURISDICTION_LIST : appType == "Permit" ? SQL_GET_PERMIT_JURISDICTION_LIST : SQL_GET_JURISDICTION_LIST;
                        // When a JUR is given, the newest version, the one with MAX(JUR_SRVC_TS),
                        // is left out. The result then holds only earlier history rows. Without a
                        // JUR, every row of the table for the application type is listed.
                        if (StringUtil.isNotBlank(Jur))
						{
                            if (appType == "IRP")
                            {
                                // @JUR occurs twice in this text, but only one parameter named JUR
                                // is bound, which is why whereFieldsCount rises by just one.
                                dynamicFields = SQL_GET_JURISDICTION_LIST + " WHERE JUR = @JUR AND JUR_SRVC_TS != (SELECT max(JUR_SRVC_TS) FROM " + BasicDao.SCHEMA_CD + ".CD_JUR WHERE JUR = @JUR)";
                            }
                            else if (appType == "IFTA")
                            {
                                dynamicFields = SQL_GET_IFTA_JURISDICTION_LIST + " WHERE JUR = @JUR AND JUR_SRVC_TS != (SELECT max(JUR_SRVC_TS) FROM " + BasicDao.IftaSCHEMA_CD + ".CD_IF_JUR WHERE JUR = @JUR)";
                            }
                            else if (appType == "Permit")
                            {
                                dynamicFields = SQL_GET_PERMIT_JURISDICTION_LIST + " WHERE JUR = @JUR AND JUR_SRVC_TS != (SELECT max(JUR_SRVC_TS) FROM " + BasicDao.OOSCHEMA_CD + ".CD_PERMIT_JUR WHERE JUR = @JUR)";
                            }
							// The counter is raised once whichever table was chosen, matching the
							// single JUR parameter filled below.
							whereFieldsCount++;
						}
						// Get the database connection
						dbCon = _daoImpl.getDatabaseConnection();

						// Create the DataSetCommand with the Conncetion object
						dbCmd = _daoImpl.CreateIDbCommand(dbCon , dynamicFields);

						// Create an array for SqlParameters
						IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, whereFieldsCount);

						//Populate The dbparameters 
						int paramCount = 0;

						int predicateCount = 0;
						if (StringUtil.isNotBlank(Jur))
						{
							_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "JUR", Jur);
							predicateCount++;
						}

						// -1 marks a total that has not been counted yet. Any other value,
						// including 0, is used as given, and no count query runs.
						if (TotalCount==-1)
						{
							TotalCount = _daoImpl.givePagedCount(dbCon,dbParams,dynamicFields);
						}

						// When the total is below CLIENT_SIDE_MAX_RECORDS, the SQL itself gets an
						// ORDER BY with the checked SortText; otherwise only givePaged receives
						// the sort column and direction. Example: with a limit of 500, a total of
						// 120 gets the ORDER BY appended, while a total of 800 does not.
						if (TotalCount<StringUtil.ConvertToInt(UtilSettings.CLIENT_SIDE_MAX_RECORDS))
						{
							dynamicFields += " ORDER BY " + SortText + " " + SortingDirection + " " ;
						} 
						
						// The same connection and parameter array serve both the count and the
						// paged select. The command that givePaged returns becomes the adapter's
						// SelectCommand.
						dbAdapter.SelectCommand = _daoImpl.givePaged(dbCon,dbParams,dynamicFields,CurrentIndex,
							Count,SortText,SortingDirection,TotalCount);

						// Populate the Dataset with the rowset 
						dbAdapter.Fill(dsJurHistory);
						
					}
					finally
					{
						if (dbCon != null) 
							dbCon.Close();
					}
						
					return dsJurHistory;
				}

        public CdJurDto[] getIRPJurisdictions()
        {
            // Works like getIRPJurisdiction, but with no IRP_JUR_F filter and country codes in
            // ascending order. Every jurisdiction's newest version appears.
            logger.debug("Start of CdJurDaoSql.getIRPJurisdictions()");

            // declare a DB Datasetcommand
            IDbConnection dbCon = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            List<CdJurDto> IRPJurisdictions = new List<CdJurDto>();


            try
            {
                // Get the database connection
                dbCon = _daoImpl.getDatabaseConnection();

                // Create the DataSetCommand with the Conncetion object
                dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_IRP_JURISDICTIONS);

                // Execute the SQL command
                dr = dbCmd.ExecuteReader();

                // The same five-field copy as the other list methods. Unassigned DTO properties
                // keep whatever CdJurDto starts with.
                while (dr.Read())
                {
                    CdJurDto cdJurDto = new CdJurDto();
                    cdJurDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                    cdJurDto.JurName = _daoImpl.getStringValue(dr, "JUR_NAME");
                    cdJurDto.BaseJurF = _daoImpl.getStringValue(dr, "BASE_JUR_F");
                    cdJurDto.AddressID = _daoImpl.getIntValue(dr, "ADDRESS_ID");
                    cdJurDto.VendorID = _daoImpl.getStringValue(dr, "VENDOR_ID");
                    IRPJurisdictions.Add(cdJurDto);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                if (dbCmd != null) dbCmd.Dispose();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("exiting CdJurDaoSql.getIRPJurisdictions() ");
            return IRPJurisdictions.ToArray();
        }

        public CdJurDto fetchCdAddrJurDtoforJurandType(string jur, string type)
        {
            // Loops over every match but reuses one variable, so when rows tie on ADDR_SRVC_TS,
            // the last row read is the one returned. It returns null when nothing matches.
            logger.debug("Start of CdJurDaoSql.fetchCdAddrJurDtoforJurandType()");

            IDbConnection dbCon = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            CdJurDto cdJurDto = null;

            try
            {
                //Get the database connection
                dbCon = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbCon, FETCH_CD_JUR_ADDR_FOR_TYPE_AND_JUR);

                //Create an array for SqlParameters
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

                //Populate thee dbparameters
                int paramCount = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "JUR_IN", jur);
                _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "ADDR_TYPE_IND_IN", type);

                //Load parameters for query.
                _daoImpl.AddRange(dbCmd, dbParams);

                //Execute the SQL coomand
                dr = dbCmd.ExecuteReader();
                // Only code, name and address fields are copied. A new DTO is created per row, so
                // earlier rows are discarded.
                while (dr.Read())
                {
                    cdJurDto = new CdJurDto();
                    cdJurDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                    cdJurDto.JurName = _daoImpl.getStringValue(dr, "JUR_NAME");
                    cdJurDto.JurAddrLine1 = _daoImpl.getStringValue(dr, "JUR_ADDR_LINE1");
                    cdJurDto.JurAddrLine2 = _daoImpl.getStringValue(dr, "JUR_ADDR_LINE2");
                    cdJurDto.JurCity = _daoImpl.getStringValue(dr, "JUR_CITY");
                    cdJurDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                    cdJurDto.JurZip = _daoImpl.getStringValue(dr, "JUR_ZIP");
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("exiting CdJurDaoSql.fetchCdAddrJurDtoforJurandType() ");
            return cdJurDto;
        }

        public CdJurDto[] getAllJurisMaxWeight()
        {
            // Returns the code and MAX_WEIGHT from the newest version of each IRP jurisdiction,
            // sorted by code.
            logger.debug("Start of CdJurDaoSql.getAllJurisMaxWeight()");

            // declare a DB Datasetcommand
            IDbConnection dbCon = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            List<CdJurDto> cdJurDtoJurWeights = new List<CdJurDto>();


            try
            {
                // Get the database connection
                dbCon = _daoImpl.getDatabaseConnection();

                // Create the DataSetCommand with the Conncetion object
                dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_ALL_JURIS_WEIGHT);

                // Execute the SQL command
                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    CdJurDto cdJurDto = new CdJurDto();
                    cdJurDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                    // MAX_WEIGHT is read through getStringValue and kept as text in the DTO.
                    cdJurDto.MaxWeight = _daoImpl.getStringValue(dr, "MAX_WEIGHT");
                    cdJurDtoJurWeights.Add(cdJurDto);
                }
            }

            finally
            {
                if (dr != null) dr.Close();
                if (dbCon != null) dbCon.Close();
            }

            logger.debug("End of CdJurDaoSql.getAllJurisMaxWeight()");
            return cdJurDtoJurWeights.ToArray();
        }

        public CdJurDto[] getAllJurisMaxWeightBasedOnEffDate(DateTime WeightEffectiveDate)
        {
            // Returns, for each IRP jurisdiction, the MAX_WEIGHT of the version in force on
            // WeightEffectiveDate. A code with no effective date on or before that date is absent
            // from the array.
            logger.debug("Start of CdJurDaoSql.getAllJurisMaxWeightBasedOnEffDate()");

            Dictionary<string, dynamic> inputParameters = new Dictionary<string, dynamic>();
            inputParameters.Add("WeightEffectiveDate", WeightEffectiveDate);

            // declare a DB Datasetcommand
            IDbConnection dbCon = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            List<CdJurDto> cdJurDtoJurWeights = new List<CdJurDto>();


            try
            {
                // Get the database connection
                dbCon = _daoImpl.getDatabaseConnection();

                // Create the DataSetCommand with the Conncetion object
                dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_ALL_JURIS_WEIGHT_ON_EFF_DT);

                // One parameter is enough, because every @MAX_WGT_EFF_DT placeholder in the query
                // shares that name.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);

                //Populate The dbparameters 
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "MAX_WGT_EFF_DT", WeightEffectiveDate);

                //Load parameters for query.
                _daoImpl.AddRange(dbCmd, dbParams);

                // Execute the SQL command
                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    CdJurDto cdJurDto = new CdJurDto();
                    cdJurDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                    cdJurDto.MaxWeight = _daoImpl.getStringValue(dr, "MAX_WEIGHT");
                    cdJurDtoJurWeights.Add(cdJurDto);
                }
            }

            finally
            {
                if (dr != null) dr.Close();
                if (dbCon != null) dbCon.Close();
            }

            logger.debug("End of CdJurDaoSql.getAllJurisMaxWeightBasedOnEffDate()");
            return cdJurDtoJurWeights.ToArray();
        }

        #region Population Of System Settings

        public CdJurDto[] getAllUsJurisdiction()
        {
            // Returns codes found by SQL_GET_ALL_US_JURISDICTION, with only Jur filled in each
            // DTO, sorted by code.
            logger.debug("Entering CdJurDaoSql.getAllUsJurisdiction()");

            // declare a DB Datasetcommand
            IDbConnection dbCon = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            List<CdJurDto> cdJurDtoCol = new List<CdJurDto>();
            try
            {
                // Get the database connection
                dbCon = _daoImpl.getDatabaseConnection();

                // Create the DataSetCommand with the Conncetion object
                dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_ALL_US_JURISDICTION);

                // Execute the SQL command
                dr = dbCmd.ExecuteReader();

                // DISTINCT already removes repeats across versions, so each code yields exactly
                // one DTO.
                while (dr.Read())
                {
                    CdJurDto cdJurDto = new CdJurDto();
                    cdJurDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                    cdJurDtoCol.Add(cdJurDto);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting CdJurDaoSql.getAllUsJurisdiction()");
            return cdJurDtoCol.ToArray();
        }

        public CdJurDto[] getAllCanadianJurisdiction()
        {
            // Returns codes found by SQL_GET_ALL_CANADIAN_JURISDICTION, with only Jur filled in
            // each DTO, sorted by code.
            logger.debug("Entering CdJurDaoSql.getAllCanadianJurisdiction()");

            // declare a DB Datasetcommand
            IDbConnection dbCon = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            List<CdJurDto> cdJurDtoCol = new List<CdJurDto>();
            try
            {
                // Get the database connection
                dbCon = _daoImpl.getDatabaseConnection();

                // Create the DataSetCommand with the Conncetion object
                dbCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_ALL_CANADIAN_JURISDICTION);

                // Execute the SQL command
                dr = dbCmd.ExecuteReader();

                // Works like the US loop. A code appears once if any of its versions has country
                // 'C' and IRP_JUR_F 'Y'.
                while (dr.Read())
                {
                    CdJurDto cdJurDto = new CdJurDto();
                    cdJurDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                    cdJurDtoCol.Add(cdJurDto);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                if (dbCon != null) dbCon.Close();
            }
            logger.debug("Exiting CdJurDaoSql.getAllCanadianJurisdiction()");
            return cdJurDtoCol.ToArray();
        }

        #endregion
    }
}
