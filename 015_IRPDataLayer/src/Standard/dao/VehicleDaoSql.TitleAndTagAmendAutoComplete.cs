/*
 * Finds vehicles for one account's fleet and supplement whose system vehicle id, plate number or
 * title number starts with the typed prefix, for autocomplete lists. It also loads one vehicle by
 * its system id and lists an account's vehicles whose VIN starts with a prefix. The three
 * autocomplete methods pick a SQL text from the supplement type, bind four fleet keys, an optional
 * supplement number, the prefix pattern and a row limit by name, and fill a DataSet through an
 * adapter. The two fetch methods read rows with a data reader into DTOs instead. Every method
 * takes its connection, commands and parameters from _daoImpl and closes them in finally. Every
 * method logs a failure as fatal and rethrows it wrapped in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    ///  SQL Server specific Data Acess Object implementation for Vehicle.
    /// </summary>
    /// <seealso  
    /// cref="IRPDataLayer.Standard.Dao.VehicleDao" />
    public partial class VehicleDaoSql : BasicDao, VehicleDao
    {
        /// <summary> 
        /// Get Vehicle System Generated VIN
        /// </summary>
        public DataSet getVehicleSystemVinAmendforAutoComplete(string prefixText, int count, string suppType, string actions, int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm, short supplementNbr)
        {

            // Returns PHX_VEH_ID values for the fleet identified by accountNbr, fleetNbr,
            // fleetExpCcYy and fleetExpMm whose VIN_ID starts with prefixText, capped by count.
            // The query depends on suppType and, for AVE, on actions.
            logger.debug("Entering VehicleDaoSql.getVehicleVinAmendforAutoComplete()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            DataSet ds = new DataSet();
            IDbDataAdapter sqlda = null;
            // True only for branches whose SQL references @SUP_NBR, so the supplement number is
            // bound only when the text needs it.
            bool cmdSupNbrSet = false;
            // The six parameters always bound are ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM,
            // VIN_ID and ROWNUMBER; a branch using @SUP_NBR raises this to 7 so the parameter
            // array has room for it.
            int noOfParams = 6;

            try
            {
                sqlda = _daoImpl.CreateIDbDataAdapter();
                String sql = String.Empty;
                // suppType is matched without regard to case. When it matches no branch, or is AVE
                // with any action other than VEHICLE REINSTATEMENT, sql stays empty and that empty
                // text is what the command is built with.
                if (StringUtil.equalsIgnoreCaseOr(suppType, new string[] { "CVF", "CVN", "CMB" }))
                {
                    // Takes vehicles active in this fleet period (VEH_STATUS_IND 'A'), joined to
                    // their registration and vehicle rows on VEH_ID and SEQ_NBR. It drops vehicles
                    // already listed on supplement @SUP_NBR of the same fleet period. It also
                    // drops registrations whose status is either RegistrantDto status constant,
                    // which are written into the SQL as quoted literals.
                    sql = "  SELECT TOP (@ROWNUMBER) VEH.PHX_VEH_ID  "
                        + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH A , "
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R, "
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH VEH "
                        + "WHERE  A.VEH_STATUS_IND ='A' "
                        + "AND A.ACCOUNT_NBR = @ACCOUNT_NBR AND A.FL_NBR = @FL_NBR "
                        + "AND A.FL_EXP_CCYY = @FL_EXP_CCYY "
                        + "AND A.FL_EXP_MM = @FL_EXP_MM "
                        + "AND A.REG_ID=R.REG_ID AND A.VEH_ID=VEH.VEH_ID AND A.SEQ_NBR=VEH.SEQ_NBR "
                        + "AND A.VEH_ID NOT IN ( SELECT B.VEH_ID "
                        + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP B "
                        + "WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR "
                        + "AND B.FL_NBR = A.FL_NBR "
                        + "AND B.FL_EXP_CCYY = A.FL_EXP_CCYY "
                        + "AND B.FL_EXP_MM=A.FL_EXP_MM "
                        + "AND B.SUP_NBR= @SUP_NBR) "
                        + "AND R.REG_STATUS_CD not in ('" + RegistrantDto.RegistrationStatus.SUSPENDED + "','" + RegistrantDto.RegistrationStatus.TRANSFERRED + "') "
                        + "AND VEH.VIN_ID LIKE @VIN_ID";
                    // Both flag and count must change together; a flag without the extra slot
                    // would index past the end of the parameter array at the SUP_NBR binding.
                    cmdSupNbrSet = true;
                    noOfParams++;

                }
                else if (StringUtil.equalsIgnoreCase(suppType, "RWC"))
                {
                    // Takes vehicles that have a supplement row with service type RWC in this
                    // fleet period on any supplement number, so no @SUP_NBR is bound. The outer
                    // query applies the TOP limit to the derived table.
                    sql = " SELECT TOP (@ROWNUMBER) * FROM (Select  VEH.PHX_VEH_ID "
                        + "from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, "
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH VEH "
                        + "WHERE VS.VEH_ID=VEH.VEH_ID AND VS.SEQ_NBR=VEH.SEQ_NBR "
                        + "AND VS.ACCOUNT_NBR= @ACCOUNT_NBR AND VS.FL_NBR = @FL_NBR AND VS.FL_EXP_CCYY= @FL_EXP_CCYY "
                        + "AND VS.FL_EXP_MM= @FL_EXP_MM AND VS.SRVC_TYPE_IND ='RWC' "
                        + "AND VEH.VIN_ID LIKE @VIN_ID) as tempTable";


                }
                else if (StringUtil.equalsIgnoreCase(suppType, "AVE")
                 && StringUtil.equalsIgnoreCase(actions, "VEHICLE REINSTATEMENT"))
                {
                    // Unions two sources, each limited separately by TOP (@ROWNUMBER), so up to
                    // twice count rows can come back; count 10 gives at most 20. The first half
                    // takes vehicles with a DEV service entry on supplement 0 for this account and
                    // expiry year that are not yet on supplement @SUP_NBR of fleet @FL_NBR. The
                    // second half takes vehicles active in an earlier period of the same account
                    // and fleet, excluding those already on this supplement or on any
                    // lower-numbered supplement of the current period.
                    sql = " SELECT TOP (@ROWNUMBER) V.PHX_VEH_ID "
                        + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH V,"
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R, "
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS "
                        + "WHERE R.REG_ID = VS.REG_ID AND V.VEH_ID = R.VEH_ID AND V.VEH_ID = VS.VEH_ID AND V.SEQ_NBR = VS.SEQ_NBR "
                        + "AND VS.ACCOUNT_NBR = @ACCOUNT_NBR AND VS.FL_EXP_CCYY = @FL_EXP_CCYY AND VS.SUP_NBR = 0"
                        + "AND VS.VEH_ID NOT IN ( SELECT B.VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP B "
                        + "WHERE B.ACCOUNT_NBR = VS.ACCOUNT_NBR AND B.FL_NBR = VS.FL_NBR AND B.FL_NBR = @FL_NBR "
                        + "AND B.FL_EXP_CCYY = VS.FL_EXP_CCYY AND B.SUP_NBR = @SUP_NBR) "
                        + "AND VS.SRVC_TYPE_IND = 'DEV' "
                        + "AND V.VIN_ID LIKE @VIN_ID "
                        + "Union All "
                        + "SELECT TOP (@ROWNUMBER) PV.PHX_VEH_ID "
                        + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL RF,"
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL PF,"
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH PFV,"
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH PV,"
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG PR "
                        + "WHERE RF.ACCOUNT_NBR=PF.ACCOUNT_NBR "
                        + "AND RF.FL_NBR=PF.FL_NBR "
                        + "AND (RF.FL_EXP_CCYY = PF.FL_EXP_CCYY + 1 or "
                        + "(RF.FL_EXP_MM > PF.FL_EXP_MM and RF.FL_EXP_CCYY = pf.FL_EXP_CCYY)) "
                        + "AND PF.ACCOUNT_NBR=PFV.ACCOUNT_NBR "
                        + "AND PF.FL_NBR=PFV.FL_NBR "
                        + "AND PF.FL_EXP_CCYY=PFV.FL_EXP_CCYY "
                        + "AND PF.FL_EXP_MM=PFV.FL_EXP_MM "
                        + "AND PV.VEH_ID=PFV.VEH_ID AND PV.SEQ_NBR=PFV.SEQ_NBR "
                        + "AND PFV.REG_ID=PR.REG_ID "
                        + "AND PFV.VEH_ID NOT IN (SELECT B.VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP B WHERE B.ACCOUNT_NBR = RF.ACCOUNT_NBR AND B.FL_NBR =  RF.FL_NBR AND B.FL_EXP_CCYY = RF.FL_EXP_CCYY AND B.SUP_NBR = @SUP_NBR) "
                        + "AND NOT EXISTS (SELECT 1 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=RF.ACCOUNT_NBR AND FL_NBR=RF.FL_NBR AND FL_EXP_CCYY=RF.FL_EXP_CCYY AND FL_EXP_MM=RF.FL_EXP_MM AND VEH_ID=PFV.VEH_ID AND SUP_NBR < @SUP_NBR) "
                        + "AND PFV.VEH_STATUS_IND='A' "
                        + "AND RF.ACCOUNT_NBR = @ACCOUNT_NBR "
                        + "AND RF.FL_EXP_CCYY = @FL_EXP_CCYY "
                        + "AND PV.VIN_ID LIKE @VIN_ID ";
                    // The reinstatement SQL filters on @SUP_NBR in both halves, so it needs the
                    // seventh parameter too.
                    cmdSupNbrSet = true;
                    noOfParams++;
                }

                // The connection is opened only after the SQL is chosen, and finally releases it
                // whether the query succeeds or fails.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);

                {
                    // Parameters go in by index in a fixed order, and i must finish equal to
                    // noOfParams. For example, CVF fills 0 to 6 with SUP_NBR at 4, while RWC fills
                    // 0 to 5 with VIN_ID at 4.
                    IDbDataParameter[] cmdParms = _daoImpl.CreateIDbDataParameter(cmd, noOfParams);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "ACCOUNT_NBR", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "FL_NBR", fleetNbr);
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "FL_EXP_CCYY", fleetExpCcYy);
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "FL_EXP_MM", fleetExpMm);

                    // Binding SUP_NBR for RWC would need a seventh slot that noOfParams did not
                    // reserve.
                    if (cmdSupNbrSet)
                    {
                        _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "SUP_NBR", supplementNbr);
                    }
                    // The trailing percent sign makes LIKE a prefix match: "1FT" becomes "1FT%".
                    // Wildcard characters inside prefixText are passed through and act as
                    // wildcards.
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "VIN_ID", prefixText + "%");
                    // count feeds every TOP (@ROWNUMBER) in the chosen text.
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "ROWNUMBER", count);

                    // Parameters are attached only after all slots are filled, so the command
                    // never carries a half-filled array.
                    _daoImpl.AddRange(cmd, cmdParms);
                }

                sqlda.SelectCommand = cmd;
                // Fill runs the select and adds its rows to ds as a table. When nothing matches,
                // ds still comes back holding that table with no rows.
                sqlda.Fill(ds);
            }
            catch (Exception sqle)
            {
                // Logging before rethrowing records the original message and stack; callers
                // receive a plain Exception whose InnerException holds the database error.
                logger.fatal("Exception in VehicleDaoSql.getVehicleVinAmendforAutoComplete()@" + sqle.Message, sqle);
                throw new Exception("Exception in VehicleDaoSql.getVehicleVinAmendforAutoComplete()@" + sqle.Message, sqle);
            }
            finally
            {
                // rs is never assigned in this method, so only the connection and command are
                // released here.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("exiting VehicleDaoSql.getVehicleVinAmendforAutoComplete()");
            return ds;
        }


        /// <summary> 
        /// Get Vehicle Tag
        /// </summary>
        public DataSet getVehicleTagAmendforAutoComplete(string prefixText, int count, String suppType, String actions, int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm, short supplementNbr)
        {

            // Same flow as the VIN lookup, but it returns registration PLATE_NBR values that start
            // with prefixText.
            logger.debug("Entering VehicleDaoSql.getVehicleTagAmendforAutoComplete()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            DataSet ds = new DataSet();
            IDbDataAdapter sqlda = null;

            bool addSupNbrCondn = false;
            int noOfParams = 6;

            try
            {
                sqlda = _daoImpl.CreateIDbDataAdapter();
                String sql = String.Empty;
                // The branch choice and flag rules match the VIN lookup: CVF, CVN and CMB, or AVE
                // with VEHICLE REINSTATEMENT, bind SUP_NBR; RWC does not.
                if (StringUtil.equalsIgnoreCaseOr(suppType, new string[] { "CVF", "CVN", "CMB" }))
                {
                    // Same eligibility as the VIN lookup's first branch, active fleet vehicles
                    // minus those on this supplement and those with suspended or transferred
                    // registrations, but it joins only the registration table, since the plate
                    // lives there.
                    sql = " SELECT TOP (@ROWNUMBER)   R.PLATE_NBR "
                        + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH A , "
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R "
                        + "WHERE  A.VEH_STATUS_IND ='A' AND A.ACCOUNT_NBR = @ACCOUNT_NBR "
                        + "AND A.FL_NBR = @FL_NBR "
                        + "AND A.FL_EXP_CCYY = @FL_EXP_CCYY "
                        + "AND A.FL_EXP_MM = @FL_EXP_MM AND A.REG_ID=R.REG_ID "
                        + "AND A.VEH_ID NOT IN ( SELECT B.VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP B "
                        + "WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR AND B.FL_NBR = A.FL_NBR AND B.FL_EXP_CCYY = A.FL_EXP_CCYY "
                        + "AND B.FL_EXP_MM=A.FL_EXP_MM AND B.SUP_NBR= @SUP_NBR) "
                        + "AND R.REG_STATUS_CD not in ('" + RegistrantDto.RegistrationStatus.SUSPENDED + "','" + RegistrantDto.RegistrationStatus.TRANSFERRED + "') "
                        + "AND R.PLATE_NBR LIKE @PLATE_NBR";

                    addSupNbrCondn = true;
                    noOfParams++;
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "RWC"))
                {
                    // DISTINCT collapses repeated plates when one registration has several RWC
                    // supplement rows; the nested derived tables let TOP apply after that
                    // de-duplication.
                    sql = " SELECT TOP (@ROWNUMBER) * FROM " + "(SELECT * FROM ( Select distinct B.PLATE_NBR "
                        + "from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, "
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG B "
                        + "WHERE  A.REG_ID=B.REG_ID "
                        + "AND A.ACCOUNT_NBR= @ACCOUNT_NBR "
                        + "AND A.FL_NBR = @FL_NBR AND A.FL_EXP_CCYY= @FL_EXP_CCYY "
                        + "AND A.FL_EXP_MM= @FL_EXP_MM AND A.SRVC_TYPE_IND ='RWC' "
                        + "AND B.PLATE_NBR LIKE @PLATE_NBR) TEMP) as tempTable";
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "AVE")
                 && StringUtil.equalsIgnoreCase(actions, "VEHICLE REINSTATEMENT"))
                {
                    // Two halves joined by UNION ALL, each capped at count. The first takes plates
                    // for DEV entries on supplement 0 not yet on supplement @SUP_NBR of fleet
                    // @FL_NBR. The second takes plates from an earlier period of the fleet: the
                    // current expiry must fall in the next year or later in the same year. For a
                    // current expiry in month 6 of year Y, a prior period in any month of Y-1 or
                    // in months 1 to 5 of Y qualifies.
                    sql = " SELECT TOP (@ROWNUMBER) R.PLATE_NBR "
                        + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R, "
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS "
                        + "WHERE R.REG_ID = VS.REG_ID "
                        + "AND VS.ACCOUNT_NBR = @ACCOUNT_NBR AND VS.FL_EXP_CCYY = @FL_EXP_CCYY AND VS.SUP_NBR = 0"
                        + "AND VS.VEH_ID NOT IN ( SELECT B.VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP B "
                        + "WHERE B.ACCOUNT_NBR = VS.ACCOUNT_NBR "
                        + "AND B.FL_NBR = @FL_NBR "
                        + "AND B.FL_EXP_CCYY = VS.FL_EXP_CCYY "
                        + "AND B.SUP_NBR = @SUP_NBR) "
                        + "AND VS.SRVC_TYPE_IND = 'DEV' "
                        + "AND R.PLATE_NBR LIKE @PLATE_NBR "
                        + "Union All "
                        + "SELECT TOP (@ROWNUMBER) PR.PLATE_NBR "
                        + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL RF,"
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL PF,"
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH PFV,"
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH PV,"
                        + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG PR "
                        + "WHERE RF.ACCOUNT_NBR=PF.ACCOUNT_NBR "
                        + "AND RF.FL_NBR=PF.FL_NBR "
                        + "AND (RF.FL_EXP_CCYY = PF.FL_EXP_CCYY + 1 or "
                        + "(RF.FL_EXP_MM > PF.FL_EXP_MM and RF.FL_EXP_CCYY = pf.FL_EXP_CCYY)) "
                        + "AND PF.ACCOUNT_NBR=PFV.ACCOUNT_NBR "
                        + "AND PF.FL_NBR=PFV.FL_NBR "
                        + "AND PF.FL_EXP_CCYY=PFV.FL_EXP_CCYY "
                        + "AND PF.FL_EXP_MM=PFV.FL_EXP_MM "
                        + "AND PV.VEH_ID=PFV.VEH_ID AND PV.SEQ_NBR=PFV.SEQ_NBR "
                        + "AND PFV.REG_ID=PR.REG_ID "
                        + "AND PFV.VEH_ID NOT IN (SELECT B.VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP B WHERE B.ACCOUNT_NBR = RF.ACCOUNT_NBR AND B.FL_NBR =  @FL_NBR AND B.FL_EXP_CCYY = RF.FL_EXP_CCYY AND B.SUP_NBR = @SUP_NBR) "
                        + "AND NOT EXISTS (SELECT 1 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=RF.ACCOUNT_NBR AND FL_NBR=RF.FL_NBR AND FL_EXP_CCYY=RF.FL_EXP_CCYY AND FL_EXP_MM=RF.FL_EXP_MM AND VEH_ID=PFV.VEH_ID AND SUP_NBR < @SUP_NBR) "
                        + "AND PFV.VEH_STATUS_IND='A' "
                        + "AND RF.ACCOUNT_NBR = @ACCOUNT_NBR "
                        + "AND RF.FL_EXP_CCYY = @FL_EXP_CCYY "
                        + "AND PR.PLATE_NBR LIKE @PLATE_NBR ";

                    addSupNbrCondn = true;
                    noOfParams++;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                {
                    // Filled in the same fixed order as the VIN lookup, with PLATE_NBR in place of
                    // VIN_ID.
                    IDbDataParameter[] cmdParms = _daoImpl.CreateIDbDataParameter(cmd, noOfParams);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "ACCOUNT_NBR", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "FL_NBR", fleetNbr);
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "FL_EXP_CCYY", fleetExpCcYy);
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "FL_EXP_MM", fleetExpMm);

                    if (addSupNbrCondn)
                    {
                        _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "SUP_NBR", supplementNbr);
                    }
                    // Prefix match on plate number, built like the VIN pattern.
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "PLATE_NBR", prefixText + "%");
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "ROWNUMBER", count);

                    _daoImpl.AddRange(cmd, cmdParms);
                }

                sqlda.SelectCommand = cmd;
                sqlda.Fill(ds);
            }
            catch (Exception sqle)
            {
                logger.fatal("Exception in VehicleDaoSql.getVehicleTagAmendforAutoComplete()@" + sqle.Message, sqle);
                throw new Exception("Exception in VehicleDaoSql.getVehicleTagAmendforAutoComplete()@" + sqle.Message, sqle);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("exiting VehicleDaoSql.getVehicleTagAmendforAutoComplete()");
            return ds;
        }


        /// <summary> 
        /// Get Vehicle Title No
        /// </summary>
        public DataSet getVehicleTitleNoAmendforAutoComplete(string prefixText, int count, String suppType, int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm, short supplementNbr)
        {

            // Returns registration TITLE_NBR values that start with prefixText. It has no actions
            // parameter and no reinstatement branch, so AVE and any type other than CVF, CVN, CMB
            // and RWC leave sql empty.
            logger.debug("Entering VehicleDaoSql.getVehicleTitleNoAmendforAutoComplete()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            DataSet ds = new DataSet();
            IDbDataAdapter sqlda = null;
            bool addSupNbrCondn = false;
            int noOfParams = 6;

            try
            {
                sqlda = _daoImpl.CreateIDbDataAdapter();
                String sql = String.Empty;
                if (StringUtil.equalsIgnoreCaseOr(suppType, new string[] { "CVF", "CVN", "CMB" }))
                {
                    // Same eligibility as the CVF branches of the other two lookups. The inner
                    // select is wrapped so TOP applies to the title list.
                    sql = " SELECT TOP (@ROWNUMBER) * FROM (SELECT R.TITLE_NBR "
                        + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH A ,"
                        + BasicDao.SCHEMA_TRANS + ". MCS_IR_REG R "
                        + "WHERE  A.VEH_STATUS_IND ='A' AND A.ACCOUNT_NBR = @ACCOUNT_NBR AND A.FL_NBR = @FL_NBR "
                        + "AND A.FL_EXP_CCYY = @FL_EXP_CCYY "
                        + "AND A.FL_EXP_MM = @FL_EXP_MM "
                        + "AND A.REG_ID=R.REG_ID "
                        + "AND A.VEH_ID NOT IN ( SELECT B.VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP B "
                        + "WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR AND B.FL_NBR = A.FL_NBR AND B.FL_EXP_CCYY = A.FL_EXP_CCYY "
                        + "AND B.FL_EXP_MM=A.FL_EXP_MM AND B.SUP_NBR= @SUP_NBR) "
                        + "AND R.REG_STATUS_CD not in('" + RegistrantDto.RegistrationStatus.SUSPENDED + "','" + RegistrantDto.RegistrationStatus.TRANSFERRED + "') "
                        + "AND R.TITLE_NBR LIKE @TITLE_NBR) as tempTable";
                    addSupNbrCondn = true;
                    noOfParams++;
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "RWC"))
                {
                    // Titles for registrations with an RWC supplement row in this fleet period, on
                    // any supplement number, so SUP_NBR stays unbound and six parameters suffice.
                    sql = " SELECT TOP (@ROWNUMBER) * FROM (Select  B.TITLE_NBR "
                        + "from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG B "
                        + "WHERE  A.REG_ID=B.REG_ID "
                        + "AND A.ACCOUNT_NBR= @ACCOUNT_NBR AND A.FL_NBR = @FL_NBR AND A.FL_EXP_CCYY= @FL_EXP_CCYY "
                        + "AND A.FL_EXP_MM= @FL_EXP_MM AND A.SRVC_TYPE_IND ='RWC' "
                        + "AND B.TITLE_NBR LIKE @TITLE_NBR) as tempTable";
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                {
                    // Same index order as the other lookups, with TITLE_NBR as the prefix slot.
                    IDbDataParameter[] cmdParms = _daoImpl.CreateIDbDataParameter(cmd, noOfParams);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "ACCOUNT_NBR", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "FL_NBR", fleetNbr);
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "FL_EXP_CCYY", fleetExpCcYy);
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "FL_EXP_MM", fleetExpMm);

                    if (addSupNbrCondn)
                    {
                        _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "SUP_NBR", supplementNbr);
                    }
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "TITLE_NBR", prefixText + "%");
                    _daoImpl.PopulateIDbDataParameter(cmdParms[i++], "ROWNUMBER", count);

                    _daoImpl.AddRange(cmd, cmdParms);
                }

                sqlda.SelectCommand = cmd;
                sqlda.Fill(ds);
            }
            catch (Exception sqle)
            {
                logger.fatal("Exception in VehicleDaoSql.getVehicleTitleNoAmendforAutoComplete()@" + sqle.Message, sqle);
                throw new Exception("Exception in VehicleDaoSql.getVehicleTitleNoAmendforAutoComplete()@" + sqle.Message, sqle);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("exiting VehicleDaoSql.getVehicleTitleNoAmendforAutoComplete()");
            return ds;
        }

        /// <summary>
        /// Loads a single vehicle by PHX_VEH_ID using the FETCH_VEHICLE_DETAILS_BY_PHX_VEH_ID text.
        /// Only the first row read is mapped through rsToDto, and the result is null when no row
        /// matches.
        /// </summary>
        public VehicleDto fetchVehicleDetailsByPhxVehId(int phxVehId)
        {
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            VehicleDto dto = null;

            // Holds the lookup key only so the fatal log can show which id failed.
            Dictionary<String, Object> CRITERIA_ELEMENTS = new Dictionary<string, object>();
            CRITERIA_ELEMENTS.Add("phxVehId", phxVehId);

            logger.debug("Entering VehicleDaoSql.fetchVehicleDetailsByPhxVehId()");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEHICLE_DETAILS_BY_PHX_VEH_ID);

                {
                    // Only one parameter is bound, and it is added straight to cmd.Parameters.
                    IDbDataParameter[] cmdParms = _daoImpl.CreateIDbDataParameter(cmd, 1);

                    _daoImpl.PopulateIDbDataParameter(cmdParms[0], "PHX_VEH_ID", phxVehId);
                    cmd.Parameters.Add(cmdParms[0]);
                }

                // The row must be mapped while the reader and connection are still open, so the
                // DTO is built inside try before finally closes them.
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (Exception sqle)
            {
                logger.fatal("Exception in VehicleDaoSql.fetchVehicleDetailsByPhxVehId() -Data["
                        + SerializationUtil.GiveStringOfParas(CRITERIA_ELEMENTS) + "] @ "
                        + sqle.Message, sqle);
                throw new Exception("Exception in VehicleDaoSql.fetchVehicleDetailsByPhxVehId()()@" + sqle.Message, sqle);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting VehicleDaoSql.fetchVehicleDetailsByPhxVehId()");
            // Callers must handle null for an unknown id.
            return dto;
        }


        /// <summary>
        ///  Fetch Vehicle Information And Set it To Dto.
        /// </summary>
        public List<VehicleSelectionDto> fetchVehicleDetailByVinForIFTA(string prefixText, int AccountNo)
        {
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // Starts as an empty list, so a search with no matches returns an empty list rather
            // than null.
            List<VehicleSelectionDto> _Vindto = new List<VehicleSelectionDto>();
            Dictionary<String, Object> CRITERIA_ELEMENTS = new Dictionary<string, object>();
            CRITERIA_ELEMENTS.Add("AccountNo", AccountNo);
            logger.debug("Entering VehicleDaoSql.fetchVehicleDetailByVinForIFTA()");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEHICLE_DETAIL_BY_VIN_FOR_IFTA);

                {
                    // Two slots, for the account and the VIN pattern, each added to the command as
                    // soon as it is filled.
                    IDbDataParameter[] cmdParms = _daoImpl.CreateIDbDataParameter(cmd, 2);

                    _daoImpl.PopulateIDbDataParameter(cmdParms[0], "ACCOUNT_NBR", AccountNo);
                    cmd.Parameters.Add(cmdParms[0]);

                    // Prefix match: "ABC" is sent as "ABC%".
                    _daoImpl.PopulateIDbDataParameter(cmdParms[1], "VIN_ID", prefixText+"%");
                    cmd.Parameters.Add(cmdParms[1]);

                }

                rs = cmd.ExecuteReader();
                // Each row becomes one VehicleSelectionDto holding VIN, unit number, model year
                // and make, read as strings through _daoImpl.getStringValue in reader order.
                while (rs.Read())
                {
                    _Vindto.Add(new VehicleSelectionDto
                    {
                        Vin = _daoImpl.getStringValue(rs, "VIN_ID"),
                        UnitNo = _daoImpl.getStringValue(rs, "UNIT_NBR"),
                        ModelYear = _daoImpl.getStringValue(rs, "MODEL_CCYY"),
                        ModelMake = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND")
                    });
                }

            }
            catch (Exception sqle)
            {
                logger.fatal("Exception in VehicleDaoSql.fetchVehicleDetailByVinForIFTA() -Data["
                        + SerializationUtil.GiveStringOfParas(CRITERIA_ELEMENTS) + "] @ "
                        + sqle.Message, sqle);
                throw new Exception("Exception in VehicleDaoSql.fetchVehicleDetailByVinForIFTA()()@" + sqle.Message, sqle);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting VehicleDaoSql.fetchVehicleDetailByVinForIFTA()");
            // Rows were copied into the list before the reader closed, so the list stays usable
            // after the connection is released.
            return _Vindto;
        }

    }
}
