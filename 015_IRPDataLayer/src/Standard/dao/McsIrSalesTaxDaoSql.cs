/*
 * Reads and writes rows of the MCS_IR_SALES_TAX_DETAIL table in the SCHEMA_TRANS schema through
 * the injected IDao, mapping each row to and from a McsIrSalesTaxDto. Each database method opens
 * its own connection, builds a command from one of the static SQL strings, fills its parameters if
 * it has any, runs it, and closes the command and connection in a finally block, so no connection
 * is held between calls. The single-row read and the delete find rows by six key values, while the
 * update finds its row by UID alone. The insert first draws a UID from a stored procedure when the
 * DTO carries none. Both read paths share rsToDto to turn the current reader row into a DTO, and
 * every failure is logged with its input data and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// SQL implementation of McsIrSalesTaxDao. It holds no per-call state: the only state it uses
    /// is the IDao, logger and initialized flag set in the constructor, and each call creates and
    /// releases its own connection, command and reader.
    /// </summary>
    public class McsIrSalesTaxDaoSql : BasicDao,McsIrSalesTaxDao
    {
        /// <summary>
        /// Stores the IDao that every method uses to get connections, create commands and
        /// parameters, and read typed column values. It also creates the logger and marks the
        /// instance as initialized. No connection is opened here.
        /// </summary>
        public McsIrSalesTaxDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrSalesTaxDaoSql));
            _isInitialized = true;
        }
        #region Constants

        /// <summary>
        /// Insert of one full row with 52 columns, each bound by a parameter of the same name. The
        /// order in which insertMcsIrSalesTaxDto fills parameters follows this column list, with
        /// LEASE_IND and UID last. Adding a column means extending both the column and values
        /// lists, adding a PopulateIDbDataParameter call, and raising the count of 52 passed to
        /// CreateIDbDataParameter.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_SALES_TAX = "Insert into " + SCHEMA_TRANS + ".MCS_IR_SALES_TAX_DETAIL\r\n" +
            "            (ACCOUNT_NBR,\r\n" +
            "             BUYER_ADDR,\r\n" +
            "             BUYER_CITY,\r\n" +
            "             BUYER_JUR,\r\n" +
            "             BUYER_NAME,\r\n" +
            "             BUYER_POSTCODE,\r\n" +
            "             BUYER_REG_TYPE_IND,\r\n" +
            "             BUYER_RIN,\r\n" +
            "             FL_EXP_CCYY,\r\n" +
            "             FL_EXP_MM,\r\n" +
            "             FL_NBR,\r\n" +
            "             FUEL_TYPE_IND,\r\n" +
            "             GL_CODE,\r\n" +
            "             HST_BUYER_DEALER_NBR,\r\n" +
            "             HST_BUYER_DEALER_OVR_NBR,\r\n" +
            "             HST_EXEMPTION_CD,\r\n" +
            "             HST_SALES_TYPE_IND,\r\n" +
            "             HST_SELL_DEALER_NBR,\r\n" +
            "             HST_SELL_DEALER_OVR_NBR,\r\n" +
            "             LCS_BODY_TYPE,\r\n" +
            "             LCS_VEHICLE_STATUS,\r\n" +
            "             MAKE_IND,\r\n" +
            "             MODEL_IND,\r\n" +
            "             MV_NBR,\r\n" +
            "             MV_TYPE,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             OPERATOR_ID,\r\n" +
            "             PAY_RECEIPT_DT,\r\n" +
            "             PLATE_NBR,\r\n" +
            "             PURCH_LOC,\r\n" +
            "             REC_STAT_IND,\r\n" +
            "             RECORD_ID,\r\n" +
            "             SALES_TAX_RSN,\r\n" +
            "             SELL_PRICE,\r\n" +
            "             SELLER_ADDR,\r\n" +
            "             SELLER_CITY,\r\n" +
            "             SELLER_JUR,\r\n" +
            "             SELLER_NAME,\r\n" +
            "             SELLER_POSTCODE,\r\n" +
            "             SELLER_REG_TYPE_IND,\r\n" +
            "             SELLER_RIN,\r\n" +
            "             SEQ_NBR,\r\n" +
            "             SUP_EFF_DT,\r\n" +
            "             SUP_NBR,\r\n" +
            "             TAX_AMT,\r\n" +
            "             TAX_RATE_IND,\r\n" +
            "             VEH_CCYY,\r\n" +
            "             VEH_CLASS_IND,\r\n" +
            "             VEH_ID,\r\n" +
            "             VIN,\r\n" +
            "             LEASE_IND,\r\n" +
            "             UID)\r\n" +
            "            values\r\n" +
            "            ( @ACCOUNT_NBR,\r\n" +
            "				@BUYER_ADDR,\r\n" +
            "				@BUYER_CITY,\r\n" +
            "				@BUYER_JUR,\r\n" +
            "				@BUYER_NAME,\r\n" +
            "				@BUYER_POSTCODE,\r\n" +
            "				@BUYER_REG_TYPE_IND,\r\n" +
            "				@BUYER_RIN,\r\n" +
            "				@FL_EXP_CCYY,\r\n" +
            "				@FL_EXP_MM,\r\n" +
            "				@FL_NBR,\r\n" +
            "				@FUEL_TYPE_IND,\r\n" +
            "				@GL_CODE,\r\n" +
            "				@HST_BUYER_DEALER_NBR,\r\n" +
            "				@HST_BUYER_DEALER_OVR_NBR,\r\n" +
            "				@HST_EXEMPTION_CD,\r\n" +
            "				@HST_SALES_TYPE_IND,\r\n" +
            "				@HST_SELL_DEALER_NBR,\r\n" +
            "				@HST_SELL_DEALER_OVR_NBR,\r\n" +
            "				@LCS_BODY_TYPE,\r\n" +
            "				@LCS_VEHICLE_STATUS,\r\n" +
            "				@MAKE_IND,\r\n" +
            "				@MODEL_IND,\r\n" +
            "				@MV_NBR,\r\n" +
            "				@MV_TYPE,\r\n" +
            "				@OFFICE_ID,\r\n" +
            "				@OPERATOR_ID,\r\n" +
            "				@PAY_RECEIPT_DT,\r\n" +
            "				@PLATE_NBR,\r\n" +
            "				@PURCH_LOC,\r\n" +
            "				@REC_STAT_IND,\r\n" +
            "				@RECORD_ID,\r\n" +
            "				@SALES_TAX_RSN,\r\n" +
            "				@SELL_PRICE,\r\n" +
            "				@SELLER_ADDR,\r\n" +
            "				@SELLER_CITY,\r\n" +
            "				@SELLER_JUR,\r\n" +
            "				@SELLER_NAME,\r\n" +
            "				@SELLER_POSTCODE,\r\n" +
            "				@SELLER_REG_TYPE_IND,\r\n" +
            "				@SELLER_RIN,\r\n" +
            "				@SEQ_NBR,\r\n" +
            "				@SUP_EFF_DT,\r\n" +
            "				@SUP_NBR,\r\n" +
            "				@TAX_AMT,\r\n" +
            "				@TAX_RATE_IND,\r\n" +
            "				@VEH_CCYY,\r\n" +
            "				@VEH_CLASS_IND,\r\n" +
            "				@VEH_ID,\r\n" +
            "				@VIN,\r\n" +
            "				@LEASE_IND,\r\n" +
            "				@UID)";

        /// <summary>
        /// Selects by the six-part key ACCOUNT_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_NBR, SUP_NBR,
        /// VEH_ID. Select * is what lets rsToDto read every column by name. If several rows share
        /// the key, getMcsIrSalesTaxDto maps only the first one the reader returns.
        /// </summary>
        private static string SQL_GET_MCS_IR_SALES_TAX = "Select * from " + SCHEMA_TRANS + ".MCS_IR_SALES_TAX_DETAIL\r\n" +
            "            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
            "              and FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
            "              and FL_EXP_MM = @FL_EXP_MM\r\n" +
            "              and FL_NBR = @FL_NBR\r\n" +
            "              and SUP_NBR = @SUP_NBR\r\n" +
            "              and VEH_ID = @VEH_ID";

        /// <summary>
        /// Overwrites every column, including the six key columns, on the row whose UID matches. A
        /// DTO fetched by key, edited and passed back can therefore change that row's key values.
        /// The statement has 51 SET assignments plus the UID predicate, which is why the update
        /// fills 52 parameters.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_SALES_TAX_DETAIL = "Update " + SCHEMA_TRANS + ".MCS_IR_SALES_TAX_DETAIL\r\n" +
            "            set ACCOUNT_NBR = @ACCOUNT_NBR,\r\n" +
            "                BUYER_ADDR = @BUYER_ADDR,\r\n" +
            "                BUYER_CITY = @BUYER_CITY,\r\n" +
            "                BUYER_JUR = @BUYER_JUR,\r\n" +
            "                BUYER_NAME = @BUYER_NAME,\r\n" +
            "                BUYER_POSTCODE = @BUYER_POSTCODE,\r\n" +
            "                BUYER_REG_TYPE_IND = @BUYER_REG_TYPE_IND,\r\n" +
            "                BUYER_RIN = @BUYER_RIN,\r\n" +
            "                FL_EXP_CCYY = @FL_EXP_CCYY,\r\n" +
            "                FL_EXP_MM = @FL_EXP_MM,\r\n" +
            "                FL_NBR = @FL_NBR,\r\n" +
            "                FUEL_TYPE_IND = @FUEL_TYPE_IND,\r\n" +
            "                GL_CODE = @GL_CODE,\r\n" +
            "                HST_BUYER_DEALER_NBR = @HST_BUYER_DEALER_NBR,\r\n" +
            "                HST_BUYER_DEALER_OVR_NBR = @HST_BUYER_DEALER_OVR_NBR,\r\n" +
            "                HST_EXEMPTION_CD = @HST_EXEMPTION_CD,\r\n" +
            "                HST_SALES_TYPE_IND = @HST_SALES_TYPE_IND,\r\n" +
            "                HST_SELL_DEALER_NBR = @HST_SELL_DEALER_NBR,\r\n" +
            "                HST_SELL_DEALER_OVR_NBR = @HST_SELL_DEALER_OVR_NBR,\r\n" +
            "                LCS_BODY_TYPE = @LCS_BODY_TYPE,\r\n" +
            "                LCS_VEHICLE_STATUS = @LCS_VEHICLE_STATUS,\r\n" +
            "                LEASE_IND = @LEASE_IND,\r\n" +
            "                MAKE_IND = @MAKE_IND,\r\n" +
            "                MODEL_IND = @MODEL_IND,\r\n" +
            "                MV_NBR = @MV_NBR,\r\n" +
            "                MV_TYPE = @MV_TYPE,\r\n" +
            "                OFFICE_ID = @OFFICE_ID,\r\n" +
            "                OPERATOR_ID = @OPERATOR_ID,\r\n" +
            "                PAY_RECEIPT_DT = @PAY_RECEIPT_DT,\r\n" +
            "                PLATE_NBR = @PLATE_NBR,\r\n" +
            "                PURCH_LOC = @PURCH_LOC,\r\n" +
            "                REC_STAT_IND = @REC_STAT_IND,\r\n" +
            "                RECORD_ID = @RECORD_ID,\r\n" +
            "                SALES_TAX_RSN = @SALES_TAX_RSN,\r\n" +
            "                SELL_PRICE = @SELL_PRICE,\r\n" +
            "                SELLER_ADDR = @SELLER_ADDR,\r\n" +
            "                SELLER_CITY = @SELLER_CITY,\r\n" +
            "                SELLER_JUR = @SELLER_JUR,\r\n" +
            "                SELLER_NAME = @SELLER_NAME,\r\n" +
            "                SELLER_POSTCODE = @SELLER_POSTCODE,\r\n" +
            "                SELLER_REG_TYPE_IND = @SELLER_REG_TYPE_IND,\r\n" +
            "                SELLER_RIN = @SELLER_RIN,\r\n" +
            "                SEQ_NBR = @SEQ_NBR,\r\n" +
            "                SUP_EFF_DT = @SUP_EFF_DT,\r\n" +
            "                SUP_NBR = @SUP_NBR,\r\n" +
            "                TAX_AMT = @TAX_AMT,\r\n" +
            "                TAX_RATE_IND = @TAX_RATE_IND,\r\n" +
            "                VEH_CCYY = @VEH_CCYY,\r\n" +
            "                VEH_CLASS_IND = @VEH_CLASS_IND,\r\n" +
            "                VEH_ID = @VEH_ID,\r\n" +
            "                VIN = @VIN\r\n" +
            "            where UID = @UID\r\n";

        /// <summary>
        /// Uses the same six-column predicate as the keyed select, so it removes every row matching
        /// those values, not one row by UID.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_SALES_TAX =
            "Delete from " + SCHEMA_TRANS + ".MCS_IR_SALES_TAX_DETAIL\r\n" +
            "            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
            "              and FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
            "              and FL_EXP_MM = @FL_EXP_MM\r\n" +
            "              and FL_NBR = @FL_NBR\r\n" +
            "              and SUP_NBR = @SUP_NBR\r\n" +
            "              and VEH_ID = @VEH_ID";

        /// <summary>
        /// Not SQL text but the name of a stored procedure in the same schema. getSalesTaxSequence
        /// runs it with CommandType.StoredProcedure and reads a SEQ column from its first result
        /// row.
        /// </summary>
        private static string MAX_SEQ_IN_SALES_TAX = SCHEMA_TRANS + ".MCS_IR_SALES_TAX_DETAIL_SEQUENCE";

        private static string SQL_GET_MCS_IR_SALES_TAX_Dtos =
            "Select * from " + SCHEMA_TRANS + ".MCS_IR_SALES_TAX_DETAIL\r\n" +
            "            where REC_STAT_IND = 'O' AND PAY_RECEIPT_DT >= @START_DT and TAX_AMT != 0  and PAY_RECEIPT_DT <= @END_DT";
        #endregion
        #region ENHD-FEAT:Add new Module
        /// <summary>
        /// Writes the DTO as a new row. When UID is 0, a new UID is taken from the sequence
        /// procedure on a separate connection before the insert connection is opened. That UID is
        /// written back into the caller's DTO, so after a successful call the caller holds the key
        /// the row was stored under.
        /// </summary>
        public void insertMcsIrSalesTaxDto(McsIrSalesTaxDto mcsIrSalesTaxDto)
        {
            logger.debug("Entering McsIrSalesTaxDaoSql.insertMcsIrSalesTaxDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                // Zero means "no UID assigned yet". Any non-zero UID is inserted as given, so a
                // caller re-inserting a DTO that already has a UID keeps that value.
                if (mcsIrSalesTaxDto.UID == 0)
                {
                    // This assignment mutates the caller's object and stays in place even if the
                    // insert below fails. If the procedure returns no row, getSalesTaxSequence
                    // yields 0 and UID remains 0.
                    mcsIrSalesTaxDto.UID= getSalesTaxSequence();
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_SALES_TAX);
                // The array size must match the number of PopulateIDbDataParameter calls below.
                // With one call too many, i reaches 52 and the index throws, which the catch turns
                // into the wrapped exception.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 52);
                int i = 0;
                // Each call writes one DTO property into the next slot, with i advancing once per
                // call. The sequence follows the column order of SQL_INSERT_MCS_IR_SALES_TAX.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR", mcsIrSalesTaxDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_ADDR", mcsIrSalesTaxDto.BuyerAddr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_CITY", mcsIrSalesTaxDto.BuyerCity);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_JUR", mcsIrSalesTaxDto.BuyerJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_NAME", mcsIrSalesTaxDto.BuyerName);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_POSTCODE", mcsIrSalesTaxDto.BuyerPostcode);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_REG_TYPE_IND", mcsIrSalesTaxDto.BuyerRegTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_RIN", mcsIrSalesTaxDto.BuyerRin);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY", mcsIrSalesTaxDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM", mcsIrSalesTaxDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR", mcsIrSalesTaxDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FUEL_TYPE_IND", mcsIrSalesTaxDto.FuelTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "GL_CODE", mcsIrSalesTaxDto.GlCode);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_BUYER_DEALER_NBR", mcsIrSalesTaxDto.HstBuyerDealerNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_BUYER_DEALER_OVR_NBR", mcsIrSalesTaxDto.HstBuyerDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_EXEMPTION_CD", mcsIrSalesTaxDto.HstExemptionCd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_SALES_TYPE_IND", mcsIrSalesTaxDto.HstSalesTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_SELL_DEALER_NBR", mcsIrSalesTaxDto.HstSellDealerNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_SELL_DEALER_OVR_NBR", mcsIrSalesTaxDto.HstSellDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LCS_BODY_TYPE", mcsIrSalesTaxDto.LcsBodyType);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LCS_VEHICLE_STATUS", mcsIrSalesTaxDto.LcsVehicleStatus);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MAKE_IND", mcsIrSalesTaxDto.MakeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MODEL_IND", mcsIrSalesTaxDto.ModelInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MV_NBR", mcsIrSalesTaxDto.MvNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MV_TYPE", mcsIrSalesTaxDto.MvType);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", mcsIrSalesTaxDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OPERATOR_ID", mcsIrSalesTaxDto.OperatorId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PAY_RECEIPT_DT", mcsIrSalesTaxDto.PayReceiptDt);

                _daoImpl.PopulateIDbDataParameter(paras[i++], "PLATE_NBR", mcsIrSalesTaxDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PURCH_LOC", mcsIrSalesTaxDto.PurchLoc);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REC_STAT_IND", mcsIrSalesTaxDto.RecStatInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "RECORD_ID", mcsIrSalesTaxDto.RecordId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SALES_TAX_RSN", mcsIrSalesTaxDto.SalesTaxRsn);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELL_PRICE", mcsIrSalesTaxDto.SellPrice);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_ADDR", mcsIrSalesTaxDto.SellerAddr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_CITY", mcsIrSalesTaxDto.SellerCity);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_JUR", mcsIrSalesTaxDto.SellerJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_NAME", mcsIrSalesTaxDto.SellerName);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_POSTCODE", mcsIrSalesTaxDto.SellerPostcode);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_REG_TYPE_IND", mcsIrSalesTaxDto.SellerRegTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_RIN", mcsIrSalesTaxDto.SellerRin);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SEQ_NBR", mcsIrSalesTaxDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_EFF_DT", mcsIrSalesTaxDto.SupEffDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR", mcsIrSalesTaxDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TAX_AMT", mcsIrSalesTaxDto.TaxAmt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TAX_RATE_IND", mcsIrSalesTaxDto.TaxRateInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VEH_CCYY", mcsIrSalesTaxDto.VehCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VEH_CLASS_IND", mcsIrSalesTaxDto.VehClassInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VEH_ID", mcsIrSalesTaxDto.VehId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VIN", mcsIrSalesTaxDto.Vin);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LEASE_IND", mcsIrSalesTaxDto.LeaseInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UID", mcsIrSalesTaxDto.UID);
                // Attaches all filled parameters to the command in one step. Nothing reaches the
                // database until ExecuteNonQuery runs.
                _daoImpl.AddRange(cmd, paras);
                // The affected-row count is not read. Success is judged only by the absence of an
                // exception.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log line includes the whole DTO as rendered by
                // SerializationUtil.InvokeMethods, followed by the provider's message.
                logger.fatal("Exception in McsIrSalesTaxDaoSql.insertMcsIrSalesTaxDto()-Data[" +
                    SerializationUtil.InvokeMethods(mcsIrSalesTaxDto) + "]:" + e.Message);
                // Callers always receive a plain Exception whose message names this method. The
                // provider exception is kept as InnerException for its type and stack.
                throw new Exception("Exception in McsIrSalesTaxDaoSql.insertMcsIrSalesTaxDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike. It disposes the command and closes the
                // connection, and the null checks cover a failure raised before either was
                // created.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrSalesTaxDaoSql.insertMcsIrSalesTaxDto()");
        }

        /// <summary>
        /// Fetches one row by the six-part key and maps it with rsToDto. It returns null when no
        /// row matches, so callers must check for null before using the result.
        /// </summary>
        public McsIrSalesTaxDto getMcsIrSalesTaxDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int vehId)
        {
            logger.debug("Entering McsIrSalesTaxDaoSql.getMcsIrSalesTaxDto()");
            // This dictionary is used only to describe the inputs in the fatal log line. It is not
            // what gets bound to the command.
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("flExpCcyy", flExpCcyy);
            paras.Add("flExpMm", flExpMm);
            paras.Add("flNbr", flNbr);
            paras.Add("supNbr", supNbr);
            paras.Add("vehId", vehId);

            McsIrSalesTaxDto dto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_SALES_TAX);
                // Six parameters, one for each predicate in SQL_GET_MCS_IR_SALES_TAX, filled in
                // the same order as the WHERE clause.
                IDbDataParameter[] idps = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(idps[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "VEH_ID", vehId);
                _daoImpl.AddRange(cmd, idps);
                // Read is called at most once. If several rows share the key, only the first
                // returned is mapped and the rest are ignored.
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // rsToDto needs the reader positioned on a row, which the successful Read
                    // above guarantees.
                    dto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrSalesTaxDaoSql.getMcsIrSalesTaxDto()-Data[" +
                    SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new Exception("Exception in McsIrSalesTaxDaoSql.getMcsIrSalesTaxDto():" + e.Message, e);
            }
            finally
            {
                // Releases the command, reader and connection. The null checks make this cleanup
                // work even when the failure occurred before they were created.
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrSalesTaxDaoSql.getMcsIrSalesTaxDto()");
            // dto stays null when no row was read.
            return dto;
        }

        /// <summary>
        /// Rewrites all 51 non-key columns, plus the six key columns, of the row identified by the
        /// DTO's UID. The DTO must carry the UID of an existing row, as returned by rsToDto or set
        /// by insertMcsIrSalesTaxDto.
        /// </summary>
        public void updateMcsIrSalesTaxDto(McsIrSalesTaxDto mcsIrSalesTaxDetailDto)
        {
            logger.debug("Entering McsIrSalesTaxDaoSql.updateMcsIrSalesTaxDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_SALES_TAX_DETAIL);
                // 52 slots: one per SET assignment plus UID for the WHERE clause.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 52);
                int i = 0;
                // The fill order follows the SET clause of SQL_UPDATE_MCS_IR_SALES_TAX_DETAIL.
                // There LEASE_IND comes right after LCS_VEHICLE_STATUS, unlike the insert order,
                // where it comes near the end.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR", mcsIrSalesTaxDetailDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_ADDR", mcsIrSalesTaxDetailDto.BuyerAddr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_CITY", mcsIrSalesTaxDetailDto.BuyerCity);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_JUR", mcsIrSalesTaxDetailDto.BuyerJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_NAME", mcsIrSalesTaxDetailDto.BuyerName);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_POSTCODE", mcsIrSalesTaxDetailDto.BuyerPostcode);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_REG_TYPE_IND", mcsIrSalesTaxDetailDto.BuyerRegTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BUYER_RIN", mcsIrSalesTaxDetailDto.BuyerRin);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY", mcsIrSalesTaxDetailDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM", mcsIrSalesTaxDetailDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR", mcsIrSalesTaxDetailDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FUEL_TYPE_IND", mcsIrSalesTaxDetailDto.FuelTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "GL_CODE", mcsIrSalesTaxDetailDto.GlCode);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_BUYER_DEALER_NBR", mcsIrSalesTaxDetailDto.HstBuyerDealerNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_BUYER_DEALER_OVR_NBR", mcsIrSalesTaxDetailDto.HstBuyerDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_EXEMPTION_CD", mcsIrSalesTaxDetailDto.HstExemptionCd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_SALES_TYPE_IND", mcsIrSalesTaxDetailDto.HstSalesTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_SELL_DEALER_NBR", mcsIrSalesTaxDetailDto.HstSellDealerNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "HST_SELL_DEALER_OVR_NBR", mcsIrSalesTaxDetailDto.HstSellDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LCS_BODY_TYPE", mcsIrSalesTaxDetailDto.LcsBodyType);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LCS_VEHICLE_STATUS", mcsIrSalesTaxDetailDto.LcsVehicleStatus);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LEASE_IND", mcsIrSalesTaxDetailDto.LeaseInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MAKE_IND", mcsIrSalesTaxDetailDto.MakeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MODEL_IND", mcsIrSalesTaxDetailDto.ModelInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MV_NBR", mcsIrSalesTaxDetailDto.MvNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MV_TYPE", mcsIrSalesTaxDetailDto.MvType);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", mcsIrSalesTaxDetailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OPERATOR_ID", mcsIrSalesTaxDetailDto.OperatorId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PAY_RECEIPT_DT", mcsIrSalesTaxDetailDto.PayReceiptDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PLATE_NBR", mcsIrSalesTaxDetailDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PURCH_LOC", mcsIrSalesTaxDetailDto.PurchLoc);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "REC_STAT_IND", mcsIrSalesTaxDetailDto.RecStatInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "RECORD_ID", mcsIrSalesTaxDetailDto.RecordId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SALES_TAX_RSN", mcsIrSalesTaxDetailDto.SalesTaxRsn);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELL_PRICE", mcsIrSalesTaxDetailDto.SellPrice);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_ADDR", mcsIrSalesTaxDetailDto.SellerAddr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_CITY", mcsIrSalesTaxDetailDto.SellerCity);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_JUR", mcsIrSalesTaxDetailDto.SellerJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_NAME", mcsIrSalesTaxDetailDto.SellerName);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_POSTCODE", mcsIrSalesTaxDetailDto.SellerPostcode);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_REG_TYPE_IND", mcsIrSalesTaxDetailDto.SellerRegTypeInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SELLER_RIN", mcsIrSalesTaxDetailDto.SellerRin);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SEQ_NBR", mcsIrSalesTaxDetailDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_EFF_DT", mcsIrSalesTaxDetailDto.SupEffDt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR", mcsIrSalesTaxDetailDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TAX_AMT", mcsIrSalesTaxDetailDto.TaxAmt);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TAX_RATE_IND", mcsIrSalesTaxDetailDto.TaxRateInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VEH_CCYY", mcsIrSalesTaxDetailDto.VehCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VEH_CLASS_IND", mcsIrSalesTaxDetailDto.VehClassInd);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VEH_ID", mcsIrSalesTaxDetailDto.VehId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VIN", mcsIrSalesTaxDetailDto.Vin);
                // UID is the only value in the WHERE clause. If it matches no row, for example 0,
                // the statement changes nothing and no exception follows, because the affected-row
                // count is discarded.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UID", mcsIrSalesTaxDetailDto.UID);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log includes the full DTO, so the values that failed to write can be seen in
                // the log.
                logger.fatal("Exception in McsIrSalesTaxDaoSql.updateMcsIrSalesTaxDto()-Data[" +
                    SerializationUtil.InvokeMethods(mcsIrSalesTaxDetailDto) + "]:" + e.Message);
                throw new Exception("Exception in McsIrSalesTaxDaoSql.updateMcsIrSalesTaxDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrSalesTaxDaoSql.updateMcsIrSalesTaxDto()");
        }

        /// <summary>
        /// Deletes every row matching the six-part key. A key that matches nothing completes
        /// without error, because the affected-row count from ExecuteNonQuery is not checked.
        /// </summary>
        public void deleteMcsIrSalesTaxDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int vehId)
        {
            logger.debug("Entering McsIrSalesTaxDaoSql.deleteMcsIrSalesTaxDto()");
            // Used only to render the inputs in the fatal log message if the delete fails.
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("flExpCcyy", flExpCcyy);
            paras.Add("flExpMm", flExpMm);
            paras.Add("flNbr", flNbr);
            paras.Add("supNbr", supNbr);
            paras.Add("vehId", vehId);

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_SALES_TAX);
                // Six parameters, one for each predicate of SQL_DELETE_MCS_IR_SALES_TAX. These
                // must stay in step with the same key used by the keyed select.
                IDbDataParameter[] idps = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(idps[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "VEH_ID", vehId);
                _daoImpl.AddRange(cmd, idps);
                // No transaction is opened here, so the delete is committed or rejected by the
                // connection's own behaviour as soon as this returns.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrSalesTaxDaoSql.deleteMcsIrSalesTaxDto()-Data[" +
                    SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new Exception("Exception in McsIrSalesTaxDaoSql.deleteMcsIrSalesTaxDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrSalesTaxDaoSql.deleteMcsIrSalesTaxDto()");
        }

        /// <summary>
        /// Lists open, non-zero-tax rows whose payment receipt date falls in the inclusive range.
        /// Each matching row is mapped through rsToDto in reader order. The result is never null.
        /// </summary>
        public List<McsIrSalesTaxDto> getMcsIrSalesTaxDtoS(DateTime startDt, DateTime endDt)
        {
            logger.debug("Entering McsIrSalesTaxDaoSql.getMcsIrSalesTaxDtoS()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("startDt", startDt);
            paras.Add("endDt", endDt);

            // Created before the query so that a query matching nothing returns an empty list
            // rather than null.
            List<McsIrSalesTaxDto> dtos = new List<McsIrSalesTaxDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_SALES_TAX_Dtos);
                IDbDataParameter[] idps = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                // The DateTime values are bound as given, including their time part. An end bound
                // at midnight therefore only matches rows at or before that exact instant.
                _daoImpl.PopulateIDbDataParameter(idps[i++], "START_DT", startDt);
                _daoImpl.PopulateIDbDataParameter(idps[i++], "END_DT", endDt);
                _daoImpl.AddRange(cmd, idps);
                rs = cmd.ExecuteReader();
                // Each loop pass advances the reader one row and maps it. Because the SQL has no
                // ORDER BY, the list follows whatever order the database returns.
                while (rs.Read())
                {
                    dtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // The start and end values are rendered into the log so the failing range can be
                // seen.
                logger.fatal("Exception in McsIrSalesTaxDaoSql.getMcsIrSalesTaxDtoS()-Data[" +
                    SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new Exception("Exception in McsIrSalesTaxDaoSql.getMcsIrSalesTaxDtoS():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrSalesTaxDaoSql.getMcsIrSalesTaxDtoS()");
            return dtos;
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO, using a typed IDao getter for each
        /// column name. It does not call Read itself, so the caller must have positioned the reader
        /// on a row. A null reader yields a null DTO.
        /// </summary>
        private McsIrSalesTaxDto rsToDto(IDataReader reader)
        {
            logger.debug("Entering McsIrSalesTaxDaoSql.rsToDto()");
            McsIrSalesTaxDto dto = null;

            // Guards only against a null reader. A non-null reader that is not on a row is not
            // detected here.
            if (reader != null)
            {
                dto = new McsIrSalesTaxDto();
                // Each getter must suit the column's database type. For example, FL_EXP_CCYY is
                // read as a short, while VEH_CCYY is read as a string, so changing a column's type
                // means changing the getter used for it.
                dto.AccountNbr = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                dto.BuyerAddr = _daoImpl.getStringValue(reader, "BUYER_ADDR");
                dto.BuyerCity = _daoImpl.getStringValue(reader, "BUYER_CITY");
                dto.BuyerJur = _daoImpl.getStringValue(reader, "BUYER_JUR");
                dto.BuyerName = _daoImpl.getStringValue(reader, "BUYER_NAME");
                dto.BuyerPostcode = _daoImpl.getStringValue(reader, "BUYER_POSTCODE");
                dto.BuyerRegTypeInd = _daoImpl.getStringValue(reader, "BUYER_REG_TYPE_IND");
                dto.BuyerRin = _daoImpl.getIntValue(reader, "BUYER_RIN");
                dto.FlExpCcyy = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                dto.FlExpMm = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                dto.FlNbr = _daoImpl.getShortValue(reader, "FL_NBR");
                dto.FuelTypeInd = _daoImpl.getStringValue(reader, "FUEL_TYPE_IND");
                dto.GlCode = _daoImpl.getStringValue(reader, "GL_CODE");
                dto.HstBuyerDealerNbr = _daoImpl.getIntValue(reader, "HST_BUYER_DEALER_NBR");
                dto.HstBuyerDealerOvrNbr = _daoImpl.getIntValue(reader, "HST_BUYER_DEALER_OVR_NBR");
                dto.HstExemptionCd = _daoImpl.getStringValue(reader, "HST_EXEMPTION_CD");
                dto.HstSalesTypeInd = _daoImpl.getStringValue(reader, "HST_SALES_TYPE_IND");
                dto.HstSellDealerNbr = _daoImpl.getIntValue(reader, "HST_SELL_DEALER_NBR");
                dto.HstSellDealerOvrNbr = _daoImpl.getIntValue(reader, "HST_SELL_DEALER_OVR_NBR");
                dto.LcsBodyType = _daoImpl.getStringValue(reader, "LCS_BODY_TYPE");
                dto.LcsVehicleStatus = _daoImpl.getStringValue(reader, "LCS_VEHICLE_STATUS");
                dto.LeaseInd = _daoImpl.getStringValue(reader, "LEASE_IND");
                dto.MakeInd = _daoImpl.getStringValue(reader, "MAKE_IND");
                dto.ModelInd = _daoImpl.getStringValue(reader, "MODEL_IND");
                dto.MvNbr = _daoImpl.getStringValue(reader, "MV_NBR");
                dto.MvType = _daoImpl.getStringValue(reader, "MV_TYPE");
                dto.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                dto.OperatorId = _daoImpl.getStringValue(reader, "OPERATOR_ID");
                // Both date columns go through getDateTimeValue. What a null date becomes is
                // decided by the IDao implementation.
                dto.PayReceiptDt = _daoImpl.getDateTimeValue(reader, "PAY_RECEIPT_DT");
                dto.PlateNbr = _daoImpl.getStringValue(reader, "PLATE_NBR");
                dto.PurchLoc = _daoImpl.getStringValue(reader, "PURCH_LOC");
                dto.RecStatInd = _daoImpl.getStringValue(reader, "REC_STAT_IND");
                dto.RecordId = _daoImpl.getIntValue(reader, "RECORD_ID");
                dto.SalesTaxRsn = _daoImpl.getStringValue(reader, "SALES_TAX_RSN");
                // Monetary columns SELL_PRICE and TAX_AMT are read as decimals, so their precision
                // is kept.
                dto.SellPrice = _daoImpl.getDecimalValue(reader, "SELL_PRICE");
                dto.SellerAddr = _daoImpl.getStringValue(reader, "SELLER_ADDR");
                dto.SellerCity = _daoImpl.getStringValue(reader, "SELLER_CITY");
                dto.SellerJur = _daoImpl.getStringValue(reader, "SELLER_JUR");
                dto.SellerName = _daoImpl.getStringValue(reader, "SELLER_NAME");
                dto.SellerPostcode = _daoImpl.getStringValue(reader, "SELLER_POSTCODE");
                dto.SellerRegTypeInd = _daoImpl.getStringValue(reader, "SELLER_REG_TYPE_IND");
                dto.SellerRin = _daoImpl.getIntValue(reader, "SELLER_RIN");
                dto.SeqNbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
                dto.SupEffDt = _daoImpl.getDateTimeValue(reader, "SUP_EFF_DT");
                dto.SupNbr = _daoImpl.getShortValue(reader, "SUP_NBR");
                dto.TaxAmt = _daoImpl.getDecimalValue(reader, "TAX_AMT");
                dto.TaxRateInd = _daoImpl.getStringValue(reader, "TAX_RATE_IND");
                // UID is mapped so that a DTO fetched here can be passed straight to
                // updateMcsIrSalesTaxDto, whose WHERE clause uses UID.
                dto.UID = _daoImpl.getIntValue(reader, "UID");
                dto.VehCcyy = _daoImpl.getStringValue(reader, "VEH_CCYY");
                dto.VehClassInd = _daoImpl.getStringValue(reader, "VEH_CLASS_IND");
                dto.VehId = _daoImpl.getIntValue(reader, "VEH_ID");
                dto.Vin = _daoImpl.getStringValue(reader, "VIN");

            }

            logger.debug("Exiting McsIrSalesTaxDaoSql.rsToDto()");
            return dto;
        }

        /// <summary>
        /// Gets the next UID by running the stored procedure named in MAX_SEQ_IN_SALES_TAX on its
        /// own connection. It returns 0 when the procedure yields no row. insertMcsIrSalesTaxDto
        /// calls this when a DTO arrives with UID 0, and callers may also call it directly.
        /// </summary>
        public int getSalesTaxSequence()
        {
            logger.debug("Entering VehicleDaoSql.getSalesTaxSequence()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int sequence = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The command text is the procedure name, and the next line switches the command
                // type so the provider runs it as a stored procedure. No parameters are bound.
                cmd = _daoImpl.CreateIDbCommand(conn, MAX_SEQ_IN_SALES_TAX);
                cmd.CommandType = CommandType.StoredProcedure;
                rs = cmd.ExecuteReader();
                // Only the first result row is read. Its SEQ column is turned into text and then
                // into an int by StringUtil.ConvertToInt.
                if (rs.Read())
                {
                    // The value goes through a string because the column's .NET type is not fixed
                    // here. Any type whose text form is an integer is accepted.
                    sequence = StringUtil.ConvertToInt(rs["SEQ"].ToString());
                }

            }
            catch (Exception e)
            {
                // No input data exists here, so the whole exception, not just its message, goes
                // into the log.
                logger.fatal("Exception in  McsIrSalesTaxDaoSql.getSalesTaxSequence(), Exception @ " + e);
                throw new Exception("Exception @ McsIrSalesTaxDaoSql.getSalesTaxSequence() @ " + e.Message, e);
            }
            finally
            {
                // Releases the connection, command and reader whether or not the call succeeded,
                // with null checks for failures raised before any of them was created.
                if (conn != null)
                    conn.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
            }
            logger.debug("Exiting McsIrSalesTaxDaoSql.getSalesTaxSequence()");
            // The sequence is 0 if no row was read, and the caller takes that value as the UID.
            return sequence;
        }
        #endregion
    }
}
