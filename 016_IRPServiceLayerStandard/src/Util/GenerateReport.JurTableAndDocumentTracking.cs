/*
 * Fills report tables from error-correction and document-tracking data. AddJurTableValues fetches
 * three kinds of correction detail through _iAuditBillingQueryService (types 0, 1 and 2) and adds
 * one jurisdiction row per record to the caller's table. It adds distance, percentage and fee
 * totals into its ref parameters, then reorders the table through sortDataTableForJur, which ranks
 * rows with compareDataRowForJur. generateDocumentTrackingReport picks document records by a
 * one-letter filter and fills account, fleet, code-table and document tables of a DataSet built
 * from an XSD schema. It then exports that DataSet to a file and returns the file's path.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;


using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Vo;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Interface;


using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;

using GenServiceLayer.Standard.Service.IQuery;

using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;


namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {


        /// <summary>
        /// Static, so every GenerateReport instance writes through this same logger.
        /// </summary>
        private static AppLogger logger = AppLogger.getLogger();
        /// <summary>
        /// All seven totals are set to zero first, so values the caller passes in by ref are
        /// discarded. Rows are appended to jurInfo without clearing it, and the final sort covers
        /// every row in the table, including rows already there. The title is copied into the Title
        /// column of every row.
        /// </summary>
        private void AddJurTableValues(DataTable jurInfo, SessionContext irpSessionContext, string countryCode, ref decimal totOriMlg, ref decimal totOriPer, ref decimal totCorMlg,ref decimal totCorPer,ref decimal totCorFee, ref decimal totFeeChange, ref decimal totOriFee, String title)
        {
            totOriMlg = 0;
            totOriPer = 0;
            totCorMlg = 0;
            totCorPer = 0;
            totCorFee = 0.00M;
            totFeeChange = 0.00M;
            totOriFee = 0;
            String temp = title;
            int type = 0;
            // Type 0 returns a flat list read in pairs: a MileageDto followed by its
            // CorrectionVehicleFeeDto.
            ArrayList correctionDetails = _iAuditBillingQueryService.collectDetailFromCorAndOriMlgForErrorCorrection(irpSessionContext, type, countryCode);
            if (correctionDetails.Count > 0)
            {
                correctionDetails.TrimToSize();

                // The list must hold whole pairs, because loop + 1 is read without its own bound
                // check.
                for (int loop = 0; correctionDetails != null && loop < correctionDetails.Count; loop += 2)
                {
                    MileageDto orimi = (MileageDto)correctionDetails[loop];
                    CorrectionVehicleFeeDto corfee = (CorrectionVehicleFeeDto)correctionDetails[loop + 1];
                    long orimileNumber = orimi.getMileageNumber();
                    decimal orimilePercent = orimi.getMileagePercentage();
                    decimal orifee = 0.00M;
                    decimal cleanfeechange = 0.00M;

                    if (orimi != null)
                    {
                        string jur = orimi.getJur();
                        string mileType = orimi.getMileageType();
                        if (corfee != null)
                        {
                            // The original fee is CreditM and the change is IrpFeeM minus it. For
                            // example, IrpFeeM 120.00 with CreditM 100.00 gives Fee 100.00 and
                            // TotalFeesDue 20.00. This group never adds to totCorMlg, totCorPer or
                            // totCorFee.
                            orifee = corfee.CreditM;
                            cleanfeechange = corfee.IrpFeeM - orifee;
                        }

                        totOriMlg += orimileNumber;
                        decimal jurMileage = Math.Round(Convert.ToDecimal(totOriMlg), 0);
                        totOriPer += orimilePercent;
                        totOriFee += orifee;
                        totFeeChange += cleanfeechange;

                        
                        DataRow dtJurinfo = jurInfo.NewRow();
                        dtJurinfo["Title"] = temp;
                        dtJurinfo["JurName"] = jur;
                        dtJurinfo["DistanceType"] = mileType;
                        // The distance must fit in an int, because Convert.ToInt32 throws
                        // OverflowException for larger long values.
                        dtJurinfo["Distance"] = StringUtil.numberToString(Convert.ToInt32(orimileNumber));
                        dtJurinfo["DistPer"] = orimilePercent.ToString("0.00000");
                        // This group has no revised figures, so the revised columns are fixed at
                        // zero. EcFeesChange gets a number rather than a formatted string.
                        dtJurinfo["RevDist"] = "0";
                        dtJurinfo["RevDistPer"] = "0.00000";
                        dtJurinfo["Fee"] = StringUtil.amtToString(orifee, true);
                        dtJurinfo["EcFeesChange"] = 0.00;
                        dtJurinfo["TotalFeesDue"] = StringUtil.amtToString(cleanfeechange, true);
                        jurInfo.Rows.Add(dtJurinfo);
                    }
                    
                
                }
            }

            type = 1;
            // Type 1 returns groups of four: original mileage, corrected mileage, corrected
            // vehicle fee and original vehicle fee, in that order. The loop steps by 4, so the
            // list length must be a multiple of four.
            correctionDetails = _iAuditBillingQueryService.collectDetailFromCorAndOriMlgForErrorCorrection(irpSessionContext, type, countryCode);
            for (int loop = 0; correctionDetails != null && loop < correctionDetails.Count; loop += 4)
            {
                MileageDto orimi = (MileageDto)correctionDetails[loop];
                CorrectionMileageDto cormi = (CorrectionMileageDto)correctionDetails[loop + 1];
                CorrectionVehicleFeeDto corfee = (CorrectionVehicleFeeDto)correctionDetails[loop + 2];
                VehicleFeeDto orifeeobj = (VehicleFeeDto)correctionDetails[loop + 3];

                string jur = orimi.getJur();
                string mileType = cormi.getMileageType();
                decimal orimilNumber = orimi.getMileageNumber();
                decimal cormilNumber = cormi.getMileageNumber();
                decimal orimilePercent = orimi.getMileagePercentage();
                decimal cormilePercent = cormi.getMileagePercentage();
                decimal orifee = 0.00M;
                decimal corfeetemp = 0.00M;
                decimal NewTotalFdue = 0.00M;

                if (orifeeobj != null)
                {
                    // The original fee is the net of the original vehicle fee. For example,
                    // IrpFeeM 300.00 less CreditM 50.00 gives 250.00. It stays 0.00 when the
                    // original fee object is null.
                    orifee = orifeeobj.IrpFeeM - orifeeobj.CreditM;
                    
                }

                if(corfee != null)
                {
                    // The original fee is added back here and taken off again in the next step, so
                    // NewTotalFdue equals just the correction's net fee. For example, with orifee
                    // 250.00 and a correction of 80.00 less 20.00, corfeetemp is 310.00 and
                    // NewTotalFdue is 60.00. With no correction fee, corfeetemp is 0.00 and
                    // NewTotalFdue is -250.00.
                    corfeetemp = corfee.IrpFeeM - corfee.CreditM + orifee;

                }
                NewTotalFdue = corfeetemp - orifee;

                totOriMlg += orimilNumber;
                decimal jurMileage = Math.Round(Convert.ToDecimal(totOriMlg), 0);
                totOriPer += orimilePercent;

                totCorMlg += cormilNumber;
                decimal c_jurMileage = Math.Round(Convert.ToDecimal(totCorMlg), 0);
                totCorPer += cormilePercent;

                totOriFee += orifee;
                totCorFee += corfeetemp;
                totFeeChange += NewTotalFdue;

                DataRow dtJurinfo = jurInfo.NewRow();
                dtJurinfo["Title"] = temp;
                dtJurinfo["JurName"] = jur;
                dtJurinfo["DistanceType"] = mileType;
                dtJurinfo["Distance"] = StringUtil.numberToString(Convert.ToInt32(orimilNumber));
                dtJurinfo["DistPer"] = orimilePercent.ToString("0.00000");

                dtJurinfo["RevDist"] = StringUtil.numberToString(Convert.ToInt32(cormilNumber));
                dtJurinfo["RevDistPer"] = cormilePercent.ToString("0.00000");

                dtJurinfo["Fee"] = StringUtil.amtToString(orifee, true);
                // The raw decimal is stored here, unlike Fee and TotalFeesDue, which are formatted
                // strings.
                dtJurinfo["EcFeesChange"] = corfeetemp;
                dtJurinfo["TotalFeesDue"] = StringUtil.amtToString(NewTotalFdue, true);
                jurInfo.Rows.Add(dtJurinfo);
            }
            

            type = 2;
            correctionDetails.Clear();
            // Type 2 returns pairs of corrected mileage and corrected fee with no original record.
            // These rows therefore carry zeros in the original Distance, DistPer and Fee columns.
            correctionDetails = _iAuditBillingQueryService.collectDetailFromCorAndOriMlgForErrorCorrection(irpSessionContext, type, countryCode);
            for (int loop = 0; correctionDetails != null && loop < correctionDetails.Count; loop += 2)
            {


                CorrectionMileageDto cormi = (CorrectionMileageDto)correctionDetails[loop];
                CorrectionVehicleFeeDto corfee = (CorrectionVehicleFeeDto)correctionDetails[loop + 1];

                string jur = cormi.getJur();
                string mileType = cormi.getMileageType();
                decimal cormilNumber = cormi.getMileageNumber();
                decimal cormilePercent = cormi.getMileagePercentage();

                decimal orimilePercerntTemp = cormilePercent;
                decimal corfeetemp = 0.00M;
                decimal orifee = 0.00M;

                if (corfee != null)
                {
                    // The net corrected fee, for example 40.00 less 10.00 giving 30.00. It stays
                    // 0.00 when the fee object is null.
                    corfeetemp = corfee.IrpFeeM - corfee.CreditM;

                }

                // For this group, the whole corrected fee counts as the change. The same amount
                // goes into both totCorFee and totFeeChange, and into both the EcFeesChange and
                // TotalFeesDue columns.
                orifee = corfeetemp;

                totCorMlg += cormilNumber;
                decimal c_jurMileage = Math.Round(Convert.ToDecimal(totCorMlg), 0);
                totCorPer += cormilePercent;
                totCorFee += corfeetemp;
                totFeeChange += orifee;

                DataRow dtJurinfo = jurInfo.NewRow();
                dtJurinfo["Title"] = temp;
                dtJurinfo["JurName"] = jur;
                dtJurinfo["DistanceType"] = mileType;
                dtJurinfo["Distance"] = StringUtil.numberToString(Convert.ToInt32(0));
                dtJurinfo["DistPer"] = "0.00000";

                dtJurinfo["RevDist"] = StringUtil.numberToString(Convert.ToInt32(cormilNumber));
                dtJurinfo["RevDistPer"] = cormilePercent.ToString("0.00000");
                dtJurinfo["Fee"] = 0.00d;
                dtJurinfo["EcFeesChange"] = orifee;
                dtJurinfo["TotalFeesDue"] =  StringUtil.amtToString(orifee, true);
                jurInfo.Rows.Add(dtJurinfo);
            }
            // Sorting runs once, after all three groups are added, so the final order depends only
            // on the jurisdiction names.
            sortDataTableForJur(jurInfo);
        }

        /// <summary>
        /// For each row i, every earlier row n is compared with it, and the two rows' values are
        /// exchanged when the earlier row ranks after it. Pairs where either JurName is blank are
        /// never compared, so those rows stay where they are. Each exchange replaces the DataRow
        /// objects with fresh copies, so any row references taken before the sort end up removed
        /// from the table.
        /// </summary>
        public void sortDataTableForJur(DataTable jurInfo)
        {
            for (int i = 1; i < jurInfo.Rows.Count; i++)
            {
                for (int n = 0; n < i; n++)
                {
                    String earlierJurName = Convert.ToString(jurInfo.Rows[n]["JurName"]);
                    String currentJurName = Convert.ToString(jurInfo.Rows[i]["JurName"]);
                    if (StringUtil.isNotBlank(earlierJurName) && StringUtil.isNotBlank(currentJurName))
                    {
                        if (compareDataRowForJur(jurInfo.Rows[n], jurInfo.Rows[i]) > 0)
                        {
                            DataRow data1 = jurInfo.Rows[i];
                            DataRow data2 = jurInfo.Rows[n];

                            // Copies are made before any removal, because removing a row from the
                            // collection detaches it from the table.
                            DataRow tmpData2 = jurInfo.NewRow();
                            DataRow tmpData1 = jurInfo.NewRow();

                            tmpData2.ItemArray = data2.ItemArray;
                            tmpData1.ItemArray = data1.ItemArray;


                            // Removing at n and then inserting at n keeps the row count and the
                            // later indexes unchanged. That leaves data1 still at index i for the
                            // second removal. After both steps, index n holds row i's old values
                            // and index i holds row n's old values.
                            jurInfo.Rows.Remove(data2);
                            jurInfo.Rows.InsertAt(tmpData1, n);

                            jurInfo.Rows.Remove(data1);
                            jurInfo.Rows.InsertAt(tmpData2, i);


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ranking: the base jurisdiction (utilSettings.BaseJuris) comes first. Names in the same
        /// country are ordered by String.CompareTo, and a CA jurisdiction comes before one from
        /// another country. Two names from different countries, neither of them CA, compare as
        /// equal (0), so the sort never exchanges them.
        /// </summary>
        private int compareDataRowForJur(DataRow row1, DataRow row2)
        {
            String jurName1 = Convert.ToString(row1["JurName"]);
            String jurName2 = Convert.ToString(row2["JurName"]);

            // Equal names return 0, so rows for the same jurisdiction are never exchanged with
            // each other.
            if (jurName1 == jurName2)
            {
                return 0;
            }
            else if (jurName1 == utilSettings.BaseJuris)
            {
                return -1;
            }
            else if (jurName2 == utilSettings.BaseJuris)
            {
                return 1;
            }
            else if (appUtil.getCountryCode(jurName1) == appUtil.getCountryCode(jurName2))
            {
                return jurName1.CompareTo(jurName2);
            }
            else if (appUtil.getCountryCode(jurName1) == "CA")
            {
                return -1;
            }
            else if (appUtil.getCountryCode(jurName2) == "CA")
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the generated file path in every case that does not throw, including when no
        /// data was fetched and nothing was exported.
        /// </summary>
        public string generateDocumentTrackingReport(String sortExpression, SortDirection sortDirection, String filterViewType, String sessionId, int accountNo, int fleetNo, int fleExpmonth, int flexpyear, int suppNo, String vehId, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateDocumentTrackingReport()");
            String filePath = Constants.ReportFolderPath.Enterprise.DocumentTrackingPdfPath;
            // The timestamp makes the file name unique per second for a given user. The "HH"
            // format is a 24-hour clock.
            string fileName = filePath + "Document_Tracking_IRP" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss");
            // A null UserId is passed on as an empty string.
            fileName = this.appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);      
            IList<SelectListItemVo> docType = new List<SelectListItemVo>();

            try
            {
                // The fleet number, year, month and supplement number are narrowed to short. In
                // the default unchecked context, values outside -32768 to 32767 wrap around.
                var docTempDtos = _docuTempDao.fetchDocuTrackingToFill(sortExpression, sortDirection, accountNo, (short)fleetNo, (short)flexpyear, (short)fleExpmonth, (short)suppNo);
                // Filter "O" keeps only the documents whose vehicle has no entry in a later
                // supplement, making one DAO call per document. Filters "A" and "C" discard this
                // first fetch and reload with the marker "0" or "coll". Any other value keeps the
                // first fetch as it is.
                if (filterViewType == "O")
                {
                    DocuTempDto[] allDocs = docTempDtos;                    
                    List<DocuTempDto> ownCarsOnlyList = new List<DocuTempDto>();

                    foreach(var item in allDocs)
                    {
                        var futureSupCars = _vehicleSupplementDao.vehicleExistsInFutureSupplement(item.getAccountNo(), item.getFleetNo(), item.getFltExpCcYy(), item.getFltExpMm(), item.getSupNo(), item.getVehId());
                        if (futureSupCars.Count == 0)
                            ownCarsOnlyList.Add(item);
                    }
                    
                    docTempDtos = ownCarsOnlyList.ToArray();
                }
                else if (filterViewType == "A")
                {
                    docTempDtos = _docuTempDao.fetchAllCollectedDocuTempDto(sortExpression, sortDirection, accountNo,
                                                                                     (short)fleetNo, (short)flexpyear, (short)fleExpmonth,
                                                                                     (short)suppNo, "0");                    
                }
                else if (filterViewType == "C")
                {
                        docTempDtos = _docuTempDao.fetchAllCollectedDocuTempDto(sortExpression, sortDirection, accountNo,
                                                                                     (short)fleetNo, (short)flexpyear, (short)fleExpmonth,
                                                                                     (short)suppNo, "coll");                    
                }
                
                var account = _accountDao.getCan(accountNo);

                EntClientDto client = _iCustomerQueryService.getEntClientDtoByCan(account);

                string bussiName = client.bussClient.BussName;  
                String regName = "";

                IList<CodeTableDto> docTypeCode = _iCodeTableQueryService.getAllFromCodeTable("VDOCTYP");

                // When no records come back, no folder, DataSet or file is created, yet the file
                // name is still returned.
                if (docTempDtos != null)
                {
                    if (!Directory.Exists(filePath))
                        Directory.CreateDirectory(filePath);

                    DataSet docuTrackingDataSet = new DataSet();
                    // The table and column names used below must match those defined in this
                    // schema file, or the Tables lookups and column assignments fail.
                    docuTrackingDataSet.ReadXmlSchema(this.appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                    DataTable dtVehicleInfo = docuTrackingDataSet.Tables["VehicleInfo"];
                    DataTable dtReportInfo = docuTrackingDataSet.Tables["ReportInfo"];
                    DataTable dtDocumentInfo = docuTrackingDataSet.Tables["DocumentInfo"];
                    DataTable dtAccountInfo = docuTrackingDataSet.Tables["AccountInfo"];
                    DataTable dtFleetInfo = docuTrackingDataSet.Tables["FleetInfo"];
                    DataTable dtCodeTable = docuTrackingDataSet.Tables["CodeTable"];                    

                    // This row belongs to ReportInfo despite its name. It is added only after
                    // DocumentName is set, and regName is always empty in this method.
                    DataRow drAccountInfo = dtReportInfo.NewRow();
                    DataRow drAccount = dtAccountInfo.NewRow();
                    DataRow drFleet = dtFleetInfo.NewRow();

                    drAccount["AccountInfoCan"] = accountNo;
                    drAccountInfo["Header1"] = AppResources.Header1;
                    drAccountInfo["Header2"] = AppResources.Header2;
                    drAccountInfo["Header3"] = AppResources.Header3;
                    
                    // Pads the fleet number to three digits, so fleet 7 becomes "007".
                    drFleet["FleetNo"] = fleetNo.ToString("000");
                    drFleet["FleetExpDt"] = fleExpmonth;
                    drFleet["RegYear"] = flexpyear;
                    drFleet["SuppNo"] = suppNo;
                    drFleet["RegName"] = context.getRegistrantName();
                   
                    // Adds one CodeTable row per VDOCTYP code, with a hyphenated description in
                    // the user's preferred language.
                    for(int i = 0; i< docTypeCode.Count; i++) 
                    {
                        DataRow drCodeTableInfo = dtCodeTable.NewRow();
                        drCodeTableInfo["Descripition"] = _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", docTypeCode[i].TableCode, context.UserLanguagePref);
                        dtCodeTable.Rows.Add(drCodeTableInfo);
                    }

                    dtAccountInfo.Rows.Add(drAccount);
                    dtFleetInfo.Rows.Add(drFleet);

                    // Adds one DocumentInfo row per fetched record, copying plate, VIN and each
                    // document-status field unchanged.
                    for (int i = 0; i < docTempDtos.Length; i++)
                    {
                        DataRow drDocumentRowInfo = dtDocumentInfo.NewRow();
                        drDocumentRowInfo["DocPlateNo"] = docTempDtos[i].PlateNo;
                        drDocumentRowInfo["DocVin"] = docTempDtos[i].VinId;
                        drDocumentRowInfo["LAPV"] = docTempDtos[i].LAPV;
                        drDocumentRowInfo["BOSL"] = docTempDtos[i].BOSL;                        
                        drDocumentRowInfo["LRELS"] = docTempDtos[i].LRELS;
                        drDocumentRowInfo["OPOAT"] = docTempDtos[i].OPOAT;                        
                        drDocumentRowInfo["OOSP"] = docTempDtos[i].OOSP;
                        drDocumentRowInfo["OSSCF"] = docTempDtos[i].OSSCF;                        
                        drDocumentRowInfo["EMTST"] = docTempDtos[i].EMTST;
                        drDocumentRowInfo["ONVIS"] = docTempDtos[i].ONVIS;                        
                        drDocumentRowInfo["OOPRV"] = docTempDtos[i].OOPRV;
                        drDocumentRowInfo["OTLE"] = docTempDtos[i].OTLE;                        
                        drDocumentRowInfo["OCFO"] = docTempDtos[i].OCFO;
                        drDocumentRowInfo["OPCNL"] = docTempDtos[i].OPCNL;                        
                        drDocumentRowInfo["OSTIN"] = docTempDtos[i].OSTIN;
                        drDocumentRowInfo["SRLV6"] = docTempDtos[i].SRLV6;
                        drDocumentRowInfo["OCSTF"] = docTempDtos[i].OCSTF;
                        drDocumentRowInfo["IRPPL"] = docTempDtos[i].IRPPL;
                        drDocumentRowInfo["PLCRP"] = docTempDtos[i].PLCRP;
                        drDocumentRowInfo["PRSZP"] = docTempDtos[i].PRSZP;
                        drDocumentRowInfo["STFMG"] = docTempDtos[i].STFMG;
                        drDocumentRowInfo["STRNU"] = docTempDtos[i].STRNU;
                        drDocumentRowInfo["ADENS"] = docTempDtos[i].ADENS;
                        drDocumentRowInfo["B3CSF"] = docTempDtos[i].B3CSF;
                        drDocumentRowInfo["OWGTS"] = docTempDtos[i].OWGTS;
                        dtDocumentInfo.Rows.Add(drDocumentRowInfo);
                    }
                    drAccountInfo["DocumentName"] = regName;
                    dtReportInfo.Rows.Add(drAccountInfo);
                    // Writes the report to fileName from the template named in Constants, using
                    // the filled DataSet.
                    this.appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DocumentTrackingDetails, docuTrackingDataSet, string.Empty, string.Empty, fileName, false, ExportFormatType.NoFormat, docuTrackingDataSet, null);
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged and then rethrown wrapped in a plain Exception with
                // the original as its inner exception. Callers therefore see Exception rather than
                // the original type.
                logger.fatal("Exception in GenerateReport.generateDocumentTrackingReport():" + ex.ToString());
                throw new Exception("Exception in GenerateReport.generateDocumentTrackingReport():" + ex.Message, ex);
            }
            finally
            {

            }


            logger.debug("Exiting GenerateReport.generateDocumentTrackingReport()");
            return fileName;
        }

    }
}
