/*
 * Reads fleet, jurisdiction, weight-group and per-vehicle fee data for a fee calculation by
 * calling stored procedures, and maps the result rows onto business objects. Each method follows
 * the same sequence: get a connection from getDatabaseConnectionSql, choose a procedure from the
 * query's fee computation type, bind the fleet key parameters in a fixed slot order with an
 * OUT_SQLCODE output last, read the rows, and release everything through disConnect in a finally
 * block. The audit and error-correction procedure variants take one extra corUid input, so the
 * parameter array is one slot longer for them. getJursidictionFee can call getOldJursidictionFee
 * while its own reader and connection are still open, so two connections are held at once in that
 * case. Database exceptions are rethrown as they are, and any other exception is replaced by a
 * plain Exception whose message names a procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.dao
{
    /// <summary> DaoImplementation of MCSFeeDriverDAO , it implements
    /// the methods declared in the MCSFeeDriverDAO interface</summary>
    ///
    /// <version>  : MCSFeeDriver,v 1.1,2004/04/28
    /// </version>

    public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <summary>
        /// One static logger is shared by every instance of this partial class; the methods below
        /// use it for ENTRY markers, parameter and row traces at Debug, and error reporting.
        /// </summary>
        private static readonly ILog logger = LogFactory.getInstance().getLogger(typeof(MCSFeeDriverDAOSql));





        /// <summary> Gets the Old Fleet Base details for a Change of Carrier Type </summary>
        ///
        /// <param name="query">: 
        /// </param>
        /// <returns>: FleetBase
        /// </returns>

        public virtual FleetBase getOldFleetForCHC(Query query)
        {

            // The FleetBase built next is the return value even when the procedure returns no
            // rows, so callers then get a default object, not null.
            logger.Debug("ENTRY");
            FleetBase fleetBase = new FleetBase();
            DbConnection conn = null;
            DbCommand ps = null;
            DbDataReader rs = null;

            // Every lookup key comes from the current fleet in the query, including corUid, which
            // is read here even when the chosen procedure takes no corUid parameter.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            int corUid = query.getCorUid();

            logger.Debug("getOldFleetForCHC --> " +
                "(accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + ")");

            try
            {
                conn = this.getDatabaseConnectionSql();
                ps = conn.CreateCommand(); ;
                ps.CommandType = CommandType.StoredProcedure;
                DbParameter[] dbParameters = null;
                int dbParametersCount = 0;
                // AUDIT and ERROR_CORRECTION (compared case-insensitively) select the E_
                // procedure, which takes corUid as an extra input, so it needs 7 parameter slots
                // instead of 6. Example: a normal computation binds slots 0-4 as keys and slot 5
                // as OUT_SQLCODE; an audit binds corUid in slot 5 and OUT_SQLCODE in slot 6.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    dbParametersCount = 7;
                    ps.CommandText = E_OLD_FLEET_INFO_CHC;
                    dbParameters = new DbParameter[dbParametersCount];
                }
                else
                {
                    dbParametersCount = 6;
                    ps.CommandText = OLD_FLEET_INFO_CHC;
                    dbParameters = new DbParameter[dbParametersCount];
                }

                // All parameter objects are created before any is named, so both branches below
                // can fill the shared slots 0-4 the same way and only the tail differs.
                for (int i = 0; i < dbParametersCount; i++)
                {
                    dbParameters[i] = ps.CreateParameter();
                }

                dbParameters[0].ParameterName = getParameterString("carrAcctNum");
                dbParameters[0].Value = accountNbr;
                dbParameters[1].ParameterName = getParameterString("fleetNum");
                dbParameters[1].Value = fleetNbr;
                dbParameters[2].ParameterName = getParameterString("fleetMonth");
                dbParameters[2].Value = fleetExpMM;
                dbParameters[3].ParameterName = getParameterString("fleetCCYY");
                dbParameters[3].Value = flteetExpCCYY;
                dbParameters[4].ParameterName = getParameterString("suppNum");
                dbParameters[4].Value = supplementNbr;

                // This test must match the one that sized the array; if the two ever disagreed,
                // slot 6 would be out of range or left unnamed.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    dbParameters[5].ParameterName = getParameterString("corUid");
                    dbParameters[5].Value = corUid;
                    dbParameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParameters[6].Direction = ParameterDirection.Output;
                    dbParameters[6].DbType = DbType.Int32;
                }
                else
                {
                    dbParameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParameters[5].Direction = ParameterDirection.Output;
                    dbParameters[5].DbType = DbType.Int32;
                }

                // Parameters are added in array order, so the command sees them in the slot order
                // set above.
                for (int i = 0; i < dbParametersCount; i++)
                {
                    ps.Parameters.Add(dbParameters[i]);
                }

                rs = ps.ExecuteReader();

                // When more than one row is returned, each row overwrites the same FleetBase, so
                // the last row's values are the ones returned.
                while (rs != null && rs.Read())
                {
                    // GetString and GetDateTime throw on a database null, so these columns must be
                    // non-null in every returned row.
                    String carriertype = rs.GetString(rs.GetOrdinal("OLD_CARRIER_TYPE_I"));
                    fleetBase.setCarrierType(carriertype);
                    String commodityclass = rs.GetString(rs.GetOrdinal("OLD_COMMDT_CLASS_I"));
                    fleetBase.setCommadityClass(commodityclass);
                    DateTime suppeffd = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
                    fleetBase.setEffectiveDate(suppeffd);
                    // Convert.ToString turns a database null into an empty string instead of
                    // throwing, unlike the typed reads above.
                    fleetBase.setWyIntraStF(Convert.ToString(rs["WY_INTRA_ST_F"]));
                    // Total travel is always reset to zero here, and the fleet number is taken
                    // from the query rather than from the row.
                    fleetBase.setTotalTravel(0);
                    fleetBase.setFleetNumber(fleetNbr);
                    // FL_EFF_DT is read only when the result set has that column, so either
                    // procedure variant can be used whether or not it returns it.
                    if (checkIfExists(rs, "FL_EFF_DT"))
                    {
                        fleetBase.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));
                    }

                    logger.Debug("getOldFleetForCHC --> " +
                        "(OLD_CARRIER_TYPE_I : " + carriertype + " OLD_COMMDT_CLASS_I : " + commodityclass + " FLT_NBR : " + fleetNbr + " SUPP_EFF_D : " + suppeffd + ")");
                }
            }
            catch (DbException sqle)
            {
                // Database errors are logged with their stack trace and then the same DbException
                // object is rethrown to the caller.
                logger.Error(sqle.StackTrace);
                throw (sqle);
            }
            catch (Exception e)
            {
                // Any other failure is logged at Warn and replaced by a plain Exception that
                // carries only a message naming OLD_FLEET_INFO_CHC, whichever procedure ran; the
                // original exception is not attached.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + OLD_FLEET_INFO_CHC);
            }
            finally
            {

                // Runs on success and on every failure path, so the reader, command and connection
                // are handed to disConnect even when some of them were never assigned.
                disConnect(rs, ps, conn);
            }
            return fleetBase;
        }


        /// <summary> Gets the details of the new and old Jursidiction on the Fleet
        /// for the given combination of account number,fleet number,
        ///  expiration date of the fleet and supplement number
        /// </summary>
        ///
        /// <param name="query">: 
        /// </param>
        /// <returns>: JurisdictionFee
        /// </returns>

        public JurisdictionFee getJursidictionFee(Query query)
        {
            logger.Debug("ENTRY");
            // The returned JurisdictionFee is filled in stages: new jurisdiction percentages from
            // this method's own procedure, then possibly an old jurisdiction chosen by the rules
            // after the read loop.
            JurisdictionFee jurisdictionFee = new JurisdictionFee();
            JurisdictionBase newJurisdictionBase = new JurisdictionBase();
            JurisdictionBase oldJurisdictionBase = new JurisdictionBase();
            DbConnection conn = null;
            DbCommand ps = null;
            DbDataReader rs = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            String supplementType = query.getSupplementType();
            String feeComputationType = query.getFeeComputationType();

            logger.Debug("getJurisdictionFee --> " +
            "(accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + " feeComputationType : " + feeComputationType + ")");

            try
            {
                conn = this.getDatabaseConnectionSql();
                ps = conn.CreateCommand(); ;
                ps.CommandType = CommandType.StoredProcedure;
                DbParameter[] dbParameters = null;
                int dbParametersCount = 0;
                // Four procedures are possible: the computation type picks the E_ (7-slot) or
                // plain (6-slot) family, and an ADD_JURISDICTION supplement, compared
                // case-insensitively, picks the ADJ_ procedure within that family.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        ps.CommandText = E_ADJ_JURISDICTION_FEE_INFO;
                        dbParametersCount = 7;
                        dbParameters = new DbParameter[dbParametersCount];
                    }
                    else
                    {
                        ps.CommandText = E_JURISDICTION_FEE_INFO;
                        dbParametersCount = 7;
                        dbParameters = new DbParameter[dbParametersCount];
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        ps.CommandText = ADJ_JURISDICTION_FEE_INFO;
                        dbParametersCount = 6;
                        dbParameters = new DbParameter[dbParametersCount];
                    }
                    else
                    {
                        ps.CommandText = JURISDICTION_FEE_INFO;
                        dbParametersCount = 6;
                        dbParameters = new DbParameter[dbParametersCount];
                    }
                }

                for (int i = 0; i < dbParametersCount; i++)
                {
                    dbParameters[i] = ps.CreateParameter();
                }

                dbParameters[0].ParameterName = getParameterString("carrAcctNum");
                dbParameters[0].Value = accountNbr;
                dbParameters[1].ParameterName = getParameterString("fleetNum");
                dbParameters[1].Value = fleetNbr;
                dbParameters[2].ParameterName = getParameterString("fleetMonth");
                dbParameters[2].Value = fleetExpMM;
                dbParameters[3].ParameterName = getParameterString("fleetCCYY");
                dbParameters[3].Value = flteetExpCCYY;
                dbParameters[4].ParameterName = getParameterString("suppNum");
                dbParameters[4].Value = supplementNbr;

                // Both inner branches bind the same parameters, so the tail layout depends only on
                // the computation type; the supplement type only changed which procedure runs.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        dbParameters[5].ParameterName = getParameterString("corUid");
                        dbParameters[5].Value = query.getCorUid();
                        dbParameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                        dbParameters[6].Direction = ParameterDirection.Output;
                        dbParameters[6].DbType = DbType.Int32;
                    }
                    else
                    {
                        dbParameters[5].ParameterName = getParameterString("corUid");
                        dbParameters[5].Value = query.getCorUid();
                        dbParameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                        dbParameters[6].Direction = ParameterDirection.Output;
                        dbParameters[6].DbType = DbType.Int32;
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        dbParameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                        dbParameters[5].Direction = ParameterDirection.Output;
                        dbParameters[5].DbType = DbType.Int32;
                    }
                    else
                    {
                        dbParameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                        dbParameters[5].Direction = ParameterDirection.Output;
                        dbParameters[5].DbType = DbType.Int32;
                    }
                }

                for (int i = 0; i < dbParametersCount; i++)
                {
                    ps.Parameters.Add(dbParameters[i]);
                }

                rs = ps.ExecuteReader();

                // Each row adds one jurisdiction's percentage, narrowed from decimal to float, to
                // the same newJurisdictionBase. setBaseJurisdiction is overwritten on every row,
                // so it ends up holding the last row's jurisdiction. With no rows, the new
                // jurisdiction is never set on the result.
                while (rs != null && rs.Read())
                {
                    String juridiction = rs.GetString(rs.GetOrdinal("JURIS"));
                    decimal percentage = rs.GetDecimal(rs.GetOrdinal("PERCENT_Q"));
                    newJurisdictionBase.setMileagePercentage(juridiction, (float)percentage);
                    jurisdictionFee.setBaseJurisdiction(juridiction);
                    jurisdictionFee.setNewJurisdiction(newJurisdictionBase);

                    logger.Debug("getJurisdictionFee --> " +
                        "(JUR : " + juridiction + " PERCENT_Q : " + percentage + ")");
                }

                // Only AUDIT, not ERROR_CORRECTION, combined with the SIMPLE computation style
                // fetches the old jurisdiction through a separate procedure call.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[] { FeeComputationTypes.AUDIT }) &&
                   (StringUtils.equalsIgnoreCase(FeeComputationStyles.SIMPLE, query.getFeeComputationStyle())))
                {
                    // This call opens its own connection while this method's reader and connection
                    // are still open; they are released only in the finally block below.
                    jurisdictionFee.setOldJurisdiction(getOldJursidictionFee(query));
                }
                // Unlike the other checks, these comparisons use case-sensitive Equals, and a null
                // supplement type ends in the general catch below. A renewal fetches the old
                // jurisdiction only when the old fleet exists and has nonzero fleet number, expiry
                // month and expiry year; a renewal whose old fleet number is 0 skips it. A
                // FLEET_TRANSFER has no such guard, and if the AUDIT/SIMPLE rule above also
                // applied, this second fetch replaces the first result.
                if (supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || (supplementType.Equals(SupplementServiceTypes.RENEWAL) &&
                    query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 &&
                    query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                {

                    jurisdictionFee.setOldJurisdiction(getOldJursidictionFee(query));
                }
                // For amend, add-with-transfer, weight-change, carrier-type-change and combined
                // supplements, except under AUDIT with SIMPLE style, the old jurisdiction is set
                // to the very same object as the new one. Any later change made through either
                // reference is therefore seen through both.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] {
                       SupplementServiceTypes.AMEND_VEHICLE,
                       SupplementServiceTypes.ADD_WITH_TRANSFER,
                       SupplementServiceTypes.WEIGHT_CHANGE,
                       SupplementServiceTypes.CHANGE_CARRIER_TYPE,
                       SupplementServiceTypes.COMBINED}) &&
                       (!(StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[] { FeeComputationTypes.AUDIT })) ||
                       !(StringUtils.equalsIgnoreCase(FeeComputationStyles.SIMPLE, query.getFeeComputationStyle()))))
                {
                    jurisdictionFee.setOldJurisdiction(newJurisdictionBase);
                }

            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw (sqle);
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Whichever of the four procedures ran, the replacement exception message names
                // JURISDICTION_FEE_INFO.
                throw new Exception("Exception while executing the query :: " + JURISDICTION_FEE_INFO);
            }
            finally
            {
                disConnect(rs, ps, conn);
            }
            logger.Debug("jurisdictionFee ==> " + jurisdictionFee);
            return jurisdictionFee;
        }

        /// <summary> Gets the old Jurisdiction Percent </summary>
        ///
        /// <param name="query">: 
        /// </param>
        /// <returns>: JurisdictionBase
        /// </returns>

        public JurisdictionBase getOldJursidictionFee(Query query)
        {
            logger.Debug("ENTRY");
            // Percentages from every returned row accumulate in this one object, which is returned
            // even when no rows come back.
            JurisdictionBase oldJurisdictionBase = new JurisdictionBase();
            DbConnection conn = null;
            DbCommand ps = null;
            DbDataReader rs = null;
            // The keys start at zero and are assigned inside the try once the computation type has
            // picked their source, so the entry trace below logs these initial values.
            int accountNbr = 0;
            int fleetNbr = 0;
            int flteetExpCCYY = 0;
            int fleetExpMM = 0;
            int supplementNbr = 0;
            String feeComputationType = query.getFeeComputationType();

            logger.Debug("getOldJurisdictionFee --> " +
            "(XFR_FRM_ACCT_NBR : " + accountNbr + " XFR_FRM_FLT_NBR : " + fleetNbr + " XFR_FRM_FLT_CCYY : " + flteetExpCCYY + " XFR_FRM_FLT_MM : " + fleetExpMM + " XFR_FRM_SUPP_NBR : " + supplementNbr + ")");


            try
            {
                conn = this.getDatabaseConnectionSql();
                ps = conn.CreateCommand(); ;
                ps.CommandType = CommandType.StoredProcedure;
                DbParameter[] dbParameters = null;
                int dbParametersCount = 0;
                // AUDIT and ERROR_CORRECTION read the current fleet's keys and call the _OLD audit
                // procedure with corUid. Every other type reads the fleet number, expiry year and
                // month, and supplement number from the query's old fleet base, and calls the
                // plain jurisdiction procedure. The account number always comes from the current
                // query.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    accountNbr = query.getCarrierAccountNumber();
                    fleetNbr = query.getFleetNumber();
                    flteetExpCCYY = query.getRegYear();
                    fleetExpMM = query.getRegMonth();
                    supplementNbr = query.getSupplementNumber();
                    dbParametersCount = 7;
                    ps.CommandText = E_JURISDICTION_FEE_INFO_OLD;
                    dbParameters = new DbParameter[dbParametersCount];
                }
                else
                {
                    accountNbr = query.getCarrierAccountNumber();
                    // A missing old fleet base raises a NullReferenceException here, which the
                    // general catch below replaces with a plain Exception.
                    fleetNbr = query.getOldFleetBase().getFleetNumber();
                    flteetExpCCYY = query.getOldFleetBase().getFleetExpiryYear();
                    fleetExpMM = query.getOldFleetBase().getFleetExpiryMonth();
                    supplementNbr = query.getOldFleetBase().getSupplementNumber();
                    dbParametersCount = 6;
                    ps.CommandText = JURISDICTION_FEE_INFO;
                    dbParameters = new DbParameter[dbParametersCount];
                }

                for (int i = 0; i < dbParametersCount; i++)
                {
                    dbParameters[i] = ps.CreateParameter();
                }

                dbParameters[0].ParameterName = getParameterString("carrAcctNum");
                dbParameters[0].Value = accountNbr;
                dbParameters[1].ParameterName = getParameterString("fleetNum");
                dbParameters[1].Value = fleetNbr;
                dbParameters[2].ParameterName = getParameterString("fleetMonth");
                dbParameters[2].Value = fleetExpMM;
                dbParameters[3].ParameterName = getParameterString("fleetCCYY");
                dbParameters[3].Value = flteetExpCCYY;
                dbParameters[4].ParameterName = getParameterString("suppNum");
                dbParameters[4].Value = supplementNbr;

                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    dbParameters[5].ParameterName = getParameterString("corUid");
                    dbParameters[5].Value = query.getCorUid();
                    dbParameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParameters[6].Direction = ParameterDirection.Output;
                    dbParameters[6].DbType = DbType.Int32;
                }
                else
                {
                    dbParameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParameters[5].Direction = ParameterDirection.Output;
                    dbParameters[5].DbType = DbType.Int32;
                }

                for (int i = 0; i < dbParametersCount; i++)
                {
                    ps.Parameters.Add(dbParameters[i]);
                }

                rs = ps.ExecuteReader();

                // Each row records one jurisdiction's percentage, narrowed from decimal to float,
                // in the old jurisdiction object.
                while (rs != null && rs.Read())
                {
                    String juridiction = rs.GetString(rs.GetOrdinal("JURIS"));
                    float percentage = (float)rs.GetDecimal(rs.GetOrdinal("PERCENT_Q"));
                    oldJurisdictionBase.setMileagePercentage(juridiction, percentage);

                    logger.Debug("getOldJurisdictionFee --> " +
                    "(JUR : " + juridiction + " PERCENT_Q : " + percentage + ")");
                }
            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw (sqle);
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + JURISDICTION_FEE_INFO);

            }
            finally
            {
                disConnect(rs, ps, conn);
            }
            logger.Debug("oldJurisdictionBase ==> " + oldJurisdictionBase);
            logger.Debug("EXIT");
            return oldJurisdictionBase;
        }

        /// <summary> gets the old weightgroup number </summary>
        ///
        /// <param name="query">: 
        /// </param>
        /// <returns>: int
        /// </returns>

        public int getOldWgtGrpNbr(int accountNbr, int fleetNbr, int fleetExpiryMonth, int fleetExpiryCCYY, int supplementNbr, int vehId, Query query)
        {
            // Unlike the other methods, the fleet keys and vehicle id arrive as arguments; the
            // query is used only for its computation type and corUid.
            logger.Debug("ENTRY");


            DbConnection conn = null;
            DbCommand ps = null;
            DbDataReader rs = null;
            // Stays 0 when the procedure returns no rows, so callers receive 0 rather than an
            // error in that case.
            int wgtGrpNbr = 0;

            try
            {
                conn = this.getDatabaseConnectionSql();
                ps = conn.CreateCommand(); ;
                ps.CommandType = CommandType.StoredProcedure;
                int dbParametersCount = 0;
                DbParameter[] dbParameters = null;
                // Only AUDIT selects the E_ procedure here; ERROR_CORRECTION uses the plain one,
                // unlike the other methods in this class. Adding the vehicle id to the five fleet
                // keys makes 8 slots for the audit procedure (corUid in slot 6, OUT_SQLCODE in 7)
                // and 7 otherwise (OUT_SQLCODE in 6).
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT }))
                {
                    ps.CommandText = E_OLD_WEIGHT_GROUP_NBR;
                    dbParametersCount = 8;
                    dbParameters = new DbParameter[dbParametersCount];
                }
                else
                {
                    ps.CommandText = OLD_WEIGHT_GROUP_NBR;
                    dbParametersCount = 7;
                    dbParameters = new DbParameter[dbParametersCount];
                }

                for (int i = 0; i < dbParametersCount; i++)
                {
                    dbParameters[i] = ps.CreateParameter();
                }

                dbParameters[0].ParameterName = getParameterString("carrAcctNum");
                dbParameters[0].Value = accountNbr;
                dbParameters[1].ParameterName = getParameterString("fleetNum");
                dbParameters[1].Value = fleetNbr;
                dbParameters[2].ParameterName = getParameterString("fleetMonth");
                dbParameters[2].Value = fleetExpiryMonth;
                dbParameters[3].ParameterName = getParameterString("fleetCCYY");
                dbParameters[3].Value = fleetExpiryCCYY;
                dbParameters[4].ParameterName = getParameterString("suppNum");
                dbParameters[4].Value = supplementNbr;
                dbParameters[5].ParameterName = getParameterString("vehId");
                dbParameters[5].Value = vehId;
                // Must repeat the exact test above so the slot assignments match the array length
                // chosen there.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT }))
                {
                    dbParameters[6].ParameterName = getParameterString("corUid");
                    dbParameters[6].Value = query.getCorUid();
                    dbParameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParameters[7].Direction = ParameterDirection.Output;
                    dbParameters[7].DbType = DbType.Int32;
                }
                else
                {
                    dbParameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParameters[6].Direction = ParameterDirection.Output;
                    dbParameters[6].DbType = DbType.Int32;
                }

                for (int i = 0; i < dbParametersCount; i++)
                {
                    ps.Parameters.Add(dbParameters[i]);
                }

                rs = ps.ExecuteReader();
                // If several rows are returned, each overwrites the result, so the last row's
                // weight group is the one returned.
                while (rs != null && rs.Read())
                {
                    // GetInt16 requires the column to come back as a 16-bit integer; the value is
                    // then widened to int.
                    wgtGrpNbr = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR")));
                    logger.Debug("getOldWgtGrpNbr --> " +
                    "(WEIGHT_GROUP_NBR : " + wgtGrpNbr + ")");
                }
            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw (sqle);
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The replacement exception names OLD_WEIGHT_GROUP_NBR even when the audit
                // procedure was the one that ran.
                throw new Exception("Exception while executing the query :: " + OLD_WEIGHT_GROUP_NBR);
            }
            finally
            {
                disConnect(rs, ps, conn);
            }
            logger.Debug("oldWgtGrpNbr ==> " + wgtGrpNbr);
            return wgtGrpNbr;
        }

        /// <summary> Returns List of fees records for the vehicle with multiple
        /// jurisdictions in which each row having details of each jursidiction
        /// feerecord
        /// </summary>
        ///
        /// <param name="query">: VehicleId
        /// </param>
        /// <returns>: List
        /// </returns>

        public virtual VehicleFeeList getVehicleFeeList(Query query, String vehId)
        {
            logger.Debug("ENTRY");
            // This initial record is replaced before use on every row, so each jurisdiction gets
            // its own VehicleFeeRecord.
            VehicleFeeRecord vehicleFeeRecord = new VehicleFeeRecord();
            VehicleFeeList vehicleFeeList = new VehicleFeeList();
            // The map is keyed by jurisdiction, so the result set must hold at most one row per
            // jurisdiction for the vehicle.
            Dictionary<String, VehicleFeeRecord> vehicleFeeMap = new Dictionary<String, VehicleFeeRecord>();
            DbConnection conn = null;
            DbCommand ps = null;
            DbDataReader rs = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // This conversion runs before the try, so a non-numeric vehId throws FormatException
            // straight to the caller, not wrapped. A null vehId converts to 0.
            int vehicleId = Convert.ToInt32(vehId);


            logger.Debug("getVehicleFeeList --> " +
            "(accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " vehId " + vehicleId + ")");

            try
            {
                conn = this.getDatabaseConnectionSql();
                ps = conn.CreateCommand(); ;
                ps.CommandType = CommandType.StoredProcedure;
                int dbParametersCount = 0;
                DbParameter[] dbParameters = null;
                // AUDIT and ERROR_CORRECTION add corUid, giving 8 slots (five fleet keys, vehicle
                // id, corUid, OUT_SQLCODE) against 7 for the plain procedure.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    dbParametersCount = 8;
                    ps.CommandText = E_VEHICLE_FEE_INFO;
                    dbParameters = new DbParameter[dbParametersCount];
                }
                else
                {
                    dbParametersCount = 7;
                    ps.CommandText = VEHICLE_FEE_INFO;
                    dbParameters = new DbParameter[dbParametersCount];
                }

                for (int i = 0; i < dbParametersCount; i++)
                {
                    dbParameters[i] = ps.CreateParameter();
                }

                dbParameters[0].ParameterName = getParameterString("carrAcctNum");
                dbParameters[0].Value = accountNbr;
                dbParameters[1].ParameterName = getParameterString("fleetNum");
                dbParameters[1].Value = fleetNbr;
                dbParameters[2].ParameterName = getParameterString("fleetMonth");
                dbParameters[2].Value = fleetExpMM;
                dbParameters[3].ParameterName = getParameterString("fleetCCYY");
                dbParameters[3].Value = flteetExpCCYY;
                dbParameters[4].ParameterName = getParameterString("suppNum");
                dbParameters[4].Value = supplementNbr;
                dbParameters[5].ParameterName = getParameterString("vehId");
                dbParameters[5].Value = vehicleId;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    dbParameters[6].ParameterName = getParameterString("corUid");
                    dbParameters[6].Value = query.getCorUid();
                    dbParameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParameters[7].Direction = ParameterDirection.Output;
                    dbParameters[7].DbType = DbType.Int32;
                }
                else
                {
                    dbParameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParameters[6].Direction = ParameterDirection.Output;
                    dbParameters[6].DbType = DbType.Int32;
                }

                for (int i = 0; i < dbParametersCount; i++)
                {
                    ps.Parameters.Add(dbParameters[i]);
                }

                rs = ps.ExecuteReader();

                // Turns a null reader into an exception. That exception is itself caught by the
                // general handler below and replaced with one naming VEHICLE_FEE_INFO.
                if (rs == null)
                {
                    throw new Exception("no Record found for query :" + query);
                }
                List<String> vehicleIds;
                // One list instance is given to every record, so records built from earlier rows
                // also see vehicle ids added by later rows. After the loop, each record holds the
                // full set of distinct ids.
                vehicleIds = new List<string>();

                while (rs != null && rs.Read())
                {
                    vehicleFeeRecord = new VehicleFeeRecord();
                    int id = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                    // Ids are compared as strings, so each distinct VEH_ID value appears once, in
                    // the order first seen.
                    if (!vehicleIds.Contains(id.ToString()))
                        vehicleIds.Add(id.ToString());
                    String juridiction = rs.GetString(rs.GetOrdinal("JURIS"));
                    vehicleFeeRecord.setJurisdiction(juridiction);
                    String trailerFeeAmount = rs.GetString(rs.GetOrdinal("TRAILER_FEE_F"));
                    vehicleFeeRecord.setTrailerFeeAmount(trailerFeeAmount);
                    // Each money column is read as decimal and converted to double; any of them
                    // being a database null makes GetDecimal throw, which ends in the general
                    // catch.
                    double feeAmount = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("IRP_FEE_M")));
                    vehicleFeeRecord.setFeeAmount(feeAmount);
                    double feeAmount2 = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("IRP_FEE_2ND_M")));
                    vehicleFeeRecord.setFeeAmount2(feeAmount2);
                    double vehFullAmount = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("VEH_FULL_M")));
                    vehicleFeeRecord.setVehFullAmount(vehFullAmount);
                    double creditAmount = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("CREDIT_M")));
                    vehicleFeeRecord.setCreditAmount(creditAmount);
                    double permitFeeAmount = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("PERMIT_FEE_M")));
                    vehicleFeeRecord.setPermitFeeAmount(permitFeeAmount);
                    double permitCreditFeeAmount = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("PERMIT_CRD_FEE_M")));
                    vehicleFeeRecord.setPermitCreditFeeAmount(permitCreditFeeAmount);
                    double baseAmount = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("BASE_M")));
                    vehicleFeeRecord.setBaseAmount(baseAmount);
                    double advanceTaxAmount = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("ADVALOREM_TAX_M")));
                    vehicleFeeRecord.setAdvanceTaxAmount(advanceTaxAmount);
                    double baseExtraAmount = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("BASE_EXTRA_M")));
                    vehicleFeeRecord.setBaseExtraAmount(baseExtraAmount);
                    vehicleFeeRecord.setVehicleIds(vehicleIds);
                    vehicleFeeRecord.setQuery(query);

                    // Dictionary.Add throws ArgumentException when a jurisdiction repeats, and the
                    // general catch then replaces it with a plain Exception, so no partial map is
                    // returned.
                    vehicleFeeMap.Add(juridiction, vehicleFeeRecord);
                    logger.Debug("getVehicleFeeRecord -->  JURIS : " + juridiction + " TRAILER_FEE_F : " + trailerFeeAmount + " IRP_FEE_M : " + feeAmount + " " +
                    "IRP_FEE_2ND_M : " + feeAmount2 + " VEH_FULL_M : " + vehFullAmount + " CREDIT_M : " + creditAmount + " PERMIT_FEE_M : " + permitFeeAmount + "" +
                    " PERMIT_CRD_FEE_M : " + permitCreditFeeAmount + " BASE_M : " + baseAmount + " ADVALOREM_TAX_M : " + advanceTaxAmount + " BASE_EXTRA_M : " + baseExtraAmount + ")");

                }

                logger.Debug("Vehicle Id :" + vehId + " vehicleFeeMap : " + vehicleFeeMap);
                // The map is set even when it is empty, so a vehicle with no fee rows yields a
                // list with an empty map rather than an error.
                vehicleFeeList.setVehicleFeeMap(vehicleFeeMap);

            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw (sqle);
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The replacement exception names VEHICLE_FEE_INFO for both procedure variants and
                // for the null-reader and duplicate-jurisdiction failures above.
                throw new Exception("Exception while executing the query :: " + VEHICLE_FEE_INFO);
            }
            finally
            {
                disConnect(rs, ps, conn);
            }
            return vehicleFeeList;
        }

    }
}
