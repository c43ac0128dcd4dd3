/*
 * Builds PDF reports with Crystal Reports: each generator reads the CrystalReport.xsd schema into
 * an empty DataSet, fills its named tables with rows from the inputs, binds the DataSet to a
 * report template and exports it to a timestamped file whose path it returns.
 * GenerateRestrictionReport also pulls supplement and permit data through OOService, derives a
 * load type when none is given, and passes the PDF page count back through a ref parameter.
 * convertToTemporaryRestriconsVos merges line, point and polygon restriction DTOs into the
 * TemporaryRestriconsVo list shape that GenerateRestrictionReport takes for its temporary error
 * and warning sections. Both generators map the schema path through HttpContext.Current, so they
 * only work inside a web request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using GenUtil.Util.OO;
using RoutingUICOutbound.Service;

namespace RoutingServiceLayer.Util
{
    /// <summary>
    /// Holds no instance state, so one instance can serve any number of report calls.
    /// </summary>
    public class RoutingReport
    {
        /// <summary>
        /// Static, so every instance writes through the same logger.
        /// </summary>
        static AppLogger logger = new AppLogger(typeof(PermitReport));
        /// <summary>
        /// Returns the exported PDF path. Any exception inside the outer try is logged as fatal and
        /// rethrown as a plain Exception that wraps the original. totalNoOfPages is overwritten
        /// only when a page count is obtained, so otherwise the caller's value survives.
        /// </summary>
        public string GenerateRestrictionReport(List<PermanantRestrictionDto> routeRestrictionDtos, RouteLoadInofVO routeLoadInofVO, List<RouteDirectionsVo> routeDirectionsVos, List<TemporaryRestriconsVo> temporaryErrorRestriconsVo, List<TemporaryRestriconsVo> temporaryWarningRestriconsVo, bool showVoidVoid, List<string> mcsPermitEscortRestrictions, List<McsPermitSeasonalRestrictionsDto> mcsPermitSeasonalRestrictionsDto, ref int totalNoOfPages)
        {
            logger.debug("Entering RoutingReport.GenerateRestrictionReport()");
            string pdfPath = ODOWSettings.RoutingDirectionAndRestrictionReportPdfPath;
            // The hh pattern is the 12-hour clock with no AM/PM marker, so 14:05:09 and 02:05:09
            // give the same ".02.05.09" ending. AppUtil.getReportFileName then adds the PDF
            // suffix, with an empty third argument.
            string filename = pdfPath + "ROUTING_DIRECTION_AND_RESTRICTION" + System.DateTime.Now.ToString("dd.MM.yyyy.hh.mm.ss");
            filename = AppUtil.getReportFileName(filename, GenUtil.Util.Constants.CredentialFileSuffix.PDF, "");

            try
            {
                // Runs inside the try, so a failure to create the folder is logged and wrapped
                // like any other error.
                if (!Directory.Exists(pdfPath))
                {
                    Directory.CreateDirectory(pdfPath);
                }

                DataSet ds = new DataSet();
                // Reading only the schema creates the empty, typed tables that the ds.Tables
                // lookups below take by name. A name missing from the schema yields a null table
                // and fails at the first NewRow.
                ds.ReadXmlSchema(System.Web.HttpContext.Current.Server.MapPath("~/Reports/CrystalReport.xsd"));
                OOService oOService = RoutingUICFactory.getOOServiceImpl();
                // The supplement and the permit are fetched with the same account, permit code,
                // year, sequence and month keys. Only the supplement lookup also takes SuppNbr.
                ODSupplementDto odSupplementDto = oOService.getSupplement(routeLoadInofVO.AccountNbr, routeLoadInofVO.PermitCode, routeLoadInofVO.PermitYear, routeLoadInofVO.SupplimentSeqNbr, routeLoadInofVO.SuppNbr, routeLoadInofVO.PermitMm);
                ODPermitDto odPermitDto = oOService.getPermitDto(routeLoadInofVO.AccountNbr, routeLoadInofVO.PermitCode, (int)routeLoadInofVO.PermitYear, routeLoadInofVO.SupplimentSeqNbr, routeLoadInofVO.PermitMm);
				// A load type is derived only when the caller gave none. A value of nothing but
				// spaces counts as none.
				if (routeLoadInofVO.LoadType == null || routeLoadInofVO.LoadType.Trim() == "")
				{
					//Getting load dimension record.
					McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = oOService.fetchLoadDimensionRecord(odSupplementDto.LdUid);
					// Chart values come from the load chart named by the supplement's load
					// dimension record, for the base jurisdiction, in English.
					List<PermitLoadChartValDtoVo> permitLoadChartValDtoVoList = oOService.getAllPermitLoadChartVos(odSupplementDto.AccountNbr, odSupplementDto.PermitCode, (int)odSupplementDto.PermitYear, odSupplementDto.PermitDefSeqNbr, ODOWSettings.BaseJuris, mcsPermitOdowLoadDimDto.LoadChartUid, GenUtil.Util.Constants.LanguagePreferences.ENGLISH);

					string loadType = string.Empty;
					List<string> strListLoadType = new List<string>();
					// Each chart value yields one label. OtherLdCat wins when it is not blank.
					// Otherwise a permit code containing "PR" uses ALoadType. Any other permit
					// code looks up the English description of LoadType in the SLOADTYP code
					// table.
					for(int i=0;i< permitLoadChartValDtoVoList.Count;i++)
					{
						loadType = string.Empty;
						if (StringUtil.isNotBlank(permitLoadChartValDtoVoList[i].OtherLdCat.Trim()))
						{
							loadType += permitLoadChartValDtoVoList[i].OtherLdCat.Trim();
						}
						else if (odSupplementDto.PermitCode.Contains("PR"))
						{
							loadType += permitLoadChartValDtoVoList[i].ALoadType.Trim();
						}
						else
						{
							var cdTableDescDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("SLOADTYP", permitLoadChartValDtoVoList[i].LoadType);
							loadType += cdTableDescDto.TableE;
						}
						strListLoadType.Add(loadType);
					
					}
					// Drops repeated labels by exact, case-sensitive string match, so two chart
					// values of the same category print once.
					strListLoadType = strListLoadType.Distinct().ToList();
					loadType = string.Empty;
					// Joins the labels with ", " and no trailing separator: ["Steel", "Pipe"]
					// gives "Steel, Pipe", and no chart values give an empty string.
					for (int i = 0; i < strListLoadType.Count; i++)
					{
						loadType += strListLoadType[i];
						if(i!= strListLoadType.Count -1)
						{
							loadType += ", ";
						}
					}
					// Writes into the caller's object, so after the call the caller also sees the
					// derived load type.
					routeLoadInofVO.LoadType = loadType;
				}

				// Each permanent restriction expands into one row per entry returned by
				// getmultipleVofromRouteRestrictionDto. The section-level columns (Identification,
				// PostLoad, District, Site, TotalHorizClrnce) repeat on every row of that
				// restriction.
				foreach (PermanantRestrictionDto routeRestrictionDto in routeRestrictionDtos)
                {
                    RouteRestrictionMiltipleVo routeRestrictionMiltipleVo = new RouteRestrictionMiltipleVo();
                    List<RouteRestrictionMiltipleVo> routeRestrictionMiltipleVos = routeRestrictionMiltipleVo.getmultipleVofromRouteRestrictionDto(routeRestrictionDto);
                    DataTable display = ds.Tables["Restriction"];
                    foreach (RouteRestrictionMiltipleVo routeRestrictionMiltipleVo1 in routeRestrictionMiltipleVos)
                    {
                        DataRow dataRow1 = display.NewRow();
                        dataRow1["Identification"] = routeRestrictionDto.Sectdscrpt;
                        dataRow1["Direction"] = routeRestrictionMiltipleVo1.DIROFLANE;
                        dataRow1["RoadWay"] = routeRestrictionMiltipleVo1.LANETYPE;
                        // Two-decimal formatting in the current culture, so 4.5 prints as "4.50".
                        dataRow1["HoriClearance"] = routeRestrictionMiltipleVo1.HORZCLRN.ToString("0.00");
                        dataRow1["VertClearance"] = routeRestrictionMiltipleVo1.VERTCLRN.ToString("0.00");
                        dataRow1["Lane"] = routeRestrictionMiltipleVo1.LaneNumber;
                        // Only the first load level goes into PostLoad, although the fallback
                        // check below also looks at levels 2 and 3.
                        dataRow1["PostLoad"] = routeRestrictionDto.MaxLoadLevelRestr1;
                        dataRow1["District"] = routeRestrictionDto.Hwydistintnm.ToString("0.00");
                        dataRow1["Site"] = routeRestrictionDto.SiteType;
                        dataRow1["Rivision"] = "";
                        dataRow1["TotalHorizClrnce"] = routeRestrictionDto.TotalHorizClearance.ToString("0.00");

                        display.Rows.Add(dataRow1);
                    }
                    // A restriction with no lane entries still gets one row, with blank lane
                    // columns, but only if a load level or the total horizontal clearance is above
                    // zero. Otherwise it is left off the report.
                    if (routeRestrictionMiltipleVos.Count == 0)
                    {
                        if (routeRestrictionDto.MaxLoadLevelRestr1 > 0 || routeRestrictionDto.MaxLoadLevelRestr2 > 0 || routeRestrictionDto.MaxLoadLevelRestr3 > 0 || routeRestrictionDto.TotalHorizClearance > 0)
                        {
                            DataRow dataRow1 = display.NewRow();
                            dataRow1["Identification"] = routeRestrictionDto.Sectdscrpt;
                            dataRow1["Direction"] = string.Empty;
                            dataRow1["RoadWay"] = string.Empty;
                            dataRow1["HoriClearance"] = string.Empty;
                            dataRow1["VertClearance"] = string.Empty;
                            dataRow1["Lane"] = string.Empty;
                            dataRow1["PostLoad"] = routeRestrictionDto.MaxLoadLevelRestr1;
                            dataRow1["District"] = routeRestrictionDto.Hwydistintnm.ToString("0.00");
                            dataRow1["Site"] = routeRestrictionDto.SiteType;
                            dataRow1["Rivision"] = "";
                            dataRow1["TotalHorizClrnce"] = routeRestrictionDto.TotalHorizClearance.ToString("0.00");
                            display.Rows.Add(dataRow1);
                        }
                    }
                }
                // Directions are added in list order. OrderNbr is copied as given, not renumbered.
                DataTable display1 = ds.Tables["RouteDirection"];
                foreach (RouteDirectionsVo routeDirectionsVo in routeDirectionsVos)
                {

                    DataRow dataRow = display1.NewRow();
                    dataRow["OrderNbr"] = routeDirectionsVo.OrderNbr;
                    dataRow["Direction"] = routeDirectionsVo.Direction;
                    dataRow["Distance"] = routeDirectionsVo.Distance;
                    display1.Rows.Add(dataRow);
                }

                // This single GeneralInfo row is filled in step by step through the rest of the
                // method. It is added to its table only near the end, so the flags set later still
                // land in it.
                DataTable generaltable = ds.Tables["GeneralInfo"];
                DataRow dr = generaltable.NewRow();
                // Starts empty and is replaced with "location / user" only when a supplement was
                // found.
                dr["IssuedBy"] = "";
                // These column names contain spaces and must match the schema exactly.
                dr["Overall Width"] = routeLoadInofVO.OverallWidth;
                dr["Overall Height"] = routeLoadInofVO.OverallHeight;
                dr["Total Weight"] = routeLoadInofVO.TotalWeightRqsted;
                dr["LoadType"] = routeLoadInofVO.LoadType;
                dr["IsBilingual"] = odPermitDto.BilingualF;
                dr["Comment"] = StringUtil.trimToEmpty(routeLoadInofVO.Comment);

                DataTable seasonalRestrictionDt = ds.Tables["SeasonalRestriction"];
                // One row per seasonal restriction, in input order.
                foreach (McsPermitSeasonalRestrictionsDto mcsPermitSeasonalRestrictionsDto1 in mcsPermitSeasonalRestrictionsDto)
                {
                    DataRow seasonalRestrictionDtRow = seasonalRestrictionDt.NewRow();
                    seasonalRestrictionDtRow["HighwayName"] = mcsPermitSeasonalRestrictionsDto1.OfficialStreetName;
                    seasonalRestrictionDtRow["SeasonalRestrictionType"] = mcsPermitSeasonalRestrictionsDto1.SeasHwyLoadRestrType;
                    seasonalRestrictionDtRow["ReducedLoadRestrictionZone"] = mcsPermitSeasonalRestrictionsDto1.ReducedLoadRestrZoneName;
                    seasonalRestrictionDtRow["Schedule"] = mcsPermitSeasonalRestrictionsDto1.Schedule;
                    seasonalRestrictionDt.Rows.Add(seasonalRestrictionDtRow);
                }
                DataTable escortRestrictionDt = ds.Tables["EscortRestriction"];
                // OrderNbr is the 1-based position in the list, so the third highway name gets 3.
                for (int i = 0; i < mcsPermitEscortRestrictions.Count; i++)
                {
                    DataRow escortRestrictionDtRow = escortRestrictionDt.NewRow();
                    escortRestrictionDtRow["OrderNbr"] = i+1;
                    escortRestrictionDtRow["HighwayName"] = mcsPermitEscortRestrictions[i];
                    escortRestrictionDt.Rows.Add(escortRestrictionDtRow);
                }

                if (odSupplementDto != null)
                {
                    CdLocationDto cdLocationDto = GenServiceFactory.getCdLocationService().getCdLocationDto(odSupplementDto.OfficeId);
                    // Keeps at most the first three characters of the user id: "ABCDE" becomes
                    // "ABC", and shorter ids are kept whole.
                    string userID = odSupplementDto.LastUpdUserId.Length > 3 ? odSupplementDto.LastUpdUserId.Substring(0, 3) : odSupplementDto.LastUpdUserId;
                    dr["IssuedBy"] = cdLocationDto.LocId + " / " + userID;
                }

                // When showVoidVoid is true, the literal "VOIDVOID" is printed in place of the
                // permit number.
                if (!showVoidVoid)
                {
                    dr["PermitNo"] = odSupplementDto.PermitNbr;
                }
                else
                {
                    dr["PermitNo"] = "VOIDVOID";
                }
                DataTable temporaryErrorRestriction = ds.Tables["TemporaryErrorRestriction"];
                foreach (TemporaryRestriconsVo temporaryErrorRestricon in temporaryErrorRestriconsVo)
                {
                    DataRow temErrorResRow = temporaryErrorRestriction.NewRow();
                    temErrorResRow["Region"] = temporaryErrorRestricon.HighwayName;
                    temErrorResRow["Description"] = temporaryErrorRestricon.Description;
                    temErrorResRow["Reason"] = temporaryErrorRestricon.Reason;
                    temErrorResRow["Restriction_Eff_Dt"] = StringUtil.DateToString(temporaryErrorRestricon.Restriction_Eff_Dt);
                    temErrorResRow["Restriction_Exp_Dt"] = StringUtil.DateToString(temporaryErrorRestricon.Restriction_Exp_Dt);
                    temErrorResRow["Width"] = temporaryErrorRestricon.Width;
                    temErrorResRow["Height"] = temporaryErrorRestricon.Height;
                    temErrorResRow["Length"] = temporaryErrorRestricon.Length;
                    temErrorResRow["GVW"] = temporaryErrorRestricon.GVW;
                    // Constatus is filled only when the text is not blank, and a blank leaves the
                    // row's default. "0" maps to "N" and any other integer, such as "2", to "Y".
                    // Non-numeric text makes Convert.ToInt32 throw, and the outer catch wraps it.
                    if (temporaryErrorRestricon.Constatus.Trim()!="")
                    {
                        temErrorResRow["Constatus"] = (Convert.ToInt32(temporaryErrorRestricon.Constatus) == 0) ? "N" : "Y";
                    }
                    temporaryErrorRestriction.Rows.Add(temErrorResRow);
                }
                DataTable temporaryWarningRestriction = ds.Tables["TemporaryWarningRestriction"];
                // Warning rows carry the message and contact details in place of the dimension
                // columns used by the error rows.
                foreach (TemporaryRestriconsVo temporaryWarningRestricon in temporaryWarningRestriconsVo)
                {
                    DataRow TemporaryWarningResRow = temporaryWarningRestriction.NewRow();
                    TemporaryWarningResRow["Region"] = temporaryWarningRestricon.HighwayName;
                    TemporaryWarningResRow["WarningMsg"] = temporaryWarningRestricon.WarningMsg;
                    TemporaryWarningResRow["Restriction_Eff_Dt"] = StringUtil.DateToString(temporaryWarningRestricon.Restriction_Eff_Dt);
                    TemporaryWarningResRow["Restriction_Exp_Dt"] = StringUtil.DateToString(temporaryWarningRestricon.Restriction_Exp_Dt);
                    TemporaryWarningResRow["ContactInfo"] = temporaryWarningRestricon.ContactInfo;
                    temporaryWarningRestriction.Rows.Add(TemporaryWarningResRow);
                }

                // These flags follow the input list counts, not the rows actually added. If every
                // permanent restriction is skipped by the fallback check, IsPermanentRestriction
                // is still "Y".
                if (routeRestrictionDtos.Count > 0)
                {
                    dr["IsPermanentRestriction"] = "Y";
                }
                else
                {
                    dr["IsPermanentRestriction"] = "N";
                }

                if (temporaryErrorRestriconsVo.Count > 0)
                {
                    dr["IsTemporaryError"] = "Y";
                }
                else
                {
                    dr["IsTemporaryError"] = "N";
                }

                if (temporaryWarningRestriconsVo.Count > 0)
                {
                    dr["IsTemporaryWarning"] = "Y";
                }
                else
                {
                    dr["IsTemporaryWarning"] = "N";
                }

                if (mcsPermitEscortRestrictions.Count > 0)
                {
                    dr["IsEscortWarnig"] = "Y";
                }
                else
                {
                    dr["IsEscortWarnig"] = "N";
                }

                if (mcsPermitSeasonalRestrictionsDto.Count > 0)
                {
                    dr["IsSeasonalWarning"] = "Y";
                }
                else
                {
                    dr["IsSeasonalWarning"] = "N";
                }

                generaltable.Rows.Add(dr);
                // The inner try/finally closes and disposes the report even when export or page
                // counting throws. The exception then goes on to the outer catch.
                ReportDocument rptDoc = new ReportDocument();
                try
                {
                rptDoc.Load(ODOWConstants.Urls.CrystalReports.RoutingDirectionandRestriction);
                // Each subreport is bound to the same DataSet before the main report, and each
                // reads its own tables from it.
                foreach (ReportDocument crystalReportDoc in rptDoc.Subreports)
                {
                    crystalReportDoc.SetDataSource(ds);
                }
                rptDoc.SetDataSource(ds);
                rptDoc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, filename);


                int noOfPages = 0;
                // The count is read back from the exported file. A result of -1 leaves
                // totalNoOfPages untouched.
                noOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(filename);
                if (noOfPages != -1)
                {
                    totalNoOfPages = noOfPages;
                }

                }
                finally
                {
                    // The document is closed whether or not export and page counting succeed.
                    rptDoc.Close();
                    rptDoc.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The full exception, with its stack trace, is logged before being wrapped.
                // Callers receive a base Exception whose InnerException is the original.
                logger.fatal("Exception in RoutingReport.GenerateRestrictionReport():" + ex);
                throw new Exception("Exception in RoutingReport.GenerateRestrictionReport():" + ex.Message, ex);
            }
            // Reached only on success, because the catch always rethrows.
            logger.debug("Exiting RoutingReport.GenerateRestrictionReport()");
            return filename;
        }

        /// <summary>
        /// Unlike GenerateRestrictionReport, nothing here is caught, so exceptions reach the caller
        /// unwrapped. Returns the exported PDF path.
        /// </summary>
        public string GenerateFlexRestrictionReport(ref int totalNoOfPages, string FromDate, string ToDate, string HwayName, string Status, string Region, List<ODRestrictionDto> odRestrictionDtos)
        {
			string pdfPath = ODOWConstants.ReportFolderPath.Permit.RestrictionReportPdfPath;

			// Again the 12-hour hh pattern with no AM/PM marker.
			string filename = pdfPath + "RestrictionReport_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("hhmmss");
			// The third argument is the current user's id when a session exists, and empty
			// otherwise.
			filename = AppUtil.getReportFileName(filename, ODOWConstants.CredentialFileSuffix.PDF, System.Web.HttpContext.Current.Session == null ? "" : RoutingGenUtil.Settings.SessionContext.getUserId());
			if (!Directory.Exists(pdfPath))
			{
				Directory.CreateDirectory(pdfPath);
			}

			DataSet ds = new DataSet();
			ds.ReadXmlSchema(System.Web.HttpContext.Current.Server.MapPath("~/Reports/CrystalReport.xsd"));

			// A single row of three header settings for the report title area.
			DataTable reportInfoDt = ds.Tables["ReportInfo"];
			DataRow reportInfoRow = reportInfoDt.NewRow();
            reportInfoRow["Header1"] = ODOWSettings.Header3;
            reportInfoRow["Header2"] = ODOWSettings.ReportSubHeader;
			reportInfoRow["Header3"] = ODOWSettings.ReportSubMostHeader;
			reportInfoDt.Rows.Add(reportInfoRow);

			DataTable RI = ds.Tables["RestrictionInfo"];
			DataTable SI = ds.Tables["SearchInfo"];

			// Each search criterion is set only when non-empty, and the rest keep the row's
			// default, so the report shows only the filters that were used. The row is added after
			// the restriction loop.
			DataRow dr1 = SI.NewRow();

			if (!StringUtil.isEmpty(FromDate))
			{
				dr1["FromDate"] = FromDate;
			}
			if (!StringUtil.isEmpty(ToDate))
			{
				dr1["ToDate"] = ToDate;
			}
			if (!StringUtil.isEmpty(HwayName))
			{
				dr1["HighwayName"] = HwayName;
			}
			if (!StringUtil.isEmpty(Status))
			{
				dr1["Status"] = Status;
			}
			if (!StringUtil.isEmpty(Region))
			{
				dr1["Region"] = Region;
			}

            // Sorts by highway name, then region, then effective date, all ascending. OrderBy and
            // ThenBy are stable, so full ties keep their input order.
            if (odRestrictionDtos.Count > 0)
            {
                odRestrictionDtos = odRestrictionDtos.OrderBy(a => a.HighwayName).ThenBy(b => b.Region).ThenBy(c => c.RESTRICTION_EFFDT).ToList();
            }
            for (int i = 0; odRestrictionDtos != null && i < odRestrictionDtos.Count; i++)
			{

				DataRow dr = RI.NewRow();
				string HighwayName = odRestrictionDtos[i].getHighwayName();
				string closure = "";
				// Only a flag of exactly 1 prints "Yes". Every other value, including 0, prints
				// "No".
				int closureFlag = odRestrictionDtos[i].getClosure();
				// Reduced limits are converted to double and printed with default formatting in
				// the current culture, so 3.50 becomes "3.5" and whole numbers show no decimals.
				double reducedWeight = Convert.ToDouble(odRestrictionDtos[i].getReducedWeight());
				double reducedWidth = Convert.ToDouble(odRestrictionDtos[i].getReducedWidth());
				double reducedHeight = Convert.ToDouble(odRestrictionDtos[i].getReducedHeight());
				double reducedLength = Convert.ToDouble(odRestrictionDtos[i].getReducedLength());

				if (closureFlag == 1)
				{
					closure = "Yes";
				}
				else
				{
					closure = "No";
				}
				dr["HighwayName"] = HighwayName.Trim();
				dr["Closure"] = closure.Trim();
				dr["GVW"] = reducedWeight.ToString().Trim();
				dr["Width"] = reducedWidth.ToString().Trim();
				dr["Height"] = reducedHeight.ToString().Trim();
				dr["Length"] = reducedLength.ToString().Trim();
				dr["Reason"] = odRestrictionDtos[i].getRestriction_Reason().Trim();
				dr["EffDate"] = odRestrictionDtos[i].getRESTRICTION_EFFDT();
				dr["ExpDate"] = odRestrictionDtos[i].getRESTRICTION_EXPDT();
				dr["RestStatus"] = odRestrictionDtos[i].getStatus();
				dr["Comment"] = odRestrictionDtos[i].getDescription();
				dr["WarningMsg"] = odRestrictionDtos[i].getWarningMessage();
				dr["ContactInfo"] = odRestrictionDtos[i].getContact_Info();
				dr["Region"] = odRestrictionDtos[i].getRegion();

				RI.Rows.Add(dr);

			}

			SI.Rows.Add(dr1);
			ReportDocument rptDoc = new ReportDocument();
			try
			{
				// Unlike the other generator, no subreports are bound here. Only the main report
				// receives the DataSet.
				rptDoc.Load(ODOWConstants.Urls.CrystalReports.RestrictionReport);
				rptDoc.SetDataSource(ds);
				rptDoc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, filename);
			}
			finally
			{
				// Runs whether or not export succeeds, so the report engine's resources are
				// released on failure too.
				rptDoc.Close();
				rptDoc.Dispose();
			}
			return filename;
		}
        /// <summary>
        /// Get all temporary restrictions
        /// </summary>
        /// <param name="lineRestrictionDtos"></param>
        /// <param name="pointRestrictionDtos"></param>
        /// <param name="polyRestrictonDtos"></param>
        /// <returns></returns>
        public List<TemporaryRestriconsVo> convertToTemporaryRestriconsVos(List<McsPermitLineRestrictionsDto> lineRestrictionDtos, List<McsPermitPointRestrictionsDto> pointRestrictionDtos, List<McsPermitPolyRestrictionsDto> polyRestrictonDtos)
        {
            // The result holds all line restrictions first, then point, then polygon, each group
            // in input order, with one new object per DTO. Empty inputs give an empty list.
            List<TemporaryRestriconsVo> temporaryRestriconsVos = new List<TemporaryRestriconsVo>();
            foreach (McsPermitLineRestrictionsDto lineRestrictionDto in lineRestrictionDtos)
            {
                TemporaryRestriconsVo temporaryRestriconsVo = new TemporaryRestriconsVo();
                temporaryRestriconsVo._RouteUID = lineRestrictionDto.RouteUid;
                temporaryRestriconsVo.Constatus = lineRestrictionDto.Constatus;
                temporaryRestriconsVo.ContactInfo = lineRestrictionDto.Contactinfo;
                temporaryRestriconsVo.Description = lineRestrictionDto.Description;
                temporaryRestriconsVo.Height = lineRestrictionDto.Height;
                temporaryRestriconsVo.GVW = lineRestrictionDto.Gvw;
                temporaryRestriconsVo.Length = lineRestrictionDto.Length;
                temporaryRestriconsVo.Reason = lineRestrictionDto.Reason;
                temporaryRestriconsVo.HighwayName = lineRestrictionDto.Highwayname;
                temporaryRestriconsVo.Restriction_Eff_Dt = lineRestrictionDto.RestrictionEffDt;
                temporaryRestriconsVo.Restriction_Exp_Dt = lineRestrictionDto.RestrictionExpDt;
                temporaryRestriconsVo.Warning = lineRestrictionDto.Warning;
                temporaryRestriconsVo.WarningMsg = lineRestrictionDto.Warningmsg;
                temporaryRestriconsVo.Width = lineRestrictionDto.Width;
                temporaryRestriconsVos.Add(temporaryRestriconsVo);
            }

            foreach (McsPermitPointRestrictionsDto pointRestrictionDto in pointRestrictionDtos)
            {
                TemporaryRestriconsVo temporaryRestriconsVo = new TemporaryRestriconsVo();
                temporaryRestriconsVo._RouteUID = pointRestrictionDto.RouteUid;
                temporaryRestriconsVo.Constatus = pointRestrictionDto.Constatus;
                temporaryRestriconsVo.ContactInfo = pointRestrictionDto.Contactinfo;
                temporaryRestriconsVo.Description = pointRestrictionDto.Description;
                temporaryRestriconsVo.Height = pointRestrictionDto.Height;
                temporaryRestriconsVo.GVW = pointRestrictionDto.Gvw;
                temporaryRestriconsVo.Length = pointRestrictionDto.Length;
                temporaryRestriconsVo.Reason = pointRestrictionDto.Reason;
                temporaryRestriconsVo.HighwayName = pointRestrictionDto.Highwayname;
                temporaryRestriconsVo.Restriction_Eff_Dt = pointRestrictionDto.RestrictionEffDt;
                temporaryRestriconsVo.Restriction_Exp_Dt = pointRestrictionDto.RestrictionExpDt;
                temporaryRestriconsVo.Warning = pointRestrictionDto.Warning;
                temporaryRestriconsVo.WarningMsg = pointRestrictionDto.Warningmsg;
                temporaryRestriconsVo.Width = pointRestrictionDto.Width;
                temporaryRestriconsVos.Add(temporaryRestriconsVo);
            }

            foreach (McsPermitPolyRestrictionsDto polyRestrictionDto in polyRestrictonDtos)
            {
                TemporaryRestriconsVo temporaryRestriconsVo = new TemporaryRestriconsVo();
                temporaryRestriconsVo._RouteUID = polyRestrictionDto.RouteUid;
                // The polygon Constatus is turned into text with ToString.
                // GenerateRestrictionReport later parses it with Convert.ToInt32 to print "Y" or
                // "N".
                temporaryRestriconsVo.Constatus = polyRestrictionDto.Constatus.ToString();
                temporaryRestriconsVo.ContactInfo = polyRestrictionDto.Contactinfo;
                temporaryRestriconsVo.Description = polyRestrictionDto.Description;
                temporaryRestriconsVo.Height = polyRestrictionDto.Height;
                temporaryRestriconsVo.GVW = polyRestrictionDto.Gvw;
                temporaryRestriconsVo.Length = polyRestrictionDto.Length;
                temporaryRestriconsVo.Reason = polyRestrictionDto.Reason;
                temporaryRestriconsVo.HighwayName = polyRestrictionDto.Highwayname;
                temporaryRestriconsVo.Restriction_Eff_Dt = polyRestrictionDto.RestrictionEffDt;
                temporaryRestriconsVo.Restriction_Exp_Dt = polyRestrictionDto.RestrictionExpDt;
                temporaryRestriconsVo.Warning = polyRestrictionDto.Warning;
                temporaryRestriconsVo.WarningMsg = polyRestrictionDto.Warningmsg;
                temporaryRestriconsVo.Width = polyRestrictionDto.Width;
                temporaryRestriconsVos.Add(temporaryRestriconsVo);
            }
            return temporaryRestriconsVos;
        }
    }
}
