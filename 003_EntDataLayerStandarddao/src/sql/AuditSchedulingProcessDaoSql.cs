/*
 * Selects fleets for audit from IRP mileage and IFTA tax-return tables and adds supporting figures
 * to each selected record. Each query method opens its own connection through _daoImpl, binds
 * named parameters, closes everything in finally, and on failure logs the inputs gathered in
 * dataMap and rethrows a wrapped Exception. The stratified, random and nth-record selectors build
 * SQL for IRP, IFTA or COMBINED and pass the rows to setSizeOfAccount. That method ranks the
 * fleets and bands them 25% large, 15% small and the rest medium. It also writes the medium band's
 * edges into the McsAuditSamplingDto through setHighThres and setLowThres, and getIrpDtlForAccount
 * and addAccountIfta size single accounts against the thresholds held there.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao.Sql
{
    /**
    * This class used for generation of Audit Selection - scheduling and  stratification AUDIT Process  methods
    */

    public class AuditSchedulingProcessDaoSql : BasicDao, AuditSchedulingProcessDao
    {
        /// <summary>
        /// Address lookup used only by putFleetDetails. Being readonly, it can be set only by a
        /// constructor that takes it.
        /// </summary>
        private readonly AuditSelectionMiscellaneousDao _auditSelectionMiscellaneousDao;


        /// <summary>
        /// Sets up the query side: _daoImpl and logger, which every query method uses, and the
        /// initialized flag. An instance built only this way leaves _auditSelectionMiscellaneousDao
        /// null, so putFleetDetails cannot be used on it.
        /// </summary>
        public AuditSchedulingProcessDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AuditSchedulingProcessDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Sets only the address lookup used by putFleetDetails. This constructor assigns neither
        /// _daoImpl nor logger, which all the query methods and their logging use.
        /// </summary>
        public AuditSchedulingProcessDaoSql(AuditSelectionMiscellaneousDao auditSelectionMiscellaneousDao)
        {
            _auditSelectionMiscellaneousDao = auditSelectionMiscellaneousDao;
        }

        /// <summary>
        /// Sets both: the container builds the class through this constructor (the longest), so
        /// the query methods and putFleetDetails work on the same instance.
        /// </summary>
        public AuditSchedulingProcessDaoSql(Utility.Standard.Interface.IDao daoImpl, AuditSelectionMiscellaneousDao auditSelectionMiscellaneousDao)
            : this(daoImpl)
        {
            _auditSelectionMiscellaneousDao = auditSelectionMiscellaneousDao;
        }


        /// <summary>
        /// Finds the smallest and the largest per-fleet mileage total for one fleet expiry year.
        /// The inner query sums MLG per account, fleet, expiry year and month, leaving out rows
        /// whose MLG_TYPE_IND is 'N'. The outer query returns the min and max of those totals as a
        /// single row.
        /// </summary>
        private static String SQL_SMALL_MEDIUM_LARGE_MLG_DEFN = " select min(mlg) AS MIN_VALUE, max(mlg) AS MAX_VALUE from (Select ACCOUNT_NBR, sum(MLG) as mlg from "
                                                  + SCHEMA_TRANS
                                                  + ".MCS_IR_MLG  where FL_EXP_CCYY= @FL_EXP_CCYY"
                                                  + "  and  MLG_TYPE_IND!='N' group by ACCOUNT_NBR,"
                                                  + "  FL_NBR, FL_EXP_CCYY, FL_EXP_MM) as mlgTotals";

        /// <summary>
        /// Splits the range between the smallest and largest fleet mileage total for year into
        /// three bands at the quarter points and returns the six edges under fixed keys. It reads
        /// one row, computes the edges in long arithmetic with integer division, and adds each key
        /// once, so the six-entry map never meets a duplicate key.
        /// </summary>
        public Dictionary<string, string> getSmallMediumLargeDefn(int year)
        {
            logger.debug("Entering AuditSchedulingProcessDaoSql.getSmallMediumLargeDefn()");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();

            // dataMap is only used to put the input year into the log message when an exception is
            // caught.
            dataMap.Add("year", year);

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            const int NUMBEROFPARAMS = 4;
            Dictionary<string, string> smallMediumLargeMap = new Dictionary<string, string>(6);
            long largeAcEnd;
            long mediumAcEnd, smallAcStart, mediumAcStart, smallAcEnd, largeAcStart;
            // Both stay 0 if the reader returns no row. That gives the edges 0 to 0, 1 to 0 and 1
            // to 0.
            long minValue = 0;
            long maxValue1 = 0;
            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(conn, SQL_SMALL_MEDIUM_LARGE_MLG_DEFN);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);
                    int u = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_EXP_CCYY", year);


                    _daoImpl.AddRange(command, parameters);
                    dataReader = command.ExecuteReader();
                    // The aggregate query yields a single row, so one Read is enough.
                    if (dataReader.Read())
                    {
                        minValue = _daoImpl.getIntValue(dataReader, "MIN_VALUE");
                        maxValue1 = _daoImpl.getIntValue(dataReader, "MAX_VALUE");
                    }

                    // Small starts at the smallest fleet total itself, and large ends at the
                    // largest, so every fleet total falls inside one of the three bands.
                    smallAcStart = minValue;
                    // The lower quarter point is the midpoint of min and max, averaged again with
                    // min. With min 1000 and max 9000 the midpoint is 5000 and smallAcEnd is (5000
                    // + 1000) / 2 = 3000, so medium starts at 3001. Each division truncates.
                    smallAcEnd = ((maxValue1 + minValue) / 2 + minValue) / 2;
                    mediumAcStart = smallAcEnd + 1;
                    // The upper quarter point is the midpoint averaged with max. For the same 1000
                    // to 9000 range this is (5000 + 9000) / 2 = 7000, so large runs from 7001 to
                    // 9000. The bands leave no gaps because each start is the previous end plus
                    // one.
                    mediumAcEnd = ((maxValue1 + minValue) / 2 + maxValue1) / 2;

                    largeAcStart = mediumAcEnd + 1;
                    largeAcEnd = maxValue1;

                    // Values are stored as strings, so callers must parse them back to numbers
                    // before comparing mileage against them.
                    smallMediumLargeMap.Add("smallAcStart", smallAcStart.ToString());
                    smallMediumLargeMap.Add("smallAcEnd", smallAcEnd.ToString());
                    smallMediumLargeMap.Add("mediumAcStart", mediumAcStart.ToString());
                    smallMediumLargeMap.Add("mediumAcEnd", mediumAcEnd.ToString());
                    smallMediumLargeMap.Add("largeAcStart", largeAcStart.ToString());
                    smallMediumLargeMap.Add("largeAcEnd", largeAcEnd.ToString());
                }

                catch (Exception ex)
                {
                    // Logs the input year, then throws a new Exception with the original as its
                    // inner exception, so callers get one exception type whatever failed.
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeDefn()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeDefn():" + ex.Message, ex);
                }
                finally
                {

                    // Runs on success and on failure. Each object is checked for null because the
                    // exception may come before that object was created.
                    if (command != null) command.Dispose();
                    if (dataReader != null) dataReader.Close();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeDefn()");
            return smallMediumLargeMap;
        }

        private static String SQL_SMALL_MEDIUM_LARGE_ACCOUNT = "select  * from  (Select  (A.ACCOUNT_NBR), A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, sum(A.MLG) as mlgSum "
                                                   + " from " + SCHEMA_TRANS + ".MCS_IR_MLG A "
                                                     + "  WHERE A.FL_EXP_CCYY >= @FL_EXP_CCYY_FROM and A.FL_EXP_CCYY <= @FL_EXP_CCYY_TO AND A.MLG_TYPE_IND!='N' "
                                                     + "\t     "
                                                + "\t GROUP BY A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM ) as mlgTemp    "
                                                    + "\t order by mlgTemp.mlgSum desc  Select @@Rowcount size "
                                                    ;

        /// <summary>
        /// Walks the fleets from largest to smallest mileage. By position it labels the top 25%
        /// 'L', the bottom 15% 'S' and the rest 'M'. From each band it keeps at most one third of
        /// samplePerc percent of all fleets, taking the first ones it reaches. Because rows come
        /// largest first, the records kept in each band are that band's biggest fleets.
        /// </summary>
        public List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccount(int fromYear, int toYear, int samplePerc)
        {
            logger.debug("entering AuditSchedulingProcessDaoSql.getSmallMediumLargeAccount");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            const int NUMBEROFPARAMS = 2;
            dataMap.Add("fromYear", fromYear);
            dataMap.Add("toYear", toYear);
            dataMap.Add("samplePerc", samplePerc);

            IDbConnection conn = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            // A DataSet is used because Fill has to keep both result sets of the query.
            DataSet dataSet = new DataSet();
            List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();

            {
                try
                {
                    adapter = _daoImpl.CreateIDbDataAdapter();
                    conn = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(conn, SQL_SMALL_MEDIUM_LARGE_ACCOUNT);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);
                    int u = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_EXP_CCYY_FROM", fromYear);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_EXP_CCYY_TO", toYear);
                    _daoImpl.AddRange(command, parameters);
                    adapter.SelectCommand = command;
                    adapter.Fill(dataSet);
                    // The fleet count is read from the @@Rowcount result set, which counts the
                    // rows of the first SELECT.
                    int totalAccounts = Convert.ToInt32(dataSet.Tables[1].Rows[0][0]);
                    // Positions 1 up to this value are large. With 200 fleets the limit is 200 *
                    // 25 / 100 = 50.
                    int largeAccountsLimit = (totalAccounts * 25) / 100;
                    // Positions from this value onward are small. With 200 fleets the limit is 200
                    // - 30 = 170, so positions 170 to 200 are small (31 rows) and positions 51 to
                    // 169 are medium.
                    int smallAccountsLimit = totalAccounts - ((totalAccounts * 15) / 100);
                    // This is the cap for each band. With 200 fleets and samplePerc 30 it is (200
                    // * 30 / 100) / 3 = 20, so at most 20 fleets are kept from each band, 60 in
                    // all. Integer division can make the cap 0, which keeps nothing: 5 fleets at
                    // 30% gives (150 / 100) / 3 = 0.
                    int totalAccounts_percentage = ((totalAccounts * samplePerc) / 100) / 3;
                    int totalCount = 0;
                    int largeAccount = 0;
                    int mediumAccount = 0;
                    int smallAccount = 0;
                    // Each row becomes a fresh record with account, fleet, expiry year and month.
                    // The record is discarded if its band's cap is already reached.
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        var irpdto = new AuditSelectionIrpDtlsVO();
                        irpdto.AccountNbr = Convert.ToInt32(row["ACCOUNT_NBR"]);
                        irpdto.FlNbr = Convert.ToInt16(row["FL_NBR"]);
                        irpdto.FlExpCcyy = Convert.ToInt16(row["FL_EXP_CCYY"]);
                        irpdto.FltExpMonth = Convert.ToInt16(row["FL_EXP_MM"]);

                        // Counts every row, including rows dropped below, so a row's band depends
                        // only on its position in the ordered list and not on how many rows were
                        // kept.
                        totalCount += 1;

                        // The band test comes first and then the band's own counter. A row past
                        // the cap is skipped with continue and never added.
                        if (totalCount <= largeAccountsLimit)
                        {
                            largeAccount += 1;

                            if (largeAccount > totalAccounts_percentage)
                                continue;

                            irpdto.SizeF = "L";
                        }
                        else if (totalCount >= smallAccountsLimit)
                        {
                            // The small test runs only when the large test fails. With 4 fleets
                            // the large limit is 1 and the small limit is 4 - 0 = 4, so position 1
                            // is large, positions 2 and 3 are medium and position 4 is small.
                            smallAccount += 1;

                            if (smallAccount > totalAccounts_percentage)
                                continue;

                            irpdto.SizeF = "S";
                        }
                        else
                        {
                            // Everything between the two limits is medium, with its own counter
                            // against the same cap.
                            mediumAccount += 1;

                            if (mediumAccount > totalAccounts_percentage)
                                continue;

                            irpdto.SizeF = "M";
                        }

                        // Only rows that passed their band's cap reach this line, and each of them
                        // has SizeF set.
                        auditSelectionIrpDtlsList.Add(irpdto);
                    }
                }




                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccount()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccount():" + ex.Message, ex);
                }
                finally
                {

                    // No data reader is used here, so only the command and the connection need
                    // releasing. Fill has already finished reading.
                    if (command != null) command.Dispose();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeAccount()");
            return auditSelectionIrpDtlsList;
        }



        /// <summary>
        /// Sets the county code of the passed record from its principal ('P') IRP address, which is
        /// looked up by account, fleet, expiry year and month. It needs
        /// _auditSelectionMiscellaneousDao, so it works only on an instance built with that
        /// dependency. It returns the same object it was given.
        /// </summary>
        public AuditSelectionIrpDtlsVO putFleetDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            AddressDto addressDto = _auditSelectionMiscellaneousDao.getAddressDetail(
                    auditSelectionIrpDtlsDto.AccountNbr, auditSelectionIrpDtlsDto.FlNbr,
                    auditSelectionIrpDtlsDto.FlExpCcyy, auditSelectionIrpDtlsDto.FltExpMonth, "P", EntClientDto.APP_IRP);
            // Only the county code is copied from the address; all other fields of the record are
            // left as they were.
            auditSelectionIrpDtlsDto.Cntycd = addressDto.CountyCode;
            return auditSelectionIrpDtlsDto;
        }

        /// <summary>
        /// For each mileage type, returns the sum of MLG and the row count (as TOTAL_JUR_CNT) for
        /// one account, fleet and expiry month, in the two expiry years given as a pair. 'N' rows
        /// are left out. Grouping by type within a fixed month gives at most one row per year and
        /// type.
        /// </summary>
        private static String SQL_MILEAGE = "Select FL_EXP_CCYY ,MLG_TYPE_IND, SUM(MLG) as MLG_Q ,count(*) as TOTAL_JUR_CNT "
                                                        + " from " + SCHEMA_TRANS + ".MCS_IR_MLG where ACCOUNT_NBR = @ACCOUNT_NBR "
                                                        + "and FL_NBR = @FL_NBR and MLG_TYPE_IND != 'N' "
                                                        + " and FL_EXP_CCYY in ( @FL_EXP_CCYY_FROM , @FL_EXP_CCYY_TO ) "
                                                        + "and FL_EXP_MM = @FL_EXP_MM "
                                                        + "group by ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM,MLG_TYPE_IND";
        /// <summary>
        /// Fills the record's current-year and previous-year mileage totals and row counts for each
        /// mileage type from SQL_MILEAGE, and returns the same object. Any field for which no row
        /// comes back keeps whatever value it had.
        /// </summary>
        public AuditSelectionIrpDtlsVO putMileageDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVO)
        {
            logger.debug("entering AuditSchedulingProcessDaoSql.putMileageDetails");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("auditSelectionIrpDtlsVO", auditSelectionIrpDtlsVO);


            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            const int NUMBEROFPARAMS = 5;
            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(conn, SQL_MILEAGE);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);
                    int u = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "ACCOUNT_NBR", auditSelectionIrpDtlsVO.AccountNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_NBR", auditSelectionIrpDtlsVO.FlNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_EXP_CCYY_FROM", auditSelectionIrpDtlsVO.FlExpCcyy);
                    // The second year is one before the record's expiry year, so the IN list
                    // covers the current year and the year before it. With expiry year Y it reads
                    // Y and Y - 1.
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_EXP_CCYY_TO", auditSelectionIrpDtlsVO.FlExpCcyy - 1);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_EXP_MM", auditSelectionIrpDtlsVO.FltExpMonth);
                    _daoImpl.AddRange(command, parameters);
                    dataReader = command.ExecuteReader();

                    // Each row is routed first by its year (current or previous) and then by its
                    // type. 'A' goes to the A fields, 'E1' or 'E' to the E1 fields, and any other
                    // type to the E2 fields. If both 'E' and 'E1' rows come back for a year, the
                    // row read last sets the E1 fields.
                    while (dataReader.Read())
                    {
                        short flExpyear = _daoImpl.getShortValue(dataReader, "FL_EXP_CCYY");
                        string mlgTypeInd = _daoImpl.getStringValue(dataReader, "MLG_TYPE_IND");

                        // Any row whose year is not the record's own year is the previous year,
                        // because the query asks only for those two years.
                        if (flExpyear == auditSelectionIrpDtlsVO.FlExpCcyy)
                        {
                            if (StringUtil.equalsIgnoreCase(mlgTypeInd, "A"))
                            {
                                auditSelectionIrpDtlsVO.MlgAQ = _daoImpl.getIntValue(dataReader, "MLG_Q");
                                auditSelectionIrpDtlsVO.TotalAJurCnt = _daoImpl.getShortValue(dataReader, "TOTAL_JUR_CNT");
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(mlgTypeInd, "E1", "E"))
                            {
                                auditSelectionIrpDtlsVO.MlgE1Q = _daoImpl.getIntValue(dataReader, "MLG_Q");
                                auditSelectionIrpDtlsVO.TotalE1JurCnt = _daoImpl.getShortValue(dataReader, "TOTAL_JUR_CNT");
                            }
                            else { 
                                // Every type other than 'A', 'E1' and 'E' lands here, because 'N'
                                // is already filtered out in the SQL.
                                auditSelectionIrpDtlsVO.MlgE2Q = _daoImpl.getIntValue(dataReader, "MLG_Q"); 
                                auditSelectionIrpDtlsVO.TotalE2JurCnt = _daoImpl.getShortValue(dataReader, "TOTAL_JUR_CNT");
                            }
                        }
                        else
                        {
                            // These are the same three type branches for the previous year,
                            // written to the Before fields.
                            if (StringUtil.equalsIgnoreCase(mlgTypeInd, "A"))
                            {
                                auditSelectionIrpDtlsVO.MlgABeforeCnt = _daoImpl.getIntValue(dataReader, "MLG_Q");
                                auditSelectionIrpDtlsVO.TotalAJurBeforeCnt = _daoImpl.getShortValue(dataReader, "TOTAL_JUR_CNT");
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(mlgTypeInd, "E1", "E"))
                            {
                                auditSelectionIrpDtlsVO.MlgE1BeforeCnt = _daoImpl.getIntValue(dataReader, "MLG_Q");
                                auditSelectionIrpDtlsVO.TotalE1JurBeforeCnt = _daoImpl.getShortValue(dataReader, "TOTAL_JUR_CNT");
                            }
                            else {
                                auditSelectionIrpDtlsVO.MlgE2BeforeCnt = _daoImpl.getIntValue(dataReader, "MLG_Q");
                                auditSelectionIrpDtlsVO.TotalE2JurBeforeCnt = _daoImpl.getShortValue(dataReader, "TOTAL_JUR_CNT");
                            }
                        }
                    }

                }

                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.putMileageDetails()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception("Exception in AuditSchedulingProcessDaoSql.putMileageDetails():" + ex.Message, ex);
                }
                finally
                {

                    if (command != null) command.Dispose();
                    if (dataReader != null) dataReader.Close();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.putMileageDetails()");
            return auditSelectionIrpDtlsVO;
        }

        /// <summary>
        /// Counts vehicles with status 'A' for one account, fleet, expiry year and month. COUNT(*)
        /// without GROUP BY always returns exactly one row, with 0 when nothing matches.
        /// </summary>
        private static String SQL_VEHICLE = "Select count(*) as TOTAL_VEHICLES_CNT from " + SCHEMA_TRANS + ".MCS_IR_FL_VEH where ACCOUNT_NBR = @ACCOUNT_NBR "
                                                    + "  and FL_NBR = @FL_NBR "
                                                    + "  and FL_EXP_CCYY = @FL_EXP_CCYY and FL_EXP_MM = @FL_EXP_MM " +
                                                    " and VEH_STATUS_IND ='A'";

        /// <summary>
        /// Stores the active vehicle count on the passed record as a short and returns the same
        /// object. The year and month are taken from getFlExpCcyy and getFlExpMm.
        /// </summary>
        public AuditSelectionIrpDtlsVO putVehicleDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            logger.debug("entering AuditSchedulingProcessDaoSql.putVehicleDetails");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("auditSelectionIrpDtlsDto", auditSelectionIrpDtlsDto);


            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            const int NUMBEROFPARAMS = 4;
            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(conn, SQL_VEHICLE);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);
                    int u = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "ACCOUNT_NBR", auditSelectionIrpDtlsDto.AccountNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_NBR", auditSelectionIrpDtlsDto.FlNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_EXP_CCYY", auditSelectionIrpDtlsDto.getFlExpCcyy());
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_EXP_MM", auditSelectionIrpDtlsDto.getFlExpMm());
                    _daoImpl.AddRange(command, parameters);
                    dataReader = command.ExecuteReader();

                    // The count query always yields a row, so TotalVehiclesCnt is always
                    // overwritten, with 0 for a fleet with no active vehicles.
                    if (dataReader.Read())
                    {
                        auditSelectionIrpDtlsDto.TotalVehiclesCnt = _daoImpl.getShortValue(dataReader, "TOTAL_VEHICLES_CNT");
                    }

                }

                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.putVehicleDetails()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception("Exception in AuditSchedulingProcessDaoSql.putVehicleDetails():" + ex.Message, ex);
                }
                finally
                {

                    if (command != null) command.Dispose();
                    if (dataReader != null) dataReader.Close();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.putVehicleDetails()");
            return auditSelectionIrpDtlsDto;
        }

        /// <summary>
        /// Finds the newest fleet expiry year that has an 'AUD' supplement for the account and
        /// fleet, across all years. TOP 1 with descending order returns the latest one.
        /// </summary>
        private static String SQL_SUPPLEMENT = "Select TOP 1 FL_EXP_CCYY as LAST_AUDITED_YEAR from " + SCHEMA_TRANS + ".MCS_IR_SUP " +
            "where ACCOUNT_NBR = @ACCOUNT_NBR " +
            "  and FL_NBR = @FL_NBR " +
            "  and SUP_TYPE_IND='AUD' " +
            "order by FL_EXP_CCYY desc ";

        /// <summary>
        /// Sets LastAuditedCcyy on the passed record from SQL_SUPPLEMENT and returns the same
        /// object.
        /// </summary>
        public AuditSelectionIrpDtlsVO putSupplementDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            logger.debug("entering AuditSchedulingProcessDaoSql.putSupplementDetails");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("auditSelectionIrpDtlsDto", auditSelectionIrpDtlsDto);


            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            const int NUMBEROFPARAMS = 2;
            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(conn, SQL_SUPPLEMENT);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);
                    int u = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "ACCOUNT_NBR", auditSelectionIrpDtlsDto.AccountNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_NBR", auditSelectionIrpDtlsDto.FlNbr);
                    _daoImpl.AddRange(command, parameters);
                    dataReader = command.ExecuteReader();

                    // A fleet that has never been audited returns no row, and LastAuditedCcyy then
                    // keeps its prior value.
                    if (dataReader.Read())
                    {
                        auditSelectionIrpDtlsDto.LastAuditedCcyy = _daoImpl.getShortValue(dataReader, "LAST_AUDITED_YEAR");
                    }

                }

                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.putSupplementDetails()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception("Exception in AuditSchedulingProcessDaoSql.putSupplementDetails():" + ex.Message, ex);
                }
                finally
                {

                    if (command != null) command.Dispose();
                    if (dataReader != null) dataReader.Close();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.putSupplementDetails()");
            return auditSelectionIrpDtlsDto;
        }
		
        /// <summary>
        /// One account's fuel-tax mileage per fleet for one registration year, all four quarters
        /// added. HAVING drops fleets with no positive mileage, and the largest fleet comes first.
        /// </summary>
        private static String SQL_FOR_SINGLE_ACC_IFTA = "SELECT CAN, FL_NBR, REG_YEAR_CCYY, SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL + Q3_MLG_TOTAL + Q4_MLG_TOTAL) AS MLGSUM FROM "
                                                    + IftaSCHEMA_TRANS
                                                    + ".MCS_IF_MLG WHERE REG_YEAR_CCYY = @REG_YEAR_CCYY AND CAN = @CAN GROUP BY CAN, FL_NBR, REG_YEAR_CCYY"
                                                    + " HAVING SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL + Q3_MLG_TOTAL + Q4_MLG_TOTAL) > 0 ORDER BY MLGSUM desc ";

		/// <summary>
		/// Builds one record for the account's largest IFTA fleet in the registration year before
		/// regYear and sizes it against the thresholds held in mcsAuditSamplingDto. It returns null
		/// when the account has no fleet with positive mileage that year. The ref argument is read
		/// here but never reassigned.
		/// </summary>
		public AuditSelectionIrpDtlsVO getIrpDtlForAccount(int regYear, int can, ref McsAuditSamplingDto mcsAuditSamplingDto)
        {
            logger.debug("entering AuditSchedulingProcessDaoSql.getIrpDtlForAccount");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("regYear", regYear);
            dataMap.Add("can", can);
            dataMap.Add("mcsAuditSamplingDto", mcsAuditSamplingDto);

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            const int NUMBEROFPARAMS = 2;
            AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVO = null;
            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(conn, SQL_FOR_SINGLE_ACC_IFTA);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);
                    int u = 0;
                    // The mileage year is one before regYear, while the record itself is stamped
                    // with regYear below.
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "REG_YEAR_CCYY", regYear-1);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "CAN", can);
                    _daoImpl.AddRange(command, parameters);
                    dataReader = command.ExecuteReader();

                    // Only the first row is read. The query orders by MLGSUM descending, so this
                    // is the fleet with the most mileage.
                    if (dataReader.Read())
                    {
                        auditSelectionIrpDtlsVO = new AuditSelectionIrpDtlsVO();
                        auditSelectionIrpDtlsVO.setAccountNbr(_daoImpl.getIntValue(dataReader, "CAN"));
                        auditSelectionIrpDtlsVO.setFlNbr(_daoImpl.getShortValue(dataReader, "FL_NBR"));
                        // The record carries regYear as its year even though its mileage comes
                        // from regYear - 1.
                        auditSelectionIrpDtlsVO.setFlExpCcyy((Int16)regYear);
                        ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsVO).MlgSum = _daoImpl.getIntValue(dataReader, "MLGSUM");

                        // Below getLowThres is 'S', above getHighThres is 'L', and anything from
                        // low to high inclusive is 'M'. With low 1000 and high 5000, a total of
                        // 999 is small, 1000 and 5000 are medium, and 5001 is large.
                        if (((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsVO).getMlgSum() < mcsAuditSamplingDto.getLowThres())
                        {
                            auditSelectionIrpDtlsVO.setSizeF("S");
                        }
                        else if (((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsVO).getMlgSum() > mcsAuditSamplingDto.getHighThres())
                        {
                            auditSelectionIrpDtlsVO.setSizeF("L");
                        }
                        else
                        {
                            auditSelectionIrpDtlsVO.setSizeF("M");
                        }
                    }
                }

                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.getIrpDtlForAccount()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.getIrpDtlForAccount():" + ex.Message, ex);
                }
                finally
                {

                    if (command != null) command.Dispose();
                    if (dataReader != null) dataReader.Close();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.getIrpDtlForAccount()");
            return auditSelectionIrpDtlsVO;
        }

        /// <summary>
        /// Returns the total MLG of one account, fleet and expiry year across every month and
        /// mileage type, or 0 if there is none. Unlike SQL_MILEAGE this sum has no MLG_TYPE_IND
        /// filter, so 'N' rows are counted.
        /// </summary>
        public int getIrpMlgSum(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering AuditSchedulingProcessDaoSql.getIrpMlgSum()");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("auditSelectionIrpDtlsDto", auditSelectionIrpDtlsDto);
            int mlgSum = 0;

            const int NUMBEROFPARAMS = 3;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;


            {
                try
                {
                    connection = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(connection, SQL_GET_IRP_MLG_SUM);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);

                    int u = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "ACCOUNT_NBR", auditSelectionIrpDtlsDto.getAccountNbr());
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_NBR", auditSelectionIrpDtlsDto.getFlNbr());
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "FL_EXP_CCYY", auditSelectionIrpDtlsDto.getFlExpCcyy());
                    _daoImpl.AddRange(command, parameters);
                    dataReader = command.ExecuteReader();

                    // The GROUP BY yields no row when nothing matches, which leaves mlgSum at 0.
                    if (dataReader.Read())
                    {
                        mlgSum = _daoImpl.getIntValue(dataReader, "MLG_SUM");
                    }


                }


                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.getIrpMlgSum()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.getIrpMlgSum():" + ex.Message, ex);
                }
                finally
                {
                    if (command != null) command.Dispose();
                    if (dataReader != null) dataReader.Close();
                    if (connection != null) connection.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.getIrpMlgSum()");
            return mlgSum;

        }

        /// <summary>
        /// Returns the IFTA mileage for quarters 1 to 3 of one account in the registration year
        /// taken from FlExpCcyy, summed over every fleet of that account. It returns 0 if there is
        /// none.
        /// </summary>
        public int getIftaMlgSum(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering AuditSchedulingProcessDaoSql.getIftaMlgSum()");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("auditSelectionIrpDtlsDto", auditSelectionIrpDtlsDto);
            int mlgSum = 0;

            const int NUMBEROFPARAMS = 3;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;


            {
                try
                {
                    connection = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(connection, SQL_GET_IFTA_MLG_SUM);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);

                    int u = 0;
                    // The account number is bound as CAN. The fleet number is not used, so the
                    // result spans all of the account's fleets.
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "CAN", auditSelectionIrpDtlsDto.getAccountNbr());
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "REG_YEAR_CCYY", auditSelectionIrpDtlsDto.getFlExpCcyy());
                    _daoImpl.AddRange(command, parameters);
                    dataReader = command.ExecuteReader();

                    if (dataReader.Read())
                    {
                        mlgSum = _daoImpl.getIntValue(dataReader, "MLG_SUM");
                    }


                }


                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.getIftaMlgSum()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.getIftaMlgSum():" + ex.Message, ex);
                }
                finally
                {
                    if (command != null) command.Dispose();
                    if (dataReader != null) dataReader.Close();
                    if (connection != null) connection.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.getIftaMlgSum()");
            return mlgSum;

        }


        /// <summary>
        /// Lists IRP candidate fleets as per-fleet mileage totals over the expiry-year range,
        /// without 'N' rows. A fleet qualifies when all of these hold: its carrier type is not
        /// 'TRL'; it has an 'A' mileage row that year; it has a principal IRP address, where {0}
        /// may add a county filter; and it has an RWC supplement number 0 in status C, P or R. {1}
        /// may add a fleet-type filter. The fleet must also have no recent AUD supplement in status
        /// C, P or R. The outer query adds unit, the count of active vehicles whose fleet row
        /// exists. It has no ORDER BY.
        /// </summary>
        private static String SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IRP = "SELECT      mlgTemp.* ,\r\n" +
            "          (\r\n" +
            "            SELECT\r\n" +
            "              COUNT(*)  test\r\n" +
            "            FROM\r\n" +
            "              " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FL,\r\n" +
            "              " + SCHEMA_TRANS + ".MCS_IR_FL F\r\n" +
            "            WHERE\r\n" +
            "              FL.ACCOUNT_NBR      = mlgTemp.ACCOUNT_NBR\r\n" +
            "            AND FL.FL_EXP_CCYY    = mlgTemp.FL_EXP_CCYY\r\n" +
            "            AND FL.FL_EXP_MM      = mlgTemp.FL_EXP_MM\r\n" +
            "            AND FL.FL_NBR         = mlgTemp.FL_NBR\r\n" +
            "            AND FL.ACCOUNT_NBR    =F.ACCOUNT_NBR\r\n" +
            "            AND FL.FL_NBR         =F.FL_NBR\r\n" +
            "            AND FL.FL_EXP_CCYY    =F.FL_EXP_CCYY\r\n" +
            "            AND FL.FL_EXP_MM      =F.FL_EXP_MM\r\n" +
            "            AND FL.VEH_STATUS_IND = 'A'\r\n" +
            "\r\n" +
            "          )   unit \r\n" +
            "        FROM\r\n" +
            "          (\r\n" +
            "            SELECT\r\n" +
            "              A.ACCOUNT_NBR ,\r\n" +
            "              A.FL_NBR,\r\n" +
            "              A.FL_EXP_CCYY,\r\n" +
            "              A.FL_EXP_MM,\r\n" +
            "              SUM(A.MLG) as mlgsum\r\n" +
            "            FROM\r\n" +
            "              " + SCHEMA_TRANS + ".MCS_IR_MLG  A\r\n" +
            "            WHERE\r\n" +
            "              A.FL_EXP_CCYY    >= @FL_EXP_CCYY_FROM\r\n" +
            "            AND A.FL_EXP_CCYY  <= @FL_EXP_CCYY_TO\r\n" +
            "            AND A.MLG_TYPE_IND != 'N'\r\n" +
            "            AND (select fl.FL_CARRIER_TYPE_IND from  " + SCHEMA_TRANS + ".MCS_IR_FL fl where fl.ACCOUNT_NBR = A.ACCOUNT_NBR and fl.FL_NBR = A.FL_NBR and fl.FL_EXP_CCYY = A.FL_EXP_CCYY and fl.FL_EXP_MM = A.FL_EXP_MM ) !='TRL'\r\n" +
            "        \r\n" +
            "AND\r\n" +
            "              (\r\n" +
            "                SELECT\r\n" +
            "                  COUNT(*)\r\n" +
            "                FROM\r\n" +
            "                  " + SCHEMA_TRANS + ".MCS_IR_MLG\r\n" +
            "                WHERE\r\n" +
            "                  ACCOUNT_NBR    = A.ACCOUNT_NBR\r\n" +
            "                AND FL_NBR       = A.FL_NBR\r\n" +
            "                AND FL_EXP_CCYY  = A.FL_EXP_CCYY\r\n" +
            "                AND MLG_TYPE_IND = 'A'\r\n" +
            "              )\r\n" +
            "              > 0\r\n" +
            "            AND\r\n" +
            "              (\r\n" +
            "                SELECT\r\n" +
            "                  COUNT(*) AS mlgTemp\r\n" +
            "                FROM\r\n" +
            "                  " + SCHEMA_TRANS + ".MCS_FL_ADDR FL\r\n" +
            "                WHERE\r\n" +
            "                  FL.CAN             = A.ACCOUNT_NBR\r\n" +
            "                AND FL.FL_NBR        = A.FL_NBR\r\n" +
            "                AND FL.FL_EXP_CCYY   = A.FL_EXP_CCYY\r\n" +
            "                {0}\r\n" +
            "                AND FL.ADDR_TYPE_IND = 'P'\r\n" +
            "                AND FL.APP_TYPE_IND  = 'I'\r\n" +
            "              )\r\n" +
            "              > 0\r\n" +
            "           AND EXISTS \r\n" +
            "                ( SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP SUP \r\n" +
            "                               WHERE SUP.ACCOUNT_NBR = A.ACCOUNT_NBR \r\n" +
            "                                  AND SUP.FL_NBR = A.FL_NBR \r\n" +
            "                                  AND SUP.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
            "                                  AND SUP.SUP_NBR = 0\r\n" +
            "                                  AND SUP.SUP_TYPE_IND = 'RWC'\r\n" +
            "                                  AND SUP.SUP_STAT_IND IN ('C','P','R')\r\n" +
            "              )\r\n" +
            "{1}   \r\n" +
            "            AND NOT EXISTS \r\n" +
            "                (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP SUP \r\n" +
            "\t\t\t\t\tWHERE SUP.ACCOUNT_NBR = A.ACCOUNT_NBR \r\n" +
            "\t\t\t\t\tAND SUP.FL_NBR = A.FL_NBR \r\n" +
            "\t\t\t\t\tAND SUP.FL_EXP_CCYY >= (YEAR(GETDATE()) - @AUDITED_WITHIN_YEAR) \r\n" +
            "                    AND SUP.FL_EXP_CCYY < YEAR(GETDATE())\r\n" +
            "\t\t\t\t\tAND SUP.SUP_TYPE_IND IN ('AUD') \r\n" +
            "\t\t\t\t\tAND SUP.SUP_STAT_IND IN ('C','P','R')\r\n" +
            "\t\t\t\t)\t\r\n" +
            "            GROUP BY\r\n" +
            "              A.ACCOUNT_NBR,\r\n" +
            "              A.FL_NBR,\r\n" +
            "              A.FL_EXP_CCYY,\r\n" +
            "              A.FL_EXP_MM\r\n" +
            "          )   mlgTemp";


        /// <summary>
        /// Lists IFTA candidate fleets as total miles per account, fleet and return year. Only
        /// returns matching {0} count, which is the quarter range plus an optional fuel filter.
        /// OPEN and CALC returns are left out, and only the highest amendment is kept for each
        /// account, fleet, year, quarter and fuel type. A fleet needs a principal IFTA address,
        /// where {1} may add a county filter, and an RWC supplement number 0 in status C, P or R.
        /// CAN is aliased ACCOUNT_NBR, the column setSizeOfAccount reads. Rows come largest first.
        /// </summary>
        private static String SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IFTA =
            "SELECT * FROM           \r\n" +
            "            (SELECT MITR.CAN as ACCOUNT_NBR,\r\n" +
            "                MITR.FL_NBR, \r\n" +
            "                MITR.RETURN_YEAR,\r\n" +
            "                SUM(MITR.TOTAL_MILES) MLGSUM  \r\n" +
            "                FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN MITR \r\n" +
            "                WHERE {0}\r\n" +
            "                AND MITR.RETURN_STATUS NOT IN ('OPEN','CALC') \r\n" +
            "                AND MITR.AMENDMENT_NBR IN (SELECT MAX(AMENDMENT_NBR) FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN \r\n" +
            "                                   WHERE  CAN = MITR.CAN AND\r\n" +
            "                                          FL_NBR = MITR.FL_NBR AND\r\n" +
            "                                          RETURN_YEAR = MITR.RETURN_YEAR AND\r\n" +
            "                                          RETURN_QTR = MITR.RETURN_QTR AND\r\n" +
            "                                          FUEL_TYPE = MITR.FUEL_TYPE) AND\r\n" +
            "                (SELECT COUNT(*) FROM " + SCHEMA_TRANS + ".MCS_FL_ADDR FL \r\n" +
            "                    WHERE  FL.CAN = MITR.CAN AND \r\n" +
            "                        FL.FL_NBR = MITR.FL_NBR AND \r\n" +
            "                        FL.FL_EXP_CCYY = MITR.RETURN_YEAR AND \r\n" +
            "                        FL.ADDR_TYPE_IND ='P' AND \r\n" +
            "                        FL.APP_TYPE_IND = 'F' {1} \r\n" +
            "                ) > 0\r\n" +
            "                AND EXISTS \r\n" +
            "                ( SELECT 1 FROM  " + IftaSCHEMA_TRANS + ".MCS_IF_SUP SUP \r\n" +
            "                             WHERE SUP.CAN = MITR.CAN\r\n" +
            "                                  AND SUP.FL_NBR = MITR.FL_NBR \r\n" +
            "                                  AND SUP.FL_EXP_CCYY = MITR.RETURN_YEAR\r\n" +
            "                                  AND SUP.SUP_NBR = 0\r\n" +
            "                                  AND SUP.SUP_TYPE_IND ='RWC' \r\n" +
            "                                  AND SUP.SUP_STAT_IND IN ('C','P','R')\r\n" +
            "              )\r\n" +
            "               \r\n" +
            "                GROUP BY MITR.CAN, MITR.FL_NBR, MITR.RETURN_YEAR\r\n" +
            "            ) AS MLGTEMP    \t \r\n" +
            "        ORDER BY MLGTEMP.MLGSUM DESC  SELECT @@ROWCOUNT AS TOTAL";


        private static string SQL_SMALL_MEDIUM_LARGE_ACCOUNT_RANDOM_IFTA = "SELECT CAN as ACCOUNT_NBR"
                                              + ",FL_NBR"
                                              + ",REG_YEAR_CCYY AS FL_EXP_CCYY"
                                              + ", SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL +Q3_MLG_TOTAL) AS MLGSUM FROM "
                                              + IftaSCHEMA_TRANS
                                              + ".MCS_IF_MLG WHERE REG_YEAR_CCYY = @FL_EXP_CCYY_TO GROUP BY CAN"
                                              + ",FL_NBR,REG_YEAR_CCYY HAVING SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL +Q3_MLG_TOTAL) > 0 ORDER BY MLGSUM desc select @@RowCount Total";

        /// <summary>
        /// This is the same query as SQL_SMALL_MEDIUM_LARGE_ACCOUNT_RANDOM_IFTA without the
        /// row-count statement. The stratified and nth-record selectors use it for COMBINED.
        /// </summary>
        private static string SQL_SMALL_MEDIUM_LARGE_ACCOUNT_NTH_IFTA = "SELECT CAN as ACCOUNT_NBR"
                                               + ",FL_NBR"
                                               + ",REG_YEAR_CCYY AS FL_EXP_CCYY "
                                               + ", SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL +Q3_MLG_TOTAL) AS MLGSUM FROM "
                                               + IftaSCHEMA_TRANS
                                               + ".MCS_IF_MLG WHERE REG_YEAR_CCYY = @FL_EXP_CCYY_TO GROUP BY CAN"
                                               + ",FL_NBR,REG_YEAR_CCYY HAVING SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL +Q3_MLG_TOTAL) > 0 ORDER BY MLGSUM desc "
                                                ;

        /// <summary>
        /// Returns the total MLG of one account, fleet and expiry year, summed over all months and
        /// mileage types. It is used by getIrpMlgSum.
        /// </summary>
        private static String SQL_GET_IRP_MLG_SUM = "SELECT SUM(MLG) AS MLG_SUM"
                                                    + " FROM " + SCHEMA_TRANS + ".MCS_IR_MLG"
                                                      + " WHERE"
                                                       + " ACCOUNT_NBR = @ACCOUNT_NBR "
                                                       + "  AND FL_NBR = @FL_NBR "
                                                       + "  AND FL_EXP_CCYY = @FL_EXP_CCYY"
                                                       + " GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY"
                                                         ;

        /// <summary>
        /// Returns the IFTA mileage for quarters 1 to 3 of one registration year, summed over all
        /// of the account's fleets. It is used by getIftaMlgSum.
        /// </summary>
        private static String SQL_GET_IFTA_MLG_SUM = "SELECT SUM(Q1_MLG_TOTAL + Q2_MLG_TOTAL + Q3_MLG_TOTAL ) AS MLG_SUM"
                                                    + " FROM " + IftaSCHEMA_TRANS + ".MCS_IF_MLG"
                                                      + " WHERE"
                                                       + " CAN = @CAN "
                                                       + "AND REG_YEAR_CCYY = @REG_YEAR_CCYY"
                                                       + " GROUP BY CAN, REG_YEAR_CCYY"
                                                         ;


        /// <summary>
        /// Stratified selection. It loads candidate fleets for the application, bands them with
        /// setSizeOfAccount, and keeps the first samplePerc percent of each band, rounded up. Each
        /// band therefore contributes its top fleets by the ranking setSizeOfAccount used.
        /// application is matched against 'IRP', 'IFTA' and 'COMBINED'.
        /// </summary>
        public List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForStratification(int fromYear,
            int toYear, int samplePerc, McsAuditSamplingDto mcsAuditSamplingDto, String application)
        {
            logger.debug("entering AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForStratification");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("fromYear", fromYear);
            dataMap.Add("toYear", toYear);
            dataMap.Add("samplePerc", samplePerc);
            dataMap.Add("mcsAuditSamplingDto", mcsAuditSamplingDto);
            dataMap.Add("application", application);

            IDbConnection conn = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            DataSet dataSet = new DataSet();
            string type = "";
            List<AuditSelectionIrpDtlsVO> mstrAuditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> smallAuditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> largeAuditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();
            
            int NUMBEROFPARAMS;

            {
                try
                {
                    adapter = _daoImpl.CreateIDbDataAdapter();
                    // The parameter count starts at 1, and each branch adds to it so that it
                    // matches the number of parameters filled in below. IRP ends at 3, or 4 with a
                    // county. IFTA ends at 4, plus one for a fuel type and one for a county.
                    // COMBINED stays at 1.
                    NUMBEROFPARAMS = 1;
                    type = Constants.UtilSettings.AuditSelection_Mileage.Equals("Y") ? "mlgTemp.mlgSum" : "unit";


                    string tempSQL = string.Empty;
                    string cntyCd = string.Empty;
                    string baseJurisSql = string.Empty;

                    // IRP counts the two expiry-year bounds here and @AUDITED_WITHIN_YEAR after
                    // formatting, plus the county when one is chosen.
                    if (StringUtil.equals(application, "IRP"))
                    {
                        tempSQL = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IRP;
                        NUMBEROFPARAMS++;

                        // 'ALL', compared ignoring case, means no county filter. Any other value
                        // adds the CNTY_CD condition inside the address subquery and one
                        // parameter.
                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                        {
                            cntyCd = "AND FL.CNTY_CD = @CNTY_CD";
                            NUMBEROFPARAMS++;
                        }
                        else
                        {
                            cntyCd = string.Empty;
                        }

                        // When the base jurisdiction setting is 'ID', fleets whose CMV_FL_TYPE is
                        // 'C' are also left out. The clause fills placeholder {1}.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            baseJurisSql = " AND (SELECT fl.CMV_FL_TYPE FROM  " + SCHEMA_TRANS + ".MCS_IR_FL fl WHERE fl.ACCOUNT_NBR = A.ACCOUNT_NBR AND fl.FL_NBR = A.FL_NBR AND fl.FL_EXP_CCYY = A.FL_EXP_CCYY AND fl.FL_EXP_MM = A.FL_EXP_MM ) != 'C'";
                        }
                        else
                        {
                            baseJurisSql = string.Empty;
                        }

                        // {0} takes the county clause and {1} the jurisdiction clause. An empty
                        // string removes that condition from the SQL entirely.
                        tempSQL = string.Format(tempSQL, cntyCd, baseJurisSql);
                        // This increment is for @AUDITED_WITHIN_YEAR.
                        NUMBEROFPARAMS++;
                    }
                    else if (StringUtil.equals(application, "IFTA"))
                    {
                        // For a single year, the quarters from through to inside it are used. For
                        // several years, the range covers the start quarter to the end of the
                        // first year, the start of the last year to the end quarter, and every
                        // whole year between. From year F quarter 3 to year F + 2 quarter 2 covers
                        // quarters 3 and 4 of F, all of F + 1, and quarters 1 and 2 of F + 2.
                        string dateSql = fromYear == toYear
                            ? "MITR.RETURN_YEAR = @RETURN_YEAR_FROM AND MITR.RETURN_QTR BETWEEN @RETURN_QTR_FROM AND @RETURN_QTR_TO "
                            : @"( ( MITR.RETURN_YEAR = @RETURN_YEAR_FROM
                   AND MITR.RETURN_QTR >= @RETURN_QTR_FROM )
                  OR ( MITR.RETURN_YEAR = @RETURN_YEAR_TO
                       AND MITR.RETURN_QTR <= @RETURN_QTR_TO )
                  OR ( MITR.RETURN_YEAR > @RETURN_YEAR_FROM
                       AND MITR.RETURN_YEAR < @RETURN_YEAR_TO ) )";

                        string fuelTypeSql = "";
                        string cntyCdSql = "";

                        tempSQL = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IFTA;
                        // With the starting 1, the 3 gives the two quarter bounds and the two year
                        // bounds. A fuel type other than 'ALL' adds @FUEL_TYPE. All four bounds
                        // are bound even when a single year makes the SQL name only
                        // RETURN_YEAR_FROM.
                        NUMBEROFPARAMS += StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType) ? 3 : 4;
                        NUMBEROFPARAMS += StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()) ? 0 : 1;

                        fuelTypeSql = StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType)
                            ? ""
                            : " AND  MITR.FUEL_TYPE = @FUEL_TYPE";
                        cntyCdSql = StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd())
                            ? ""
                            : "AND FL.CNTY_CD = @CNTY_CD";

                        // {0} receives the date condition followed by the fuel condition, and {1}
                        // the county condition inside the address subquery.
                        tempSQL = string.Format(tempSQL, (dateSql + fuelTypeSql), cntyCdSql);
                    }
                    else if (StringUtil.equals(application, "COMBINED"))
                    {
                        // COMBINED needs no formatting. Its single parameter is the registration
                        // year.
                        tempSQL = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_NTH_IFTA;
                    }

                    conn = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(conn, tempSQL);
                    // The parameter array is sized from the count built above, and paramCount
                    // below fills it slot by slot.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);
                   
                    // Each branch fills parameters in the order its flags require, and paramCount
                    // must end equal to NUMBEROFPARAMS. The names match the @ placeholders in the
                    // SQL, and the array order does not follow the order of the text.
                    int paramCount = 0;
                    if (StringUtil.equals(application, "IRP"))
                    {
                        // This is how many years back to look for an earlier audit. With 3 and a
                        // database server year Y, fleets with an AUD supplement for expiry years Y
                        // - 3 to Y - 1 are left out.
                        int irpAuditedYears = Constants.IrpSettings.AuditedtWithinYear;
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY_FROM", fromYear);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY_TO", toYear);
                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                        {
                            _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "CNTY_CD",
                                mcsAuditSamplingDto.getCntyCd());
                        }

                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "AUDITED_WITHIN_YEAR",
                            irpAuditedYears);
                    }
                    else if (StringUtil.equals(application, "IFTA"))
                    {
                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType))
                        {
                            _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FUEL_TYPE",
                                mcsAuditSamplingDto.FuelType);
                        }

                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                        {
                            _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "CNTY_CD",
                                mcsAuditSamplingDto.getCntyCd());
                        }

                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_QTR_FROM", mcsAuditSamplingDto.FromReturnQtr);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_QTR_TO", mcsAuditSamplingDto.ToReturnQtr);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_YEAR_FROM", fromYear);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_YEAR_TO", toYear);
                    }
                    else if (StringUtil.equals(application, "COMBINED"))
                    {
                        // COMBINED reads IFTA mileage for the year before toYear.
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY_TO", toYear - 1);
                    }
                    _daoImpl.AddRange(command, parameters);
                    adapter.SelectCommand = command;
                    adapter.Fill(dataSet);
                    // The fleet count is taken from the first result table, which holds the
                    // candidate rows themselves.
                    int totalAccounts = dataSet.Tables[0].Rows.Count;

                    // Returns all fleets banded and ordered large, then medium, then small. It
                    // also updates the thresholds on mcsAuditSamplingDto.
                    mstrAuditSelectionIrpDtlsList = setSizeOfAccount(dataSet, mcsAuditSamplingDto, totalAccounts, application);
                    // The fleets are split by band: auditSelectionIrpDtlsList holds 'L',
                    // smallAuditSelectionIrpDtlsList holds 'M' and largeAuditSelectionIrpDtlsList
                    // holds 'S'. Each list keeps the descending ranking.
                    auditSelectionIrpDtlsList = mstrAuditSelectionIrpDtlsList.Where(dto => dto.getSizeF().Equals("L")).ToList<AuditSelectionIrpDtlsVO>();
                    smallAuditSelectionIrpDtlsList = mstrAuditSelectionIrpDtlsList.Where(dto => dto.getSizeF().Equals("M")).ToList<AuditSelectionIrpDtlsVO>();
                    largeAuditSelectionIrpDtlsList = mstrAuditSelectionIrpDtlsList.Where(dto => dto.getSizeF().Equals("S")).ToList<AuditSelectionIrpDtlsVO>();

                    // Each band's quota is samplePerc percent of its size, rounded up, with the
                    // product computed as int first. With 40, 60 and 20 fleets at 10% the quotas
                    // are 4, 6 and 2. A band of 3 at 10% still gives 1, and an empty band gives 0.
                    decimal selectedLargeAccounts = Math.Ceiling((decimal)(auditSelectionIrpDtlsList.Count * samplePerc) / 100);
                    decimal selectedMediumAccounts = Math.Ceiling((decimal)(smallAuditSelectionIrpDtlsList.Count * samplePerc) / 100);
                    decimal selectedSmallAccounts = Math.Ceiling((decimal)(largeAuditSelectionIrpDtlsList.Count * samplePerc) / 100);

                    // The master list is replaced by the selection, which is built band by band in
                    // L, M, S order.
                    mstrAuditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();

                    // Takes the first quota entries of each band, which are its top-ranked fleets.
                    // The quota stays within the band size as long as samplePerc is at most 100.
                    for (int d = 0; d < selectedLargeAccounts; d++)
                    {
                        mstrAuditSelectionIrpDtlsList.Add(auditSelectionIrpDtlsList[d]);
                    }
                    for (int d = 0; d < selectedMediumAccounts; d++)
                    {
                        mstrAuditSelectionIrpDtlsList.Add(smallAuditSelectionIrpDtlsList[d]);
                    }

                    for (int d = 0; d < selectedSmallAccounts; d++)
                    {
                        mstrAuditSelectionIrpDtlsList.Add(largeAuditSelectionIrpDtlsList[d]);
                    }
                }

                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForStratification()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForStratification():" + ex.Message, ex);
                }
                finally
                {

                    if (command != null) command.Dispose();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForStratification()");
            return mstrAuditSelectionIrpDtlsList;
        }

        /// <summary>
        /// Random selection. It loads and bands candidate fleets as the stratified selector does.
        /// It then picks randPerc percent of all fleets, rounded up, at distinct random positions
        /// across the whole banded list, without band quotas. The result follows the banded order,
        /// large first.
        /// </summary>
        public List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForRandom(int fromYear, int toYear, int randPerc, McsAuditSamplingDto mcsAuditSamplingDto, string application)
        {
            logger.debug("entering AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForRandom");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("fromYear", fromYear);
            dataMap.Add("toYear", toYear);
            dataMap.Add("randPerc", randPerc);
            dataMap.Add("application", application);

            IDbConnection conn = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            DataSet dataSet = new DataSet();
            string type = "";
            List<AuditSelectionIrpDtlsVO> mstrAuditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();
            List<int> randomNo = new List<int>();
            List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();
            
            {
                try
                {
                    adapter = _daoImpl.CreateIDbDataAdapter();
                    string tempSQL = string.Empty;
                    type = Constants.UtilSettings.AuditSelection_Mileage.Equals("Y") ? "mlgTemp.mlgSum" : "unit";

                    int NUMBEROFPARAMS = 1;
                    string cntyCd = string.Empty;
                    string baseJurisSql = string.Empty;

                    // The SQL is built as in the stratified selector. Here the county clause
                    // starts with a space.
                    if (StringUtil.equals(application, "IRP"))
                    {
                        tempSQL = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IRP;
                        NUMBEROFPARAMS++;
                        
                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                        {
                            cntyCd = " AND FL.CNTY_CD = @CNTY_CD";
                            NUMBEROFPARAMS++;
                        }
                        else
                        {
                            cntyCd = string.Empty;
                        }

                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            baseJurisSql = " AND (SELECT fl.CMV_FL_TYPE FROM " + SCHEMA_TRANS + ".MCS_IR_FL fl WHERE fl.ACCOUNT_NBR = A.ACCOUNT_NBR AND fl.FL_NBR = A.FL_NBR AND fl.FL_EXP_CCYY = A.FL_EXP_CCYY AND fl.FL_EXP_MM = A.FL_EXP_MM ) != 'C'";
                        }
                        else
                        {
                            baseJurisSql = string.Empty;
                        }

                        tempSQL = string.Format(tempSQL, cntyCd, baseJurisSql, type);
                        NUMBEROFPARAMS++;
                    }
                    else if (StringUtil.equals(application, "IFTA"))
                    {

                        string dateSql = fromYear == toYear
                            ? "MITR.RETURN_YEAR = @RETURN_YEAR_FROM AND MITR.RETURN_QTR BETWEEN @RETURN_QTR_FROM AND @RETURN_QTR_TO "
                            : @"( ( MITR.RETURN_YEAR = @RETURN_YEAR_FROM
                   AND MITR.RETURN_QTR >= @RETURN_QTR_FROM )
                  OR ( MITR.RETURN_YEAR = @RETURN_YEAR_TO
                       AND MITR.RETURN_QTR <= @RETURN_QTR_TO )
                  OR ( MITR.RETURN_YEAR > @RETURN_YEAR_FROM
                       AND MITR.RETURN_YEAR < @RETURN_YEAR_TO ) )";

                        string fuelTypeSql = "";
                        string cntyCdSql = "";

                        tempSQL = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IFTA;
                        NUMBEROFPARAMS += StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType) ? 3 : 4;
                        NUMBEROFPARAMS += StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()) ? 0 : 1;

                        fuelTypeSql = StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType)
                            ? ""
                            : " AND  MITR.FUEL_TYPE = @FUEL_TYPE";
                        cntyCdSql = StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd())
                            ? ""
                            : "AND FL.CNTY_CD = @CNTY_CD";

                        tempSQL = string.Format(tempSQL, (dateSql + fuelTypeSql), cntyCdSql);  
                    }
                    else if (StringUtil.equals(application, "COMBINED"))
                    {
                        tempSQL = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_RANDOM_IFTA;
                    }

                    conn = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(conn, tempSQL);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);
                    

                    int paramCount = 0;

                    if (StringUtil.equals(application, "IRP"))
                    {
                        int irpAuditedYears = Constants.IrpSettings.AuditedtWithinYear;
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY_FROM", fromYear);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY_TO", toYear);
                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                        {
                            _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "CNTY_CD", mcsAuditSamplingDto.getCntyCd());
                        }
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "AUDITED_WITHIN_YEAR", irpAuditedYears);
                    }
                    else if (StringUtil.equals(application, "IFTA"))
                    {
                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType))
                        {
                            _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FUEL_TYPE", mcsAuditSamplingDto.FuelType);
                        }

                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                        {
                            _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "CNTY_CD", mcsAuditSamplingDto.getCntyCd());
                        }
                        
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_QTR_FROM", mcsAuditSamplingDto.FromReturnQtr);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_QTR_TO", mcsAuditSamplingDto.ToReturnQtr);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_YEAR_FROM", fromYear);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_YEAR_TO", toYear);
                    }
                    else if (StringUtil.equals(application, "COMBINED"))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY_TO", toYear - 1);
                    }

                    _daoImpl.AddRange(command, parameters);
                    adapter.SelectCommand = command;
                    adapter.Fill(dataSet);
                    int totalAccounts = dataSet.Tables[0].Rows.Count;

                    // This is the number of positions to draw. With 57 fleets at 10%, 5.7 rounds
                    // up to 6. With no fleets it is 0, and the drawing loop does not run.
                    decimal totalRecords = Math.Ceiling((decimal)(totalAccounts * randPerc) / 100);

                    randomNo = new List<int>();
                    SecureRandom random = new SecureRandom();

                    // Draws until the required number of distinct values is collected, discarding
                    // repeats. The loop can finish only while totalRecords does not exceed
                    // totalAccounts, which holds for randPerc up to 100.
                    while (randomNo.Count < totalRecords)
                    {
                        // The drawn values are used as 1-based positions, which is why the bound
                        // is totalAccounts + 1 and the index below is rand - 1.
                        int val = random.Next(1, totalAccounts + 1);
                        if (!randomNo.Contains(val))
                            randomNo.Add(val);
                    }

                    // Sorting keeps the selected records in banded order, large first.
                    randomNo.Sort();

                    // Banding runs after the draw. The drawn positions index into its L, M, S
                    // ordered list, and its update of the thresholds on mcsAuditSamplingDto
                    // happens here too.
                    mstrAuditSelectionIrpDtlsList = setSizeOfAccount(dataSet, mcsAuditSamplingDto, totalAccounts, application) ;

                    foreach (int rand in randomNo)
                    {
                        auditSelectionIrpDtlsList.Add(mstrAuditSelectionIrpDtlsList[rand-1]);
                    }
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForRandom()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForRandom():" + ex.Message, ex);
                }
                finally
                {

                    if (command != null) command.Dispose();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForRandom");
            return auditSelectionIrpDtlsList;
        }

        /// <summary>
        /// Nth-record selection. It loads and bands candidate fleets as the other selectors do. It
        /// then walks the banded list, keeping the first record and each record that follows a run
        /// of nthNo skipped records, whatever its band.
        /// </summary>
        public List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForNthRecord(int fromYear, int toYear, int nthNo, McsAuditSamplingDto mcsAuditSamplingDto, string application)
        {
            logger.debug("entering AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForNthRecord");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("fromYear", fromYear);
            dataMap.Add("toYear", toYear);
            dataMap.Add("nthNo", nthNo);
            dataMap.Add("application", application);
            IDbConnection conn = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            DataSet dataSet = new DataSet();
            string type = "";
            List<AuditSelectionIrpDtlsVO> mstrAuditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();
            
            List<AuditSelectionIrpDtlsVO> nthAuditSelectionIrpDtlsList = new List<AuditSelectionIrpDtlsVO>();

            {
                try
                {
                    adapter = _daoImpl.CreateIDbDataAdapter();
                    string tempSQL = string.Empty;
                    int NUMBEROFPARAMS = 1;
                    type = Constants.UtilSettings.AuditSelection_Mileage.Equals("Y") ? "mlgTemp.mlgSum" : "unit";
                    string cntyCd = string.Empty;
                    string baseJurisSql = string.Empty;

                    // The SQL and its parameter count are built as in the stratified selector.
                    if (StringUtil.equals(application, "IRP"))
                    {
                        tempSQL = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IRP;
                        NUMBEROFPARAMS++;

                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                        {
                            cntyCd = "AND FL.CNTY_CD = @CNTY_CD";
                            NUMBEROFPARAMS++;
                        }
                        else
                        {
                            cntyCd = string.Empty;
                        }

                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            baseJurisSql = " AND(SELECT fl.CMV_FL_TYPE FROM " + SCHEMA_TRANS + ".MCS_IR_FL fl WHERE fl.ACCOUNT_NBR = A.ACCOUNT_NBR AND fl.FL_NBR = A.FL_NBR AND fl.FL_EXP_CCYY = A.FL_EXP_CCYY AND fl.FL_EXP_MM = A.FL_EXP_MM ) !='C'";
                        }
                        else
                        {
                            baseJurisSql = string.Empty;
                        }
                        
                        tempSQL = string.Format(tempSQL, cntyCd, baseJurisSql, type);
                        NUMBEROFPARAMS++;
                    }
                    else if (StringUtil.equals(application, "IFTA"))
                    {
                        string dateSql = fromYear == toYear
                            ? "MITR.RETURN_YEAR = @RETURN_YEAR_FROM AND MITR.RETURN_QTR BETWEEN @RETURN_QTR_FROM AND @RETURN_QTR_TO "
                            : @"( ( MITR.RETURN_YEAR = @RETURN_YEAR_FROM
                   AND MITR.RETURN_QTR >= @RETURN_QTR_FROM )
                  OR ( MITR.RETURN_YEAR = @RETURN_YEAR_TO
                       AND MITR.RETURN_QTR <= @RETURN_QTR_TO )
                  OR ( MITR.RETURN_YEAR > @RETURN_YEAR_FROM
                       AND MITR.RETURN_YEAR < @RETURN_YEAR_TO ) )";

                        string fuelTypeSql = "";
                        string cntyCdSql = "";

                        tempSQL = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IFTA;
                        NUMBEROFPARAMS += StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType) ? 3 : 4;
                        NUMBEROFPARAMS += StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()) ? 0 : 1;

                        fuelTypeSql = StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType)
                            ? ""
                            : " AND  MITR.FUEL_TYPE = @FUEL_TYPE";
                        cntyCdSql = StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd())
                            ? ""
                            : "AND FL.CNTY_CD = @CNTY_CD";

                        tempSQL = string.Format(tempSQL, (dateSql + fuelTypeSql), cntyCdSql);
        
                    }
                    else if (StringUtil.equals(application, "COMBINED"))
                    {
                        tempSQL = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_NTH_IFTA;
                    }

                    conn = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(conn, tempSQL);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);

                    int paramCount = 0;

                    if (StringUtil.equals(application, "IRP"))
                    {
                        int irpAuditedYears = Constants.IrpSettings.AuditedtWithinYear;
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY_FROM", fromYear);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY_TO", toYear);
                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                        {
                            _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "CNTY_CD", mcsAuditSamplingDto.getCntyCd());
                        }
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "AUDITED_WITHIN_YEAR", irpAuditedYears);
                    }
                    else if (StringUtil.equals(application, "IFTA"))
                    {
                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType))
                        {
                            _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FUEL_TYPE", mcsAuditSamplingDto.FuelType);
                        }

                        if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                        {
                            _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "CNTY_CD", mcsAuditSamplingDto.getCntyCd());
                        }
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_QTR_FROM", mcsAuditSamplingDto.FromReturnQtr);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_QTR_TO", mcsAuditSamplingDto.ToReturnQtr);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_YEAR_FROM", fromYear);
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "RETURN_YEAR_TO", toYear);
                    }
                    else if (StringUtil.equals(application, "COMBINED"))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY_TO", toYear - 1);
                    }
                    _daoImpl.AddRange(command, parameters);
                    adapter.SelectCommand = command;
                    adapter.Fill(dataSet);
                    var totalAccounts = dataSet.Tables[0].Rows.Count;

                    // The walk below runs over the banded L, M, S list, so the kept records are
                    // spread through all bands in that order.
                    mstrAuditSelectionIrpDtlsList = setSizeOfAccount(dataSet, mcsAuditSamplingDto, totalAccounts, application);

                    // nthValue counts records since the last kept one. With nthNo 3, the first
                    // record is kept and nthValue becomes 1. Records 2 to 4 are skipped as it
                    // rises to 4. Record 5 is kept because 4 > 3, and the counter resets to 1. So
                    // records 1, 5 and 9 are kept, one in every nthNo + 1. With nthNo 0 every
                    // record is kept.
                    int nthValue = 0;
                    foreach (AuditSelectionIrpDtlsVO dto in mstrAuditSelectionIrpDtlsList)
                    {
                        if (nthValue == 0 || nthValue > nthNo)
                        {
                            nthAuditSelectionIrpDtlsList.Add(dto);
                            // After a keep the counter restarts at 1. On the very first keep it
                            // goes from 0 to 1 through the increment, which gives the same value.
                            if (nthValue == nthNo + 1)
                                nthValue = 1;
                            else
                                nthValue++;
                        }
                        else
                        {
                            nthValue++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForNthRecord()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForNthRecord():" + ex.Message, ex);
                }
                finally
                {
                    if (command != null) command.Dispose();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForNthRecord");
            return nthAuditSelectionIrpDtlsList;
        }

        /// <summary>
        /// Turns the candidate rows into records and ranks them largest first. It bands them by
        /// position: the top 25% 'L', from the 85% mark onward 'S', the rest 'M'. It returns them
        /// large, then medium, then small. size is expected to be the row count of ds.Tables[0]. It
        /// also writes the first and last medium values into mcsAuditSamplingDto as the high and
        /// low thresholds.
        /// </summary>
        private List<AuditSelectionIrpDtlsVO> setSizeOfAccount(DataSet ds, McsAuditSamplingDto mcsAuditSamplingDto, int size, string application)
        {
            // These are the same position limits as in getSmallMediumLargeAccount. With 20 rows
            // the large limit is 5 and the small limit 20 - 3 = 17, so rows 1 to 5 are 'L', 6 to
            // 16 'M' and 17 to 20 'S'. Below 4 rows the large limit is 0 and no fleet is large.
            var largeAccountsLimit =
            System.Convert.ToInt32((size * 25) / 100);
            var smallAccountsLimit =
                System.Convert.ToInt32(size - ((size * 15) / 100));
            var totalCount = 0;
            var largeAccount = 0;
            var mediumAccount = 0;
            var smallAccount = 0;
            var largeList = new List<AuditSelectionIrpDtlsVO>();
            var mediumList = new List<AuditSelectionIrpDtlsVO>();
            var smallList = new List<AuditSelectionIrpDtlsVO>();
            var accountList = new List<AuditSelectionIrpDtlsVO>();
            // Rows are re-sorted here by MLGSUM or by the "unit" vehicle count, following the
            // AuditSelection_Mileage setting. The SQL ordering is therefore not relied on. The
            // "unit" column exists only in the IRP query; where it is absent, rows are ordered by MLGSUM.
            string type = Constants.UtilSettings.AuditSelection_Mileage.Equals("Y") || !ds.Tables[0].Columns.Contains("unit") ? "MLGSUM" : "unit"; var dataList = ds.Tables[0].Rows.Cast<DataRow>().OrderByDescending(a => a[type]).ToList<DataRow>();

            // Walks the sorted rows. Bands depend only on a row's position in dataList, not on the
            // order the SQL returned.
            foreach (DataRow dr in dataList)
            {

                var irpdto = new AuditSelectionIrpDtlsVO();
                // ACCOUNT_NBR is read for every application. The IFTA and COMBINED queries alias
                // their CAN column to this name.
                irpdto.AccountNbr = Convert.ToInt32(dr["ACCOUNT_NBR"].ToString());
                irpdto.FlNbr = (Int16)Convert.ToInt32(dr["FL_NBR"]);
                // Only IRP rows carry unit, FL_EXP_CCYY and FL_EXP_MM. IFTA takes its year from
                // RETURN_YEAR, and COMBINED rows get neither a year nor a month here.
                if(StringUtil.equals(application, "IRP"))
                {
                    ((McsAuditSelectionIrpDtlsDto)irpdto).TotalUnit = (Int16)Convert.ToInt32(dr["unit"]);
                    irpdto.FlExpCcyy = Convert.ToInt16(dr["FL_EXP_CCYY"]);
                    irpdto.FltExpMonth = Convert.ToInt16(dr["FL_EXP_MM"]);
                }
                else if (StringUtil.equals(application, "IFTA"))
                {
                    irpdto.FlExpCcyy = Convert.ToInt16(dr["RETURN_YEAR"]);
                }
               

                totalCount += 1;

                // MLGSUM is present in every source query. It sets the record's MlgSum and, when
                // the mileage setting is 'Y', the thresholds.
                var mlgSum = System.Convert.ToInt64(dr["MLGSUM"]);
                ((McsAuditSelectionIrpDtlsDto)irpdto).setMlgSum(System.Convert.ToInt64(dr["MLGSUM"]));
                // Large and small rows leave the thresholds untouched and go to their own lists.
                if (totalCount <= largeAccountsLimit)
                {
                    largeAccount += 1;
                    irpdto.SizeF = "L";
                    largeList.Add(irpdto);
                    continue;
                }
                else if (totalCount >= smallAccountsLimit)
                {
                    smallAccount += 1;
                    irpdto.SizeF = "S";
                    smallList.Add(irpdto);
                    continue;
                }
                else
                {
                    // The first medium row is the highest-ranked medium fleet, so its value
                    // becomes the high threshold. With no medium rows, both thresholds keep
                    // whatever values they had.
                    if (mediumAccount == 0)
                        mcsAuditSamplingDto.setHighThres(Constants.UtilSettings.AuditSelection_Mileage.Equals("Y") ? (int)mlgSum : ((McsAuditSelectionIrpDtlsDto)irpdto).TotalUnit);

                    mediumAccount += 1;
                    irpdto.SizeF = "M";
                    // setLowThres runs for every medium row, so after the loop it holds the last
                    // and lowest medium value. The value is mileage when AuditSelection_Mileage is
                    // 'Y' and the fleet's TotalUnit otherwise, cast to int.
                    mcsAuditSamplingDto.setLowThres(Constants.UtilSettings.AuditSelection_Mileage.Equals("Y") ? (int)mlgSum : ((McsAuditSelectionIrpDtlsDto)irpdto).TotalUnit);
                    mediumList.Add(irpdto);
                    continue;
                }
            }
            // The bands are joined in L, M, S order, and each band keeps its descending ranking.
            accountList.AddRange(largeList);
            accountList.AddRange(mediumList);
            accountList.AddRange(smallList);
            return accountList;
        }

        private static String SQL_ADD_ACCOUNT_IFTA =
        "SELECT MITR.CAN,\r\n" +
        "        MITR.FL_NBR, \r\n" +
        "        MITR.RETURN_YEAR,\r\n" +
        "        SUM(MITR.TOTAL_MILES) MLGSUM  \r\n" +
        " FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN MITR \r\n" +
        " WHERE  {0}\r\n" +
        "       AND  MITR.RETURN_STATUS NOT IN('OPEN','WEBP') AND\r\n" +
        "        MITR.AMENDMENT_NBR IN (SELECT MAX(AMENDMENT_NBR) FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN \r\n" +
        "                               WHERE  CAN = MITR.CAN AND\r\n" +
        "                                      FL_NBR = MITR.FL_NBR AND\r\n" +
        "                                      RETURN_YEAR = MITR.RETURN_YEAR AND\r\n" +
        "                                      RETURN_QTR = MITR.RETURN_QTR AND\r\n" +
        "                                      FUEL_TYPE = MITR.FUEL_TYPE) AND\r\n" +
        "        (SELECT COUNT(*) FROM " + SCHEMA_TRANS + ".MCS_FL_ADDR FL \r\n" +
        "         WHERE  FL.CAN = MITR.CAN AND \r\n" +
        "                FL.FL_NBR = MITR.FL_NBR AND \r\n" +
        "                FL.FL_EXP_CCYY = MITR.RETURN_YEAR AND \r\n" +
        "                FL.ADDR_TYPE_IND ='P' AND \r\n" +
        "                FL.APP_TYPE_IND = 'F' {1} \r\n" +
        "        ) > 0\r\n" +
        "        AND EXISTS \r\n" +
        "                ( SELECT 1 FROM  " + IftaSCHEMA_TRANS + ".MCS_IF_SUP SUP \r\n" +
        "                                  WHERE SUP.CAN = MITR.CAN\r\n" +
        "                                  AND SUP.FL_NBR = MITR.FL_NBR \r\n" +
        "                                  AND SUP.FL_EXP_CCYY = MITR.RETURN_YEAR\r\n" +
        "                                  AND SUP.SUP_NBR = 0\r\n" +
        "                                  AND SUP.SUP_TYPE_IND ='RWC' \r\n" +
        "                                  AND SUP.SUP_STAT_IND IN ('C','P','R')\r\n" +
        "              )\r\n" +
        "                \r\n" +
        "\r\n" +
        "\tand MITR.can = @can\t\r\n" +
        " GROUP BY MITR.CAN, MITR.FL_NBR, MITR.RETURN_YEAR";


        /// <summary>
        /// Builds records for each qualifying IFTA fleet of one account in the sampling DTO's year
        /// and quarter range. It stamps them with the current time and UserId, and sizes each
        /// against the thresholds already stored in mcsAuditSamplingDto. It returns an empty list
        /// when the account has no qualifying fleet.
        /// </summary>
        public List<AuditSelectionIrpDtlsVO> addAccountIfta(McsAuditSamplingDto mcsAuditSamplingDto, int accountNo, string UserId)
        {
            logger.debug("entering AuditSchedulingProcessDaoSql.addAccountIfta");
            Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
            dataMap.Add("mcsAuditSamplingDto", mcsAuditSamplingDto);

            IDbConnection conn = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            DataSet dataSet = new DataSet();
            List<AuditSelectionIrpDtlsVO> accountList = new List<AuditSelectionIrpDtlsVO>();

            {
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    adapter = _daoImpl.CreateIDbDataAdapter();
                    int NUMBEROFPARAMS = 0;

                    // The year bounds here come from FromCcyy and ToCcyy on the DTO, not from
                    // method arguments as in the selectors.
                    string dateSql = mcsAuditSamplingDto.FromCcyy == mcsAuditSamplingDto.ToCcyy
                            ? "MITR.RETURN_YEAR = @RETURN_YEAR_FROM AND MITR.RETURN_QTR BETWEEN @RETURN_QTR_FROM AND @RETURN_QTR_TO "
                            : @"( ( MITR.RETURN_YEAR = @RETURN_YEAR_FROM
                   AND MITR.RETURN_QTR >= @RETURN_QTR_FROM )
                  OR ( MITR.RETURN_YEAR = @RETURN_YEAR_TO
                       AND MITR.RETURN_QTR <= @RETURN_QTR_TO )
                  OR ( MITR.RETURN_YEAR > @RETURN_YEAR_FROM
                       AND MITR.RETURN_YEAR < @RETURN_YEAR_TO ) )";

                    string fuelTypeSql = "";
                    string cntyCdSql = "";

                    string tempSQL = SQL_ADD_ACCOUNT_IFTA;
                    // There are five base parameters (two quarters, two years and CAN), plus one
                    // for a specific fuel type and one for a specific county.
                    NUMBEROFPARAMS += StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType) ? 5 : 6;
                    NUMBEROFPARAMS += StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()) ? 0 : 1;

                    fuelTypeSql = StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType)
                        ? ""
                        : " AND  MITR.FUEL_TYPE = @FUEL_TYPE";
                    cntyCdSql = StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd())
                        ? ""
                        : "AND FL.CNTY_CD = @CNTY_CD";

                    tempSQL = string.Format(tempSQL, (dateSql + fuelTypeSql), cntyCdSql);

                    command = _daoImpl.CreateIDbCommand(conn, tempSQL);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, NUMBEROFPARAMS);
                    int u = 0;

                    if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.FuelType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[u++], "FUEL_TYPE", mcsAuditSamplingDto.FuelType);
                    }

                    if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[u++], "CNTY_CD", mcsAuditSamplingDto.getCntyCd());
                    }

                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "RETURN_QTR_FROM", mcsAuditSamplingDto.FromReturnQtr);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "RETURN_QTR_TO", mcsAuditSamplingDto.ToReturnQtr);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "RETURN_YEAR_FROM", mcsAuditSamplingDto.FromCcyy);
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "RETURN_YEAR_TO", mcsAuditSamplingDto.ToCcyy);
                    // CAN is bound last, after the optional fuel and county parameters. The array
                    // order does not follow the order in the SQL text.
                    _daoImpl.PopulateIDbDataParameter(parameters[u++], "CAN", accountNo);

                    _daoImpl.AddRange(command, parameters);
                    adapter.SelectCommand = command;
                    adapter.Fill(dataSet);

                    // Each row becomes one record. RETURN_YEAR becomes FlExpCcyy, and the record
                    // is stamped with the current time and UserId.
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        var dto = new AuditSelectionIrpDtlsVO();
                        dto.AccountNbr = Convert.ToInt32(row["CAN"].ToString());
                        dto.FlNbr = (Int16)Convert.ToInt32(row["FL_NBR"]);
                        dto.FlExpCcyy = (Int16)Convert.ToInt32(row["RETURN_YEAR"]);
                        ((McsAuditSelectionIrpDtlsDto)dto).setMlgSum(Convert.ToInt64(row["MLGSUM"]));
                        // LastUpdTs takes the local machine time from DateTime.Now.
                        dto.LastUpdTs = DateTime.Now;
                        dto.LastUpdUserid = UserId;
                        // Above HighThres is 'L', below LowThres is 'S', and anything else is 'M',
                        // so both edges count as medium. With HighThres 5000 and LowThres 1000, a
                        // total of 6000 is large, 5000 is medium and 500 is small.
                        dto.SizeF = ((McsAuditSelectionIrpDtlsDto)dto).MlgSum > mcsAuditSamplingDto.HighThres
                                            ? "L"
                                            : ((McsAuditSelectionIrpDtlsDto)dto).MlgSum < mcsAuditSamplingDto.LowThres
                                                ? "S"
                                                : "M";
                        accountList.Add(dto);
                    }
                }

                catch (DbException ex)
                {
                    // Database errors and all other errors are logged and wrapped the same way.
                    // The DbException branch has to come first because C# requires a more specific
                    // catch to precede Exception.
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.addAccountIfta()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.addAccountIfta():" + ex.Message, ex);
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in AuditSchedulingProcessDaoSql.addAccountIfta()-Data["
                             + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + ex.Message);
                    throw new Exception(
                           "Exception in AuditSchedulingProcessDaoSql.addAccountIfta():" + ex.Message, ex);
                }
                finally
                {

                    // No data reader is used, so only the command and the connection need
                    // releasing. Fill has already finished reading.
                    if (command != null) command.Dispose();
                    if (conn != null) conn.Close();
                }
            }

            logger.debug("Exiting AuditSchedulingProcessDaoSql.addAccountIfta()");
            return accountList;
        }
    }
    }
