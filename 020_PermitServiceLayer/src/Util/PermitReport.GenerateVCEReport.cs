/*
 * Produces the VCE permit report as a PDF file and returns its path. It loads the permit,
 * supplement, client, mailing address, load dimensions, axle weights, bridge calculation and
 * conditions for the permit identified by the session context, and writes them as rows into a
 * DataSet whose tables come from an XSD schema. Axles are first collapsed into runs of consecutive
 * axles with the same equipment type, and conditions are turned into one row per condition text,
 * with a flag column for each weight type. A PDF417 barcode image and a truck image path are
 * added, the Crystal Reports template is filled and exported to a timestamped file, and that file
 * goes through mergePdfFiles, whose returned path is the result. The draft flag changes the file
 * number, the dates and the final PDF protection; failures are logged and rethrown as
 * BusinessException, and the report document is disposed on every path.
 */
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using System.Web;
using System.IO;
using GenUtil;
using System.Drawing.Imaging;
using GenServiceLayer.service;
using PermitUICOutbound.Service;
using GenUtil.Dto.OO.Vo;
using PermitDataLayer.Dao;
using System.Security.AccessControl;
using GenDataLayer.Dao;
using System.ServiceModel;
using Newtonsoft.Json;
using PermitGenUtil;
using IDAutomation.PDF417ServerControl;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// The caller's totalNoOfPages is only captured for the error log; on success it is
        /// overwritten with the page count of the merged PDF, or 0 when that count is unavailable.
        /// </summary>
        public string generateVCEReport(SessionContext context, ref int totalNoOfPages, bool draft, string ElecDevType, string faxNbr)
        {
            logger.debug("Entering in PermitReport.generateVCEReport()");
            int permitAccountNo = context.PermitAccountNo;
            string permitCd = context.PermitCd;
            short permitccyy = context.PermitCcYy;
            short permitMM = context.PermitMm;
            short supplementNbr = context.getSupplementNbr();
            int permitSupSeqNo = context.PermitSupSeqNo;
            string permitNbr = context.PermitNo;
            int seqNo = context.PermitSeqNbr;
            // The only entry here is totalNoOfPages as it was on entry, so the failure log in the
            // catch block shows the incoming value, not the computed one.
            Dictionary<string, object> mParams = new Dictionary<string, object>();
            mParams.Add("totalNoOfPages", totalNoOfPages);
            String filePath = "";
            // Created outside the try block so the finally block can dispose it even when loading
            // or exporting fails.
            ReportDocument reportDocument = new ReportDocument();
            try
            {
                // The schema supplies the named tables (header, permit info, axles, conditions)
                // that the rows below are written into; each table must exist in the XSD or the
                // table lookups below return null.
                DataSet crDataSet = new DataSet();
                crDataSet.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                CdPermitTypesService cdPermitTypesService = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService();
                CdPermitTypesDto cdPermitTypesDto = cdPermitTypesService.getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, permitCd);
                ODPermitDto odPermitDto = null;
                // Starts from the current permit record; it may be replaced below when the
                // requested supplement is not the latest one.
                odPermitDto = odowServiceLocator.getPermitService().getPermitDto(context.getCan(), context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
                ODSupplementService odSupplementService = odowServiceLocator.getODSupplementService();
                ODSupplementDto odSupplementDto = null;
                odSupplementDto = odSupplementService.getSupplement(permitAccountNo, permitCd, permitccyy, permitSupSeqNo, supplementNbr, permitMM);
                // When the requested supplement differs from the one on the permit record, the
                // permit is rebuilt from the history row for that supplement, so the report shows
                // the permit as it stood at that supplement.
                if (odSupplementDto.SuppNbr != odPermitDto.SuppNbr)
                {
                    ODPermitHistDto odPermitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(odSupplementDto.AccountNbr, odSupplementDto.PermitCode, odSupplementDto.PermitYear,
                                                                                                                     odSupplementDto.SupplimentSeqNbr, odSupplementDto.PermitMm, odSupplementDto.SuppNbr);

                    odPermitDto = odowServiceLocator.getPermitService().convertToPermitDto(odPermitHistDto);
                }

                EntClientDto entClientDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());

                // Fetches every address on the account; only the one whose trimmed type indicator
                // is "P" is used for the mailing lines.
                List<McsPermitAddrDto> mcsPermitAddrDtos = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getCan());
                McsPermitAddrDto mailingAddrDto = null;
                // Find returns null when no "P" address exists, and the mailing address fields are
                // then left unset (see the null check further down).
                mailingAddrDto = mcsPermitAddrDtos.Find(a => a.AddrTypeInd.Trim() == "P");

                // The supplement points to its load-dimension record, and that record's AxleUid is
                // the key for both the axle weights and the bridge calculation fetched below.
                int ldUId = odSupplementDto.getLdUid();
                ODLoadDimensionService odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
                McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = null;
                mcsPermitOdowLoadDimDto = odLoadDimensionService.fetchLoadDimensionRecord(ldUId);

                List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtoListtemp = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                // Holds one entry per run of consecutive axles with the same equipment type;
                // AxleNbr becomes the number of axles in that run.
                List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtoList = new List<PermitAxleWgtDtoVo>();
                PermitAxleWgtDtoVo axleGroup = null;
                // Grouping only joins neighbours: equipment types A, A, B, A give three groups (A
                // with 2 axles, B with 1, A with 1). Tire width and tire count are taken from the
                // first axle of each run only.
                for (var i = 0; i < mcsPermitAxleWgtDtoListtemp.Count; i++)
                {
                    var mcsPermitAxleWgtDto = mcsPermitAxleWgtDtoListtemp[i];
                    // The first axle always starts a new group, because there is no previous axle
                    // to compare with.
                    if (i == 0)
                    {
                        axleGroup = new PermitAxleWgtDtoVo();
                        axleGroup.EquipType = mcsPermitAxleWgtDto.EquipType;
                        axleGroup.AxleNbr = 1;
                        axleGroup.TireWidth = mcsPermitAxleWgtDto.TireWidth;
                        axleGroup.NbrOfTires = mcsPermitAxleWgtDto.NbrOfTires;
                        axleGroup.MfgRating = mcsPermitAxleWgtDto.MfgRating;
                        axleGroup.NormalLoad = mcsPermitAxleWgtDto.NormalLoad;
                        axleGroup.ReducedLoad = mcsPermitAxleWgtDto.ReducedLoad;
                        axleGroup.ExceptionalLoad = mcsPermitAxleWgtDto.ExceptionalLoad;
                        mcsPermitAxleWgtDtoList.Add(axleGroup);
                    }
                    else if (mcsPermitAxleWgtDto.EquipType == mcsPermitAxleWgtDtoListtemp[i - 1].EquipType)
                    {
                        //Mfg Load
                        if (axleGroup.MfgRating == -1)
                        {
                            axleGroup.MfgRating = mcsPermitAxleWgtDto.MfgRating;
                        }
                        else
                        {
                            axleGroup.MfgRating = axleGroup.MfgRating + (mcsPermitAxleWgtDto.MfgRating.Equals(-1) ? 0 : mcsPermitAxleWgtDto.MfgRating);
                        }
                        //Normal Load
                        if (axleGroup.NormalLoad == -1)
                        {
                            axleGroup.NormalLoad = mcsPermitAxleWgtDto.NormalLoad;
                        }
                        else
                        {
                            axleGroup.NormalLoad = axleGroup.NormalLoad + (mcsPermitAxleWgtDto.NormalLoad.Equals(-1) ? 0 : mcsPermitAxleWgtDto.NormalLoad);
                        }
                        //Reduced Load
                        if (axleGroup.ReducedLoad == -1)
                        {
                            axleGroup.ReducedLoad = mcsPermitAxleWgtDto.ReducedLoad;
                        }
                        else
                        {
                            axleGroup.ReducedLoad = axleGroup.ReducedLoad + (mcsPermitAxleWgtDto.ReducedLoad.Equals(-1) ? 0 : mcsPermitAxleWgtDto.ReducedLoad);
                        }
                        //Exceptional Load
                        if (axleGroup.ExceptionalLoad == -1)
                        {
                            axleGroup.ExceptionalLoad = mcsPermitAxleWgtDto.ExceptionalLoad;
                        }
                        else
                        {
                            axleGroup.ExceptionalLoad = axleGroup.ExceptionalLoad + (mcsPermitAxleWgtDto.ExceptionalLoad.Equals(-1) ? 0 : mcsPermitAxleWgtDto.ExceptionalLoad);
                        }
                        // Counts the axles merged into this group, so a run of three identical
                        // types ends with AxleNbr 3.
                        axleGroup.AxleNbr++;
                    }
                    else
                    {
                        // A change of equipment type closes the current group and opens a new one
                        // seeded from this axle, the same way as the first axle.
                        axleGroup = new PermitAxleWgtDtoVo();
                        axleGroup.EquipType = mcsPermitAxleWgtDto.EquipType;
                        axleGroup.AxleNbr = 1;
                        axleGroup.TireWidth = mcsPermitAxleWgtDto.TireWidth;
                        axleGroup.NbrOfTires = mcsPermitAxleWgtDto.NbrOfTires;
                        axleGroup.MfgRating = mcsPermitAxleWgtDto.MfgRating;
                        axleGroup.NormalLoad = mcsPermitAxleWgtDto.NormalLoad;
                        axleGroup.ReducedLoad = mcsPermitAxleWgtDto.ReducedLoad;
                        axleGroup.ExceptionalLoad = mcsPermitAxleWgtDto.ExceptionalLoad;
                        mcsPermitAxleWgtDtoList.Add(axleGroup);
                    }
                }


                // May return null; in that case the three AGVWR fields fall back to "0" further
                // down.
                McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitBridgeCalcDao().getBridgeCalcResultDto(mcsPermitOdowLoadDimDto.AxleUid);

                // The header and permit rows are only filled here; they are added to their tables
                // just before the main report gets its data source, after the subreports are
                // bound.
                DataTable addressDataTable = crDataSet.Tables[PermitCRTables.HeaderDetails];
                DataRow addressDataRow = addressDataTable.NewRow();

                DataTable permitDataTable = crDataSet.Tables[PermitCRTables.VCEReportInfo];
                DataRow permitDataRow = permitDataTable.NewRow();

                DataTable axleDataTable = crDataSet.Tables[PermitCRTables.AxleDetails];
                DataRow axleDataRow = null;


                // Code table used to turn equipment type codes into English and French
                // descriptions.
                List<CodeTableDto> codeTableDtos = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                foreach (var item in mcsPermitAxleWgtDtoList)
                {
                    // When a code has no code table entry, the raw code is shown in both
                    // languages.
                    string EnValue = item.EquipType;
                    string FrValue = item.EquipType;
                    if (codeTableDtos.Where(a => a.TableCode == item.EquipType).Count() > 0)
                    {
                        EnValue = codeTableDtos.Find(a => a.TableCode == item.EquipType).TableE;
                        FrValue = codeTableDtos.Find(a => a.TableCode == item.EquipType).TableF;
                    }
                    axleDataRow = axleDataTable.NewRow();
                    // English text is used only when the trimmed bilingual flag is exactly "N";
                    // any other value selects French.
                    if (odPermitDto.BilingualF.Trim().Equals("N"))
                    {

                        axleDataRow["EquipType"] = EnValue;
                    }
                    else
                    {

                        axleDataRow["EquipType"] = FrValue;
                    }
                    axleDataRow["AxleNbr"] = item.AxleNbr;
                    axleDataRow["TireWidth"] = item.TireWidth;
                    axleDataRow["NbrOfTires"] = item.NbrOfTires;
                    axleDataRow["MfgRating"] = item.MfgRating;
                    axleDataRow["NormalLoad"] = item.NormalLoad;
                    axleDataRow["ReducedLoad"] = item.ReducedLoad;
                    axleDataRow["ExceptionalLoad"] = item.ExceptionalLoad;
                    axleDataTable.Rows.Add(axleDataRow);

                }


                // The permit code from the context is looked up in comma-separated lists from
                // settings. Mobile crane codes pick one of two headers by the permit's own code;
                // if that code matches neither constant, Header1 is not set. Codes in neither list
                // get the conventional header.
                if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd))
                {
                    if (odPermitDto.PermitCD == ODOWConstants.VCECodes.MOBILE_CRANE_VCE_APPLICATION)
                    {
                        // Here French is chosen when the untrimmed flag equals Constants.YES,
                        // unlike the trimmed "N" test used for other fields.
                        addressDataRow["Header1"] = odPermitDto.BilingualF == Constants.YES ? ODOWConstants.VCEReport.MOBILE_CRANE_VCE_REPORT_HEADER_FR : ODOWConstants.VCEReport.MOBILE_CRANE_VCE_REPORT_HEADER;
                    }
                    else if (odPermitDto.PermitCD == ODOWConstants.VCECodes.SELF_PROPELLED_VCE_APPLICATION)
                    {
                        addressDataRow["Header1"] = odPermitDto.BilingualF == Constants.YES ? ODOWConstants.VCEReport.SELF_PROPELLED_VCE_REPORT_HEADER_FR : ODOWConstants.VCEReport.SELF_PROPELLED_VCE_REPORT_HEADER;
                    }
                }
                else if (ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd))
                {
                    addressDataRow["Header1"] = odPermitDto.BilingualF == Constants.YES ? ODOWConstants.VCEReport.ROAD_BUILDING_MACHINE_VCE_REPORT_HEADER_FR : ODOWConstants.VCEReport.ROAD_BUILDING_MACHINE_VCE_REPORT_HEADER;
                }
                else
                {
                    addressDataRow["Header1"] = odPermitDto.BilingualF == Constants.YES ? ODOWConstants.VCEReport.CONVENTIONAL_VCE_REPORT_HEADER_FR : ODOWConstants.VCEReport.CONVENTIONAL_VCE_REPORT_HEADER;
                }

                addressDataRow["Header2"] = odPermitDto.BilingualF == Constants.YES ? ODOWSettings.VCEHeader2_FR : ODOWSettings.VCEHeader2;
                addressDataRow["Header3"] = odPermitDto.BilingualF == Constants.YES ? ODOWSettings.Header3_Fr : ODOWSettings.Header3;
                // Office address, contact numbers, issuer and signature come from settings and are
                // the same for every permit.
                addressDataRow["Add1"] = ODOWSettings.Add1;
                addressDataRow["Add2"] = ODOWSettings.Add2;
                addressDataRow["Add3"] = ODOWSettings.Add3;
                addressDataRow["Phone"] = ODOWSettings.VCETelNo;
                addressDataRow["FaxNo"] = ODOWSettings.FaxNo;
                addressDataRow["EMailId"] = ODOWSettings.Email;
                addressDataRow["IssuedBy"] = ODOWSettings.IssuedBy;
                addressDataRow["KSAddLine1"] = ODOWSettings.IssuedByDesig;
                addressDataRow["Signature"] = ODOWSettings.Signature;

                if (mcsPermitBridgeCalcDto != null)
                {
                    // Values are rounded to two places and always shown with two decimals, e.g.
                    // 12.3456 becomes "12.35" and 7 becomes "7.00"; without a bridge calculation
                    // the fields show "0" with no decimals.
                    permitDataRow["N_AGVWR"] = Math.Round(Convert.ToDouble(mcsPermitBridgeCalcDto.NAgvwr), 2).ToString("0.00");
                    permitDataRow["R_AGVWR"] = Math.Round(Convert.ToDouble(mcsPermitBridgeCalcDto.RAgvwr), 2).ToString("0.00");
                    permitDataRow["E_AGVWR"] = Math.Round(Convert.ToDouble(mcsPermitBridgeCalcDto.EAgvwr), 2).ToString("0.00");
                }
                else
                {
                    permitDataRow["N_AGVWR"] = "0";
                    permitDataRow["R_AGVWR"] = "0";
                    permitDataRow["E_AGVWR"] = "0";
                }

                //Truck Image
                String TruckImage = String.Empty;
                // First tries an image name built from code, account, year, requester and
                // application number, ending in "_1.JPG". If that file does not exist, the name
                // without the application number is used, and that fallback path is stored whether
                // or not the file exists.
                TruckImage = ODOWConstants.ReportFolderPath.Permit.TruckImages + permitCd + "_" + permitAccountNo.ToString() + "_" + permitccyy.ToString() + "_" + odPermitDto.RequesterNbr.ToString() + "_" + odSupplementDto.ApplicationNbr.ToString() + "_1.JPG";
                if (!File.Exists(TruckImage))
                {
                    TruckImage = ODOWConstants.ReportFolderPath.Permit.TruckImages + permitCd + "_" + permitAccountNo.ToString() + "_" + permitccyy.ToString() + "_" + odPermitDto.RequesterNbr.ToString() + "_1.JPG";
                }

                permitDataRow["TruckImage"] = TruckImage;


                //CVOR/NSC
                string vperKeyStringArray = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";

                // Order of choice is CVOR number, then NSC number, then NSC exemption, then an
                // empty value. An all-zero padded number counts as no CVOR and falls through to
                // the NSC checks.
                if (vperKeyStringArray != "" && vperKeyStringArray != "000000000")
                {
                    if (odPermitDto.BilingualF.Trim().Equals(Constants.NO))
                    {
                        permitDataRow["CvorNscLabel"] = ODOWConstants.AnnualPermitValue.CvorE;
                    }
                    else
                    {
                        permitDataRow["CvorNscLabel"] = ODOWConstants.AnnualPermitValue.CvorF;
                    }

                    // The nine-digit string is passed to the shared CVOR formatter rather than
                    // printed raw.
                    permitDataRow[PermitCRFields.CvorNscVal] = AppUtil.FormateCVOR(vperKeyStringArray);
                }
                else if (entClientDto.NscNo != "")
                {


                    if (odPermitDto.BilingualF.Trim().Equals(Constants.NO))
                    {
                        permitDataRow["CvorNscLabel"] = ODOWConstants.AnnualPermitValue.NscNoE;
                    }
                    else
                    {
                        permitDataRow["CvorNscLabel"] = ODOWConstants.AnnualPermitValue.NscNoF;
                    }

                    permitDataRow[PermitCRFields.CvorNscVal] = entClientDto.NscNo;
                }
                else if (entClientDto.NscExempCode == "Y")
                {

                    if (odPermitDto.BilingualF.Trim().Equals(Constants.NO))
                    {
                        permitDataRow["CvorNscLabel"] = ODOWConstants.AnnualPermitValue.CvorE;
                    }
                    else
                    {
                        permitDataRow["CvorNscLabel"] = ODOWConstants.AnnualPermitValue.CvorF;
                    }
                    permitDataRow[PermitCRFields.CvorNscVal] = ODOWConstants.AnnualPermitValue.ExemptValE;
                }
                else
                {

                    if (odPermitDto.BilingualF.Trim().Equals(Constants.NO))
                    {
                        permitDataRow["CvorNscLabel"] = ODOWConstants.AnnualPermitValue.CvorE;
                    }
                    else
                    {
                        permitDataRow["CvorNscLabel"] = ODOWConstants.AnnualPermitValue.CvorF;
                    }
                    permitDataRow[PermitCRFields.CvorNscVal] = "";
                }

                // A draft has no issued permit number yet, so it carries a fixed void marker
                // instead.
                if (!draft)
                {
                    permitDataRow["VCEFileNo"] = odSupplementDto.PermitNbr;
                }
                else
                {
                    permitDataRow["VCEFileNo"] = "VOIDVOID";
                }

                permitDataRow["IssuedTo"] = entClientDto.bussClient.BussName;
                // A missing contact leaves ContactName unset on the report.
                McsPermitContactsDto mcsPermitContactsDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(odPermitDto.ContactUid);
                if (mcsPermitContactsDto != null)
                {
                    permitDataRow["ContactName"] = mcsPermitContactsDto.ContactName;

                }


                if (mailingAddrDto != null)
                {
                    permitDataRow["MailingAddress1"] = mailingAddrDto.AddrLine1;
                    permitDataRow["MailingAddress2"] = mailingAddrDto.AddrLine2;
                    // Third line is "City, jurisdiction name, country name," followed by a line
                    // break and the postal code formatted for the jurisdiction.
                    permitDataRow["MailingAddress3"] = mailingAddrDto.City + ", " + GenDaoFactory.getJurisdictionDao().getJurName(mailingAddrDto.Jur) + ", " + AppUtil.getCountryNameByCd(mailingAddrDto.Country) + ",\n" + AppUtil.convertZipCode(mailingAddrDto.Zip, mailingAddrDto.Jur, "None");
                }


                // A draft uses today's date because it has no issue timestamp; "MMM" gives an
                // abbreviated month name and "MMMM" below gives the full month name, both in the
                // current culture.
                if (!draft)
                {
                    permitDataRow["EvaluationDate"] = odPermitDto.PermitIssueTS.ToString("MMM dd yyyy");
                }
                else
                {
                    permitDataRow["EvaluationDate"] = DateTime.Today.ToString("MMM dd yyyy");
                }
                permitDataRow["EvaluatedBy"] = ODOWSettings.IssuedBy;
                if (!draft)
                {
                    permitDataRow["IssueDate"] = odPermitDto.PermitIssueTS.ToString("MMMM dd yyyy");
                }
                else
                {
                    permitDataRow["IssueDate"] = DateTime.Today.ToString("MMMM dd yyyy");
                }
                permitDataRow["Make"] = mcsPermitOdowLoadDimDto.Make;
                permitDataRow["Model"] = mcsPermitOdowLoadDimDto.ModelNbr;
                permitDataRow["Serial"] = mcsPermitOdowLoadDimDto.SerialNo;

                string loadWidth = string.Empty;
                // A width at or below the HTA_WIDTH setting prints the fixed label (English or
                // French) instead of a number; a wider load prints its measured width.
                if (mcsPermitOdowLoadDimDto.LoadWidth <= Convert.ToDouble(ODOWSettings.HTA_WIDTH))
                {
                    if (odPermitDto.BilingualF.Trim().Equals("N"))
                    {
                        loadWidth = ODOWConstants.AnnualPermitValue.PER_HTA;
                    }
                    else
                    {
                        loadWidth = ODOWConstants.AnnualPermitValue.PER_HTA_F;
                    }
                }
                else
                {
                    loadWidth = mcsPermitOdowLoadDimDto.LoadWidth.ToString();
                }
                permitDataRow["Width"] = loadWidth;


                string loadLength = string.Empty;
                // Same rule for length against HTA_LENGTH_SINGLE_OPERATE: at or below the setting
                // prints the label, above it prints the measured length.
                if (mcsPermitOdowLoadDimDto.LoadLength <= Convert.ToDouble(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE))
                {
                    if (odPermitDto.BilingualF.Trim().Equals("N"))
                    {
                        loadLength = ODOWConstants.AnnualPermitValue.PER_HTA;
                    }
                    else
                    {
                        loadLength = ODOWConstants.AnnualPermitValue.PER_HTA_F;
                    }

                }
                else
                {
                    loadLength = mcsPermitOdowLoadDimDto.LoadLength.ToString();
                }

                permitDataRow["Length"] = loadLength;

                permitDataRow["CarrIdnt"] = mcsPermitOdowLoadDimDto.CarrriersIdentification;

                permitDataRow["AccountNbr"] = odPermitDto.AccountNbr;
                permitDataRow["ApplicationNo"] = odSupplementDto.ApplicationNbr;
                permitDataRow["EvalOnly"] = odPermitDto.EvaluationOnlyF;
                //CMR
                string cmr = "";

                // The one-letter machine class comes from the same settings lists used for the
                // header: "M" for mobile crane codes, "R" for road building machine codes, "C" for
                // every other code.
                if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd))
                {
                    cmr = "M";
                }
                else if (ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd))
                {
                    cmr = "R";
                }
                else
                {
                    cmr = "C";
                }
                permitDataRow["CMR"] = cmr;

                // Conditions are fetched for the full permit key from the context, including
                // supplement and sequence number.
                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtos1 = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(context.getPermitAccountNo(), context.getPermitCcYy(), context.getPermitCd(), context.getPermitSupSeqNo(), context.getSupplementNbr(), context.PermitMm, context.PermitSeqNbr);
                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtos = new List<McsPermitOdowCondDtoVo>();
                // Each fetched condition is wrapped in a new Vo built from it, and the wrapped
                // list is what substituteCond and every step below work on.
                mcsPermitOdowCondDtos1.ForEach(a => mcsPermitOdowCondDtos.Add(new McsPermitOdowCondDtoVo(a)));
                // The count passed in is looked up by the permit category; a category missing from
                // that dictionary throws KeyNotFoundException, which the catch block rethrows as
                // BusinessException.
                odowServiceLocator.getMcsPermitOdowCondService().substituteCond(mcsPermitOdowCondDtos, ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory]);

                //Conditions
                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtosNormal = mcsPermitOdowCondDtos.Where(a =>
                    a.WeightType == "N" &&
                    (a.Category == "N" ||
                    a.Category == "A") &&
                    a.CondApplyF == Constants.YES)
                    .ToList();

                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtosReduced = mcsPermitOdowCondDtos.Where(a =>
                    a.WeightType == "R" &&
                    (a.Category == "N" ||
                    a.Category == "A") &&
                     a.CondApplyF == Constants.YES)
                     .ToList();

                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtosException = mcsPermitOdowCondDtos.Where(a =>
                    a.WeightType == "E" &&
                    (a.Category == "N" ||
                    a.Category == "A") &&
                     a.CondApplyF == Constants.YES)
                     .ToList();

                List<McsPermitOdowCondDtoVo> TotalmcsPermitOdowCondDtosList = new List<McsPermitOdowCondDtoVo>();

                // Each group sets the flag for its own weight column to "Y". The combined list
                // keeps normal, then reduced, then exceptional order.
                if (mcsPermitOdowCondDtosNormal.Count > 0)
                {
                    foreach (McsPermitOdowCondDtoVo mcsPermitOdowCondDto in mcsPermitOdowCondDtosNormal)
                    {
                        mcsPermitOdowCondDto.CondApplyF = "Y";

                    }
                    TotalmcsPermitOdowCondDtosList.AddRange(mcsPermitOdowCondDtosNormal);
                }

                if (mcsPermitOdowCondDtosReduced.Count > 0)
                {
                    foreach (McsPermitOdowCondDtoVo mcsPermitOdowCondDto in mcsPermitOdowCondDtosReduced)
                    {
                        mcsPermitOdowCondDto.CondApplyReducedF = "Y";
                    }
                    TotalmcsPermitOdowCondDtosList.AddRange(mcsPermitOdowCondDtosReduced);
                }

                if (mcsPermitOdowCondDtosException.Count > 0)
                {
                    foreach (McsPermitOdowCondDtoVo mcsPermitOdowCondDto in mcsPermitOdowCondDtosException)
                    {
                        mcsPermitOdowCondDto.CondApplyExceptionalF = "Y";
                    }
                    TotalmcsPermitOdowCondDtosList.AddRange(mcsPermitOdowCondDtosException);

                }
                // Condition texts are made distinct by exact comparison, while the match below
                // trims and ignores case. A condition that appears under several weight types
                // gives one row with a flag in each of those columns.
                List<string> uniqueCond = TotalmcsPermitOdowCondDtosList.Select(x => x.EnText).Distinct().ToList();
                DataTable conditionDataTable = crDataSet.Tables[PermitCRTables.VCEConditions];
                foreach (var Condition in uniqueCond)
                {
                    var matchingConditions = TotalmcsPermitOdowCondDtosList.Where(a => a.EnText.Trim().ToUpper() == Condition.Trim().ToUpper()).ToList();
                    DataRow conditionDataRow = conditionDataTable.NewRow();
                    string CondApplyNormalF = string.Empty;
                    string CondApplyReducedF = string.Empty;
                    string CondApplyExceptionalF = string.Empty;
                    // The text column is set from every match, so the last matching condition's
                    // text (French or English by flag) is the one printed.
                    foreach (var item in matchingConditions)
                    {
                        if (odPermitDto.BilingualF.Trim().Equals(Constants.NO))
                        {

                            conditionDataRow["EnText"] = item.EnText;
                        }
                        else
                        {

                            conditionDataRow["EnText"] = item.FrText;
                        }
                        // A weight type with no matching condition keeps an empty string, so the
                        // column prints blank rather than "N".
                        if (item.WeightType == "N")
                        {
                            CondApplyNormalF = item.CondApplyF;
                        }
                        else if (item.WeightType == "R")
                        {
                            CondApplyReducedF = item.CondApplyReducedF;
                        }
                        else if (item.WeightType == "E")
                        {
                            CondApplyExceptionalF = item.CondApplyExceptionalF;
                        }

                    }

                    conditionDataRow["CondApplyNormalF"] = CondApplyNormalF;
                    conditionDataRow["CondApplyReducedF"] = CondApplyReducedF;
                    conditionDataRow["CondApplyExceptionalF"] = CondApplyExceptionalF;
                    conditionDataTable.Rows.Add(conditionDataRow);
                }

                //Bar Code Image
                PDF417Barcode objBarcode = new PDF417Barcode();
                // The barcode is rendered as a PNG at the set resolution and saved to the path
                // built below.
                objBarcode.ImageResolution = 150;
                objBarcode.ImageType = PDF417Barcode.ImageTypes.Png;
                ImageFormat format = new ImageFormat(Guid.NewGuid());
                Barcode barCodeResult = new Barcode();


                string BarCodeBasePath = ODOWConstants.ReportFolderPath.Permit.AnnualPermitBarcodePath;
                // The barcode folder is created on first use, so SaveImageAs does not fail on a
                // missing directory.
                if (!Directory.Exists(BarCodeBasePath))
                {
                    Directory.CreateDirectory(BarCodeBasePath);
                }


                // The encoded content comes from the Barcode helper and depends on the draft flag
                // as well as the session context.
                objBarcode.DataToEncode = barCodeResult.getBarCode(context, draft);
                string filenmae = "Barcode";

                // The time part has one-second resolution, so a unique suffix keeps barcodes made
                // in the same second apart.
                string fnBarCodeOutput = filenmae + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "_" + Guid.NewGuid().ToString("N") + ".jpg";

                objBarcode.SaveImageAs(BarCodeBasePath + fnBarCodeOutput, format);

                // The report reads the barcode from this file path, so the file must exist when
                // the report is exported.
                permitDataRow["BarcodeImage"] = BarCodeBasePath + fnBarCodeOutput;

                //create a Directory in local drive  
                string reportPath = ODOWConstants.ReportFolderPath.Permit.VceReportPath;
                // Output folder for the exported PDF, created if it does not exist yet.
                if (!Directory.Exists(reportPath))
                {
                    Directory.CreateDirectory(reportPath);
                }
                string reportName = string.Empty;
                DateTime dateTime = DateTime.Now;
                // "HH" is a 24-hour clock, e.g. 13:05:09 gives "130509".
                String dateString = dateTime.ToString("yyyyMMdd_HHmmss");


                reportName = string.Empty;

                // New, replacement and renewal supplements are named "<permit>_<timestamp>.pdf"; a
                // VCE-category amendment becomes "<permit>_rev_<timestamp>.pdf". When the permit
                // number is blank the application number is used, e.g. "P100_rev_" plus the
                // timestamp and ".pdf" for permit P100. The final branch gives the same form as
                // the first.
                if (StringUtil.equalsIgnoreCaseOr(odSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_REQUEST, ODOWConstants.PermitSupplementType.REPLACEMENT, ODOWConstants.PermitSupplementType.RENEW_PERMIT))
                {
                    reportName = (StringUtil.isBlank(odSupplementDto.PermitNbr) ? odSupplementDto.ApplicationNbr + "_" : odSupplementDto.PermitNbr + "_") + dateString + ".pdf";
                }
                else if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.VCE) && StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
                {
                    reportName = (StringUtil.isBlank(odSupplementDto.PermitNbr) ? odSupplementDto.ApplicationNbr + "_" : odSupplementDto.PermitNbr + "_") + "rev_" + dateString + ".pdf";
                }
                else
                {
                    reportName = (StringUtil.isBlank(odSupplementDto.PermitNbr) ? odSupplementDto.ApplicationNbr + "_" : odSupplementDto.PermitNbr + "_") + dateString + ".pdf";
                }

                filePath = reportPath + reportName;

                // The template name comes from the permit definition for the base jurisdiction,
                // permit code and sequence number from the context.
                String reportFile = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getReportNameFrmCdPermitDefDto(ODOWSettings.BaseJuris, permitCd, seqNo);
                String serverMapPath = PermitServiceUtil.getReportTemplatePathForOO();

                if (odPermitDto.BilingualF.Trim().Equals("N"))
                {
                    reportDocument.Load(serverMapPath + reportFile);
                }
                else
                {
                    // The French template is found by a case-sensitive replace, e.g. "VCE.RPT"
                    // becomes "VCEFR.RPT"; a name ending in lowercase ".rpt" is loaded unchanged.
                    reportFile = reportFile.Replace(".RPT", "FR.RPT");
                    reportDocument.Load(serverMapPath + reportFile);
                }
                // Every subreport is given the same DataSet as the main report, so all sections
                // read the same tables.
                foreach (ReportDocument sections in reportDocument.Subreports)
                {
                    sections.SetDataSource(crDataSet);
                }

                // The single header row and permit row are added only now, after all their fields
                // are filled.
                addressDataTable.Rows.Add(addressDataRow);
                permitDataTable.Rows.Add(permitDataRow);

                reportDocument.SetDataSource(crDataSet);
                // Exports the filled report to the timestamped path built above.
                AppUtil.reportExportToDisk(reportDocument, filePath);


                // The merge step may return a different path; that path is used for the page
                // count, the protection step and the return value. It also receives the appErrors
                // field by reference.
                filePath = this.mergePdfFiles(filePath, reportName, context, String.Empty, odSupplementDto, entClientDto, ElecDevType, faxNbr, ref appErrors);

                // A count of -1 means the page count could not be read, and the caller then
                // receives 0.
                int numberOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(filePath);

                totalNoOfPages = 0;

                if (numberOfPages != -1)
                {
                    totalNoOfPages = numberOfPages;
                }



                // Only drafts are protected after merging; issued reports are returned as merged.
                if (draft)
                {
                    AppUtil.protectPdfFile(filePath);
                }
            }
            catch (Exception ex)
            {
                // Logs the context and the entry parameters, then wraps the error so callers get a
                // BusinessException carrying the original as the inner exception; no path is
                // returned on failure.
                logger.fatal("Exception in PermitReport.generateVCEReport() -Data[" + context.InvokeMethods() + "," + mParams.GiveStringOfParas() + "]" + ex.Message, ex);
                throw new BusinessException("Exception at PermitReport.generateVCEReport() : " + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, releasing the report document created before the
                // try block.
                AppUtil.reportDispose(reportDocument);
            }

            logger.debug("Ending in PermitReport.generateVCEReport()");

            // On success this is the merged PDF's path, not the path of the first export.
            return filePath;
        }
    }
}
