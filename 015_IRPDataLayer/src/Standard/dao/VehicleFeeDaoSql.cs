/*
 * Reads and updates vehicle fee data for one fleet supplement, identified by account number, fleet
 * number, fleet expiry year and month, and supplement number. Each public method follows one
 * pattern: it records its arguments in a dictionary used only for the error log, gets a connection
 * from the injected _daoImpl, builds a command from fixed SQL text, creates a fixed-size parameter
 * array and fills each slot by name, then executes and maps the rows. On any exception it logs
 * those arguments at fatal level and throws a new Exception that wraps the original, and a finally
 * block closes whatever was opened. The SQL text fields are built by joining schema name prefixes
 * into the statements when an instance is created, and several of them are fragments that need
 * more clauses appended before they can run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{

    /// <summary>
    /// Sql Data Access Object (DAO) class to handle database operations for vehicle fees.
    /// </summary>
    public partial class VehicleFeeDaoSql : BasicDao, VehicleFeeDao
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="VehicleFeeDaoSql" /> class.
        /// </summary>
        /// <param name="daoImpl">The DAO implementation.</param>
        public VehicleFeeDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            // Every database call in this class goes through _daoImpl, so it must be assigned
            // before any method runs. It supplies connections, commands, parameters and the typed
            // column readers.
            _daoImpl = daoImpl;
            // The logger is tagged with this type, so the debug and fatal entries written by the
            // methods below can be told apart from those of other DAOs.
            logger = new AppLogger(typeof(VehicleFeeDaoSql));
            // The flag is set last, after the implementation and the logger are in place.
            _isInitialized = true;
        }

        /// <summary>
        /// Updates the county credit.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fl_nbr"></param>
        /// <param name="fl_exp_ccyy"></param>
        /// <param name="fl_exp_mm"></param>
        /// <param name="sup_nbr"></param>
        public void updateCountyCredit(int accountNbr, int fl_nbr, int fl_exp_ccyy, int fl_exp_mm, int sup_nbr)
        {
            // The Entering and exiting debug pair brackets only a successful run, because the
            // catch block rethrows and the exiting line is never reached on failure.
            logger.debug("Entering VehicleFeeDaoSql.updateCountyCredit()");
            // This dictionary is read only by the fatal log in the catch block. Its keys are the
            // method's argument names, not the SQL parameter names, so it can be built before any
            // database work starts and still describes the call if opening the connection fails.
            Dictionary<string, object> valueObj = new Dictionary<string, object>();
            valueObj.Add("accountNbr", accountNbr);
            valueObj.Add("fl_nbr", fl_nbr);
            valueObj.Add("fl_exp_ccyy", fl_exp_ccyy);
            valueObj.Add("fl_exp_mm", fl_exp_mm);
            valueObj.Add("sup_nbr", sup_nbr);

            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                // UPDATE_COUNTY_CREDIT is fixed command text. Every value reaches it through the
                // parameters below and none is spliced into the SQL.
                cmd = _daoImpl.CreateIDbCommand(conn, UPDATE_COUNTY_CREDIT);


                // The array size of 5 must equal the number of PopulateIDbDataParameter calls that
                // follow. All slots are added to the command, so an extra slot would be sent
                // unpopulated and a missing one would throw IndexOutOfRangeException.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                // sup_nbr sits at index 3 and fl_exp_mm at index 4, which is not the order of the
                // method's arguments. If the provider binds by name this does not matter. If it
                // binds by position, the index order must match the order of the placeholders in
                // UPDATE_COUNTY_CREDIT.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "fl_nbr", fl_nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "fl_exp_ccyy", fl_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "sup_nbr", sup_nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "fl_exp_mm", fl_exp_mm);
                // The parameters are attached only after all of them are populated, so the command
                // never carries a half-filled parameter.
                for (int i = 0; i < parameters.Length; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                // The affected-row count is discarded. An update that matches no row ends
                // normally, with no error and no log entry.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e_)
            {
                // The message holds the serialized argument dictionary and the exception text. The
                // new Exception keeps the original as InnerException, so callers that need the
                // provider's error must read it there and not rely on the exception type.
                logger.fatal("Exception in  VehicleFeeDaoSql.updateCountyCredit()" +
                               "-Data[" + SerializationUtil.GiveStringOfParas(valueObj) + "] Exception @ "
                               + e_.Message, e_);
                throw new Exception("Exception @ VehicleFeeDaoSql.updateCountyCredit() @ " + e_.Message, e_);

            }
            finally
            {

                // Both variables are null-checked because the exception may come from
                // getDatabaseConnection or CreateIDbCommand before either is assigned. Here the
                // connection is closed before the command is disposed.
                if (conn != null) conn.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("exiting VehicleFeeDaoSql.updateCountyCredit()");

        }

        /// <summary>
        /// gets the trailer fee.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="supNo"></param>
        /// <returns></returns>
        public List<KeyValuePair<Decimal, int>> getTrailerFeeForLedger(int accountNbr, short fltNo, short fltExpMm, short fltExpCcYy, short supNo)
        {

            logger.debug("Enter in @  VehicleFeeDaoSql.getTrailerFeeForLedger()");
            // The list is returned even when the query yields no rows, so callers get an empty
            // list rather than null when nothing matches.
            List<KeyValuePair<Decimal, int>> trailerfessKeyValuePair = new List<KeyValuePair<decimal, int>>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // This dictionary is used only in the fatal log if the call fails.
            Dictionary<string, object> valueobj = new Dictionary<string, object>();
            valueobj.Add("accountNbr", accountNbr);
            valueobj.Add("fltNo", fltNo);
            valueobj.Add("fltExpMm", fltExpMm);
            valueobj.Add("fltExpCcYy", fltExpCcYy);
            valueobj.Add("supNo", supNo);
            try
            {

                conn = _daoImpl.getDatabaseConnection();

                // The parameter names here are upper case (ACCOUNT_NBR, FL_NBR and so on) and must
                // match the placeholders in FETCH_TRAILER_FEE_FOR_LEDGER.
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_TRAILER_FEE_FOR_LEDGER);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                // fltNo, fltExpMm, fltExpCcYy and supNo are shorts, so the parameter types come
                // from whatever PopulateIDbDataParameter infers for short values.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", supNo);
                for (int i = 0; i < parameters.Length; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                // The reader stays open until the finally block, so every row is consumed while
                // the connection is still live.
                rs = cmd.ExecuteReader();

                // Each row becomes one pair: the decimal fees column is the key and the integer
                // feesyear column is the value. Because the result is a List and not a dictionary,
                // two years with the same fee amount both appear, in the order the query returns
                // them.
                while (rs.Read())
                {
                    KeyValuePair<Decimal, int> trFess_ = new KeyValuePair<decimal, int>(_daoImpl.getDecimalValue(rs, "fees"), _daoImpl.getIntValue(rs, "feesyear"));
                    trailerfessKeyValuePair.Add(trFess_);
                }

            }
            catch (Exception e_)
            {
                // Unlike updateCountyCredit, this log appends the whole exception (e_) instead of
                // only e_.Message, so the stack trace also reaches the fatal log.
                logger.fatal("Exception in  VehicleFeeDaoSql.getTrailerFeeForLedger() " +
                              "-Data[" + SerializationUtil.GiveStringOfParas(valueobj) + "] Exception @ "
                              + e_);
                throw new Exception("Exception @ VehicleFeeDaoSql.getTrailerFeeForLedger() @ " + e_.Message, e_);

            }
            finally
            {

                // Each resource is null-checked because a failure before ExecuteReader leaves rs
                // unassigned, and a failure in getDatabaseConnection leaves all three null.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            // This debug line runs only when no exception escaped the try block.
            logger.debug("Exit from @ VehicleFeeDaoSql.getTrailerFeeForLedger()");
            return trailerfessKeyValuePair;
        }

        /// <summary>
        /// Gets the Map of Jurisdiction Fee
        /// </summary>
        /// <param name="clientNo">Client No</param>
        /// <param name="fltNo">Fl No</param>
        /// <param name="fltExpMm">Expiry Month of Fleet</param>
        /// <param name="fltExpCcYy">Expiry year of Fleet</param>
        /// <param name="supNo">Sup No</param>
        /// <param name="baseJuris">Base Jurisdiction</param>
        /// <param name="vehId"></param>
        /// <param name="showDeleteVehicleCredit"></param>
        /// <returns>Map of  jur fee (KeyValuePair)</returns>
        public List<KeyValuePair<string, decimal[]>> getJurisFees(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo, string baseJuris, int vehId, bool showDeleteVehicleCredit)
        {

            logger.debug("Entering VehicleFeeDaoSql.getJurisFees()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // The result is a List of pairs so that the base jurisdiction can be forced to the
            // front. Rows for other jurisdictions keep the order the query returns them in.
            List<KeyValuePair<string, decimal[]>> jurisFees = new List<KeyValuePair<string, decimal[]>>();
            Dictionary<string, object> valueobj = new Dictionary<string, object>();
            valueobj.Add("clientNo", clientNo);
            valueobj.Add("fltNo", fltNo);
            valueobj.Add("fltExpMm", fltExpMm);
            valueobj.Add("fltExpCcYy", fltExpCcYy);
            valueobj.Add("supNo", supNo);
            valueobj.Add("baseJuris", baseJuris);
            valueobj.Add("VehId", vehId);
            try
            {
                // deletedSup collects extra filter text that String.Format places into
                // FETCH_JURIS_FEE. It starts empty, so with no filters the placeholder is replaced
                // by nothing.
                string deletedSup = "";
                // When deleted-vehicle credit is not to be shown, supplement rows of service type
                // 'DEV' are excluded. This depends on FETCH_JURIS_FEE using the alias vs for the
                // table that holds srvc_type_ind.
                if (!showDeleteVehicleCredit)
                {
                    deletedSup = deletedSup + " and vs.srvc_type_ind" + " not in ('DEV')";
                }
                // Five parameters are always sent. The count goes up to six only when the vehicle
                // filter below adds the @VEH_ID_IN placeholder, so the number of placeholders and
                // the array size stay in step.
                int totalDbParam = 5;
                // A vehId of 0 means no vehicle filter: the fees of every vehicle on the
                // supplement are returned. Any other value limits the rows to that one vehicle.
                if (vehId != 0)
                {
                    deletedSup =
                        deletedSup +
                        " AND vs.VEH_ID = @VEH_ID_IN ";
                    totalDbParam = totalDbParam + 1;
                }
                // Example: with showDeleteVehicleCredit false and vehId 42, the text placed into
                // the query is " and vs.srvc_type_ind not in ('DEV') AND vs.VEH_ID = @VEH_ID_IN "
                // and six parameters are created. Only fixed text is formatted in, and the vehicle
                // id itself travels as a parameter. FETCH_JURIS_FEE must contain a {0}
                // placeholder, and any literal braces in it would need doubling for String.Format.
                String sql = String.Format(FETCH_JURIS_FEE, deletedSup);


                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // totalDbParam must be final before this call. The loop below adds every slot, so
                // the conditional population at index 5 has to match the conditional increment
                // above.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, totalDbParam);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", clientNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", supNo);
                // This repeats the vehId test that raised totalDbParam, so index 5 exists exactly
                // when it is populated here.
                if (vehId != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehId);
                }
                for (int i = 0; i < parameters.Length; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // Each row yields one pair whose value array is laid out as [0] IRP_FEE_M, the
                    // fee, and [1] CREDIT_M, the credit. Callers index the array by this fixed
                    // position.
                    string jur = _daoImpl.getStringValue(rs, "JUR");
                    decimal credit = _daoImpl.getDecimalValue(rs, "CREDIT_M");
                    decimal[] feeCredit = new decimal[] { _daoImpl.getDecimalValue(rs, "IRP_FEE_M"), credit };
                    KeyValuePair<string, decimal[]> jurKeyValue = new KeyValuePair<string, decimal[]>(jur, feeCredit);
                    // The match against baseJuris ignores case. A row whose JUR is null is dropped
                    // by the else branch, and reaches the list only if StringUtil.equalsIgnoreCase
                    // counts it as equal to baseJuris.
                    if (StringUtil.equalsIgnoreCase(jurKeyValue.Key, baseJuris))
                    {
                        // Each base row is inserted at index 0, so if several rows match, the last
                        // one read ends up first. Example: with baseJuris "CA" and rows read as
                        // CA, NV, ca, the result order is ca, CA, NV.
                        jurisFees.Insert(0, jurKeyValue);
                    }
                    else if (null != jurKeyValue.Key)
                    {
                        jurisFees.Add(jurKeyValue);
                    }
                }
            }
            catch (Exception e_)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getJurisFees() " + "-Data["
                               + SerializationUtil.GiveStringOfParas(valueobj) + "] Exception @ " + e_);
                throw new Exception("Exception @ VehicleFeeDaoSql.getJurisFees() @ " + e_.Message, e_);


            }
            finally
            {
                // Here resources are released reader first, then command, then connection, each
                // skipped if the failure came before it was created.
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending VehicleFeeDaoSql.getJurisFees()");
            return jurisFees;
        }

        /// <summary>
        /// Gets the Tag credit amount
        /// </summary>
        /// <param name="clientNo">Client No</param>
        /// <param name="fltNo">Fl No</param>
        /// <param name="fltExpMm">Expiry Month of Fleet</param>
        /// <param name="fltExpCcYy">Expiry year of Fleet</param>
        /// <param name="supNo">Sup No</param>
        /// <returns>Tag credit amount</returns>
        public decimal getTagCreditAmount(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo)
        {
            logger.debug("Enter in @  VehicleFeeDaoSql.getTagCreditAmount()");
            // Zero is returned when the query yields no row, so a caller cannot tell "no data"
            // from a stored credit of zero.
            decimal tagCredit = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            Dictionary<string, object> valueobj = new Dictionary<string, object>();
            valueobj.Add("clientNo", clientNo);
            valueobj.Add("fltNo", fltNo);
            valueobj.Add("fltExpMm", fltExpMm);
            valueobj.Add("fltExpCcYy", fltExpCcYy);
            valueobj.Add("supNo", supNo);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // FETCH_JURIS_TAG_CREDIT_FEE takes the same five _IN parameter names that
                // getJurisFees uses for its fixed parameters.
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_JURIS_TAG_CREDIT_FEE);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", clientNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", supNo);
                for (int i = 0; i < parameters.Length; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }

                rs = cmd.ExecuteReader();

                // Only the first row is read. Any further rows are ignored, so the query is
                // expected to return a single aggregated TAG_CREDIT value.
                if (rs.Read())
                {
                    tagCredit = _daoImpl.getDecimalValue(rs, "TAG_CREDIT");
                }
            }
            catch (Exception e_)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getTagCreditAmount() " + "-Data["
                               + SerializationUtil.GiveStringOfParas(valueobj) + "] Exception @ " + e_);
                throw new Exception("Exception @ VehicleFeeDaoSql.getTagCreditAmount() @ " + e_.Message, e_);

            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exit from @ VehicleFeeDaoSql.getTagCreditAmount()");
            return tagCredit;
        }

        /*                                                               */
        /*  This method takes in a IDataReader as parameter              */
        /*  Creates an instance of VehicleFeeDto class                   */
        /*  Assigns values to all the attributes in the VehicleFeeDto    */
        /* Returns the VehicleFeeDto which has been populated with all   */
        /* the attributes returned by the query, it returns NULL         */
        /* if rs is null                                                 */
        /*                                                               */
        private VehicleFeeDto rsToDto(IDataReader rs)
        {
            // The reader is not advanced here. It maps whatever row the caller has already moved
            // to with Read(), and the query behind it must return every column named below.
            VehicleFeeDto result = null;
            if (rs != null)
            {
                // The entry debug line is written only for a non-null reader, but the exit line
                // below is written in both cases.
                logger.debug("enter in @ VehicleFeeDaoSql.rsToDto()");

                result = new VehicleFeeDto();
                result.setCarrierAcNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                result.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                result.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                result.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                result.setSupNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
                result.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
                result.setJur(_daoImpl.getStringValue(rs, "JUR"));
                result.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                result.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                // The money columns credit, IRP fee, second-half IRP fee, full vehicle amount and
                // excess credit are all read as decimals, while the key columns use int or short
                // getters that match the DTO setters.
                result.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_M");
                result.IrpFee2ndM = _daoImpl.getDecimalValue(rs, "IRP_FEE_2ND_M");
                result.IrpFeeM = _daoImpl.getDecimalValue(rs, "IRP_FEE_M");
                result.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                result.VehFullM = _daoImpl.getDecimalValue(rs, "VEH_FULL_M");
                result.ExcessCreditM = _daoImpl.getDecimalValue(rs, "EXCESS_CREDIT_M");
                result.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }

            logger.debug("exit from @ VehicleFeeDaoSql.rsToDto()");
            return (result);
        }

        /// <summary>
        /// The jur fee string
        /// </summary>
        private string FETCH_JURIS_WITH_FINANCIAL_TRANS = "SELECT        A.JUR, SUM(A.IRP_FEE_M) AS JURIS_FEE,                              \r\n" +
                                                 "                                       SUM(A.CREDIT_M) AS CREDIT_FEE                                       \r\n" +
                                                 "                         FROM          " + SCHEMA_TRANS + ".MCS_IR_VEH_FEES A, " + SCHEMA_TRANS + ".MCS_IR_SUP B       \r\n" +
                                                 "                         WHERE         A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.FL_NBR=B.FL_NBR                 \r\n" +
                                                 "                         AND           A.FL_EXP_CCYY=B.FL_EXP_CCYY AND A.FL_EXP_MM = B.FL_EXP_MM           \r\n" +
                                                 "                         AND           A.SUP_NBR=B.SUP_NBR                                                 \r\n" +
                                                 "                         AND           B.FINANCIAL_TRANS= @FINANCIAL_TRANS_IN                               \r\n" +
                                                 "                         GROUP BY      A.JUR";

        /// <summary>
        /// Trailer Fee query.
        /// </summary>

        private string GET_TRAILER_FEES = "SELECT SUM(IRP_FEE_M) AS IRP_FEE_M ,SUM(CREDIT_M) AS CREDIT_M FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_FEES A, " + SCHEMA_TRANS + ".MCS_IR_VEH B\r\n" +
                                          "             WHERE A.VEH_ID=B.VEH_ID\r\n" +
                                          "             AND A.ACCOUNT_NBR= @ACCOUNT_NBR\r\n" +
                                          "             AND A.FL_NBR= @FL_NBR\r\n" +
                                          "             AND A.FL_EXP_CCYY= @FL_EXP_CCYY\r\n" +
                                          "             AND A.FL_EXP_MM= @FL_EXP_MM\r\n" +
                                          "             AND A.SUP_NBR= @SUP_NBR\r\n" +
                                          "             AND B.BODY_STYLE_IND NOT IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ")\r\n" +
                                          "             AND B.SEQ_NBR= (SELECT MAX(SEQ_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE VEH_ID=B.VEH_ID)";
        /// <summary>
        /// Trailer Fee with out refund query .
        /// </summary>

        private string GET_TRAILER_FEES_WITH_OUT_REFUND_AMT = "SELECT SUM(IRP_FEE_M) AS IRP_FEE_M ,SUM(CREDIT_M) AS CREDIT_M FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_FEES A, " + SCHEMA_TRANS + ".MCS_IR_VEH B," + SCHEMA_TRANS + ".MCS_IR_VEH_SUP C\r\n" +
                                          "             WHERE A.VEH_ID=B.VEH_ID\r\n" +
                                          "             AND A.ACCOUNT_NBR = C.ACCOUNT_NBR\r\n" +
                                          "             AND A.FL_NBR=C.FL_NBR\r\n" +
                                          "             AND A.FL_EXP_CCYY=C.FL_EXP_CCYY\r\n" +
                                          "             AND A.FL_EXP_MM=C.FL_EXP_MM\r\n" +
                                          "             AND A.SUP_NBR=C.SUP_NBR\r\n" +
                                          "             AND A.VEH_ID=C.VEH_ID\r\n" +
                                          "             AND C.SRVC_TYPE_IND NOT IN ('DEV')\r\n" +
                                          "             AND A.ACCOUNT_NBR= @ACCOUNT_NBR\r\n" +
                                          "             AND A.FL_NBR= @FL_NBR\r\n" +
                                          "             AND A.FL_EXP_CCYY= @FL_EXP_CCYY\r\n" +
                                          "             AND A.FL_EXP_MM= @FL_EXP_MM\r\n" +
                                          "             AND A.SUP_NBR= @SUP_NBR\r\n" +
                                          "             AND B.BODY_STYLE_IND NOT IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ")\r\n" +
                                          "             AND B.SEQ_NBR= (SELECT MAX(SEQ_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE VEH_ID=B.VEH_ID)";

        /// <summary>
        /// The sql fetch jur fee1.
        /// </summary>
        private string SQL_FETCH_JUR_FEE1 = " SELECT     B.JUR,B.COUNTRY_CODE_IND, SUM(A.IRP_FEE_M) AS JURIS_FEE, \r\n" +
                                            "                                                SUM(A.CREDIT_M) AS CREDIT_FEE , SUM(A.EXCESS_CREDIT_M) AS Excess_credit\r\n" +
                                            "                                     FROM       " + SCHEMA_TRANS + ".MCS_IR_VEH_FEES A , " + SCHEMA_CD + ".CD_JUR B, " + SCHEMA_TRANS + ".MCS_IR_SUP C , " + SCHEMA_TRANS + ".MCS_IR_FL F ";


        /// <summary>
        /// This fragment reads MCS_IR_COR_VEH_FEE as A alongside MCS_IR_SUP as C, and it stops
        /// after the FROM list. It selects A.JUR next to SUM aggregates, so a WHERE clause joining
        /// A to C and a GROUP BY A.JUR must be appended before it is valid SQL. Unlike
        /// SQL_FETCH_JUR_FEE1 it returns no COUNTRY_CODE_IND column, so code reading both results
        /// cannot expect that column here.
        /// </summary>
        private string SQL_FETCH_JUR_FEE2 = " SELECT      A.JUR, SUM(A.IRP_FEE_M) AS JURIS_FEE, \r\n" +
                                            "                                                SUM(A.CREDIT_M) AS CREDIT_FEE ,\r\n" +
                                            "SUM(A.EXCESS_CREDIT_M) AS Excess_credit\r\n" +
                                            "                                     FROM       " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEE A, " + SCHEMA_TRANS + ".MCS_IR_SUP C ";

        /// <summary>
        /// get Base jurisdiction fee  query.
        /// </summary>
        private String SQL_GET_BASE_JUR_FEE_FOR_JUR = "select SUM(BASE_M) AS BASE_M ,\r\n" + "SUM(BASE_CREDIT_M) AS BASE_CREDIT_M,\r\n" + "SUM(AAVT_FEE_M) AS AAVT_FEE_M,\r\n" + "SUM(AAVT_CREDIT_M) AS AAVT_CREDIT_M\r\n" + "FROM " + SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES A\r\n";
        /// <summary>
        /// BASE_JURIS_FEE and BASE_CREDIT_FEE add three columns within each row before summing.
        /// Under SQL rules a row where any of the three is NULL gives a NULL row total, and SUM
        /// skips it. Example: a row with BASE_M 100, EQUAL_HWY_FEE_M 20 and BASE_CNTY_REG_M NULL
        /// counts 100 in BASE_M but nothing in BASE_JURIS_FEE. The CASE sums count excess credit
        /// and extra amounts only for supplements whose SUP_TYPE_IND is not 'DEV', and a NULL
        /// SUP_TYPE_IND also falls to ELSE 0. The text ends after the FROM list, so joins, filters
        /// and GROUP BY B.JUR, B.COUNTRY_CODE_IND must be appended.
        /// </summary>
        private String SQL_GET_BASE_JUR_FEE1 = "SELECT B.JUR,\r\n" +
                                                "                                            B.COUNTRY_CODE_IND,\r\n" +
                                                "                                            SUM(A.BASE_M)                                                          AS BASE_M,\r\n" +
                                                "                                            SUM(A.EQUAL_HWY_FEE_M)                                                 AS EQUAL_HWY_FEE_M,\r\n" +
                                                "                                            SUM(A.BASE_CNTY_REG_M)                                                 AS BASE_CNTY_REG_M,\r\n" +
                                                "                                            SUM(A.BASE_M       +A.EQUAL_HWY_FEE_M+A.BASE_CNTY_REG_M)               AS BASE_JURIS_FEE,\r\n" +
                                                "                                            SUM(A.BASE_CREDIT_M+A.EQUAL_HWY_FEE_CREDIT_M+A.BASE_CNTY_REG_CREDIT_M) AS BASE_CREDIT_FEE ,\r\n" +
                                                "                                            SUM(A.BASE_CREDIT_M)                                                   AS BASE_CREDIT_M ,\r\n" +
                                                "                                            SUM(A.EQUAL_HWY_FEE_CREDIT_M)                                          AS EQUAL_HWY_FEE_CREDIT_M,\r\n" +
                                                "                                            SUM(A.BASE_CNTY_REG_CREDIT_M)                                          AS BASE_CNTY_REG_CREDIT_M,\r\n" +
                                                "                                            SUM(A.WEIGHT_FEE_M)                                                    AS WEIGHT_FEE_M,\r\n" +
                                                "                                            SUM(A.WEIGHT_CREDIT_M)                                                 AS WEIGHT_CREDIT_M,\r\n" +
                                                "                                            SUM(CASE \r\n" +
                                                "                                                                WHEN C.SUP_TYPE_IND  != 'DEV' \r\n" +
                                                "                                                                    THEN A.BASE_CNTY_EXCESS_CREDIT_M\r\n" +
                                                "                                                                ELSE 0 END ) as BASE_CNTY_EXCESS_CREDIT_M,\r\n" +
                                                "                                            SUM(CASE \r\n" +
                                                "                                                            WHEN C.SUP_TYPE_IND  != 'DEV' \r\n" +
                                                "                                                                THEN A.BASE_EXTRA_M\r\n" +
                                                "                                                            ELSE 0 END ) as BASE_EXTRA_M\r\n" +
                                                "                                        FROM " + SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES A ,\r\n" +
                                                "                                            " + SCHEMA_CD + ".CD_JUR B,\r\n" +
                                                "                                            " + SCHEMA_TRANS + ".MCS_IR_SUP C ,\r\n" +
                                                "                                            " + SCHEMA_TRANS + ".MCS_IR_FL F ";

        /// <summary>
        /// Delete query.
        /// </summary>
        private String DELETE_BASE_VEHICLE_FEE = "DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES \r\n" +
                                              "             WHERE ACCOUNT_NBR= @ACCOUNT_NBR \r\n" +
                                              "             AND   FL_NBR= @FL_NBR\r\n" +
                                              "             AND   FL_EXP_CCYY= @FL_EXP_CCYY\r\n" +
                                              "             AND   FL_EXP_MM = @FL_EXP_MM\r\n" +
                                              "             AND   SUP_NBR= @SUP_NBR";

        /// <summary>
        /// Fetch query.
        /// </summary>
        private string FETCH_JURIS_WITH_FINANCIAL_TRANS_EXEPT_SRVC_TYPE = " SELECT  A.JUR, SUM(A.IRP_FEE_M) AS JURIS_FEE, \r\n" +
                 "                         SUM(A.CREDIT_M) AS CREDIT_FEE \r\n" +
                 "                 FROM    " + SCHEMA_TRANS + ".MCS_IR_VEH_FEES A, " + SCHEMA_TRANS + ".MCS_IR_SUP B," + SCHEMA_TRANS + ".MCS_IR_VEH_SUP C \r\n" +
                 "                 WHERE   A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.FL_NBR=B.FL_NBR \r\n" +
                 "                 AND     A.FL_EXP_CCYY=B.FL_EXP_CCYY AND A.FL_EXP_MM = B.FL_EXP_MM \r\n" +
                 "                 AND     A.SUP_NBR=B.SUP_NBR \r\n" +
                 "                 AND     B.FINANCIAL_TRANS= @FINANCIAL_TRANS_IN \r\n" +
                 "                 AND     A.ACCOUNT_NBR=C.ACCOUNT_NBR \r\n" +
                 "                 AND     A.FL_NBR=C.FL_NBR \r\n" +
                 "                 AND     A.FL_EXP_CCYY=C.FL_EXP_CCYY\r\n" +
                 "                 AND     A.FL_EXP_MM=C.FL_EXP_MM\r\n" +
                 "                 AND     A.SUP_NBR=C.SUP_NBR \r\n" +
                 "                 AND     A.VEH_ID = C.VEH_ID ";

        /// <summary>
        /// Payment amount query1.
        /// </summary>
        private string GET_HALF_PAYMENT_AMT = " SELECT (                                            \r\n" +
               "               (SELECT SUM(IRP_FEE_M) IRPFEE                       \r\n" +
               "                   FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_FEES                       \r\n" +
               "                   WHERE                                           \r\n" +
               "                       ACCOUNT_NBR = @ACCOUNT_NBR AND              \r\n" +
               "                       FL_NBR = @FL_NBR                            \r\n" +
               "                       AND\tFL_EXP_CCYY = @FL_EXP_CCYY             \r\n" +
               "                       AND\tFL_EXP_MM = @FL_EXP_MM                 \r\n" +
               "                       AND\tSUP_NBR = @SUP_NBR                     \r\n" +
               "               ) - ( SELECT SUM(VF.CREDIT_M) IRPCREDIT             \r\n" +
               "                       FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_FEES VF,               \r\n" +
               "                               MCS_IR_VEH_SUP VS                   \r\n" +
               "                       WHERE\t                                   \r\n" +
               "                           VF.ACCOUNT_NBR = @ACCOUNT_NBR           \r\n" +
               "                           AND\tVF.FL_NBR = @FL_NBR                \r\n" +
               "                           AND\tVF.FL_EXP_CCYY = @FL_EXP_CCYY      \r\n" +
               "                           AND\tVF.FL_EXP_MM = @FL_EXP_MM          \r\n" +
               "                           AND\tVF.SUP_NBR = @SUP_NBR              \r\n" +
               "                           AND\tVF.ACCOUNT_NBR  = VS.ACCOUNT_NBR   \r\n" +
               "                           AND\tVF.FL_NBR  = VS.FL_NBR             \r\n" +
               "                           AND\tVF.FL_EXP_CCYY  = VS.FL_EXP_CCYY   \r\n" +
               "                           AND\tVF.FL_EXP_MM  = VS.FL_EXP_MM       \r\n" +
               "                           AND\tVF.SUP_NBR  = VS.SUP_NBR           \r\n" +
               "                           AND\tVF.VEH_ID  = VS.VEH_ID             \r\n" +
               "                           AND\tVS.SRVC_TYPE_IND  NOT IN ( 'DEV'  )\r\n" +
               "               ))";

        /// <summary>
        /// Second half query.
        /// </summary>
        private string FETCH_SECOND_HALF_AMT = "SELECT (SUM(IRP_FEE_2ND_M)-SUM(PERMIT_CREDIT_FEE_M )) AS IRP_FEE_2ND_M FROM " + SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES VF, " + SCHEMA_TRANS + ".MCS_IR_SUP S, " + SCHEMA_TRANS + ".MCS_IR_FL F\r\n" +
                "                WHERE VF.ACCOUNT_NBR=S.ACCOUNT_NBR\r\n" +
                "                AND VF.FL_NBR=S.FL_NBR\r\n" +
                "                AND VF.FL_EXP_CCYY=S.FL_EXP_CCYY\r\n" +
                "                AND VF.FL_EXP_MM=S.FL_EXP_MM\r\n" +
                "                AND VF.SUP_NBR=S.SUP_NBR\r\n" +
                "                AND S.ACCOUNT_NBR=F.ACCOUNT_NBR\r\n" +
                "                AND S.FL_NBR=F.FL_NBR\r\n" +
                "                AND S.FL_EXP_CCYY=F.FL_EXP_CCYY\r\n" +
                "                AND S.FL_EXP_MM=F.FL_EXP_MM\r\n" +
                "                AND VF.ACCOUNT_NBR= @ACCOUNT_NBR\r\n" +
                "                AND VF.FL_NBR= @FL_NBR\r\n" +
                "                AND VF.FL_EXP_CCYY= @FL_EXP_CCYY\r\n" +
                "                AND VF.FL_EXP_MM= @FL_EXP_MM\r\n" +
                "                AND VF.SUP_NBR= @SUP_NBR";

        /// <summary>
        /// The deleted vehicle fees.
        /// </summary>
        private string DELETED_VEHICLE_FEES = "(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_SUP S WHERE VS.ACCOUNT_NBR=VF.ACCOUNT_NBR\r\n" +
                "                AND VS.FL_NBR=VF.FL_NBR\r\n" +
                "                AND VS.FL_EXP_CCYY=VF.FL_EXP_CCYY\r\n" +
                "                AND VS.FL_EXP_MM=VF.FL_EXP_MM\r\n" +
                "                AND VS.SUP_NBR>VF.SUP_NBR\r\n" +
                "                AND VS.VEH_ID=VF.VEH_ID\r\n" +
                "                AND VS.SRVC_TYPE_IND='DEV'\r\n" +
                "                AND VS.ACCOUNT_NBR=S.ACCOUNT_NBR\r\n" +
                "                AND VS.FL_NBR=S.FL_NBR\r\n" +
                "                AND VS.FL_EXP_CCYY=S.FL_EXP_CCYY\r\n" +
                "                AND VS.FL_EXP_MM=S.FL_EXP_MM\r\n" +
                "                AND VS.SUP_NBR=S.SUP_NBR\r\n" +
                "                AND S.SUP_STAT_IND NOT IN ('O')\r\n" +
                "                AND DELETE_DT< DATEADD(mm,-6 ,cast(F.FL_EXP_MM as CHAR)  + '-' + CAST(F.FL_EXP_DAY AS CHAR) + '-' + CAST(F.FL_EXP_CCYY AS CHAR)))";
    }
}
