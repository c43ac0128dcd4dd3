/*
 * Builds an amendment permit PDF and returns its path. It loads the permit, supplement, client,
 * mailing address, load dimension, load chart and applied conditions, then fills one AnnualPermit
 * row plus one VCEConditions row per condition in a DataSet built from the CrystalReport.xsd
 * schema. That DataSet is exported through the amendment Crystal Report. For project, single and
 * listed certificate permits, the size values chosen by the load panel option also feed a route
 * report, which mergePdfFiles joins with the permit PDF. The page count is written back through
 * totalNoOfPages, drafts are marked VOIDVOID and protected, and the report document is disposed
 * whether or not an exception is logged and rethrown as BusinessException.
 */
using PermitDataLayer.Dao;
using GenDataLayer.Dao;
using GenServiceLayer.service;
using GenUtil;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util.OO;
using IDAutomation.PDF417ServerControl;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// Returns the path of the merged PDF. isOriginal picks the original or copy label, draft
        /// switches permit number, dates and protection, and ElecDevType and faxNbr go to
        /// mergePdfFiles, with ElecDevType "P" also affecting the PSecPaper flag. totalNoOfPages is
        /// only overwritten when a page count is obtained.
        /// </summary>
        public string generateAmendmentReport(SessionContext context, ref int totalNoOfPages, Boolean isOriginal, Boolean draft, string ElecDevType, string faxNbr)
        {
            logger.debug("Entering in PermitReport.generateAmendmentReport()");
            int accountNbr = context.PermitAccountNo;
            string permitCode = context.PermitCd;
            Int16 permitYr = context.PermitCcYy;
            Int16 supplNbr = context.getSupplementNbr();
            int supSeqNbr = context.PermitSupSeqNo;
            String permitNbr = context.PermitNo;
            Int16 permitMonth = context.PermitMm;
            int permitSeqNbr = context.PermitSeqNbr;
            

            // Only used to include the incoming totalNoOfPages in the exception log message.
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("totalNoOfPages", totalNoOfPages);

            // Holds the exported permit PDF path first, then the path returned by mergePdfFiles.
            String destFile = string.Empty;
            //Creates a ReportDocument object and load the report document to be exported
            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            try
            {
                decimal height = 0;
                decimal width = 0;
                decimal grossWt = 0;


                //Get the Dataset and renamed the table names
                DataSet dataSet = new DataSet();
                // The schema supplies the AnnualPermit and VCEConditions tables; the single
                // AnnualPermit row is filled field by field and added to its table only after the
                // barcode is set, before the report reads the DataSet.
                dataSet.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/" + "CrystalReport.xsd"));
                DataTable dt = dataSet.Tables[PermitCRTables.AnnualPermit];
                DataRow dataRow = dt.NewRow();

                DataTable dtGeneralCondition = dataSet.Tables[PermitCRTables.VCEConditions];
                // Load Panel type which will useful to decide general cond size for undertaker Permit
                CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr);
                // LoadPanelType is a class member rather than a local, so the value set here stays
                // on the instance after the call and drives the OPT-1/OPT-2/OPT-3 branch below.
                LoadPanelType = cdPermitDefinitionDto.PropertyValue;
                // End of LoadPanelType
                CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, permitCode);
                ODPermitDto permit = odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo, context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
                ODSupplementService odSupplService = odowServiceLocator.getODSupplementService();
                ODSupplementDto supplement = null;
                supplement = odSupplService.getSupplement(accountNbr, permitCode, permitYr, supSeqNbr, supplNbr, permitMonth);
               
                // When the supplement named by the context is not the permit's current supplement,
                // the permit is rebuilt from the history record of that supplement, so dates,
                // flags and issuer on the report come from the amendment being printed.
                if (supplement.SuppNbr != permit.SuppNbr)
                {
                    ODPermitHistDto permitHist = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(supplement.AccountNbr, supplement.PermitCode, supplement.PermitYear, supplement.SupplimentSeqNbr, supplement.PermitMm, supplement.SuppNbr);
                    permit = odowServiceLocator.getPermitService().convertToPermitDto(permitHist);
                }
                #region Common Permit Report Related Data
                //Entclient data
                EntClientDto entclientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.PermitAccountNo);

                //Permit Address
                List<McsPermitAddrDto> mcsPermitAddrDtos = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.PermitAccountNo);
                McsPermitAddrDto mailingAddrDto = null;
                // Takes the first address whose trimmed type is "P"; when none exists, the mailing
                // address fields are left unset.
                mailingAddrDto = mcsPermitAddrDtos.Find(a => a.AddrTypeInd.Trim() == "P");

                // The load dimension record is looked up by the supplement's load id, and its load
                // chart uid then selects the chart rows for this permit type.
                int ldChtId = supplement.getLdUid();
                ODLoadDimensionService odLoadService = odowServiceLocator.getODLoadDimensionService();
                McsPermitOdowLoadDimDto loadDim = null;
                loadDim = odLoadService.fetchLoadDimensionRecord(ldChtId);
                //Load Chart Info
                List<McsPermitLoadChartDto> mcsPermitLoadChartDtos = null;
                // Without a load dimension record the gross weight stays 0 and the load chart list
                // stays null. The OPT-1 and OPT-3 branches then leave the height and width at 0.
                if (loadDim != null)
                {
                    grossWt = Convert.ToDecimal(loadDim.GroupWeight);
                    mcsPermitLoadChartDtos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartDtos(ODOWSettings.BaseJuris, cdPermitTypesDto.PermitCd, cdPermitTypesDto.PermitSeqNbr, loadDim.LoadChartUid);
                }
                //Condition
                List<McsPermitOdowCondDtoVo> permitOdowCondDtos = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(accountNbr, permitYr, permitCode, supSeqNbr, supplNbr, permitMonth,context.PermitSeqNbr);
                // Only conditions whose apply flag is exactly "Y" reach the report.
                permitOdowCondDtos = permitOdowCondDtos.Where(a => a.CondApplyF == "Y").ToList();
                
                // "\r\n" is replaced before "\n" so a Windows line break becomes a single "<br>";
                // the reverse order would leave "\r<br>".
                permitOdowCondDtos.ForEach(a => { a.EnText = a.EnText.Replace("\r\n", "<br>").Replace("\n", "<br>"); a.FrText = a.FrText.Replace("\r\n", "<br>").Replace("\n", "<br>"); });
                List<McsPermitOdowCondDtoVo> odowCondDtos = new List<McsPermitOdowCondDtoVo>();
                // add mobile condition to the front of the list
                odowCondDtos.AddRange(permitOdowCondDtos.Where(a => a.Category == "M").ToList());
                odowCondDtos.AddRange(permitOdowCondDtos.Where(a => a.Category != "M").ToList());
                // Runs on the final ordered list, which is the same list that is numbered and
                // written to the conditions table.
                odowServiceLocator.getMcsPermitOdowCondService().substituteCond(odowCondDtos, 0);
                String prismCondID = "PV9014";
                McsPermitOdowCondDtoVo lowBridgeCondDto = odowCondDtos.Find(a => a.PrismCondId == prismCondID);
                // Only the first condition with this id is changed; it is reinserted at the index
                // it was removed from, so its number in the report stays the same and only its
                // French text gains two leading breaks.
                if (lowBridgeCondDto != null)
                {
                    int index = odowCondDtos.IndexOf(lowBridgeCondDto);
                    odowCondDtos.Remove(lowBridgeCondDto);
                    lowBridgeCondDto.FrText = "<br><br>" + lowBridgeCondDto.FrText;
                    odowCondDtos.Insert(index, lowBridgeCondDto);
                }
                //End Condition
                #region LoadPanel data based on Param 153 value for the permit type
                if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-1" }))
                {
                    // OPT-1 takes the sizes from loadDim when a load dimension record exists.
                    if (loadDim != null)
                    {
                        height = loadDim.OverAllHeight;
                        width = loadDim.OverAllWidth;
                    }
                    // The second and third date ranges are printed only when their effective date
                    // is set; an expiry at hour 12 adds the noon note, with the French text only
                    // for bilingual permits.
                    if (permit.PermitEffDt2 != DateTime.MinValue)
                    {
                        dataRow[PermitCRFields.StartDate1] = permit.PermitEffDt2.ToString("MMMM dd, yyyy");
                        if (permit.PermitExpDt2.Hour == 12)
                        {
                            dataRow[PermitCRFields.EndDate1] = permit.PermitExpDt2.ToString("MMMM dd, yyyy") + "</br>Until 12 Noon" + (permit.BilingualF == Constants.YES ? "/</br>Jusqu'à midi" : string.Empty);
                        }
                        else
                        { dataRow[PermitCRFields.EndDate1] = permit.PermitExpDt2.ToString("MMMM dd, yyyy"); }

                    }
                    if (permit.PermitEffDt3 != DateTime.MinValue)
                    {
                        dataRow[PermitCRFields.StartDate3] = permit.PermitEffDt3.ToString("MMMM dd, yyyy");
                        if (permit.PermitExpDt3.Hour == 12)
                        {
                            dataRow[PermitCRFields.EndDate3] = permit.PermitExpDt3.ToString("MMMM dd, yyyy") + "</br>Until 12 Noon" + (permit.BilingualF == Constants.YES ? "/</br>Jusqu'à midi" : string.Empty);
                        }
                        else
                        { dataRow[PermitCRFields.EndDate3] = permit.PermitExpDt3.ToString("MMMM dd, yyyy"); }
                    }

                    // The first candidate is code_account_year_requester_application_1.JPG; the
                    // fallback drops the application number and is assigned without its own
                    // existence check.
                    String truckImagePath = string.Empty;
                    //use Selective power unit image, check whether one exists
                    truckImagePath = ODOWConstants.ReportFolderPath.Permit.TruckImages + permitCode + "_" + accountNbr.ToString() + "_" + permitYr.ToString()
                            + "_" + permit.RequesterNbr.ToString() + "_" + supplement.ApplicationNbr + "_1" + ".JPG";
                    if (!File.Exists(truckImagePath))
                    {
                        //otherwise, use default image for the annual permit type
                        truckImagePath = ODOWConstants.ReportFolderPath.Permit.TruckImages + permitCode + "_" + accountNbr.ToString() + "_" + permitYr.ToString()
                           + "_" + permit.RequesterNbr.ToString() + "_1" + ".JPG";
                    }
                    dataRow["TruckImage"] = truckImagePath;
                }
                else if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2" }))
                {
                    if (mcsPermitLoadChartDtos != null && mcsPermitLoadChartDtos.Count > 0)
                    {
                        // Hard Code MOBILE HOME load type to populate the Catagory 
                        CodeTableDto LoadTypeDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("ALOADTYP", ODOWConstants.LoadTypeCodes.MOBILE_HOME);
                        // The code table description is taken in French when the user's language
                        // preference is "F", otherwise in English, and is compared with each chart
                        // row's LoadTypeE; any match sets the category text.
                        string loadType = context.UserLanguagePref.Equals("F") ? LoadTypeDto.TableF : LoadTypeDto.TableE;
                        if (mcsPermitLoadChartDtos.Where(a => a.LoadTypeE == loadType).ToList().Count > 0)
                        {
                            dataRow[PermitCRFields.Catagory] = "MOBILE HOME";
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-3" }))
                {
                    if (mcsPermitLoadChartDtos != null && mcsPermitLoadChartDtos.Count > 0)
                    {
                        // Width is the larger of the two lane maxima, e.g. two-lane max 4.2 and
                        // multi-lane max 4.6 give 4.6; height is the largest allowed height across
                        // all chart rows. With no chart rows both stay 0.
                        decimal maxTwoLaneWidth = mcsPermitLoadChartDtos.Select(a => a.AllwdWidthTwoLane).Max();
                        decimal maxMultiLaneWidth = mcsPermitLoadChartDtos.Select(a => a.AllwdWidthMultiLane).Max();
                        width = maxTwoLaneWidth > maxMultiLaneWidth ? maxTwoLaneWidth : maxMultiLaneWidth;
                        height = mcsPermitLoadChartDtos.Select(a => a.AllwdHeight).Max();
                    }
                }
                #endregion
                {
                    // Drafts print VOIDVOID instead of the permit number.
                    if (!draft)
                    {
                        dataRow["PermitNo"] = supplement.PermitNbr;
                    }
                    else
                    {
                        dataRow["PermitNo"] = "VOIDVOID";

                    }
                }

                
                if (supplement != null)
                {
                    //Determine Location Code
                    string locationCd = StringUtil.isNotBlank(permit.SrvcLocation) ? StringUtil.trimToEmpty(permit.SrvcLocation) : supplement.OfficeId;
                    CdLocationDto cdLocationDto = GenServiceFactory.getCdLocationService().getCdLocationDto(locationCd);
                    string userId = string.Empty;
                    // A supplement with queue id 0 printed by an external user shows "AIP".
                    // Otherwise the issuer, or the last update user when the issuer is blank, is
                    // cut to three characters, e.g. "ABCDE" becomes "ABC".
                    if (supplement.QueueId == 0 && !context.IsInternal)
                    {
                        userId = "AIP";
                    }
                    else
                    {

                        userId = StringUtil.isNotBlank(permit.IssueTo) ? StringUtil.trimToEmpty(permit.IssueTo) : supplement.LastUpdUserId;
                        userId = userId.Length > 3 ? userId.Substring(0, 3) : userId;
                    }
                    dataRow["IssuedBy"] = cdLocationDto.LocId + " / " + userId;
                }
                // Retrieve all fees
                ODSupplementFeeService odSupplFeeService = odowServiceLocator.getODSupplementFeeService();
                List<ODSuppFeeDto> supplementFeeList = odSupplFeeService.getSupplementFeeList(accountNbr, permitCode, permitYr, supSeqNbr, supplNbr, permitMonth);
                // The printed fee is the supplement's individual fee with two decimals, e.g. 75
                // prints as "$75.00".
                decimal total = supplement.IndividualFee;
                #endregion
                dataRow[PermitCRFields.PermitFee] = "$" + total.ToString("0.00");
                // Issued permits show the stored issue timestamp; drafts show the moment the
                // report is generated.
                if (!draft)
                {
                    dataRow[PermitCRFields.Date] = permit.PermitIssueTS.ToString("MMM dd yyyy");
                    dataRow[PermitCRFields.Time] = permit.PermitIssueTS.ToString("HH:mm:ss");
                }
                else
                {
                    dataRow[PermitCRFields.Date] = DateTime.Today.ToString("MMM dd yyyy");
                    dataRow[PermitCRFields.Time] = DateTime.Now.ToString("HH:mm:ss");
                }
                dataRow["IssuedTo"] = entclientDto.bussClient.BussName;
                setCVORNSCNo(entclientDto, dataRow);
                if (mailingAddrDto != null)
                {
                    dataRow["MailingAddress1"] = mailingAddrDto.AddrLine1;
                    dataRow["MailingAddress2"] = mailingAddrDto.AddrLine2;
                    // The third address line joins city, jurisdiction name and country name with
                    // commas, then puts the formatted postal code on a new line.
                    dataRow["MailingAddress3"] = mailingAddrDto.City + ", " + GenDaoFactory.getJurisdictionDao().getJurName(mailingAddrDto.Jur) + ", " + AppUtil.getCountryNameByCd(mailingAddrDto.Country) + ",\n" + AppUtil.convertZipCode(mailingAddrDto.Zip, mailingAddrDto.Jur, "None");
                }
                dataRow[PermitCRFields.StartDate] = StringUtil.ConvertToDateTime(permit.getPermitEffDT()).ToString("MMMM dd, yyyy");
                // Only single-trip permits get the noon note on the main end date; every other
                // category prints the plain date.
                if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
                {
                    if (permit.getPermitExpDT().Hour == 12)
                    {
                        dataRow[PermitCRFields.EndDate] = StringUtil.ConvertToDateTime(permit.getPermitExpDT()).ToString("MMMM dd, yyyy") + "</br>Until 12 Noon" + (permit.BilingualF == Constants.YES ? "/</br>Jusqu'à midi" : string.Empty);
                    }
                    else { dataRow[PermitCRFields.EndDate] = StringUtil.ConvertToDateTime(permit.getPermitExpDT()).ToString("MMMM dd, yyyy"); }
                }
                else
                    dataRow[PermitCRFields.EndDate] = StringUtil.ConvertToDateTime(permit.getPermitExpDT()).ToString("MMMM dd, yyyy");
                

                #region General Conditions

                if (odowCondDtos != null && odowCondDtos.Count > 0)
                {
                    // Numbering starts at 1, giving "1. ", "2. " and so on, and each English and
                    // French text gets a trailing "<br>" to separate conditions.
                    for (int seqCount = 0; seqCount < odowCondDtos.Count; seqCount++)
                    {
                        DataRow conditionRow = dtGeneralCondition.NewRow();
                        conditionRow["EnText"] = odowCondDtos[seqCount].EnText + "<br>";
                        conditionRow["FrText"] = odowCondDtos[seqCount].FrText + "<br>";
                        conditionRow["SeqNbr"] = (seqCount + 1).ToString() + ". ";
                        dtGeneralCondition.Rows.Add(conditionRow);
                    }


                }
                #endregion
                dataRow["IsBilingual"] = permit.BilingualF;
                dataRow["AccountNbr"] = permit.AccountNbr;
                dataRow["ApplicationNo"] = supplement.ApplicationNbr;
               
                if (isOriginal)
                {
                    dataRow["CpyOrg"] = ODOWConstants.AnnualPermitValue.ORIGINAL;
                }
                else
                {
                    dataRow["CpyOrg"] = ODOWConstants.AnnualPermitValue.COPY;
                }

                CdPermitDefinitionDto watermarkDto = null;
                // PSecPaper is "Y" only when definition property 136 exists with value "Y" and
                // either the supplement delivery type or ElecDevType is "P"; a missing definition
                // or any other value gives "N".
                watermarkDto = odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 136, permitSeqNbr);
                if (watermarkDto != null)
                {
                    if (watermarkDto.PropertyValue == "Y")
                    {
                        if (supplement.DeliveryType == "P" || ElecDevType == "P")
                        {
                            dataRow["PSecPaper"] = "Y";
                        }
                        else
                        {
                            dataRow["PSecPaper"] = "N";
                        }
                    }
                    else
                    {
                        dataRow["PSecPaper"] = "N";
                    }
                }
                else
                {
                    dataRow["PSecPaper"] = "N";
                }

                dataRow[PermitCRFields.SuppType] = supplement.SuppTypeInd;
                // The category field receives the amendment count from the supplement service.
                dataRow[PermitCRFields.Catagory] = odSupplService.getAmendmentCount(accountNbr, permitCode, permitYr, supSeqNbr, supplNbr, permitMonth);
                dataRow["PermitCd"] = supplement.PermitCode;

                //Creates a barcode
                PDF417Barcode pdf417 = new PDF417Barcode();
                // The PDF417 image is a 150-resolution JPG whose content comes from
                // Barcode.getBarCode for this context and draft flag.
                pdf417.ImageResolution = 150;
                pdf417.ImageType = PDF417Barcode.ImageTypes.JPG;
                ImageFormat imageFormat = new ImageFormat(Guid.NewGuid());
                Barcode bc = new Barcode();
                String barcodePath = ODOWConstants.ReportFolderPath.Permit.AnnualPermitBarcodePath;
                // The barcode folder is created on first use so SaveImageAs has a target
                // directory.
                if (!Directory.Exists(barcodePath))
                {
                    Directory.CreateDirectory(barcodePath);
                }

                pdf417.DataToEncode = bc.getBarCode(context,draft);


                // The barcode file name has one-second resolution plus a unique identifier, so
                // reports generated in the same second write to separate files.
                String barcodeFile = "Barcode" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "_" + Guid.NewGuid().ToString("N") + ".jpg";
                pdf417.SaveImageAs(barcodePath + barcodeFile, imageFormat);
                // The report reads the barcode image from this saved file path.
                dataRow["BarcodeImage2"] = barcodePath + barcodeFile;
                int pageCount = 0;

                string permitPdfPath = ODOWConstants.ReportFolderPath.Permit.PrintPermitPdfPath;

                // The row is added only after every permit field above is set; the conditions rows
                // were added earlier.
                dt.Rows.Add(dataRow);
                String fileName = "";

                String pdfFileName = ODOWConstants.Urls.CrystalReports.AmendmentReport;

                // The output folder is created when missing so the export below can write into it.
                if (!Directory.Exists(permitPdfPath))
                {
                    Directory.CreateDirectory(permitPdfPath);
                }

                McsPermitRouteDto mcsPermitRouteDto = null;
                mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(supplement.RouteUid);
                // If the route direction not blank get the file path
                String routeFileName = string.Empty;

                // The route report is built for project and single permits, and for certificates
                // whose code appears in the comma-separated SingleTripBatchCertificates setting;
                // entries are matched exactly, so a space after a comma prevents a match.
                if (context.PermitCategory == ODOWConstants.PermitCategory.PROJECT || context.PermitCategory == ODOWConstants.PermitCategory.SINGLE ||
                    (context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)))
                {
                    // A route record with an empty direction string produces no route report, and
                    // routeFileName stays empty for the merge.
                    if (mcsPermitRouteDto != null && mcsPermitRouteDto.RouteDirection != "")
                    {
                        RouteLoadInofVO routeLoadInofVO = new RouteLoadInofVO();
                        // Width, height and gross weight come from the load panel branch and the
                        // load dimension record, so they are 0 when those left them unset.
                        routeLoadInofVO.OverallWidth = width;
                        routeLoadInofVO.OverallHeight = height;
                        routeLoadInofVO.TotalWeightRqsted = grossWt;

                        routeLoadInofVO.AccountNbr = supplement.AccountNbr;
                        routeLoadInofVO.PermitMm = supplement.PermitMm;
                        routeLoadInofVO.PermitYear = supplement.PermitYear;
                        routeLoadInofVO.PermitCode = supplement.PermitCode;
                        routeLoadInofVO.SupplimentSeqNbr = supplement.SupplimentSeqNbr;
                        routeLoadInofVO.SuppNbr = supplement.SuppNbr;
                        routeLoadInofVO.Comment = mcsPermitRouteDto.RouteReason;
                        // Get the directions string
                        List<RouteDirectionsVo> directions = new List<RouteDirectionsVo>();
                        // Directions are separated by "##" and each one holds order#text#distance.
                        // "3." becomes order 3 and "(12.5 KMS)" becomes 12.5, while a blank
                        // distance gives 0. An entry with fewer than three parts or a non-numeric
                        // order throws, which ends up as a BusinessException.
                        foreach (string direction in mcsPermitRouteDto.RouteDirection.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string[] directionWithDist = direction.Split('#');
                            RouteDirectionsVo routeDirectionsVo = new RouteDirectionsVo();
                            routeDirectionsVo.OrderNbr = Convert.ToInt32(directionWithDist[0].Replace(".", "").Trim());
                            routeDirectionsVo.Direction = directionWithDist[1];
                            if (directionWithDist[2].Trim() != "")
                            {
                                directionWithDist[2] = directionWithDist[2].Replace("(", "");
                                directionWithDist[2] = directionWithDist[2].Replace(")", "");
                                routeDirectionsVo.Distance = Convert.ToDecimal(directionWithDist[2].Replace("KMS", "").Trim());
                            }
                            else
                            {
                                routeDirectionsVo.Distance = 0;
                            }
                            directions.Add(routeDirectionsVo);

                        }
                        int routeReportTotalPageCount = 0;
                        // Generate the Report
                        routeFileName = PermitUICFactory.getRouteService().GenerateRoutingDirectionandRestrictionReport(mcsPermitRouteDto.RouteUid, routeLoadInofVO, directions, draft, ref routeReportTotalPageCount, mcsPermitRouteDto.SeqNbr);
                    }
                }
            
                // The timestamp uses a 24-hour clock, so runs twelve hours apart produce
                // different file names.
                var timeStamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");


                // VCE permits get the "rev_" suffix and all other categories "A_"; the prefix is
                // the permit number, or the application number when the permit number is blank,
                // e.g. P123_A_<timestamp>.pdf.
                if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[]{ODOWConstants.PermitCategory.VCE}))
                {
                    fileName = (StringUtil.isBlank(supplement.PermitNbr) ? supplement.ApplicationNbr + "_" : supplement.PermitNbr + "_") +"rev_" + timeStamp + ".pdf";
                }
                else
                {
                    fileName = (StringUtil.isBlank(supplement.PermitNbr) ? supplement.ApplicationNbr + "_" : supplement.PermitNbr + "_") + "A_" + timeStamp + ".pdf";
                }
                destFile = permitPdfPath + fileName;
                //Loads the Crystal report
                report.Load(pdfFileName);
                report.SetDataSource(dataSet);
                AppUtil.reportExportToDisk(report, destFile, CrystalDecisions.Shared.ExportFormatType.NoFormat);
                // Merge crystal report pdf with route report pdf
                destFile = mergePdfFiles(destFile, fileName, context, routeFileName, supplement, entclientDto, ElecDevType, faxNbr, ref appErrors);
                pageCount = XmlFileUtility.getNoOfPagesOfPdfReport(destFile);
                // A result of -1 means no count was obtained, leaving the caller's totalNoOfPages
                // unchanged.
                if (pageCount != -1)
                {
                    totalNoOfPages = pageCount;
                }
                if (draft)
                {
                    // Protection is applied after merging so it covers the final draft file.
                    AppUtil.protectPdfFile(destFile);
                }
            }
            catch (Exception e)
            {
                // The log message includes the context's values and the incoming page count before
                // the error is rethrown as a BusinessException.
                logger.fatal("Exception in PermitReport.generateAmendmentReport() -Data["
                    + StringUtil.InvokeMethods(context) + "," + StringUtil.GiveStringOfParas(logParams) + "]" + e.Message, e);
                throw new BusinessException("Exception at PermitReport.generateAmendmentReport() : " + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so the Crystal report document is always
                // released.
                AppUtil.reportDispose(report);
            }
            logger.debug("Ending in PermitReport.generateAmendmentReport()");
            return destFile;
        }
    }
}
