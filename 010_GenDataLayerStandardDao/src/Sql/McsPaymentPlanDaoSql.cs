/*
 * Reads and writes rows of the MCS_IR_PAYMENT_PLAN table as McsPaymentPlanDto objects, working
 * through an injected IDao that supplies connections, commands, parameters and typed column
 * readers. Each public method opens its own connection and builds a command from one of the static
 * SQL strings, sometimes with extra clauses appended at run time. Most methods then fill a
 * parameter array in a fixed order, execute the command, and for queries turn each row into a DTO
 * with rsToDto. A row is located by six columns: account, FL number, expiry year, expiry month,
 * sup number and plan number. Errors are logged with the call's inputs and rethrown as
 * DaoException, and finally blocks release the command, reader and connection, so no state carries
 * over between calls beyond what the constructor stores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements McsPaymentPlanDao on top of BasicDao. The only instance state is what the
    /// constructor assigns, so one instance can serve many calls, each of which gets and closes its
    /// own connection.
    /// </summary>
    public class McsPaymentPlanDaoSql : BasicDao, McsPaymentPlanDao
    {
        /// <summary>
        /// Stores the IDao that every method goes through for connections, commands, parameters and
        /// column reads. The code does not check for null here, so a null daoImpl only fails at the
        /// first data call, where the catch blocks wrap the NullReferenceException in DaoException.
        /// </summary>
        public McsPaymentPlanDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            // The logger is tagged with this type, so the entry, exit and fatal messages below are
            // reported under McsPaymentPlanDaoSql.
            this.logger = new AppLogger(typeof(McsPaymentPlanDaoSql));
            // The instance is marked initialized as soon as the IDao and logger are stored. No
            // further setup step is needed before calling any method.
            this._isInitialized = true;
        }
        /// <summary>
        /// Lists 35 columns and 35 placeholders in the same order. Adding a column means changing
        /// this text, the update text, the parameter count of 35 in both insertMcsPaymentPlanDto
        /// and updateMcsPaymentPlanDto, the Populate calls in both, and rsToDto, so that reads and
        /// writes stay in step.
        /// </summary>
        private static String SQL_INSERT_MCS_IR_PAYMENT_PLAN =
            @"Insert into " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            (ACCOUNT_NBR,
             FL_NBR,
             FL_EXP_CCYY,
             FL_EXP_MM,
             SUP_NBR,
             PLAN_NBR,
             PAY_DUE_DT,
             PAY_RECIEPT_DT,
             PAY_DATE,
             BASE_JUR_REG_FEE_M,
             PAY_PLAN_STATUS,
             SRVC_TRANS_ID,
             INVOICE_NBR,
             SESSION_NBR,
             FINANCIAL_TRANS,
             AMOUNT_DUE,
             REINSTANTEMENT_FEE,
             PENALTY_ONE_FEE,
             PENALTY_TWO_FEE,
             LAST_PENALTY_CALC_DATE,
             DISTRIBUTION_DATE,
             CREDIT_M,
             AMT_PAID,
             CREATE_USERID,
             CREATE_TS,
             LAST_UPD_USERID,
             LAST_UPD_TS,
             WORKSTATION_ID,
             OFFICE_ID,
            ORI_REINSTATEMENT_FEE,
            ORI_PENALTY_ONE_FEE,
            ORI_PENALTY_TWO_FEE,
            REINSTATEMENT_FEE_WAIVE_F,
            PENALTY_ONE_FEE_WAIVE_F,
            PENALTY_TWO_FEE_WAIVE_F)
            values
            (@ACCOUNT_NBR,@FL_NBR,@FL_EXP_CCYY,@FL_EXP_MM,@SUP_NBR,@PLAN_NBR,@PAY_DUE_DT,@PAY_RECIEPT_DT,@PAY_DATE,@BASE_JUR_REG_FEE_M,@PAY_PLAN_STATUS,@SRVC_TRANS_ID,@INVOICE_NBR,@SESSION_NBR,@FINANCIAL_TRANS,@AMOUNT_DUE,@REINSTANTEMENT_FEE,@PENALTY_ONE_FEE,@PENALTY_TWO_FEE,@LAST_PENALTY_CALC_DATE,@DISTRIBUTION_DATE,@CREDIT_M,@AMT_PAID,@CREATE_USERID,@CREATE_TS,@LAST_UPD_USERID,@LAST_UPD_TS,@WORKSTATION_ID,@OFFICE_ID,@ORI_REINSTATEMENT_FEE,
@ORI_PENALTY_ONE_FEE,
@ORI_PENALTY_TWO_FEE,
@REINSTATEMENT_FEE_WAIVE_F,
@PENALTY_ONE_FEE_WAIVE_F,
@PENALTY_TWO_FEE_WAIVE_F)";


        /// <summary>
        /// Matches on all six key columns, so it finds at most the rows for one plan entry of one
        /// account, FL number, expiry year, expiry month and sup number. getMcsPaymentPlanDto(int,
        /// short, short, short, short, short) uses it.
        /// </summary>
        private static String SQL_GET_MCS_IR_PAYMENT_PLAN =
            @"Select * from " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR
              and PLAN_NBR =@PLAN_NBR
              and SUP_NBR =@SUP_NBR";


        private static String SQL_UPDATE_MCS_IR_PAYMENT_PLAN =
            @"Update " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            set ACCOUNT_NBR = @ACCOUNT_NBR,
             FL_NBR = @FL_NBR,
             FL_EXP_CCYY = @FL_EXP_CCYY,
             FL_EXP_MM = @FL_EXP_MM,
             SUP_NBR = @SUP_NBR,
             PLAN_NBR = @PLAN_NBR,
             PAY_DUE_DT = @PAY_DUE_DT,
             PAY_RECIEPT_DT = @PAY_RECIEPT_DT,
             PAY_DATE = @PAY_DATE,
             BASE_JUR_REG_FEE_M = @BASE_JUR_REG_FEE_M,
             PAY_PLAN_STATUS = @PAY_PLAN_STATUS,
             SRVC_TRANS_ID = @SRVC_TRANS_ID,
             INVOICE_NBR = @INVOICE_NBR,
             SESSION_NBR = @SESSION_NBR,
             FINANCIAL_TRANS = @FINANCIAL_TRANS,
             AMOUNT_DUE = @AMOUNT_DUE,
             REINSTANTEMENT_FEE = @REINSTANTEMENT_FEE,
             PENALTY_ONE_FEE = @PENALTY_ONE_FEE,
             PENALTY_TWO_FEE = @PENALTY_TWO_FEE,
             LAST_PENALTY_CALC_DATE = @LAST_PENALTY_CALC_DATE,
             DISTRIBUTION_DATE = @DISTRIBUTION_DATE,
             CREDIT_M = @CREDIT_M,
             AMT_PAID = @AMT_PAID,
             CREATE_USERID = @CREATE_USERID,
             CREATE_TS = @CREATE_TS,
             LAST_UPD_USERID = @LAST_UPD_USERID,
             LAST_UPD_TS = @LAST_UPD_TS,
             WORKSTATION_ID = @WORKSTATION_ID,
             OFFICE_ID = @OFFICE_ID,
            ORI_REINSTATEMENT_FEE = @ORI_REINSTATEMENT_FEE,
            ORI_PENALTY_ONE_FEE = @ORI_PENALTY_ONE_FEE,
            ORI_PENALTY_TWO_FEE = @ORI_PENALTY_TWO_FEE,
            REINSTATEMENT_FEE_WAIVE_F  = @REINSTATEMENT_FEE_WAIVE_F,
            PENALTY_ONE_FEE_WAIVE_F = @PENALTY_ONE_FEE_WAIVE_F,
            PENALTY_TWO_FEE_WAIVE_F = @PENALTY_TWO_FEE_WAIVE_F
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR
              and PLAN_NBR =@PLAN_NBR
              and SUP_NBR =@SUP_NBR
";


        /// <summary>
        /// Uses the same six-column key as the select and update, so one call removes only rows of
        /// that exact plan entry.
        /// </summary>
        private static String SQL_DELETE_MCS_IR_PAYMENT_PLAN =
            @"Delete from " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR
              and PLAN_NBR =@PLAN_NBR
              and SUP_NBR =@SUP_NBR";


        /// <summary>
        /// Finds rows for the same account and expiry year whose FL_NBR differs from the given one.
        /// Expiry month, sup number and plan number are not part of the filter, so a row for any
        /// month of that year under another FL number counts.
        /// </summary>
        private static String SQL_IS_FIRST_TIME_MCS_IR_PAYMENT_PLAN =
            @"SELECT * from " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_NBR !=@FL_NBR";


        /// <summary>
        /// Uses the same filter as the single-row select minus PLAN_NBR, so it returns every plan
        /// number stored under one account, FL number, expiry year, expiry month and sup number.
        /// </summary>
        private static String SQL_GET_MCS_IR_PAYMENT_PLAN_DTOS =
            @"Select * from " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR
              and SUP_NBR =@SUP_NBR";

        /// <summary>
        /// Filters on invoice number alone, so the rows returned can belong to any account or plan
        /// that carries that invoice.
        /// </summary>
        private static String SQL_GET_MCS_IR_PAYMENT_PLAN_BY_INVOICE =
            @"Select * from " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            where INVOICE_NBR =@INVOICE_NBR";

        /// <summary>
        /// Ends with "where " and no condition of its own. It only forms valid SQL after a
        /// condition is appended, which getMcsPaymentPlanDtos(int[]) does with the text returned by
        /// addQueryArray.
        /// </summary>
        private static String SQL_GET_MCS_IR_PAYMENT_PLAN_BY_INVOICES =
            @"Select * from " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            where ";

        /// <summary>
        /// Has the same filter as the plans-for-one-sup select. getMcsPayPlanDateRangeLedger
        /// appends " AND PAY_DATE …" clauses after the last condition, so this text must keep
        /// ending with a complete condition and no trailing clause such as ORDER BY.
        /// </summary>
        private static String SQL_GET_MCS_IR_PAYMENT_PLAN_PAYMENT_DATE =
            @"Select * from " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR              
              and SUP_NBR =@SUP_NBR";

        /// <summary>
        /// Takes a half-open range on PAY_DATE and keeps only status 'P'. The status filter sits in
        /// the text itself, not in a parameter. getPaymentPlanDtoBtweenPaymentDate may add " AND
        /// DISTRIBUTION_DATE is null" after the trailing whitespace, so the text must end inside
        /// the WHERE clause.
        /// </summary>
        private static String SQL_GET_MCS_IR_PAYMENT_PLAN_BETWEENDATE =

@"SELECT *
                                                                       FROM   " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
                                                                       WHERE  PAY_DATE >=@PAY_DATE_FROM
                                                                              AND PAY_DATE < @PAY_DATE_TO
                                                                              AND PAY_PLAN_STATUS IN ( 'P' ) 
                                                                       ";

        /// <summary>
        /// Selects every row with the given plan number and status, across all accounts.
        /// </summary>
        private static String SQL_GET_MCS_IR_PAYMENT_PLAN_FOR_NOTIFICATION =
    @"SELECT *
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
                                                                            WHERE  PLAN_NBR =@PLAN_NBR
                                                                                   AND PAY_PLAN_STATUS =@PAY_PLAN_STATUS 
                                                                            ";

        /// <summary>
        /// Leaves out plan number 1 and status 'P' and takes a half-open due-date window. Under
        /// SQL's three-valued logic, rows whose PAY_PLAN_STATUS or PLAN_NBR is NULL fail the !=
        /// tests and are not returned.
        /// </summary>
        private static String SQL_GET_MCS_IR_PAYMENT_PLAN_FOR_PAYMENT_PLAN_NOTICE =
        @"SELECT *
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
                                                                            WHERE  PLAN_NBR != 1
                                                                                   AND PAY_PLAN_STATUS !='P'
                                                                                   AND PAY_DUE_DT >= @DATE1 AND PAY_DUE_DT < @DATE2 ";

        /// <summary>
        /// Returns rows of one sup that are in status 'I' and have a plan number below the one
        /// given. For example, a plan number of 3 returns the rows with plans 1 and 2 that are
        /// still 'I', and a plan number of 1 returns only rows with plan numbers below 1.
        /// </summary>
        private static String SQL_GET_MCS_PAYMENT_PLAN_FOR_CARTPAYMENT =
            @"SELECT *
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
                                                                            WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                                                   AND FL_NBR = @FL_NBR
                                                                                   AND FL_EXP_CCYY = @FL_EXP_CCYY
                                                                                   AND FL_EXP_MM = @FL_EXP_MM
                                                                                   AND SUP_NBR = @SUP_NBR
                                                                                   AND PAY_PLAN_STATUS = 'I' 
                                                                                   and PLAN_NBR <@PLAN_NBR";


        /// <summary>
        /// Holds a {0} placeholder that getMcsPayPlanForRefund fills with string.Format, either
        /// with an FL_NBR condition or with nothing. The text has no other braces, which
        /// string.Format would otherwise try to read as placeholders. Rows with status 'P' are left
        /// out, as are rows whose status is NULL, because of the != comparison.
        /// </summary>
        private static String SQL_GET_MCS_IR_PAYMENT_PLAN_REFUND =
            @"Select * from " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN
            where ACCOUNT_NBR = @ACCOUNT_NBR {0}
              and PAY_PLAN_STATUS != 'P'";

        /// <summary>
        /// Writes one new row from the DTO. All 35 columns come from the DTO, including the create
        /// and update user and timestamp fields, so the caller must fill those before calling.
        /// </summary>
        public void insertMcsPaymentPlanDto(McsPaymentPlanDto mcsPaymentPlanDto)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.insertMcsPaymentPlanDto()");
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            try
            {
                // A fresh connection per call. This method starts no transaction, so the insert is
                // not grouped with any other call made through this class.
                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, SQL_INSERT_MCS_IR_PAYMENT_PLAN);
                // The slot count must equal the number of Populate calls below. With fewer slots,
                // parameters[paraIndex++] throws IndexOutOfRangeException, which the catch wraps
                // in DaoException.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 35);
                int paraIndex = 0;
                // The calls follow the column order of the insert text, and each name matches its
                // @ placeholder. paraIndex moves one slot per call, so inserting a call in the
                // middle shifts every later slot but keeps the names paired with their values.
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ACCOUNT_NBR", mcsPaymentPlanDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_NBR", mcsPaymentPlanDto.getFlNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_CCYY", mcsPaymentPlanDto.getFlExpCcyy());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_MM", mcsPaymentPlanDto.getFlExpMm());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SUP_NBR", mcsPaymentPlanDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PLAN_NBR", mcsPaymentPlanDto.getPlanNo());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PAY_DUE_DT", mcsPaymentPlanDto.PayDueDate);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PAY_RECIEPT_DT", mcsPaymentPlanDto.getPayRecieptDt());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PAY_DATE", mcsPaymentPlanDto.getPayDate());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "BASE_JUR_REG_FEE_M", mcsPaymentPlanDto.getBaseJurRegFeeM());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PAY_PLAN_STATUS", mcsPaymentPlanDto.getPayPlanStatus());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SRVC_TRANS_ID", mcsPaymentPlanDto.getSrvcTransId());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "INVOICE_NBR", mcsPaymentPlanDto.getInvoiceNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SESSION_NBR", mcsPaymentPlanDto.getSessionNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FINANCIAL_TRANS", mcsPaymentPlanDto.getFinancialTrans());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "AMOUNT_DUE", mcsPaymentPlanDto.getAmountDue());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "REINSTANTEMENT_FEE", mcsPaymentPlanDto.ReinstantementFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PENALTY_ONE_FEE", mcsPaymentPlanDto.PenaltyOneFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PENALTY_TWO_FEE", mcsPaymentPlanDto.PenaltyTwoFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "LAST_PENALTY_CALC_DATE", mcsPaymentPlanDto.LastPenlatyCalcDate);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "DISTRIBUTION_DATE", mcsPaymentPlanDto.getDistributionDate());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "CREDIT_M", mcsPaymentPlanDto.CreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "AMT_PAID", mcsPaymentPlanDto.getAmtPaid());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "CREATE_USERID", mcsPaymentPlanDto.getCreateUserid());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "CREATE_TS", mcsPaymentPlanDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "LAST_UPD_USERID", mcsPaymentPlanDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "LAST_UPD_TS", mcsPaymentPlanDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "WORKSTATION_ID", mcsPaymentPlanDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "OFFICE_ID", mcsPaymentPlanDto.getOfficeId());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ORI_REINSTATEMENT_FEE", mcsPaymentPlanDto.OriReinstatementFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ORI_PENALTY_ONE_FEE", mcsPaymentPlanDto.OriPenaltyOneFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ORI_PENALTY_TWO_FEE", mcsPaymentPlanDto.OriPenaltyTwoFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "REINSTATEMENT_FEE_WAIVE_F", mcsPaymentPlanDto.ReinstatementFeeM_WaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PENALTY_ONE_FEE_WAIVE_F", mcsPaymentPlanDto.PenaltyOneFeeM_WaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PENALTY_TWO_FEE_WAIVE_F", mcsPaymentPlanDto.PenaltyTwoFeeM_WaiveF);
                // The filled parameters are attached in one step, just before execution. A
                // Populate call placed after this line would not reach the command.
                _daoImpl.AddRange(myCmd, parameters);
                // The affected-row count is not checked. A key that already exists surfaces only
                // as whatever exception the database raises, which the catch wraps.
                myCmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The whole DTO is serialized into the fatal log through
                // SerializationUtil.InvokeMethods, so every field value of the failed row shows up
                // in the log.
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.insertMcsPaymentPlanDto()-Data[" + SerializationUtil.InvokeMethods(mcsPaymentPlanDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.insertMcsPaymentPlanDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure. Each release is guarded against null because
                // an exception may happen before the command or connection is assigned.
                if (myCmd != null) myCmd.Dispose();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.insertMcsPaymentPlanDto()");
        }

        /// <summary>
        /// Reads the one plan row with the given six-part key, or returns null. Note that the
        /// parameter order here is account, year, month, FL number, plan, sup, while the insert
        /// uses a different order. Callers pass positional shorts, so swapping two short arguments
        /// compiles but looks up a different row.
        /// </summary>
        public McsPaymentPlanDto getMcsPaymentPlanDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short planNo, short supNbr)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getMcsPaymentPlanDto()");
            // These values are used only to build the fatal log message if the query fails. They
            // have no effect on the SQL.
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            debugParas.Add("accountNbr", accountNbr);
            debugParas.Add("flExpCcyy", flExpCcyy);
            debugParas.Add("flExpMm", flExpMm);
            debugParas.Add("flNbr", flNbr);
            debugParas.Add("planNo", planNo);
            debugParas.Add("supNbr", supNbr);

            McsPaymentPlanDto returnDto = null;
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            try
            {
                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, SQL_GET_MCS_IR_PAYMENT_PLAN);
                // Six slots for the six key placeholders of SQL_GET_MCS_IR_PAYMENT_PLAN.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 6);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PLAN_NBR", planNo);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(myCmd, parameters);
                dr = myCmd.ExecuteReader();
                // Only the first row is read. If more than one row shares the key, the one
                // returned depends on the database's row order, because the query has no ORDER BY.
                if (dr.Read())
                {
                    // rsToDto reads the current row, so it must follow a Read() that returned
                    // true.
                    returnDto = rsToDto(dr);
                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getMcsPaymentPlanDto()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getMcsPaymentPlanDto():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getMcsPaymentPlanDto()");
            // Stays null when no row matched, so callers must check for null before using the
            // result.
            return returnDto;
        }

        /// <summary>
        /// Answers true when the account has no row for the given expiry year under any other FL
        /// number. For example, with account 100, year Y and FL number 2: if the only rows are for
        /// FL number 2, the answer is true, and a single row for FL number 1 in year Y makes it
        /// false. Expiry month is ignored.
        /// </summary>
        public bool isFirstTimeSetUpForCurrentYear(int accountNbr, short flExpCcyy, short flNbr)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.isFirstTimeSetUpForCurrentYear()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            debugParas.Add("accountNbr", accountNbr);
            debugParas.Add("flExpCcyy", flExpCcyy);
            debugParas.Add("flNbr", flNbr);

            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            // Starts as true, so an empty result means first time. A query failure does not return
            // true; it throws DaoException instead.
            bool isFirtTime = true;
            try
            {
                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, SQL_IS_FIRST_TIME_MCS_IR_PAYMENT_PLAN);
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 3);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.AddRange(myCmd, parameters);
                dr = myCmd.ExecuteReader();
                // One row is enough to decide, so the reader is not advanced further.
                if (dr.Read())
                {
                    isFirtTime = false;
                }
            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.isFirstTimeSetUpForCurrentYear()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.isFirstTimeSetUpForCurrentYear():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.isFirstTimeSetUpForCurrentYear()");
            // Reached only when the query ran, so the answer always comes from real data.
            return isFirtTime;
        }

        /// <summary>
        /// Overwrites every column of the row found by the DTO's six key values with the DTO's
        /// values. Fields the caller left unset are written as they are, so callers usually load
        /// the row with getMcsPaymentPlanDto, change it and pass it back.
        /// </summary>
        public void updateMcsPaymentPlanDto(McsPaymentPlanDto mcsPaymentPlanDto)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.updateMcsPaymentPlanDto()");
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            try
            {
                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, SQL_UPDATE_MCS_IR_PAYMENT_PLAN);
                // Same 35 slots in the same order as the insert. The WHERE clause reuses the key
                // parameters already filled here, so it adds no slots.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 35);
                int paraIndex = 0;
                // These six key values both locate the row and are written back to it, so to move
                // a row to another key you would delete it and insert it again.
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ACCOUNT_NBR", mcsPaymentPlanDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_NBR", mcsPaymentPlanDto.getFlNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_CCYY", mcsPaymentPlanDto.getFlExpCcyy());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_MM", mcsPaymentPlanDto.getFlExpMm());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SUP_NBR", mcsPaymentPlanDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PLAN_NBR", mcsPaymentPlanDto.getPlanNo());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PAY_DUE_DT", mcsPaymentPlanDto.PayDueDate);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PAY_RECIEPT_DT", mcsPaymentPlanDto.getPayRecieptDt());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PAY_DATE", mcsPaymentPlanDto.getPayDate());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "BASE_JUR_REG_FEE_M", mcsPaymentPlanDto.getBaseJurRegFeeM());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PAY_PLAN_STATUS", mcsPaymentPlanDto.getPayPlanStatus());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SRVC_TRANS_ID", mcsPaymentPlanDto.getSrvcTransId());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "INVOICE_NBR", mcsPaymentPlanDto.getInvoiceNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SESSION_NBR", mcsPaymentPlanDto.getSessionNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FINANCIAL_TRANS", mcsPaymentPlanDto.getFinancialTrans());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "AMOUNT_DUE", mcsPaymentPlanDto.getAmountDue());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "REINSTANTEMENT_FEE", mcsPaymentPlanDto.ReinstantementFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PENALTY_ONE_FEE", mcsPaymentPlanDto.PenaltyOneFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PENALTY_TWO_FEE", mcsPaymentPlanDto.PenaltyTwoFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "LAST_PENALTY_CALC_DATE", mcsPaymentPlanDto.LastPenlatyCalcDate);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "DISTRIBUTION_DATE", mcsPaymentPlanDto.getDistributionDate());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "CREDIT_M", mcsPaymentPlanDto.CreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "AMT_PAID", mcsPaymentPlanDto.getAmtPaid());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "CREATE_USERID", mcsPaymentPlanDto.getCreateUserid());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "CREATE_TS", mcsPaymentPlanDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "LAST_UPD_USERID", mcsPaymentPlanDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "LAST_UPD_TS", mcsPaymentPlanDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "WORKSTATION_ID", mcsPaymentPlanDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "OFFICE_ID", mcsPaymentPlanDto.getOfficeId());
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ORI_REINSTATEMENT_FEE", mcsPaymentPlanDto.OriReinstatementFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ORI_PENALTY_ONE_FEE", mcsPaymentPlanDto.OriPenaltyOneFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ORI_PENALTY_TWO_FEE", mcsPaymentPlanDto.OriPenaltyTwoFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "REINSTATEMENT_FEE_WAIVE_F", mcsPaymentPlanDto.ReinstatementFeeM_WaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PENALTY_ONE_FEE_WAIVE_F", mcsPaymentPlanDto.PenaltyOneFeeM_WaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PENALTY_TWO_FEE_WAIVE_F", mcsPaymentPlanDto.PenaltyTwoFeeM_WaiveF);
                _daoImpl.AddRange(myCmd, parameters);
                // The affected-row count is ignored. If no row has the DTO's key, the update
                // changes nothing and raises no error.
                myCmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // Logs the full DTO, the same way as the insert failure log.
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.updateMcsPaymentPlanDto()-Data[" + SerializationUtil.InvokeMethods(mcsPaymentPlanDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.updateMcsPaymentPlanDto():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.updateMcsPaymentPlanDto()");
        }

        /// <summary>
        /// Deletes the row or rows with the given six-part key. Arguments are positional shorts in
        /// the order account, year, month, FL number, plan, sup. A key with no row changes nothing
        /// and raises no error, because the ExecuteNonQuery result is not checked.
        /// </summary>
        public void deleteMcsPaymentPlanDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short planNo, short supNbr)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.deleteMcsPaymentPlanDto()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            debugParas.Add("accountNbr", accountNbr);
            debugParas.Add("flExpCcyy", flExpCcyy);
            debugParas.Add("flExpMm", flExpMm);
            debugParas.Add("flNbr", flNbr);
            debugParas.Add("planNo", planNo);
            debugParas.Add("supNbr", supNbr);

            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            try
            {
                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, SQL_DELETE_MCS_IR_PAYMENT_PLAN);
                // Six slots matching the six key placeholders of SQL_DELETE_MCS_IR_PAYMENT_PLAN.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 6);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PLAN_NBR", planNo);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(myCmd, parameters);
                myCmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.deleteMcsPaymentPlanDto()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.deleteMcsPaymentPlanDto():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.deleteMcsPaymentPlanDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO, one column per property, reading by
        /// column name through the typed IDao helpers. Every query here uses SELECT *, so all 35
        /// columns are present. A query that selects fewer columns would make these named reads
        /// fail.
        /// </summary>
        private McsPaymentPlanDto rsToDto(IDataReader dr)
        {
            McsPaymentPlanDto tmpDto = null;

            // A null reader gives a null DTO rather than an exception. Every caller passes a
            // reader that ExecuteReader has just returned and Read() has just advanced.
            if (dr != null)
            {
                tmpDto = new McsPaymentPlanDto();

                // The helper type for each column matches the type the DTO setter takes: int for
                // account, invoice, session, service transaction and financial transaction
                // numbers; short for the FL, expiry, sup and plan numbers; decimal for amounts and
                // fees; DateTime for dates; string for status, flag, user, workstation and office
                // columns.
                tmpDto.setAccountNbr(_daoImpl.getIntValue(dr, "ACCOUNT_NBR"));
                tmpDto.setFlNbr(_daoImpl.getShortValue(dr, "FL_NBR"));
                tmpDto.setFlExpCcyy(_daoImpl.getShortValue(dr, "FL_EXP_CCYY"));
                tmpDto.setFlExpMm(_daoImpl.getShortValue(dr, "FL_EXP_MM"));
                tmpDto.setSupNbr(_daoImpl.getShortValue(dr, "SUP_NBR"));
                tmpDto.setPlanNo(_daoImpl.getShortValue(dr, "PLAN_NBR"));
                // Some columns go to properties and others to setter methods. Both forms write the
                // DTO field that the insert and update read back, so the round trip keeps each
                // value.
                tmpDto.PayDueDate = _daoImpl.getDateTimeValue(dr, "PAY_DUE_DT");
                tmpDto.setPayRecieptDt(_daoImpl.getDateTimeValue(dr, "PAY_RECIEPT_DT"));
                tmpDto.setPayDate(_daoImpl.getDateTimeValue(dr, "PAY_DATE"));
                tmpDto.setBaseJurRegFeeM(_daoImpl.getDecimalValue(dr, "BASE_JUR_REG_FEE_M"));
                tmpDto.setPayPlanStatus(_daoImpl.getStringValue(dr, "PAY_PLAN_STATUS"));
                tmpDto.setSrvcTransId(_daoImpl.getIntValue(dr, "SRVC_TRANS_ID"));
                tmpDto.setInvoiceNbr(_daoImpl.getIntValue(dr, "INVOICE_NBR"));
                tmpDto.setSessionNbr(_daoImpl.getIntValue(dr, "SESSION_NBR"));
                tmpDto.setFinancialTrans(_daoImpl.getIntValue(dr, "FINANCIAL_TRANS"));
                tmpDto.setAmountDue(_daoImpl.getDecimalValue(dr, "AMOUNT_DUE"));
                tmpDto.ReinstantementFeeM = _daoImpl.getDecimalValue(dr, "REINSTANTEMENT_FEE");
                tmpDto.PenaltyOneFeeM = _daoImpl.getDecimalValue(dr, "PENALTY_ONE_FEE");
                tmpDto.PenaltyTwoFeeM = _daoImpl.getDecimalValue(dr, "PENALTY_TWO_FEE");
                tmpDto.LastPenlatyCalcDate = _daoImpl.getDateTimeValue(dr, "LAST_PENALTY_CALC_DATE");
                tmpDto.setDistributionDate(_daoImpl.getDateTimeValue(dr, "DISTRIBUTION_DATE"));
                tmpDto.CreditM = _daoImpl.getDecimalValue(dr, "CREDIT_M");
                tmpDto.setAmtPaid(_daoImpl.getDecimalValue(dr, "AMT_PAID"));
                tmpDto.setCreateUserid(_daoImpl.getStringValue(dr, "CREATE_USERID"));
                tmpDto.setCreateTs(_daoImpl.getDateTimeValue(dr, "CREATE_TS"));
                tmpDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                tmpDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                tmpDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                tmpDto.setOfficeId(_daoImpl.getStringValue(dr, "OFFICE_ID"));
                tmpDto.OriReinstatementFeeM = _daoImpl.getDecimalValue(dr, "ORI_REINSTATEMENT_FEE");
                tmpDto.OriPenaltyOneFeeM = _daoImpl.getDecimalValue(dr, "ORI_PENALTY_ONE_FEE");
                tmpDto.OriPenaltyTwoFeeM = _daoImpl.getDecimalValue(dr, "ORI_PENALTY_TWO_FEE");
                // The three waiver flags are read as strings and stored in the same DTO properties
                // the insert and update write from.
                tmpDto.ReinstatementFeeM_WaiveF = _daoImpl.getStringValue(dr, "REINSTATEMENT_FEE_WAIVE_F");
                tmpDto.PenaltyOneFeeM_WaiveF = _daoImpl.getStringValue(dr, "PENALTY_ONE_FEE_WAIVE_F");
                tmpDto.PenaltyTwoFeeM_WaiveF = _daoImpl.getStringValue(dr, "PENALTY_TWO_FEE_WAIVE_F");
            }
            // A new object is built for each row, so the DTOs in a returned list never share
            // state.
            return tmpDto;
        }

        /// <summary>
        /// Returns every plan row under one account, FL number, expiry year, expiry month and sup
        /// number, in the order the database returns them. The list is empty, never null, when
        /// nothing matches.
        /// </summary>
        public List<McsPaymentPlanDto> getMcsPaymentPlanDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getMcsPaymentPlanDtos()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            debugParas.Add("accountNbr", accountNbr);
            debugParas.Add("flExpCcyy", flExpCcyy);
            debugParas.Add("flExpMm", flExpMm);
            debugParas.Add("flNbr", flNbr);
            debugParas.Add("supNbr", supNbr);

            McsPaymentPlanDto returnDto = null;
            List<McsPaymentPlanDto> myList = new List<McsPaymentPlanDto>();
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            try
            {
                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, SQL_GET_MCS_IR_PAYMENT_PLAN_DTOS);
                // Five slots matching SQL_GET_MCS_IR_PAYMENT_PLAN_DTOS, which has no PLAN_NBR
                // condition.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 5);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(myCmd, parameters);
                dr = myCmd.ExecuteReader();
                // Every row is added, so the list holds all plan numbers found.
                while (dr.Read())
                {
                    returnDto = new McsPaymentPlanDto();
                    returnDto = rsToDto(dr);
                    myList.Add(returnDto);
                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getMcsPaymentPlanDtos()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getMcsPaymentPlanDtos():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getMcsPaymentPlanDtos()");
            // The list is built in full before the connection closes, so callers can use it after
            // the call returns.
            return myList;
        }
        /// <summary>
        /// An overload by invoice number that returns a list rather than a single DTO, because more
        /// than one plan row can share an invoice. The list is empty when none match.
        /// </summary>
        public List<McsPaymentPlanDto> getMcsPaymentPlanDto(int invoiceNo)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getMcsPaymentPlanDto()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            debugParas.Add("invoiceNo", invoiceNo);

            List<McsPaymentPlanDto> myList = new List<McsPaymentPlanDto>();
            McsPaymentPlanDto returnDto = null;
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            try
            {
                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, SQL_GET_MCS_IR_PAYMENT_PLAN_BY_INVOICE);
                // A single slot for @INVOICE_NBR.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 1);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "INVOICE_NBR", invoiceNo);
                _daoImpl.AddRange(myCmd, parameters);
                dr = myCmd.ExecuteReader();
                // All matching rows are collected in database order.
                while (dr.Read())
                {
                    returnDto = rsToDto(dr);
                    myList.Add(returnDto);
                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getMcsPaymentPlanDto()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getMcsPaymentPlanDto():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getMcsPaymentPlanDto()");
            return myList;
        }

        /// <summary>
        /// Finds rows whose invoice number is in the given array. The condition comes entirely from
        /// the text returned by addQueryArray, which is appended after "where ".
        /// </summary>
        public List<McsPaymentPlanDto> getMcsPaymentPlanDtos(int[] invoiceNos)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getMcsPaymentPlanDtos()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            // The array itself is stored under the "invoiceNo" key for the failure log.
            debugParas.Add("invoiceNo", invoiceNos);

            List<McsPaymentPlanDto> myList = new List<McsPaymentPlanDto>();
            McsPaymentPlanDto returnDto = null;
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            try
            {
                myCon = this._daoImpl.getDatabaseConnection();

                // No parameter array is created or attached in this method. The command runs with
                // exactly the text formed by the base select plus the addQueryArray result, so
                // whatever that text contains is what the database receives.
                myCmd = this._daoImpl.CreateIDbCommand(myCon, SQL_GET_MCS_IR_PAYMENT_PLAN_BY_INVOICES + _daoImpl.addQueryArray("INVOICE_NBR", invoiceNos, true));
                dr = myCmd.ExecuteReader();
                while (dr.Read())
                {
                    returnDto = rsToDto(dr);
                    myList.Add(returnDto);
                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getMcsPaymentPlanDtos()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getMcsPaymentPlanDtos():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getMcsPaymentPlanDtos()");
            return myList;
        }
        /// <summary>
        /// Returns the rows of one sup whose PAY_DATE falls in an optional date range, leaving out
        /// plan number 1. Passing DateTime.MinValue for fromDate or toDate drops that bound, so
        /// MinValue for both returns every row of the sup except plan 1.
        /// </summary>
        public List<McsPaymentPlanDto> getMcsPayPlanDateRangeLedger(int accountNbr,
                                                                    short flExpCcyy,
                                                                    short flExpMm,
                                                                    short flNbr,
                                                                    short supNbr,
                                                                    DateTime fromDate,
                                                                    DateTime toDate)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getMcsPayPlanDateRangeLedger()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            debugParas.Add("accountNbr", accountNbr);
            debugParas.Add("flExpCcyy", flExpCcyy);
            debugParas.Add("flExpMm", flExpMm);
            debugParas.Add("flNbr", flNbr);
            debugParas.Add("supNbr", supNbr);

            McsPaymentPlanDto returnDto = null;
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            List<McsPaymentPlanDto> tmpList = new List<McsPaymentPlanDto>();

            try
            {
                // Counts the next free slot while the fixed and optional parameters are filled, so
                // the two optional dates always land right after the five key slots.
                int parameterPosition = 0;

                string dateRange = "";
                string sqlStr = "";

                // The five base parameters match the five conditions of
                // SQL_GET_MCS_IR_PAYMENT_PLAN_PAYMENT_DATE. One slot is added for each date bound
                // in use, giving a count of 5, 6 or 7.
                int totalParameterCount = 5;

                // The same MinValue test appears again when the parameters are filled below. The
                // two places must stay identical, or the slot count and the placeholders in the
                // text stop matching.
                if (!fromDate.Equals(DateTime.MinValue))
                {
                    dateRange += " AND PAY_DATE >=@FROM_DATE";
                    totalParameterCount++;
                }

                // The upper bound is exclusive. Together with toDate.AddDays(1) below, this makes
                // toDate an inclusive day.
                if (!toDate.Equals(DateTime.MinValue))
                {
                    dateRange += " AND PAY_DATE < @TO_DATE";
                    totalParameterCount++;
                }

                // The date clauses are added after the fixed filter, so they combine with it by
                // AND.
                sqlStr = SQL_GET_MCS_IR_PAYMENT_PLAN_PAYMENT_DATE + dateRange;

                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, sqlStr);

                // The array is sized for the number of bounds in use. A bound filled here without
                // its clause in the text, or the reverse, would leave a slot or placeholder
                // unmatched.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, totalParameterCount);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterPosition++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterPosition++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterPosition++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterPosition++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterPosition++], "SUP_NBR", supNbr);

                // When only toDate is given, FROM_DATE is skipped and TO_DATE takes slot 5, the
                // position that follows the five key slots.
                if (!fromDate.Equals(DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterPosition++], "FROM_DATE", fromDate);
                }

                if (!toDate.Equals(DateTime.MinValue))
                {
                    // One day is added to toDate so that the whole last day is included. A toDate
                    // of day D at midnight becomes a bound of D+1 at midnight, so a payment at
                    // 15:00 on day D matches. If toDate carries a time, everything before that
                    // time on the next day also matches. For DateTime.MaxValue, AddDays throws
                    // ArgumentOutOfRangeException, which the catch wraps in DaoException.
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterPosition++], "TO_DATE", toDate.AddDays(1));
                }
                _daoImpl.AddRange(myCmd, parameters);
                dr = myCmd.ExecuteReader();
                while (dr.Read())
                {
                    returnDto = new McsPaymentPlanDto();
                    returnDto = rsToDto(dr);
                    // Plan number 1 is removed in C# after reading rather than in the SQL, so
                    // those rows still travel from the database but never reach the list.
                    if (returnDto.PlanNo != 1)
                    {
                        tmpList.Add(returnDto);
                    }
                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getMcsPayPlanDateRangeLedger()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getMcsPayPlanDateRangeLedger():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getMcsPayPlanDateRangeLedger()");
            // The list may be empty, for example when plan 1 is the only row in range.
            return tmpList;
        }
        /// <summary>
        /// Returns rows of status 'P' with PAY_DATE from fromDate up to the end of toDate's day,
        /// across all accounts. When batchProcess trims to "CFD", only rows with no
        /// DISTRIBUTION_DATE are kept. Any other value, including null or blank, adds no filter.
        /// </summary>
        public List<McsPaymentPlanDto> getPaymentPlanDtoBtweenPaymentDate(DateTime fromDate, DateTime toDate, string batchProcess)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getPaymentPlanDtoBtweenPaymentDate()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            debugParas.Add("fromDate", fromDate);
            // The failure log records toDate plus one day, which is the bound actually sent to the
            // database, not the caller's value.
            debugParas.Add("toDate", toDate.AddDays(1));
            debugParas.Add("option", batchProcess);
            List<McsPaymentPlanDto> myList = new List<McsPaymentPlanDto>();
            McsPaymentPlanDto returnDto = null;
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            try
            {
                // The variable holds the whole SQL text, not only a date clause. It starts as the
                // fixed range query and may gain the distribution filter.
                string dateRange = String.Empty;
                dateRange = SQL_GET_MCS_IR_PAYMENT_PLAN_BETWEENDATE;
                if (batchProcess != null && batchProcess.Trim() != String.Empty)
                {
                    // The comparison is exact and case-sensitive after trimming, so " CFD "
                    // matches and "cfd" does not.
                    if (batchProcess.Trim() == "CFD")
                    {
                        dateRange += " AND DISTRIBUTION_DATE is null";
                    }
                }
                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, dateRange);
                // Always two slots, because the optional distribution clause uses no parameter.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "PAY_DATE_FROM", fromDate);
                // As in the ledger method, adding a day makes toDate an inclusive day under the
                // query's exclusive upper bound. For example, fromDate D and toDate D cover the
                // whole of day D.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "PAY_DATE_TO", toDate.AddDays(1));
                _daoImpl.AddRange(myCmd, parameters);
                dr = myCmd.ExecuteReader();
                while (dr.Read())
                {
                    returnDto = rsToDto(dr);
                    myList.Add(returnDto);
                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getPaymentPlanDtoBtweenPaymentDate()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getPaymentPlanDtoBtweenPaymentDate():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getPaymentPlanDtoBtweenPaymentDate()");
            return myList;
        }

        /// <summary>
        /// Returns every row, across all accounts, that has the given plan number and status. A
        /// null payPlanStat is passed as a parameter, and with the = comparison that matches no
        /// rows under standard SQL NULL rules.
        /// </summary>
        public List<McsPaymentPlanDto> getPaymentPlanDtosForNotification(short planNbr,
                                                                    string payPlanStat)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getPaymentPlanDtosForNotification()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            debugParas.Add("planNbr", planNbr);
            debugParas.Add("payPlanStat", payPlanStat);

            List<McsPaymentPlanDto> myList = new List<McsPaymentPlanDto>();
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            try
            {
                // The query text is used unchanged. Nothing is appended, so the two parameters
                // cover every placeholder.
                string queryStr = String.Empty;

                queryStr = SQL_GET_MCS_IR_PAYMENT_PLAN_FOR_NOTIFICATION;

                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, queryStr);
                // Two slots, for @PLAN_NBR and @PAY_PLAN_STATUS.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 2);
                int paraIndex = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PLAN_NBR", planNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PAY_PLAN_STATUS", payPlanStat);

                _daoImpl.AddRange(myCmd, parameters);
                dr = myCmd.ExecuteReader();
                while (dr.Read())
                {
                    // Rows go straight into the list, one new DTO each.
                    myList.Add(rsToDto(dr));
                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getPaymentPlanDtosForNotification()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getPaymentPlanDtosForNotification():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getPaymentPlanDtosForNotification()");
            return myList;
        }

        /// <summary>
        /// Returns rows, across all accounts, whose due date falls on RunDate's day, excluding plan
        /// number 1 and status 'P'. The time of day on RunDate shifts the whole window, so callers
        /// usually pass a date at midnight.
        /// </summary>
        public List<McsPaymentPlanDto> getPaymentPlanDtosForInstallmentPaymentNotice(DateTime RunDate)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getPaymentPlanDtosForInstallmentPaymentNotice()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            // Only RunDate is logged. Both query bounds follow from it.
            debugParas.Add("RunDate", RunDate);

            List<McsPaymentPlanDto> myList = new List<McsPaymentPlanDto>();
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            try
            {
                string queryStr = String.Empty;

                queryStr = SQL_GET_MCS_IR_PAYMENT_PLAN_FOR_PAYMENT_PLAN_NOTICE;

                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, queryStr);
                // Two slots, for @DATE1 and @DATE2.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 2);
                int paraIndex = 0;

                // The lower bound is inclusive and the upper bound exclusive, so DATE1 = RunDate
                // and DATE2 = RunDate + 1 day take due dates from RunDate up to but not including
                // midnight of the next day. A row due at exactly that next midnight is taken only
                // on the next day's run.
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "DATE1", RunDate);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "DATE2", RunDate.AddDays(1));

                _daoImpl.AddRange(myCmd, parameters);
                dr = myCmd.ExecuteReader();
                while (dr.Read())
                {
                    // Each matching row becomes a separate DTO, added in database order.
                    myList.Add(rsToDto(dr));
                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getPaymentPlanDtosForInstallmentPaymentNotice()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getPaymentPlanDtosForInstallmentPaymentNotice():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getPaymentPlanDtosForInstallmentPaymentNotice()");
            return myList;
        }


        /// <summary>
        /// Collects the lower-numbered plan rows of one sup that are still in status 'I'. The
        /// parameter order here is account, FL number, year, month, sup, plan, which differs from
        /// the other key lookups in this class. The query text fixes the status at 'I', so it is
        /// not a parameter.
        /// </summary>
        public List<McsPaymentPlanDto> getPaymentPlanDtosforCart(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, short planNbr)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getPaymentPlanDtosforCart()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            debugParas.Add("accountNbr", accountNbr);
            debugParas.Add("flExpCcyy", flExpCcyy);
            debugParas.Add("flExpMm", flExpMm);
            debugParas.Add("flNbr", flNbr);
            debugParas.Add("supNbr", supNbr);
            debugParas.Add("planNo", planNbr);

            // Stays empty when no earlier open plan exists, for example when planNbr is 1.
            List<McsPaymentPlanDto> tmpList = new List<McsPaymentPlanDto>();
            IDbCommand myCmd = null;
            IDataReader myReader = null;
            IDbConnection myCon = null;

            try
            {
                myCon = this._daoImpl.getDatabaseConnection();

                string queryStr = String.Empty;
                queryStr = SQL_GET_MCS_PAYMENT_PLAN_FOR_CARTPAYMENT;
                myCmd = this._daoImpl.CreateIDbCommand(myCon, queryStr);

                // Six slots. The parameters are filled in this method's own order, and each name
                // matches its placeholder.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, 6);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[paraIndex++], "PLAN_NBR", planNbr);
                _daoImpl.AddRange(myCmd, parameters);
                myReader = myCmd.ExecuteReader();
                while (myReader.Read())
                {
                    tmpList.Add(rsToDto(myReader));
                }
            }
            catch (DbException sqlEx)
            {
                // This catch handles DbException only. Any other exception, such as an index or
                // cast error from rsToDto, passes through unwrapped and without this log line,
                // although the finally block still releases the resources. The message does not
                // include the debugParas values.
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getPaymentPlanDtosforCart()" + sqlEx.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getPaymentPlanDtosforCart():" + sqlEx.Message, sqlEx);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (myReader != null) myReader.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getPaymentPlanDtosforCart()");
            return tmpList;
        }

        /// <summary>
        /// Returns the account's rows whose status is not 'P', optionally limited to one FL number.
        /// The default of -1, and any value of 0 or below, means all FL numbers. Only values above
        /// zero add the FL_NBR condition.
        /// </summary>
        public List<McsPaymentPlanDto> getMcsPayPlanForRefund(
            int accountNbr, short flNbr = -1)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getMcsPayPlanForRefund()");
            Dictionary<String, Object> debugParas = new Dictionary<String, Object>();

            // Only the account number is logged. flNbr is not in the failure message, even when it
            // filters the query.
            debugParas.Add("accountNbr", accountNbr);

            McsPaymentPlanDto returnDto = null;
            IDbConnection myCon = null;
            IDbCommand myCmd = null;
            IDataReader dr = null;
            List<McsPaymentPlanDto> tmpList = new List<McsPaymentPlanDto>();

            try
            {
                int parameterPosition = 0;

                // One slot for the account, plus one more when the FL_NBR condition is added.
                int totalparamenter = 1;

                // The working text starts as the template with {0} still in it. Both branches
                // below replace the placeholder, so the braces never reach the database.
                var sortOrder = SQL_GET_MCS_IR_PAYMENT_PLAN_REFUND;

                // Must use the same test as the later parameter step. Otherwise the text would
                // have @FL_NBR with no parameter, or a parameter with no placeholder.
                if (flNbr > 0)
                {
                    totalparamenter++;
                    // The condition lands right after the account test, giving, for flNbr 2,
                    // "where ACCOUNT_NBR = @ACCOUNT_NBR  and FL_NBR =@FL_NBR  and PAY_PLAN_STATUS
                    // != 'P'".
                    sortOrder = string.Format(sortOrder, " and FL_NBR =@FL_NBR ");
                }
                else
                {
                    // Replacing the placeholder with an empty string leaves the account and status
                    // conditions joined by whitespace, which is still valid SQL.
                    sortOrder = string.Format(sortOrder, string.Empty);
                }

                myCon = this._daoImpl.getDatabaseConnection();

                myCmd = this._daoImpl.CreateIDbCommand(myCon, sortOrder);

                // The array holds 1 or 2 slots, matching the text just built.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(myCmd, totalparamenter);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterPosition++], "ACCOUNT_NBR", accountNbr);

                // Fills slot 1 only when the text contains @FL_NBR. Otherwise the array has a
                // single slot.
                if (flNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterPosition++], "FL_NBR", flNbr);
                }

                _daoImpl.AddRange(myCmd, parameters);
                dr = myCmd.ExecuteReader();
                // Rows come back in database order. The query has no ORDER BY, so callers cannot
                // assume any order of plan numbers or dates.
                while (dr.Read())
                {
                    returnDto = new McsPaymentPlanDto();
                    returnDto = rsToDto(dr);
                    tmpList.Add(returnDto);
                }
            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in McsPaymentPlanDaoSql.getMcsPayPlanForRefund()-Data[" + SerializationUtil.GiveStringOfParas(debugParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getMcsPayPlanForRefund():" + ex.Message, ex);
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                if (dr != null) dr.Close();
                if (myCon != null) myCon.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getMcsPayPlanForRefund()");
            // The result is empty, not null, when the account has no row outside status 'P'.
            return tmpList;
        }
    }
}
