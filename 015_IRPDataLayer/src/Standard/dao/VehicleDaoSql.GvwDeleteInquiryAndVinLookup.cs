/*
 * Three read-only vehicle queries run against the database through the shared _daoImpl helper, and
 * each opens its own connection and closes it in a finally block. getGvwDeleteVehInq adds a WHERE
 * filter for each supplied criterion and returns one sorted, paged DataSet.
 * getvehiclebyLast4DigitOfVIN formats the VIN into the query text and maps one matching row,
 * scoped to an account, into a VINInquiryDto. getVehicleDtoByVinOrPlateNoForReinstatement appends
 * AND conditions for one identifier plus any fleet filters, then maps every row into a VehicleDto
 * list. In all three, parameters are filled in the same order as their conditions were added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleDaoSql : BasicDao, VehicleDao
    {
        /**
   * This method fetches the Gvw Delete Vehicle details depending on the parameters
   * 
   * @param accNo for specifying the account number for which the fleet details need to be found out
   * @param flNo for specifying the fleet number for which the fleet details need to be found out
   * @param flExpYr for specifying the fleet expiry Year for which the fleet details need to be found out
   * @param flExpMM for specifying the fleet expiry Month for which the fleet details need to be found out
   * @param supNo for specifying the supplemental number for which the fleet details need to be found out
   * @param vin for specifying the Vehicle Identification Number for which the fleet details need to be found out
   * @param unitNo for specifying the unit number for which the fleet details need to be found out
   * @param plateNo for specifying the plate number for which the fleet details need to be found out
   * @return DataSet containing the vehicle details.
   * 
   * @throws Exception If there is a system error.
   */
        public DataSet getGvwDeleteVehInq(int accNo, short flNo, short flExpYr, short flExpMM, short supNo, String vin, String unitNo, String plateNo, int currentindex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {

            logger.debug("Entering in VehicleDaoSql.getGvwDeleteVehInq()");
            IDbDataAdapter adapter = null;
            DataSet dataset = new DataSet();
            IDbConnection con = null;
            IDbCommand cmd = null;
            // Any value other than SortDirection.ASC sorts descending, and the text is handed to
            // the paging helper together with sortExpression.
            String sortDir = sortDirection.Equals(SortDirection.ASC) ? "ASC" : "DESC";

            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                String discountQuery = GET_GVW_DELETE_VEHICLE_INQUIRY;

                // The filter text starts as a single space and grows through ConcateSqlQueryUtil,
                // while whereCount tracks how many parameters the second pass below must fill.
                String whereClause = " ";
                int whereCount = 0;
                // Numeric filters count as present only when greater than zero, so a zero account,
                // fleet, year or month means "any".
                if (accNo > 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " cr.ACCOUNT_NBR= @ACCOUNT_NBR ");
                    whereCount++;
                }
                if (flNo > 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " cr.FL_NBR= @FL_NBR ");
                    whereCount++;
                }
                if (flExpYr > 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " cr.FL_EXP_CCYY= @FL_EXP_CCYY ");
                    whereCount++;
                }
                if (flExpMM > 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " cr.FL_EXP_MM= @FL_EXP_MM ");
                    whereCount++;
                }
                // supNo uses a -1 sentinel instead of the > 0 test, so supplemental number 0 is a
                // real filter value and only a negative number disables it.
                if (supNo > -1)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " cr.SUP_NBR= @SUP_NBR ");
                    whereCount++;
                }

                // The VIN, unit and plate filters use LIKE with the value passed as given and no
                // wildcards added here, so the caller supplies any pattern characters; a value
                // without them matches exactly.
                if (StringUtil.isNotBlank(vin))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " v.VIN_ID LIKE @VIN_ID");
                    whereCount++;
                }

                if (StringUtil.isNotBlank(unitNo))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " r.UNIT_NBR LIKE @UNIT_NBR");
                    whereCount++;
                }

                if (StringUtil.isNotBlank(plateNo))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " r.PLATE_NBR LIKE @PLATE_NBR");
                    whereCount++;
                }

                // Only an empty string is replaced by the default VIN sort; any other value,
                // including null, is passed on to the paging helper unchanged.
                if (sortExpression == "")
                {
                    sortExpression = "v.VIN_ID";
                }

                String queryString = discountQuery + whereClause;
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, queryString);

                // The array is sized to whereCount, and the conditions below must repeat the exact
                // order of the filter building above so that c indexes the right slot. For
                // example, accNo=100, supNo=0 and vin="%1234", with the other filters off, give
                // whereCount 3 and fill parms[0]=ACCOUNT_NBR, parms[1]=SUP_NBR and
                // parms[2]=VIN_ID.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, whereCount);
                int c = 0;
                if (accNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[c++], "ACCOUNT_NBR", accNo);
                }

                if (flNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[c++], "FL_NBR", flNo);
                }
                if (flExpYr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[c++], "FL_EXP_CCYY", flExpYr);
                }
                if (flExpMM > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[c++], "FL_EXP_MM", flExpMM);
                }
                if (supNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[c++], "SUP_NBR", supNo);
                }

                if (StringUtil.isNotBlank(vin))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[c++], "VIN_ID", vin);
                }

                if (StringUtil.isNotBlank(unitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[c++], "UNIT_NBR", unitNo);
                }
                if (StringUtil.isNotBlank(plateNo))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[c++], "PLATE_NBR", plateNo);
                }

                // totalCount is passed by ref and works as a cache: -1 asks for a fresh count
                // query, while any other value is trusted as is. A caller paging through the same
                // filter can pass back the previous total to skip the count.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(con, parms, queryString);
                }

                // The paging helper builds the select from the filtered query, the page start, the
                // page size, the sort and the total, and Fill loads that one page into the
                // DataSet.
                adapter.SelectCommand = _daoImpl.givePaged(con, parms, queryString, currentindex, count, sortExpression, sortDir, totalCount);
                adapter.Fill(dataset);
            }
            catch (Exception e)
            {
                // Failures are logged and rethrown as a plain Exception whose message carries the
                // method name, with the original kept as the inner exception.
                logger.fatal("Exception occured in VehicleDaoSql.getGvwDeleteVehInq() @ "
                  + e.Message, e);
                throw new Exception(
                  "Exception @ VehicleDaoSql.getGvwDeleteVehInq() @ "
                  + e.Message, e);
            }
            finally
            {
                // Only the connection is closed here, and it is closed on success and on failure
                // alike.
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending in VehicleDaoSql.getGvwDeleteVehInq() ");

            return dataset;
        }

        /**
   * 
   * This method will be used to retrieve vehicle details like fuel_type,
   * body_type,vehicle_limit_weight, Cyclinder,Yr,vehiclewt, no_of_axel, model,
   * gwl and primarily axel for determining Vehicle Schedule
   * 
   * @param VIN
   *            : Vehicle Identification number for Vehicle
   * @return : VINInquiryDto : Dto for Vehicle Details
   * @throws Exception
   *             : For any Infrastructure Problems
   */
        public VINInquiryDto getvehiclebyLast4DigitOfVIN(
                                                String VIN, int accountNbr)
        {
            // Returns null when no row matches; when several rows match, each Read overwrites the
            // DTO, so the last row returned wins.
            logger.debug("Entering VehicleDaoSql.getvehiclebyLast4DigitOfVIN()");

            IDbConnection dbcon = null;
            IDbCommand cmd = null;
            IDataReader rSet = null;
            VINInquiryDto _vinInquiryDto = null;

            // The map holds only the VIN and is used solely to add context to the failure log.
            Dictionary<string, Object> logDebugMap = new Dictionary<string, Object>();
            logDebugMap.Add("VIN", VIN);
            try
            {
                String sqlQuery = SQL_FETCH_VIN_DATA_LAST_4_DIGIT;
                dbcon = _daoImpl.getDatabaseConnection();
                // Every single quote is doubled before the VIN is written into the query text by
                // string.Format, so "O'B" becomes "O''B". A null VIN stays null, and string.Format
                // inserts nothing for it.
                String safeVin = VIN == null ? null : VIN.Replace("'", "''");
                // The VIN is part of the query text, while the account number below is a bound
                // parameter.
                sqlQuery = string.Format(SQL_FETCH_VIN_DATA_LAST_4_DIGIT, safeVin);

                cmd = _daoImpl.CreateIDbCommand(dbcon, sqlQuery);
                // A single parameter slot is created because ACCOUNT_NBR is the only bound value
                // in this query.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.AddRange(cmd, parms);
                rSet = cmd.ExecuteReader();

                while (rSet.Read())
                {
                    // A new DTO is created for each row rather than reused, so fields from an
                    // earlier row never leak into the one returned.
                    _vinInquiryDto = new VINInquiryDto();
                    _vinInquiryDto.AccountNbr = _daoImpl.getIntValue(rSet, "ACCOUNT_NBR");
                    _vinInquiryDto.Vehiclenumber = _daoImpl.getStringValue(rSet, "UNIT_NBR");
                    _vinInquiryDto.Vehicleid = _daoImpl.getIntValue(rSet, "VEH_ID");
                    _vinInquiryDto.RegId = _daoImpl.getIntValue(rSet, "REG_ID");
                    _vinInquiryDto.Vin = _daoImpl.getStringValue(rSet, "VIN_ID");
                    _vinInquiryDto.Grossvehicleweight = _daoImpl.getIntValue(rSet, "GROSS_WGT_LBS");
                    _vinInquiryDto.Axlecount = _daoImpl.getShortValue(rSet, "AXLES");
                    _vinInquiryDto.Vehicleyear = _daoImpl.getStringValue(rSet, "MODEL_CCYY");
                    _vinInquiryDto.Vehicletype = _daoImpl.getStringValue(rSet, "LCS_BODY_TYPE");
                    _vinInquiryDto.Fueltype = _daoImpl.getStringValue(rSet, "FUEL_TYPE_IND");
                    _vinInquiryDto.Vehicleunladenweight = _daoImpl.getIntValue(rSet, "UNLADEN_WGT");
                    _vinInquiryDto.Numberofcylinders = _daoImpl.getShortValue(rSet, "CYLINDERS_N");
                    _vinInquiryDto.Vehiclemake = _daoImpl.getStringValue(rSet, "MODEL_MAKE_IND");
                    _vinInquiryDto.Bodystyle = _daoImpl.getStringValue(rSet, "BODY_STYLE_IND");
                    // Both colour codes come from the same COLOR column, and AppUtil.getColor
                    // picks the first or second code according to the Colours selector.
                    _vinInquiryDto.Colorcode1 = AppUtil.getColor(_daoImpl.getStringValue(rSet, "COLOR"), Colours.Color1);
                    _vinInquiryDto.Colorcode2 = AppUtil.getColor(_daoImpl.getStringValue(rSet, "COLOR"), Colours.Color2);
                    _vinInquiryDto.PlateNbr = _daoImpl.getStringValue(rSet, "PLATE_NBR");
                    _vinInquiryDto.Model = _daoImpl.getStringValue(rSet, "MODEL_MODEL_IND");
                    _vinInquiryDto.PurchaseDate = _daoImpl.getStringValue(rSet, "PURCH_DT");

                }// While Loop End
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleDaoSql.getvehiclebyLast4DigitOfVIN() -Data["
                    + AppUtil.GiveStringOfParas(logDebugMap) + "] Exception : " + ex);

                throw new Exception("SQLException : VehicleDaoSql.getvehiclebyLast4DigitOfVIN() : "
                    + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs in reverse order of acquisition: first the reader, then the
                // command, then the connection.
                if (rSet != null)
                    rSet.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (dbcon != null)
                    dbcon.Close();
            }
            logger.debug("Ending VehicleDaoSql.getvehiclebyLast4DigitOfVIN()");
            return _vinInquiryDto;
        }

        /**
   * Method to get Vehicle Details by vin/Plateno/unt no for Reinstatement.
   *
   * @param vin
   * @param plateNo
   * @param unitNo
   * @param accountNbr
   * @param flNbr
   * @param flExpYear
   * @param flExpMonth
   * @param suppNo
   * @param srvcType
   * @throws Exception
   */
        public List<VehicleDto> getVehicleDtoByVinOrPlateNoForReinstatement(String vin,
                                                       String plateNo, String unitNo, int accountNbr, short flNbr,
                                                       short flExpYear, short flExpMonth, int suppNo, String srvcType)
        {
            logger.debug("Entering VehicleDaoOracle.getVehicleDtoByVinOrPlateNoForReinstatement()");

            // The list starts empty, so a query with no matching rows returns an empty list, not
            // null.
            List<VehicleDto> vehicleDtoList = new List<VehicleDto>();
            IDbConnection dbcon = null;
            IDbCommand dbcmd = null;
            IDataReader rSet = null;
            VehicleDto vehicleDto = null;

            String queryStr = SQL_FETCH_VEHINFO_BY_VIN_OR_PLATE_FOR_REINSTATEMENT;

            // extraWhereCount sizes the parameter array below and must match the number of AND
            // conditions appended here.
            int extraWhereCount = 0;
            // Only one identifier is ever used, in priority order: VIN first, then plate number,
            // then unit number. For example, when both a VIN and a plate are supplied, only the
            // VIN condition is added.
            if (!StringUtil.equalsIgnoreCase(vin, string.Empty))
            {
                queryStr = queryStr + " AND V.VIN_ID = @VIN_ID";
                extraWhereCount++;
            }

            else if (!StringUtil.equalsIgnoreCase(plateNo, string.Empty))
            {
                queryStr = queryStr + " AND R.PLATE_NBR = @PLATE_NBR";
                extraWhereCount++;
            }

            else if (!StringUtil.equalsIgnoreCase(unitNo, string.Empty))
            {
                queryStr = queryStr + " AND R.UNIT_NBR = @UNIT_NBR";
                extraWhereCount++;
            }
            // Unlike the inquiry method, the numeric filters here are disabled only by the -1
            // sentinel, so a value of 0 is applied as a real filter.
            if (accountNbr != -1)
            {
                queryStr = queryStr + " AND VS.ACCOUNT_NBR = @ACCOUNT_NBR";
                extraWhereCount++;
            }
            if (flNbr != -1)
            {
                queryStr = queryStr + " AND VS.FL_NBR = @FL_NBR";
                extraWhereCount++;
            }
            if (flExpYear != -1)
            {
                queryStr = queryStr + " AND VS.FL_EXP_CCYY = @FL_EXP_CCYY";
                extraWhereCount++;
            }
            if (flExpMonth != -1)
            {
                queryStr = queryStr + " AND VS.FL_EXP_MM = @FL_EXP_MM";
                extraWhereCount++;
            }
            if (suppNo != -1)
            {
                queryStr = queryStr + " AND VS.SUP_NBR = @SUP_NBR";
                extraWhereCount++;
            }
            // The service type is skipped when isEmptyTrim reports it as empty after trimming,
            // which makes a whitespace-only value count as absent.
            if (!StringUtil.isEmptyTrim(srvcType))
            {
                queryStr = queryStr + " AND VS.SRVC_TYPE_IND = @SRVC_TYPE_IND";
                extraWhereCount++;
            }

            // The newest rows by SEQ_NBR come first, so the first list entry is the latest record
            // for the identifier.
            queryStr = queryStr + " ORDER BY V.SEQ_NBR DESC";

            try
            {
                dbcon = _daoImpl.getDatabaseConnection();
                dbcmd = _daoImpl.CreateIDbCommand(dbcon, queryStr);
                // Each populate call must follow the same condition order and the same if/else-if
                // priority as the query building above, or names and values would land in the
                // wrong slots. For example, vin="1ABC" with accountNbr=5, and every other filter
                // at -1 or empty, gives two parameters: VIN_ID at index 0 and ACCOUNT_NBR at index
                // 1.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbcmd, extraWhereCount);
                int curIndex = 0;
                if (!StringUtil.equalsIgnoreCase(vin, string.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[curIndex++], "VIN_ID", vin);
                }
                else if (!StringUtil.equalsIgnoreCase(plateNo, string.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[curIndex++], "PLATE_NBR", plateNo);
                }
                else if (!StringUtil.equalsIgnoreCase(unitNo, string.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[curIndex++], "UNIT_NBR", unitNo);
                }

                if (accountNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[curIndex++], "ACCOUNT_NBR", accountNbr);
                }
                if (flNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[curIndex++], "FL_NBR", flNbr);
                }
                if (flExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[curIndex++], "FL_EXP_CCYY", flExpYear);
                }
                if (flExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[curIndex++], "FL_EXP_MM", flExpMonth);
                }
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[curIndex++], "SUP_NBR", suppNo);
                }
                if (!StringUtil.isEmptyTrim(srvcType))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[curIndex++], "SRVC_TYPE_IND", srvcType);
                }

                // The parameters are attached to the command only after all of them are populated,
                // and then the reader is opened.
                _daoImpl.AddRange(dbcmd, parameters);
                rSet = dbcmd.ExecuteReader();

                while (rSet.Read())
                {
                    // rsToDto maps the shared vehicle columns, and the purchase date is then
                    // converted from a DateTime to a string while MSRP_M is read as a decimal.
                    vehicleDto = rsToDto(rSet);
                    vehicleDto.PurchaseDt = StringUtil.DateToString(_daoImpl.getDateTimeValue(rSet, "PURCH_DT"));
                    vehicleDto.MsrpM = _daoImpl.getDecimalValue(rSet, "MSRP_M");

                    vehicleDtoList.Add(vehicleDto);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and rethrown wrapped with the method name, and the original
                // exception is kept as the inner exception.
                logger.fatal(
                    "Exception in VehicleDaoOracle.getVehicleDtoByVinOrPlateNoForReinstatement()@" + e.Message, e);
                throw new Exception(
                    "Exception in VehicleDaoOracle.getVehicleDtoByVinOrPlateNoForReinstatement()@" + e.Message, e);
            }
            finally
            {
                // The connection, reader and command are each released whenever they were created,
                // on the success path and the error path alike.
                if (dbcon != null)
                    dbcon.Close();
                if (rSet != null)
                    rSet.Close();
                if (dbcmd != null)
                    dbcmd.Dispose();

            }
            logger.debug("exiting VehicleDaoOracle.getVehicleDtoByVinOrPlateNoForReinstatement()");
            return vehicleDtoList;
        }

    }

}
