/*
 * Reads vehicle data for fee computation from the database, using parameterized commands on a
 * connection from getDatabaseConnectionSql. getVehSupEffDtWhenAdded returns one supplemental
 * effective date for a vehicle. getVehicles_FTF turns a page of vehicle rows into VehicleFee
 * objects, each with a new VehicleBase and, outside audit runs, an old VehicleBase copied from it.
 * getOldVehicles_AMF builds a single old VehicleBase from up to three result sets of one call.
 * Each method picks a different command text when the query's fee computation type matches audit
 * (two of them also match error correction), and then adds a corUid parameter before the trailing
 * OUT_SQLCODE output parameter. Every method releases its reader, command and connection through
 * disConnect in a finally block. A DbException is rethrown, and any other exception is replaced by
 * a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using CFUtil = com.welvidex.feecalc.util;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.dao {
    public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO {

		/**
		 * Method to get supplemental effective date of the vehicle
		 * 
		 *
		 * @return Date SupplementalEffectiveDate
		 * @throws Exception
		 */    
		public DateTime getVehSupEffDtWhenAdded(Query query,String vehId) {
			logger.Debug("ENTRY");

			DbConnection con = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			// This is the value returned when the reader yields no row: the current time at entry,
			// not DateTime.MinValue or null.
			DateTime suppEffDate = DateTime.Now;
			// This runs before the try block. A non-numeric vehId throws FormatException straight
			// to the caller without logging or wrapping, and no connection has been opened at that
			// point.
			int vehID = Convert.ToInt32(vehId);
			int carrierAccountNumber = query.getCarrierAccountNumber();
			int fleetNumber = query.getFleetNumber();
			int fleetExpYear = query.getRegYear();
			int fleetExpMonth = query.getRegMonth();
			int supplementNumber = query.getSupplementNumber();

			logger.Debug("getVehSupEffDtWhenAdded --> (accountNbr : " + carrierAccountNumber +
				" fleetNbr : " + fleetNumber +
				" flteetExpCCYY : " + fleetExpYear +
				" fleetExpMM : " + fleetExpMonth +
				" supplementNbr : " + supplementNumber +
				" vehId : " + vehID + ")");

			try {
				con = getDatabaseConnectionSql();
				stmt = con.CreateCommand();
				stmt.CommandType = CommandType.Text;
				DbParameter[] myParams = null;
				int paramSize = 0;

				// The match is case-insensitive against both audit and error correction. Either
				// type selects E_GET_SUPP_EFF_DT_WHEN_ADDED and eight parameters. Every other type
				// gets seven, because the extra slot holds corUid.
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), 
					new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
				{
					paramSize = 8;
					myParams = new DbParameter[paramSize];

					stmt.CommandText = E_GET_SUPP_EFF_DT_WHEN_ADDED;                
				}
				else {
					paramSize = 7;                
					stmt.CommandText = GET_SUPP_EFF_DT_WHEN_ADDED;
					myParams = new DbParameter[paramSize];
				}
				// All parameter objects are created first so the code below can fill them by
				// index. paramSize must agree with the branch taken above, or the index writes
				// below go out of range.
				for (int i = 0; i < paramSize; i++) {
					myParams[i] = stmt.CreateParameter();
				}

				// Slots 0 to 5 are the same for both command texts. Only slot 6 and onward depend
				// on the fee computation type.
				myParams[0].ParameterName = getParameterString("carrAcctNum");
				myParams[0].Value = carrierAccountNumber;
				myParams[1].ParameterName = getParameterString("fleetNum");
				myParams[1].Value = fleetNumber;
				myParams[2].ParameterName = getParameterString("fleetMonth");
				myParams[2].Value = fleetExpMonth;
				myParams[3].ParameterName = getParameterString("fleetCCYY");
				myParams[3].Value = fleetExpYear;
				myParams[4].ParameterName = getParameterString("suppNum");
				myParams[4].Value = supplementNumber;
				myParams[5].ParameterName = getParameterString("vehId");
				myParams[5].Value = vehID;
				
				// This test must stay identical to the one at the top of the method. If they
				// differed, slot 7 would be written in a seven-element array, or it would be left
				// without a name.
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), 
					new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
				{                
					myParams[6].ParameterName = getParameterString("corUid");
					myParams[6].Value = query.getCorUid();
					// The output code always goes in the last slot: index 7 with corUid, index 6
					// without it.
					myParams[7].ParameterName = getParameterString("OUT_SQLCODE");
					myParams[7].Direction = ParameterDirection.Output;
					myParams[7].DbType = DbType.Int32;                
				}
				else {
					myParams[6].ParameterName = getParameterString("OUT_SQLCODE");
					myParams[6].Direction = ParameterDirection.Output;
					myParams[6].DbType = DbType.Int32;
				}

				for (int i = 0; i < paramSize; i++)
					stmt.Parameters.Add(myParams[i]);
				rs = stmt.ExecuteReader();

				// When several rows come back, each one overwrites suppEffDate, so the date from
				// the last row is returned.
				while (rs != null && rs.Read()) {
					suppEffDate = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
					logger.Debug("getVehSupEffDtWhenAdded --> (SUPP_EFF_D : " + suppEffDate +" )");                
				}
			}
			catch (DbException e) {
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (System.Exception e) {                
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + OLD_WEIGHT_GROUP_FOR_WGTCHG);
			}
			finally {
				// This runs on every exit path, including after a rethrow. Whatever was not
				// created yet (for example, the reader when the command failed) is still null when
				// passed here.
				disConnect(rs, stmt, con);
			}
			return suppEffDate;
		}
        /// <summary>
        /// Loads the vehicles for the query's fleet and supplement in the range startIndex to
        /// endIndex, which the stored procedure receives as parameters. The old fleet base
        /// identifiers travel with them. Each row becomes one VehicleFee in the returned list, in
        /// reader order. No rows gives an empty list, not null.
        /// </summary>
        public List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex) {
            logger.Debug("ENTRY");

            DbConnection con = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            List<VehicleFee> vehicleList = new List<VehicleFee>();  // handle Multiple vin
            VehicleFee vehFeeObj = null;
            VehicleBase newVehicleBaseObj = null;
            VehicleBase oldVehicleBaseObj = null;

            int serviceTransId = 0;
            int count = 0;
            int carrierAccountNumber = query.getCarrierAccountNumber();
            int fleetNumber = query.getFleetNumber();
            int fleetExpYear = query.getRegYear();
            int fleetExpMonth = query.getRegMonth();
            int supplementNumber = query.getSupplementNumber();
            // query.getOldFleetBase() is dereferenced here, before the try block. A null old fleet
            // base therefore throws NullReferenceException directly to the caller, unlogged.
            int xfrFromFleetNumber = query.getOldFleetBase().getFleetNumber();
            int xfrFromSuppNumber = query.getOldFleetBase().getSupplementNumber();
            int xfrFlteetExpCCYY = query.getOldFleetBase().getFleetExpiryYear();
            int xfrFileetExpMM = query.getOldFleetBase().getFleetExpiryMonth();
            String supplementType = query.getSupplementType();

            logger.Debug("getVehicles_FTF --> (accountNbr : " + carrierAccountNumber +
                " fleetNbr : " + fleetNumber +
                " flteetExpCCYY : " + fleetExpYear +
                " fleetExpMM : " + fleetExpMonth +
                " supplementNbr : " + supplementNumber +
                " supplementType : " + supplementType +
                " xfrFrmFltNbr : " + xfrFromFleetNumber + ")");

            try {
                con = getDatabaseConnectionSql();
                stmt = con.CreateCommand();

                DbParameter[] myParams = null;
                stmt.CommandType = CommandType.StoredProcedure;

                //Code for date table AR:7192(Starts here)
                int paramSize = 0;
                // Only audit selects E_FTF_VEHICLE_INFO and thirteen parameters here. Unlike the
                // other two methods, error correction takes the twelve-parameter FTF_VEHICLE_INFO
                // path.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT })) {
                    paramSize = 13;
                    stmt.CommandText = E_FTF_VEHICLE_INFO;
                    myParams = new DbParameter[paramSize];
                }
                else {
                    paramSize = 12;
                    stmt.CommandText = FTF_VEHICLE_INFO;
                    myParams = new DbParameter[paramSize];
                }
                //Code for date table AR:7192(ends here)

                for (int i = 0; i < paramSize; i++) {
                    myParams[i] = stmt.CreateParameter();
                }

                // Slots 0 to 4 identify the current fleet and supplement, slots 5 and 6 bound the
                // page, and slots 7 to 10 identify the old fleet base.
                myParams[0].ParameterName = getParameterString("carrAcctNum");
                myParams[0].Value = carrierAccountNumber;
                myParams[1].ParameterName = getParameterString("fleetNum");
                myParams[1].Value = fleetNumber;
                myParams[2].ParameterName = getParameterString("fleetMonth");
                myParams[2].Value = fleetExpMonth;
                myParams[3].ParameterName = getParameterString("fleetCCYY");
                myParams[3].Value = fleetExpYear;
                myParams[4].ParameterName = getParameterString("suppNum");
                myParams[4].Value = supplementNumber;
                myParams[5].ParameterName = getParameterString("startIndex");
                myParams[5].Value = startIndex;
                myParams[6].ParameterName = getParameterString("endIndex");
                myParams[6].Value = endIndex;
                myParams[7].ParameterName = getParameterString("xfrFromfleetNum");
                myParams[7].Value = xfrFromFleetNumber;
                myParams[8].ParameterName = getParameterString("xfrFromsupNum");
                myParams[8].Value = xfrFromSuppNumber;
                // The old fleet base expiry month goes in slot 9 and its year in slot 10, the same
                // month-then-year order used for the current fleet in slots 2 and 3.
                myParams[9].ParameterName = getParameterString("xfrFromfleetMonth");
                myParams[9].Value = xfrFileetExpMM;
                myParams[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                myParams[10].Value = xfrFlteetExpCCYY;

                //Code for date table AR:7192(Starts here)
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT })) {
                    myParams[11].ParameterName = getParameterString("corUid");
                    myParams[11].Value = query.getCorUid();
                    myParams[12].ParameterName = getParameterString("OUT_SQLCODE");
                    myParams[12].Direction = ParameterDirection.Output;
                    myParams[12].DbType = DbType.Int32;
                }
                else {
                    myParams[11].ParameterName = getParameterString("OUT_SQLCODE");
                    myParams[11].Direction = ParameterDirection.Output;
                    myParams[11].DbType = DbType.Int32;
                }
                //Code for date table AR:7192(ends here)

                for (int i = 0; i < paramSize; i++) {
                    stmt.Parameters.Add(myParams[i]);
                }

                rs = stmt.ExecuteReader();
                // Every row gets fresh VehicleFee and VehicleBase objects, so no field carries
                // over from one vehicle to the next.
                while (rs != null && rs.Read()) {
                    vehFeeObj = new VehicleFee();
                    newVehicleBaseObj = new VehicleBase();
                    oldVehicleBaseObj = new VehicleBase();

                    // Only the sticker columns and TRL_FEE_INV_DT are checked for DBNull. The
                    // other columns are read with typed getters such as GetString, which throw on
                    // a NULL value and end the whole call through the general catch.
                    newVehicleBaseObj.setStickerType(rs["STKR_TYPE"] == DBNull.Value ? "" : rs["STKR_TYPE"].ToString());
                    newVehicleBaseObj.setStickerCCYY(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString());
                    //Supplemental Fee Calculation
                    newVehicleBaseObj.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehicleBaseObj.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    newVehicleBaseObj.setCreditMmNumber(getShortValue(rs, "CREDIT_MM_NBR"));

                    // A NULL trailer invoice date becomes DateTime.MinValue and is set on both
                    // objects. Outside audit, the old object is replaced by a copy of the new one
                    // further down. In audit, this old object is never attached to vehFeeObj.
                    newVehicleBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(rs["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    oldVehicleBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(rs["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    // VEH_ID is read as an int and stored as text on the vehicle. The int form,
                    // oldVehicleId, is kept for the old weight group lookup further down.
                    string vehicleId = Convert.ToString(rs.GetInt32(rs.GetOrdinal("VEH_ID")));
                    newVehicleBaseObj.setVehicleId(vehicleId);
                    int oldVehicleId = Convert.ToInt32(vehicleId);

                    string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                    newVehicleBaseObj.setVin(vin);
                    string vehType = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(newVehicleBaseObj, vehType);  // body style indicator 
                    int seats = rs.GetInt16(rs.GetOrdinal("SEATS_Q"));
                    newVehicleBaseObj.setSeats(seats);
                    // Both prices are narrowed from decimal to float, which keeps about seven
                    // significant digits. FACTORY_M goes through the getDecimalValue helper, while
                    // PURCHASE_M is read with GetDecimal directly.
                    float vehPrice = (float)getDecimalValue(rs, "FACTORY_M");
                    newVehicleBaseObj.setFactoryPrice(vehPrice);

                    decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                    newVehicleBaseObj.setPurchasePrice((float)purchasePrice);
                    DateTime invoiceDate = rs.GetDateTime(rs.GetOrdinal("PURCHASE_D"));
                    newVehicleBaseObj.setPurchaseDate(invoiceDate);

                    decimal purchasePriceCad = 0;
                    //Supplemental Fee Calculation
                    Query tempQuery = new Query();
                    tempQuery.setInvoiceDate(invoiceDate);
                    //Supplemental Fee Calculation
                    purchasePriceCad = purchasePrice;
                    newVehicleBaseObj.setPurchasePriceCad((float)purchasePriceCad);
                    int weight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                    newVehicleBaseObj.setGrossWeight(weight);


                    int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    newVehicleBaseObj.setUnladenWeight(unladenWeight);
                    String fuelType = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));
                    newVehicleBaseObj.setFuelType(fuelType);

                    // MODEL_CCYY is a text column parsed to an int. Non-numeric text throws
                    // FormatException, which is wrapped by the general catch.
                    int year = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                    newVehicleBaseObj.setModelYear(year);
                    int axels = rs.GetInt16(rs.GetOrdinal("AXLES_Q"));
                    newVehicleBaseObj.setAxels(axels);
                    //Code changed for AR-9753 STARTS here
                    short wrtGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                    newVehicleBaseObj.setWeightGroupNumber(Convert.ToInt32(wrtGroup));
                    //Code changed for AR-9753 ENDS here
                    DateTime suppEffDate = DateTime.MinValue;
                    // VEH_SUPP_EFF_D becomes the fee computation date, and its month and year feed
                    // the months count below.
                    suppEffDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehicleBaseObj.setFeeComputationDate(suppEffDate);

                    // special vehicle will use this field
                    int mon = suppEffDate.Month;
                    int yr = suppEffDate.Year;

                    // +1, 1 for same month  expired fee on file, Since it's a special veh.
                    int months = fleetExpMonth + (fleetExpYear - yr) * 12 + 1 - mon;

                    newVehicleBaseObj.setMonths(months);
                    // The second half flag is always "N" for these vehicles.
                    newVehicleBaseObj.setSecondHalfFlag("N");

                    /////// ***********  SPECIAL  TRUCK INDICATOR ************   /////////
                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    newVehicleBaseObj.setCalrarioFlag(calrarioFlag);

                    String calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    newVehicleBaseObj.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    //AR:6593 - read calrario speical truck indicator ( insert into database from virtual branch ). 
                    String utahcalrarioTrkInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehicleBaseObj.setRalrorelSpecialTrackIndicator(utahcalrarioTrkInd);

                    String calrarioTrkInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehicleBaseObj.setCalrarioSpecialTrackIndicator(calrarioTrkInd);

                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    newVehicleBaseObj.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    newVehicleBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    String cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    newVehicleBaseObj.setCabCardFlag(cabCardFlag);

                    String admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));  // SM 5002 MCS
                    newVehicleBaseObj.setAdmFlag(admFlag);

                    // XFR_FRM_FLT_NBR is read as a 16-bit integer and stored on the VehicleFee as
                    // text, not on the VehicleBase.
                    String transferFromFleetNumber = Convert.ToString(rs.GetInt16(rs.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFleetNumber);

                    String transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNumber);

                    String serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);


                    //Code changed for date table 
                    serviceTransId = rs.GetInt32(rs.GetOrdinal("SERVICE_TRANS_ID"));
                    //Code changed for date table 
                    ///////////* Personalize *////////////
                    String personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    newVehicleBaseObj.setPersonalizedFlag(personalizedFlag);

                    /////////// ***** DISTINCTIVE TAG  ******** ///////////////

                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    newVehicleBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    /////////// ***** CITATION  ******** ///////////////

                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    newVehicleBaseObj.setCitationFlag(citationFlag);


                    /////// ***********  CHNG OWNER   ************   /////////
                    String changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    newVehicleBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                    //Replace Tag and penalty
                    String replaceTag = "N";
                    String newPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    String transferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    if (newPlateF != null && newPlateF.Equals("Y")
                        && transferFromPlateNumber != null && transferFromPlateNumber.Length > 0
                        && transferPlateType != null && transferPlateType.Length > 0) {
                        replaceTag = "Y";
                    }
                    newVehicleBaseObj.setReplaceTag(replaceTag);
                    // The penalty flag is always "N" here, whatever the row holds.
                    String penaltyFlag = "N";
                    newVehicleBaseObj.setPenaltyFlag(penaltyFlag);
                    // The new base is attached before the copy below is taken, so the copy sees
                    // every field set above.
                    vehFeeObj.setNewVehicleBase(newVehicleBaseObj);

                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehicleId +
                        " VIN_I : " + vin + " BODY_STYLE_I : " + vehType +
                        " SEATS_Q : " + seats + " FACTORY_M : " + vehPrice +
                        " PURCHASE_M : " + purchasePrice + " PURCHASE_D : " + invoiceDate +
                        " GROSS_WEIGHT_Q : " + weight + " VEH_SUPP_EFF_D : " + suppEffDate + " UNLADEN_WIGHT_Q : " + unladenWeight +
                        " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : " + year + " AXLES_Q : " + axels + " WEIGHT_GROUP_NBR : " + wrtGroup +
                        " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrailerFlag + " RALROREL_SPECIAL_TRK_I : " + utahcalrarioTrkInd +
                        " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag +
                        " XFR_FRM_FLT_NBR : " + transferFromFleetNumber + " XFR_PLATE_NBR : " + transferFromPlateNumber +
                        " SERVICE_TYPE_I : " + serviceType +
                        " SERVICE_TRANS_ID : " + serviceTransId +
                        " PERSONALIZED_F : " + personalizedFlag +
                        " DISTINCTIVE_TAG_F : " + distinctiveTagFlag + " CITATION_F : " + citationFlag +
                        " CHNG_OWNER_F : " + changeOwnerFlag + " NEW_PLATE_F : " + newPlateF +
                        " XFR_PLATE_TYPE : " + transferPlateType + ")");
                    // Copying of newVehicleBaseObj for oldVehicleBaseOBj
                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT})) {
                        oldVehicleBaseObj = getVehicleCopy(newVehicleBaseObj);
                        oldVehicleBaseObj.setStickerType(rs["STKR_TYPE"] == DBNull.Value ? "" : rs["STKR_TYPE"].ToString());
                        oldVehicleBaseObj.setStickerCCYY(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString());
                        //Supplemental Fee Calculation
                        //Code changed for AR-9825: weight grooup when there is no OLD record
                        int weightGroupNumber = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query.getOldFleetBase().getFleetNumber(),
                                query.getOldFleetBase().getFleetExpiryMonth(), query.getOldFleetBase().getFleetExpiryYear(),
                                query.getOldFleetBase().getSupplementNumber(), oldVehicleId, query);
                        //Code changed for AR-9825: weight grooup when there is no OLD record
                        oldVehicleBaseObj.setWeightGroupNumber(weightGroupNumber);
                        vehFeeObj.setOldVehicleBase(oldVehicleBaseObj);
                    }
                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehFeeObj.getOldVehicleBase());
                    logger.Debug("!!!!! VehicleFee Obj : " + vehFeeObj);
                    vehicleList.Add(vehFeeObj);
                    // count is used only to detect the no-row case below.
                    count++;
                }

                // An empty result is only logged. The caller still gets an empty list.
                if (count == 0) {
                    logger.Debug("going to fetch data in history table..cannot be true--SOM");
                }
                logger.Debug("vehicleList<><><><>:" + vehicleList);
            }
            catch (DbException e) {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e) {
                logger.Warn("Exception :: " + e);
                // As in the other methods, a non-database exception is replaced by a new Exception
                // with a fixed message and no inner exception.
                throw new Exception("Exception while executing the query :: " + VEHICLE_INFO);
            }
            finally {
                disConnect(rs, stmt, con);
            }
            return vehicleList;
        }

        /// <summary>
        /// Builds one old VehicleBase for vehId from up to three result sets of a single call. The
        /// first set gives service flags, the second vehicle attributes, and the third prices,
        /// weights and dates. A VehicleBase is returned even when no rows come back, carrying only
        /// what its constructor sets. The service type is stored on a local VehicleFee that is not
        /// returned.
        /// </summary>
        public virtual VehicleBase getOldVehicles_AMF(Query query, int vehId) {

            logger.Debug("ENTRY");
            VehicleFee vehFeeObj = null;
            VehicleBase oldVehicleBaseObj = null;
            DbConnection con = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            int carrierAccountNumber = query.getCarrierAccountNumber();
            int fleetNumber = query.getFleetNumber();
            int fleetExpYear = query.getRegYear();
            int fleetExpMonth = query.getRegMonth();
            int supplementNumber = query.getSupplementNumber();

            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + carrierAccountNumber +
                " fleetNbr : " + fleetNumber +
                " flteetExpCCYY : " + fleetExpYear +
                " fleetExpMM : " + fleetExpMonth +
                " supplementNbr : " + supplementNumber + ")");
            try {
                con = getDatabaseConnectionSql();
                stmt = con.CreateCommand();
                DbParameter[] myParams = null;
                stmt.CommandType = CommandType.StoredProcedure;
                int paramSize = 0;
                //Code for date table AR:7192(Starts here)
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION})) {
                    paramSize = 8;
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(), new String[] { "vehicle" })) {
                        stmt.CommandText = E_AMF_OLD_VEHICLE_INFO;
                    }
                    else {
                        stmt.CommandText = E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }
                    myParams = new DbParameter[paramSize];
                }
                else {
                    paramSize = 7;
                    stmt.CommandText = AMF_OLD_VEHICLE_INFO;
                    myParams = new DbParameter[paramSize];
                }
                //Code for date table  AR:7192(ends here)

                for (int i = 0; i < paramSize; i++) {
                    myParams[i] = stmt.CreateParameter();
                }
                myParams[0].ParameterName = getParameterString("carrAcctNum");
                myParams[0].Value = carrierAccountNumber;
                myParams[1].ParameterName = getParameterString("fleetNum");
                myParams[1].Value = fleetNumber;
                myParams[2].ParameterName = getParameterString("fleetMonth");
                myParams[2].Value = fleetExpMonth;
                myParams[3].ParameterName = getParameterString("fleetCCYY");
                myParams[3].Value = fleetExpYear;
                myParams[4].ParameterName = getParameterString("suppNum");
                myParams[4].Value = supplementNumber;
                myParams[5].ParameterName = getParameterString("vehId");
                // vehId is passed as the int argument. Unlike getVehSupEffDtWhenAdded, there is no
                // string conversion.
                myParams[5].Value = vehId;

                //Code for date table  AR:7192(Starts here)
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION})) {
                    myParams[6].ParameterName = getParameterString("corUid");
                    myParams[6].Value = query.getCorUid();
                    myParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    myParams[7].Direction = ParameterDirection.Output;
                    myParams[7].DbType = DbType.Int32;
                }
                else {
                    myParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    myParams[6].Direction = ParameterDirection.Output;
                    myParams[6].DbType = DbType.Int32;
                }
                //Code for date table  AR:7192(ends here)

                for (int i = 0; i < paramSize; i++) {
                    stmt.Parameters.Add(myParams[i]);
                }

                rs = stmt.ExecuteReader();
                int loopCount = 0;
                // The objects are created once, before reading. When a result set has several
                // rows, each row overwrites the same fields, and the last row's values remain.
                vehFeeObj = new VehicleFee();
                oldVehicleBaseObj = new VehicleBase();
                while (rs != null && rs.Read()) {
                    // The vehicle id comes from the argument, not from a column, so it is set even
                    // though the first result set has no VEH_ID read.
                    string vehicleId = Convert.ToString(vehId);
                    oldVehicleBaseObj.setVehicleId(vehicleId);
                    String serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);
                    oldVehicleBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(rs["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    oldVehicleBaseObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehicleBaseObj.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    String admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    oldVehicleBaseObj.setAdmFlag(admFlag);
                    //AR:6593 - read calrario speical truck indicator ( insert into database from virtual branch ). 
                    String utahcalrarioTrkInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehicleBaseObj.setRalrorelSpecialTrackIndicator(utahcalrarioTrkInd);
                    String calrarioTrkInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehicleBaseObj.setCalrarioSpecialTrackIndicator(calrarioTrkInd);
                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    oldVehicleBaseObj.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehicleBaseObj.setPlateReturnedFlag(plateReturnedFlag);
                    DateTime suppEffDate = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));
                    oldVehicleBaseObj.setSecondHalfFlag("N");
                    String personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    oldVehicleBaseObj.setPersonalizedFlag(personalizedFlag);

                    /////////// ***** DISTINCTIVE TAG  ******** ///////////////

                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehicleBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    /////////// ***** CITATION  ******** ///////////////

                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    oldVehicleBaseObj.setCitationFlag(citationFlag);


                    /////// ***********  CHNG OWNER   ************   /////////
                    String changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    oldVehicleBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                    //code changed for AR - 8869
                    //Replace Tag and penalty
                    String replaceTag = "N";
                    String newPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    String transferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    String transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    // This is the same replace-tag rule as in getVehicles_FTF: an exact "Y" new
                    // plate flag plus a non-empty transfer plate number and type.
                    if (newPlateF != null && newPlateF.Equals("Y")
                        && transferFromPlateNumber != null && transferFromPlateNumber.Length > 0
                        && transferPlateType != null && transferPlateType.Length > 0) {
                        replaceTag = "Y";
                    }
                    oldVehicleBaseObj.setReplaceTag(replaceTag);
                    String penaltyFlag = "N";
                    // The penalty flag is always "N", matching getVehicles_FTF.
                    oldVehicleBaseObj.setPenaltyFlag(penaltyFlag);
                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + serviceType + " VEH_SUPP_EFF_D :  CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrailerFlag + " RALROREL_SPECIAL_TRK_I : " + utahcalrarioTrkInd +
                         " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag +
                         " PERSONALIZED_F : " + personalizedFlag +
                         " DISTINCTIVE_TAG_F : " + distinctiveTagFlag + " CITATION_F : " + citationFlag +
                         " CHNG_OWNER_F : " + changeOwnerFlag + " NEW_PLATE_F : " + newPlateF +
                         " XFR_PLATE_TYPE : " + transferPlateType + " XFR_PLATE_NBR : " + transferFromPlateNumber + " )");
                }

                loopCount = 0;
                // This moves to the second result set, the vehicle attributes. If the procedure
                // returns only one set, both remaining blocks are skipped and those fields keep
                // their defaults.
                if (rs.NextResult()) {
                    while (rs != null && rs.Read()) {
                        string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                        oldVehicleBaseObj.setVin(vin);
                        //Code changed for AR-9825: weight grooup when there is no OLD record
                        int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehicleBaseObj.setUnladenWeight(unladenWeight);
                        String fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                        oldVehicleBaseObj.setFuelType(fuelType);
                        int year = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        oldVehicleBaseObj.setModelYear(year);
                        // AXLES_Q, SEATS_Q and COMBINED_AXLES_Q are 16-bit columns widened to int.
                        // COMBINED_AXLES_Q is read only in this method.
                        int axels = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("AXLES_Q")));
                        oldVehicleBaseObj.setAxels(axels);
                        String vehType = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                        // The body style from this second set drives setVehicleType. The third set
                        // reads a separate BODY_STYLE_IND column for the trailer check below.
                        setVehicleType(oldVehicleBaseObj, vehType);  // body style indicator 
                        int seats = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("SEATS_Q")));
                        oldVehicleBaseObj.setSeats(seats);
                        int combinedAxels = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("COMBINED_AXLES_Q")));  //MCS_EFSF_4059_M3_2016 changes
                        oldVehicleBaseObj.setCombinedAxels(combinedAxels);
                        loopCount++;
                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId +
                            " VIN_I : " + vin + 					
                            " UNLADEN_WIGHT_Q : " + unladenWeight +
                            " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : " + year + " AXLES_Q : " + axels +
                            " BODY_STYLE_I : " + vehType + " SEATS_Q : " + seats +"COMBINED_AXLES_Q :" + combinedAxels +")");
                        //Code changed for AR-9825: weight grooup when there is no OLD record
                    } //end of while
                }

                // This moves to the third result set, which holds stickers, dates, prices and the
                // weight group. It is reached only when the second set existed, because NextResult
                // is called in order.
                if (rs.NextResult()) {
                    while (rs != null && rs.Read()) {
                        oldVehicleBaseObj.setStickerType(rs["STKR_TYPE"] == DBNull.Value ? "" : rs["STKR_TYPE"].ToString());
                        oldVehicleBaseObj.setStickerCCYY(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString());
                        DateTime suppEffDate = DateTime.MinValue;
                        suppEffDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                        oldVehicleBaseObj.setFeeComputationDate(suppEffDate);
                        // special vehicle will use this field
                        int mon = suppEffDate.Month;
                        int yr = suppEffDate.Year;
                        // +1, 1 for same month  expired fee on file, Since it's a special veh.
                        int months = fleetExpMonth + (fleetExpYear - yr) * 12 + 1 - mon;
                        oldVehicleBaseObj.setMonths(months);
                        float vehPrice = (float)getDecimalValue(rs, "FACTORY_M");
                        oldVehicleBaseObj.setFactoryPrice(vehPrice);
                        decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                        oldVehicleBaseObj.setPurchasePrice((float)purchasePrice);
                        DateTime invoiceDate = rs.GetDateTime(rs.GetOrdinal("PURCHASE_D"));
                        oldVehicleBaseObj.setPurchaseDate(invoiceDate);
                        decimal purchasePriceCad = 0;
                        //Supplemental Fee Calculation
                        Query tempQuery = new Query();
                        tempQuery.setInvoiceDate(invoiceDate);
                        //Supplemental Fee Calculation
                        purchasePriceCad = purchasePrice;
                        //Supplemental Fee Calculation
                        oldVehicleBaseObj.setPurchasePriceCad((float)purchasePriceCad);
                        int weight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                        oldVehicleBaseObj.setGrossWeight(weight);
                        // The weight group comes straight from this row. getVehicles_FTF instead
                        // takes it from getOldWgtGrpNbr.
                        short wrtGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehicleBaseObj.setWeightGroupNumber(Convert.ToInt32(wrtGroup));
                        string vehicleBodyStyle = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_IND")));
                        // The next fee calculation year is set only for body style "3S" or "5S",
                        // matched exactly and case-sensitively. It comes from TRL_LST_FEE_CCYY,
                        // with NULL stored as an empty string. For other styles it is not set at
                        // all.
                        if (vehicleBodyStyle.Equals("3S") || vehicleBodyStyle.Equals("5S")) {
                        	oldVehicleBaseObj.setNextFeeCalcYear(rs["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
                        }

                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + vehPrice +
                            " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + invoiceDate +
                         " GROSS_WEIGHT_Q : " + weight + ")");
                    }
                } // end of while
            }
            catch (DbException e) {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (System.Exception e) {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + AMF_OLD_VEHICLE_INFO);
            }
            finally {
                // This runs on every exit path, after all result sets have been read or after an
                // exception.
                disConnect(rs, stmt, con);
            }
            // The caller gets the merged object built from whichever result sets were present.
            return oldVehicleBaseObj;
        }
    }
}
