/*
 * Reads and writes estimated-mileage rows in the CD_ESTIMATED_JUR table for the base jurisdiction,
 * and derives new rows from past mileage and vehicle data. A batch run calls
 * insertEstimatedMileages. It sums mileage per jurisdiction over a window of years through
 * getEstimatedMileageForBatchProcess, divides each sum by the vehicle count from
 * getVehicleCountForEstimatedMileage, and inserts one row per jurisdiction.
 * updateMileagePercentage then takes that same list and stores each jurisdiction's share of the
 * total. A reportMode of "R" makes both methods compute without writing. Every method gets its own
 * connection from the injected IDao, and logs and wraps any failure in a new Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access class whose SQL text is fixed at class load, with schema names taken from the
    /// statically imported SCHEMA_CD and SCHEMA_TRANS; every database call goes through the IDao
    /// held in _daoImpl.
    /// </summary>
    public class EstimatedMileageDaoSql : BasicDao, EstimatedMileageDao
    {
        private string SQL_GET_ESTIMATED_MILEAGES = @" SELECT 
               YEAR(EFF_DATE) EXP_YEAR,                
               JUR JUR_CD, ESTIMATED_MI MLG, LAST_UPD_TS, LAST_UPD_USERID, MLG_PERCENT     
               FROM " + SCHEMA_CD + @".CD_ESTIMATED_JUR base                                    
               WHERE	                                                      
                   BASE_JUR  = @BASE_JUR                                           
                   AND	(YEAR(EFF_DATE)  =              
                   (   SELECT MAX(YEAR(EFF_DATE)) AS Expr1  
                       FROM " + SCHEMA_CD + @".CD_ESTIMATED_JUR CD_ESTIMATED_JUR_1              
                       WHERE	 (BASE_JUR  = @BASE_JUR)                             
                       AND	(JUR  = base.JUR)                                   
                   AND	YEAR(EFF_DATE)  <= @EXP_YEAR ))";
        /// <summary>
        /// Takes the IDao that creates connections, commands and parameters and reads typed values.
        /// The instance is marked initialized right away, so it can be used once constructed.
        /// </summary>
        public EstimatedMileageDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(EstimatedMileageDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns the current estimates for the given expiration year, one DTO per row built by
        /// rstoDto; the array is empty when the query matches nothing. The base jurisdiction comes
        /// from UtilSettings.BaseJuris, not from the BaseJuris property.
        /// </summary>
        public EstimatedMileageDto[] getEstimatedMileages(short FlExpYear)
        {
            logger.debug("Enetring in  EstimatedMileageDaoSql.getEstimatedMileages");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            List<EstimatedMileageDto>  estimatedMileageDtos = new List<EstimatedMileageDto>(); ;
            // This dictionary feeds only the log message in the catch block, so a failure logs the
            // year that was requested.
            Dictionary<string, object> Date = new Dictionary<string, object>();
            Date.Add("FlExpYear", FlExpYear);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ESTIMATED_MILEAGES);
                IDbDataParameter Param = cmd.CreateParameter();
                // The names EXP_YEAR and BASE_JUR must match the placeholders in
                // SQL_GET_ESTIMATED_MILEAGES; BASE_JUR appears twice in the SQL and is bound once.
                _daoImpl.PopulateIDbDataParameter(Param, "EXP_YEAR", FlExpYear);
                cmd.Parameters.Add(Param);
                IDbDataParameter baseJurParam = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(baseJurParam, "BASE_JUR", UtilSettings.BaseJuris);
                cmd.Parameters.Add(baseJurParam);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    EstimatedMileageDto estimatedMileageDto = rstoDto(reader);
                    estimatedMileageDtos.Add(estimatedMileageDto);
                }
            }
            catch (Exception ex)
            {
                // Logs the failure with the year, then rethrows wrapped with the original as inner
                // exception, so callers never get a partial array.
                logger.fatal("Exception in  EstimatedMileageDaoSql.getEstimatedMileages() -Data[" + SerializationUtil.GiveStringOfParas(Date) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ EstimatedMileageDaoSql.getEstimatedMileages() @ " + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs on both success and failure; the null checks cover a failure that
                // happens before the connection, command or reader was created.
                try
                {
                    if (cmd != null)
                        cmd.Dispose();
                    if (reader != null)
                        reader.Close();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            logger.debug("Exiting in  EstimatedMileageDaoSql.getEstimatedMileages");
            return estimatedMileageDtos.ToArray ();

        }

        /// <summary>
        /// Maps the reader's current row by column alias, so the aliases EXP_YEAR, JUR_CD and MLG
        /// in the SELECT must stay in step with these names. Type conversion is left to the IDao
        /// getters.
        /// </summary>
        private EstimatedMileageDto rstoDto(IDataReader reader)
        {
            logger.debug("entering in  EstimatedMileageDaoSql.rstoDto()");
            EstimatedMileageDto estimatedMileageDto = new EstimatedMileageDto();
            estimatedMileageDto.ExpYear = _daoImpl.getShortValue(reader, "EXP_YEAR");
            estimatedMileageDto.Jur_cd = _daoImpl.getStringValue(reader, "JUR_CD");
            estimatedMileageDto.Mileage = _daoImpl.getLongValue(reader, "MLG");
            estimatedMileageDto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
            estimatedMileageDto.LastUpdUserID = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
            estimatedMileageDto.MileagePercent = _daoImpl.getDecimalValue(reader, "MLG_PERCENT");
            logger.debug("Exiting in  EstimatedMileageDaoSql.rstoDto()");
            return estimatedMileageDto;
        }
        /// <summary>
        /// Nine placeholders, filled by the nine parameters built in insertEstimatedMileages; each
        /// row is keyed by base jurisdiction, jurisdiction and effective date.
        /// </summary>
        private static string INSERT_INTO_EST_MLG = "INSERT INTO " + SCHEMA_CD + @".CD_ESTIMATED_JUR
                 (BASE_JUR,
                JUR,
                EFF_DATE,
                COUNTRY_CODE_IND,
                ESTIMATED_MI,
                REN_EST_MI,
                LAST_UPD_TS,
                LAST_UPD_USERID,
                MLG_PERCENT)
                VALUES
                ( @BASE_JUR,
				@JUR,
				@EFF_DATE,
				@COUNTRY_CODE_IND,
				@ESTIMATED_MI,
				@REN_EST_MI,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
                @MLG_PERCENT)";

        /// <summary>
        /// Changes only the percentage and audit columns. The row is found by BASE_JUR, JUR and
        /// exact EFF_DATE, so the date passed in must equal the one written by the insert.
        /// </summary>
        private static string UPDATE_EST_MLG = "UPDATE " + SCHEMA_CD + @".CD_ESTIMATED_JUR
                SET MLG_PERCENT=@MLG_PERCENT,
                    LAST_UPD_TS=@LAST_UPD_TS,
                    LAST_UPD_USERID=@LAST_UPD_USERID
                WHERE BASE_JUR = @BASE_JUR
                AND JUR=@JUR
                AND EFF_DATE=@EFF_DATE";

        /// <summary>
        /// Sums mileage per jurisdiction for expiration years in the half-open window (STARTYEAR,
        /// YEAR], using only rows with mlg_type_ind 'A'. A jurisdiction counts only if its CD_JUR
        /// row with the latest JUR_SRVC_TS has IRP_JUR_F 'Y'. With YEAR y and a start of y minus 3,
        /// the years y-2, y-1 and y are included. The CAST to bigint keeps large totals from
        /// overflowing during the SUM.
        /// </summary>
        private static string GET_EST_MLG_TO_INSERT = @"SELECT  mlg.JUR, SUM(CAST(mlg.mlg AS bigint)) as totMlg
              FROM " + SCHEMA_TRANS + @".MCS_IR_MLG mlg, " + SCHEMA_CD + @".CD_JUR J
              WHERE mlg.mlg_type_ind ='A'
              AND mlg.fl_exp_ccyy   > @STARTYEAR
              AND mlg.fl_exp_ccyy   <= @YEAR
              and mlg.JUR= j.jur 
              And j.IRP_JUR_F = 'Y'
              AND j.JUR_SRVC_TS = (SELECT Max(JUR_SRVC_TS)
                              FROM   " + SCHEMA_CD + @".CD_JUR
                              WHERE  JUR = mlg.JUR)
              GROUP BY mlg.jur, mlg.mlg_type_ind
              ORDER BY mlg.jur, mlg.mlg_type_ind";

        private static string GET_TOT_VEH_FOR_EST_MLG = "SELECT COUNT(1) AS totVeh" +
                          @"
              FROM  " + SCHEMA_TRANS + @".MCS_IR_FL_VEH fv," + @"
              " + SCHEMA_TRANS + @".MCS_IR_VEH veh" + @"
            WHERE fl_exp_ccyy   > ( @YEAR) - ( @NO_OF_YEARS)
            AND fl_exp_ccyy   <= ( @YEAR)
            AND fv.veh_id           = veh.veh_id
            AND fv.seq_nbr          = veh.seq_nbr
            AND veh.body_style_ind IN (" + StringUtil.getCommaSeparatedStringFromArray (PowerUnitFleetBodyTypes.ToArray()) + @")
            AND (fv.veh_status_ind  ='A'
            OR (fv.veh_status_ind   = 'D'
            AND EXISTS" + @"
              (SELECT 1" + @"
              FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP vs
              WHERE fv.account_nbr= vs.account_nbr
              AND fv.fl_nbr       =vs.fl_nbr
              AND fv.fl_exp_ccyy  =vs.fl_exp_ccyy
              AND fv.fl_exp_mm    =vs.fl_exp_mm
              AND fv.veh_id       =vs.veh_id
              AND vs.srvc_type_ind='DEV'
              AND SUP_NBR <> 0
              )))
            and existS (select 1 from " + SCHEMA_TRANS + @".MCS_IR_MLG mlg
            where mlg.account_nbr     = fv.account_nbr
            AND mlg.fl_nbr          =fv.fl_nbr
            AND mlg.fl_exp_ccyy     =fv.fl_exp_ccyy
            AND mlg.fl_exp_mm       =fv.fl_exp_mm
            and mlg_type_ind ='A'
            AND fl_exp_ccyy   > ( @YEAR)-( @NO_OF_YEARS)
            AND fl_exp_ccyy   <= ( @YEAR)
 and mlg.MLG!= 0
            and mlg.jur = @JUR)";

        /// <summary>
        /// Matches any row for the base jurisdiction whose effective date falls in the given year;
        /// the caller only checks whether a first row exists.
        /// </summary>
        private static string CHECK_FOR_EFF_DT = "SELECT * FROM " + SCHEMA_CD + @".CD_ESTIMATED_JUR WHERE BASE_JUR = @BASE_JUR_IN AND YEAR(EFF_DATE) = @EFF_YEAR_IN";

        private static string GET_AnE_EST_MLG_TO_INSERT = @"SELECT mlg.JUR, SUM(CAST(mlg.mlg AS bigint)) as totMlg, mlg.mlg_type_ind
            FROM " + SCHEMA_TRANS + @".MCS_IR_MLG mlg, " + SCHEMA_CD + @".CD_JUR j
            WHERE mlg.mlg_type_ind = 'A' 
                AND mlg.fl_exp_ccyy > @YEAR - @NO_OF_YEARS
                AND mlg.fl_exp_ccyy <= @YEAR
              and mlg.JUR= j.jur 
              And j.IRP_JUR_F = 'Y'
and j.JUR_SRVC_TS = (select MAX(JUR_SRVC_TS) from " + SCHEMA_CD + @".CD_JUR where JUR=mlg.JUR)
            GROUP BY mlg.jur, mlg.mlg_type_ind
            ORDER BY mlg.jur, mlg.mlg_type_ind";


        #region EstimatedMileageDao Members

        public object BaseJuris { get; set; }

        /// <summary>
        /// Builds one estimate per jurisdiction for the window ending at year, and inserts each
        /// unless reportMode is "R". Each DTO gets its average mileage per vehicle, vehicle count,
        /// country code and effective date. The returned list is the input updateMileagePercentage
        /// expects.
        /// </summary>
        public List<EstimatedMileageDto> insertEstimatedMileages(short year, short noOfYears, string reportMode)
        {
            logger.debug("Entering EstimatedMileageDaoSql.insertEstimatedMileages()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            List<EstimatedMileageDto> estTolal=null;
            try
            {
                estTolal = getEstimatedMileageForBatchProcess(year, noOfYears);
                foreach (EstimatedMileageDto estimatedMileageDto in estTolal)
                {
                    // Runs one count query per jurisdiction, on its own connection, using the same
                    // year window as the mileage sum.
                    int totalVehicleCount = getVehicleCountForEstimatedMileage(year, noOfYears, estimatedMileageDto.Jur_cd);

                    if (totalVehicleCount != 0)
                    {
                        // Uses decimal division, then Math.Round to zero places, which rounds a
                        // midpoint to the even neighbour. For example, 1,000,005 miles over 4
                        // vehicles gives 250,001.25, stored as 250,001, and 10 over 4 gives 2.5,
                        // stored as 2.
                        estimatedMileageDto.CalculatedEstimatedMileage = (long)Math.Round((decimal)estimatedMileageDto.Mileage / (decimal)totalVehicleCount, 0);
                        estimatedMileageDto.VehCount = totalVehicleCount;
                    }
                    else
                    {
                        // A jurisdiction with mileage but no qualifying vehicles gets 0 rather
                        // than a divide-by-zero; it still gets a row and still counts in the
                        // percentage step.
                        estimatedMileageDto.CalculatedEstimatedMileage = 0;
                        estimatedMileageDto.VehCount = 0;
                    }

                    // Stores index 0 of the value AppUtil.getCountryCode returns for the
                    // jurisdiction, as a string, in COUNTRY_CODE_IND.
                    estimatedMileageDto.CountryCode = AppUtil.getCountryCode(estimatedMileageDto.Jur_cd)[0].ToString();
                    // The estimate takes effect on January 1 of the year after the data window;
                    // updateMileagePercentage later uses this date to find the row again.
                    estimatedMileageDto.EffDate = new DateTime(year + 1, 1, 1);
                    // In report mode the DTO is still fully computed and returned, but nothing is
                    // inserted.
                    if (reportMode != "R")
                    {
                        // A fresh connection and command are made for each jurisdiction, so each
                        // insert stands alone; an exception partway leaves the earlier rows in
                        // place.
                        conn = _daoImpl.getDatabaseConnection();
                        cmd = _daoImpl.CreateIDbCommand(conn, EstimatedMileageDaoSql.INSERT_INTO_EST_MLG);
                        cmd.Parameters.Clear();

                        string baseJur = UtilSettings.BaseJuris;
                        // REN_EST_MI and MLG_PERCENT are written as 0; the percentage is filled in
                        // afterwards by updateMileagePercentage. The audit user is
                        // UserId.BatchProcess.
                        IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 9);
                        _daoImpl.PopulateIDbDataParameter(para[0], "BASE_JUR", baseJur);
                        _daoImpl.PopulateIDbDataParameter(para[1], "JUR", estimatedMileageDto.Jur_cd);
                        _daoImpl.PopulateIDbDataParameter(para[2], "EFF_DATE", estimatedMileageDto.EffDate);
                        _daoImpl.PopulateIDbDataParameter(para[3], "COUNTRY_CODE_IND", estimatedMileageDto.CountryCode);
                        _daoImpl.PopulateIDbDataParameter(para[4], "ESTIMATED_MI", estimatedMileageDto.CalculatedEstimatedMileage);
                        _daoImpl.PopulateIDbDataParameter(para[5], "REN_EST_MI", 0);
                        _daoImpl.PopulateIDbDataParameter(para[6], "LAST_UPD_TS", DateTime.Now);
                        _daoImpl.PopulateIDbDataParameter(para[7], "LAST_UPD_USERID", UserId.BatchProcess);
                        _daoImpl.PopulateIDbDataParameter(para[8], "MLG_PERCENT", 0);
                        _daoImpl.AddRange(cmd, para);
                        cmd.ExecuteNonQuery();
                        conn.Dispose();
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EstimatedMileageDaoSql.insertEstimatedMileages()" + ex.Message, ex);
                throw new Exception("Exception in EstimatedMileageDaoSql.insertEstimatedMileages()" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting from EstimatedMileageDaoSql.insertEstimatedMileages()");
            return estTolal;
        }

        /// <summary>
        /// Sets each DTO's MileagePercent to its share of the summed CalculatedEstimatedMileage,
        /// times 100, and writes it back unless reportMode is "R". It needs the EffDate and Jur_cd
        /// set by insertEstimatedMileages. With estimates of 200, 300 and 500, the sum is 1000 and
        /// the values are 20, 30 and 50.
        /// </summary>
        public List<EstimatedMileageDto> updateMileagePercentage(List<EstimatedMileageDto> estimatedMileageDtos, string reportMode)
        {
            logger.debug("Entering EstimatedMileageDaoOracle.updateMileagePercentage()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                // The same DTO list is changed in place and returned to the caller.
                long estimatedMileageSum = estimatedMileageDtos.Sum(a => a.CalculatedEstimatedMileage);
                // An empty list or an all-zero total gives a sum of 0; then nothing is computed or
                // written, and the DTOs keep whatever percentage they had.
                if (estimatedMileageSum > 0)
                {
                    foreach (EstimatedMileageDto estimatedMileageDto in estimatedMileageDtos)
                    {
                        decimal mileagePercent = (decimal)estimatedMileageDto.CalculatedEstimatedMileage / (decimal)estimatedMileageSum;
                        // The share is rounded to six places by formatting, then to five by
                        // Math.Round, multiplied by 100 through double, and formatted to five
                        // places. For a share of one third: 0.333333, then 0.33333, then about
                        // 33.333, stored as 33.33300.
                        decimal convtMiliget = Convert.ToDecimal(mileagePercent.ToString("#######.000000"));
                        decimal roundedMileageVal = Math.Round(convtMiliget, 5);
                        roundedMileageVal = Convert.ToDecimal(Convert.ToDouble(roundedMileageVal) * Convert.ToDouble(100));
                        estimatedMileageDto.MileagePercent = Convert.ToDecimal(roundedMileageVal.ToString("#######.00000"));

                        // Updates run one connection per DTO and only outside report mode, so rows
                        // inserted earlier in report mode are never touched.
                        if (reportMode != "R")
                        {
                            conn = _daoImpl.getDatabaseConnection();
                            cmd = _daoImpl.CreateIDbCommand(conn, UPDATE_EST_MLG);
                            cmd.Parameters.Clear();
                            string baseJur = UtilSettings.BaseJuris;
                            IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 6);
                            _daoImpl.PopulateIDbDataParameter(para[0], "BASE_JUR", baseJur);
                            _daoImpl.PopulateIDbDataParameter(para[1], "JUR", estimatedMileageDto.Jur_cd);
                            _daoImpl.PopulateIDbDataParameter(para[2], "EFF_DATE", estimatedMileageDto.EffDate);
                            _daoImpl.PopulateIDbDataParameter(para[3], "MLG_PERCENT", estimatedMileageDto.MileagePercent);
                            _daoImpl.PopulateIDbDataParameter(para[4], "LAST_UPD_TS", DateTime.Now);
                            _daoImpl.PopulateIDbDataParameter(para[5], "LAST_UPD_USERID", UserId.BatchProcess);
                            _daoImpl.AddRange(cmd, para);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                            conn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EstimatedMileageDaoOracle.updateMileagePercentage()" + ex.Message, ex);
                throw new Exception("Exception in EstimatedMileageDaoOracle.updateMileagePercentage()" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting from EstimatedMileageDaoOracle.updateMileagePercentage()");
            return estimatedMileageDtos;
        }

        /// <summary>
        /// Returns one DTO per jurisdiction from GET_EST_MLG_TO_INSERT, with only Jur_cd and
        /// Mileage set, or an empty list when nothing matches. The window start is computed here:
        /// year 10 with noOfYears 3 gives STARTYEAR 7, so years 8 through 10 are summed.
        /// </summary>
        public List<EstimatedMileageDto> getEstimatedMileageForBatchProcess(short year, short noOfYears)
        {
            logger.debug("Entering EstimatedMileageDaoSql.getEstimatedMileageForBatchProcess()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            List<EstimatedMileageDto> estimatedMileageDtos = null;
            IDataReader reader = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_EST_MLG_TO_INSERT);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);
                short startyear = (short)(year - noOfYears);
                _daoImpl.PopulateIDbDataParameter(param[0], "YEAR", year);
                _daoImpl.PopulateIDbDataParameter(param[1], "STARTYEAR", startyear);
                _daoImpl.AddRange(cmd, param);

                estimatedMileageDtos = new List<EstimatedMileageDto>();

                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    EstimatedMileageDto estimatedMileageDto = new EstimatedMileageDto();
                    estimatedMileageDto.Jur_cd = Convert.ToString(reader["jur"]);
                    // totMlg comes back as a bigint sum, so it is read as Int64 to match the long
                    // Mileage field.
                    estimatedMileageDto.Mileage = Convert.ToInt64(reader["totMlg"]);
                    estimatedMileageDtos.Add(estimatedMileageDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EstimatedMileageDaoSql.getEstimatedMileageForBatchProcess()" + ex.Message, ex);
                throw new Exception("Exception in EstimatedMileageDaoSql.getEstimatedMileageForBatchProcess()" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting from EstimatedMileageDaoSql.getEstimatedMileageForBatchProcess()");
            return estimatedMileageDtos;

        }

        /// <summary>
        /// Returns the number of qualifying vehicles for one jurisdiction in the window ending at
        /// year, computed in SQL as year minus noOfYears. It returns 0 if the reader yields no row.
        /// </summary>
        public int getVehicleCountForEstimatedMileage(short year, short noOfYears, string jur)
        {

            logger.debug("Entering EstimatedMileageDaoSql.getVehicleCountForEstimatedMileage()");
            int output = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_TOT_VEH_FOR_EST_MLG);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 3);
                _daoImpl.PopulateIDbDataParameter(param[0], "YEAR", year);
                _daoImpl.PopulateIDbDataParameter(param[1], "NO_OF_YEARS", noOfYears);
                _daoImpl.PopulateIDbDataParameter(param[2], "JUR", jur);
                _daoImpl.AddRange(cmd, param);

                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    output = Convert.ToInt32(reader["totVeh"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EstimatedMileageDaoSql.getVehicleCountForEstimatedMileage()" + ex.Message, ex);
                throw new Exception("Exception in EstimatedMileageDaoSql.getVehicleCountForEstimatedMileage()" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting from EstimatedMileageDaoSql.getVehicleCountForEstimatedMileage()");
            return output;
        }

        /// <summary>
        /// True when any row exists for baseJur in effDate's calendar year; month and day are not
        /// compared.
        /// </summary>
        public bool isRecordExistWithEffDate(DateTime effDate, string baseJur)
        {
            logger.debug("Entering EstimatedMileageDaoSql.isRecordExistWithEffDate()");
            bool output = false;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, CHECK_FOR_EFF_DT);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(param[0], "BASE_JUR_IN", baseJur);
                _daoImpl.PopulateIDbDataParameter(param[1], "EFF_YEAR_IN", effDate.Year);
                _daoImpl.AddRange(cmd, param);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    output = true;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("SqlExpcetion in EstimatedMileageDaoSql.isRecordExistWithEffDate()" + ex.Message, ex);
                throw new Exception("Exception in EstimatedMileageDaoSql.isRecordExistWithEffDate()" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting from EstimatedMileageDaoSql.isRecordExistWithEffDate()");
            return output;
        }

        /// <summary>
        /// Same window and filters as the batch aggregation, but also fills MileageType from
        /// mlg_type_ind. It returns an empty list when nothing matches and writes nothing.
        /// </summary>
        public List<EstimatedMileageDto> getAnEEstimatedMileages(short year, short noOfYears)
        {

            logger.debug("Entering EstimatedMileageDaoSql.getAnEEstimatedMileages()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            List<EstimatedMileageDto> estimatedMileageDtos = null;
            IDataReader reader = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_AnE_EST_MLG_TO_INSERT);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(param[0], "YEAR", year);
                _daoImpl.PopulateIDbDataParameter(param[1], "NO_OF_YEARS", noOfYears);
                _daoImpl.AddRange(cmd, param);

                estimatedMileageDtos = new List<EstimatedMileageDto>();

                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    EstimatedMileageDto estimatedMileageDto = new EstimatedMileageDto();
                    estimatedMileageDto.Jur_cd = Convert.ToString(reader["JUR"]);
                    // Reads the sum by the name TotMlg, while the SQL alias is totMlg.
                    estimatedMileageDto.Mileage = Convert.ToInt64(reader["TotMlg"]);
                    estimatedMileageDto.MileageType = Convert.ToString(reader["mlg_type_ind"]);
                    estimatedMileageDtos.Add(estimatedMileageDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EstimatedMileageDaoSql.getAnEEstimatedMileages()" + ex.Message, ex);
                throw new Exception("Exception in EstimatedMileageDaoSql.getAnEEstimatedMileages()" + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting from EstimatedMileageDaoSql.getAnEEstimatedMileages()");
            return estimatedMileageDtos;
        }

        #endregion
    }
}
