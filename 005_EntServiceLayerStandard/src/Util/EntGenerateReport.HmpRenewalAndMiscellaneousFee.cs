/*
 * Builds three report files for the enterprise report class: a PDF permit renewal notice for one
 * account, and a miscellaneous fee report as either a PDF or an Excel workbook. The renewal notice
 * builds a timestamped path, picks one of the account's addresses, fills a DataSet whose tables
 * come from an XSD schema, and exports it through AppUtil.reportLoadAndExportToDisk. Both fee
 * report methods fill their DataSet and the isDataFound flag through
 * MiscellaneousFeeReportDataSet. The Excel method then lays out every cell itself, calling
 * getCell, then setCellValue, then usually setCellStyle for each cell. Each method logs on entry
 * and exit and rethrows any failure inside its try block as a new Exception that names the method.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;

using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard.Dao;
using EntDataLayer.Standard.Dao;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using NPOI.SS.Util;
using static ExcelUtility.Excel.BaseExcelFileUtility;

namespace EntServiceLayer.Standard.Util{
   public partial class EntGenerateReport{
			
			#region Approved_Permit_Renewal_Report
			/// <summary>
			/// Returns the renewal notice path that the PDF was exported to. PermitDetailsList[0]
			/// is read before the try block, so an empty list throws ArgumentOutOfRangeException
			/// and a null list throws NullReferenceException. Neither is logged or wrapped. Only
			/// the first permit's type goes into the file name.
			/// </summary>
			public string generateRenewalNoticeBatchProcessHMPReport(SessionContext context, int RenewalYear, int Can, List<PermitDto> PermitDetailsList, bool IsBatchProcess, AppErrors errors)
			{
				 
				string newFileTimeStamp ="";
				// The format runs from month down to ten-thousandths of a second, so two notices
				// for the same account and permit type get distinct names unless they start within
				// the same tick of that precision.
				newFileTimeStamp = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.ffff");
				int PermitExpYear = RenewalYear - 1;
				string permitType = string.Empty;
				int permitYear = 0;
				permitType = PermitDetailsList[0].PermitType;
				permitYear = PermitDetailsList[0].PermitYear;
				AppErrors error = new AppErrors();
				string permitTypes = string.Empty;
				string mailingAddrline1 = string.Empty;
				string mailingAddrline2 = string.Empty;
				string renewalNoticeDirectoryPath = string.Empty;
				// The class-level session context is set from the caller's context before any
				// lookups run.
				EntSessionContext = context;
				// The batch folder is named by day, so every batch notice generated on the same
				// day lands in one folder.
				string batchProcessFolderName = DateTime.Now.ToString("MM-dd-yyyy");
				logger.debug("Entering EntGenerateReport.generateRenewalNoticeBatchProcessHMPReport()");
				if (IsBatchProcess)
				{
					// The batch path adds the day folder plus a backslash, while the non-batch
					// path below adds only the backslash. Both results end with a separator, so
					// the file name can be appended directly.
					renewalNoticeDirectoryPath = ReportFolderPath.Enterprise.PermitRenewalNoticeBatchProcessFiles + batchProcessFolderName + @"\";
				}
				else
				{
					renewalNoticeDirectoryPath = ReportFolderPath.Enterprise.PermitRenewalNoticePath + @"\";
				}
				
				// For example, permit type "A" and account 12345 give a name ending
				// "Permit_Renewal_Notice_A_12345_" followed by the timestamp, before
				// getReportFileName adjusts it.
				string renewalNoticeFilename = renewalNoticeDirectoryPath + "Permit_Renewal_Notice_" + permitType + "_" + Can.ToString() + "_" + newFileTimeStamp;

				// The value returned by getReportFileName is used both as the export target and as
				// the method's return value.
				renewalNoticeFilename = AppUtil.getReportFileName(renewalNoticeFilename, CredentialFileSuffix.PDF, context.getUserId());

				// WEB - 16362 - Start: Get the mailing address line 1 and line 2 for the Account
				EntClientDto entClientList = _entClientQueryService.getEntDetalsByCAN(Can);
            // Both the client and address lookups run before the try block, so their failures
            // propagate unlogged. A null client is only noticed later, at bussClient inside the
            // try, where it is wrapped.
            List<EntClientAddressDto> list = _entClientDao.getAddrByCAN(Can);
            EntClientAddressDto addr = null;
				EntClientAddressDto mailingaddress = null;
            // Prefers the "M" address and falls back to the "P" address. If the list has only
            // other address types, both are null and both mailing lines stay empty strings.
            // When the list is null or empty, both mailing lines stay empty strings.
            if (list != null && list.Count > 0)
            {
					 // Physical address
                mailingaddress = ((list.Where(x => x.addrType.equalsIgnoreCase("P"))).Select(x => x)).FirstOrDefault();
                 addr = ((list.Where(x => x.addrType.equalsIgnoreCase("M"))).Select(x => x)).FirstOrDefault();
                // WEB - 16362 - End
					 if(addr != null)
					 {
					     // WEB - 16362 - Start: set mailing address line 1 and line 2 for the Account
						  mailingAddrline1 = addr.addrlineOne;
						  mailingAddrline2 = addr.city.Trim() + "  " + addr.juris.Trim() + "  " + AppUtil.convertZipCode(addr.zip,addr.juris.Trim());
						  //WEB - 16362 - End
					 }
					 else if (mailingaddress != null)
					 {
					     // WEB -16362 - Start: set Account's physical address as MailingAddress line 1 and line 2, if mailing address is not present
						  mailingAddrline1 = mailingaddress.addrlineOne;
					     // Uses the same two-line layout as the preferred address, built from the
					     // fallback record.
					     mailingAddrline2 = mailingaddress.city.Trim() + "  " + mailingaddress.juris.Trim() + "  " + AppUtil.convertZipCode(mailingaddress.zip,mailingaddress.juris.Trim());
						  //WEB-16362 - END
					 }
			   }

				try
				{
					// CreateDirectory also creates any missing parent folders, so the first notice
					// of a day creates that day's batch folder.
					if (!Directory.Exists(renewalNoticeDirectoryPath))
					{
						Directory.CreateDirectory(renewalNoticeDirectoryPath);
					}

					DataSet ds = new DataSet();
					
					// Only the schema is loaded, which gives empty tables. The ReportInfo,
					// PermitOwnerAddr and Permit tables must be defined in EntCrystal.xsd, or the
					// lookups below return null and NewRow throws inside the try.
					ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

					DataTable reportInfoTable = ds.Tables["ReportInfo"];
					DataRow drReportInfoRow = reportInfoTable.NewRow();
					string waterMarkTxt = "";
					waterMarkTxt = IrpSettings.WaterMarkTxt;
					// Each of the three tables gets exactly one row, which becomes the report's
					// single data record.
					drReportInfoRow["watermark"] = waterMarkTxt;
					reportInfoTable.Rows.Add(drReportInfoRow);

					DataTable permitOwnerAddrTable = ds.Tables["PermitOwnerAddr"];
               DataRow drPermitOwnerAddrTable = permitOwnerAddrTable.NewRow();
               drPermitOwnerAddrTable["PMTOwnAccountNo"] = Can;
					// This column receives the application notification URL setting, not a value
					// taken from the account.
					drPermitOwnerAddrTable["PMTOwnEPANo"] = UtilSettings.AppUrlPathForEmailNotification;
               drPermitOwnerAddrTable["PMTOwnLicenseYear"] = RenewalYear;
					drPermitOwnerAddrTable["PMTOwnAddrline1"] = entClientList.bussClient.BussName;
					drPermitOwnerAddrTable["PMTOwnAddrline2"] = entClientList.bussClient.dbaName;
					drPermitOwnerAddrTable["PMTOwnMailingAddr1"] = mailingAddrline1;
					drPermitOwnerAddrTable["PMTOwnMailingAddr2"] = mailingAddrline2;
					permitOwnerAddrTable.Rows.Add(drPermitOwnerAddrTable);

					DataTable permitTable = ds.Tables["Permit"];
					DataRow drPermitTable = permitTable.NewRow();
					drPermitTable["AccountNo"] = Can;
					// The expiry value is one less than the renewal year, so a renewal year of N
					// is written as N-1.
					drPermitTable["PermitExpDate"] = RenewalYear - 1;
					permitTable.Rows.Add(drPermitTable);

					// Exports the filled DataSet through the renewal notice report to the computed
					// file as a PDF, passing the class's ElectronicDeliveryDetails.
					AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.EntRenewalNoticeHMPReport, ds, string.Empty, string.Empty, renewalNoticeFilename, true, ExportFormatType.PortableDocFormat, null,ElectronicDeliveryDetails);

				}
				catch (Exception ex)
				{
					logger.fatal("Exception in EntGenerateReport.generateRenewalNoticeBatchProcessHMPReport():" + ex);
					// The original exception is kept as InnerException, so its stack trace
					// survives the wrapping.
					throw new Exception("Exception in EntGenerateReport.generateRenewalNoticeBatchProcessHMPReport():" + ex.Message, ex);	
				}
				logger.debug("Exiting EntGenerateReport.generateRenewalNoticeBatchProcessHMPReport()");
				return renewalNoticeFilename;
    
			}
			#endregion
			#region EIGDEV-6584
			#region miscellaneous Fee Report
			/// <summary>
			/// Resets isDataFound, fills the DataSet, exports a PDF, then hands the file to
			/// printReport. The export and print run whether or not data was found, and the file
			/// path is returned.
			/// </summary>
			public string GenerateMiscellaneousFeeReport(DateTime startDate, DateTime endDate, string locId,
						string userID, string feeType, AppErrors errors, ref bool isDataFound, SessionContext context)
			{
				logger.debug("Entering GenerateReport.GenerateMiscellaneousFeeReport()");
				
				AppErrors error = new AppErrors();

				string reportDirectoryPath = ReportFolderPath.Enterprise.MiscellaneousFeeReport;
				isDataFound = false;
				// The date and time parts come from two separate DateTime.Now reads. A run at
				// 14:05:09.123 gets the time part "140509123".
				string reportFilename = reportDirectoryPath + "MISCELLANEOUS_FEE_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

				// The timestamp uses "HH", a 24-hour clock, so runs twelve hours apart in the same
				// day get different time parts. getReportFileName is given the user id and
				// the PDF suffix.
				reportFilename = AppUtil.getReportFileName(reportFilename, CredentialFileSuffix.PDF, context.getUserId());
				try
				{
					if (!Directory.Exists(reportDirectoryPath))
					{
						Directory.CreateDirectory(reportDirectoryPath);
					}
					DataSet ds = new DataSet();
					// Sets isDataFound through ref. It runs after the directory exists and before
					// the export that reads ds.
					MiscellaneousFeeReportDataSet(ds, startDate, endDate, locId, userID, feeType, errors, ref isDataFound);
					AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.MiscellaneousFeeReport, ds, string.Empty, string.Empty, reportFilename, true, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);
					// printReport runs only after the export has written the file, and it receives
					// the fee report label.
					printReport(reportFilename, AppResources.lblMiscellaneousFeeReport, context);
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in GenerateReport.GenerateMiscellaneousFeeReport():" + ex);
					throw new Exception("Exception in GenerateReport.GenerateMiscellaneousFeeReport():" + ex.Message, ex);
				}
				logger.debug("Exiting GenerateReport.GenerateMiscellaneousFeeReport()");
				return reportFilename;
			}

			/// <summary>
			/// Builds the same fee data as the PDF version but writes it as XLS. The sheet holds a
			/// title block, the report parameters, a header row, and one row per MiscFee record.
			/// The workbook is saved even when no data is found.
			/// </summary>
			public string GenerateMiscellaneousFeeReportInExcel(DateTime startDate, DateTime endDate, string locId,
				string userID, string feeType, AppErrors errors, ref bool isDataFound, SessionContext context)
			{
				logger.debug("Entering EntGenerateReport.GenerateMiscellaneousFeeReportInExcel()");
				string reportDirectoryPath = ReportFolderPath.Enterprise.MiscellaneousFeeReport;
				isDataFound = false;

				string reportFilename = reportDirectoryPath + "MISCELLANEOUS_FEE_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
				reportFilename = AppUtil.getReportFileName(reportFilename, CredentialFileSuffix.XLS, context.getUserId());
				DataSet ds = new DataSet();

				int rowIndex = 0;
				int col = 0;
				try
				{
					if (!Directory.Exists(reportDirectoryPath))
					{
						Directory.CreateDirectory(reportDirectoryPath);
					}

					
					MiscellaneousFeeReportDataSet(ds, startDate, endDate, locId, userID, feeType, errors, ref isDataFound);

					ExcelFileUtility excelFileUtil = new ExcelFileUtility(AppResources.hdrMiscellaneousFee.ToUpper());
					
					// Four cell formats are defined: left text, right-aligned currency,
					// right-aligned numeric, and centered string. The numeric right format is also
					// reused to right-align the parameter labels so they sit against their values.
					CustomCellFormat cellFormatLeftAlign = new CustomCellFormat();
					cellFormatLeftAlign.HAlignment = HAlign.Left;
					cellFormatLeftAlign.VAlignment = VAlign.Center;

					CustomCellFormat cellFormatAmtRightAlign = new CustomCellFormat();
					cellFormatAmtRightAlign.HAlignment = HAlign.Right;
					cellFormatAmtRightAlign.VAlignment = VAlign.Center;
					cellFormatAmtRightAlign.DataFormat = CellDataFormat.Currency;

					CustomCellFormat cellFormatQtyRightAlign = new CustomCellFormat();
					cellFormatQtyRightAlign.HAlignment = HAlign.Right;
					cellFormatQtyRightAlign.VAlignment = VAlign.Center;
					cellFormatQtyRightAlign.DataFormat = CellDataFormat.Numeric;

					CustomCellFormat cellFormatCenterAlign = new CustomCellFormat();
					cellFormatCenterAlign.HAlignment = HAlign.Center;
					cellFormatCenterAlign.VAlignment = VAlign.Center;
					cellFormatCenterAlign.DataFormat = CellDataFormat.String;

					CustomFont eigFont = new CustomFont();
					eigFont.Bold = true;
					eigFont.FontName = "Arial";
					eigFont.FontSize = 14;

					// The header and table header fonts have identical settings. The header font
					// styles labels and column headings, and the table header font styles the
					// merged title rows.
					CustomFont eigFontHeader = new CustomFont();
					eigFontHeader.Bold = true;
					eigFontHeader.FontName = "Arial";
					eigFontHeader.FontSize = 10;

					CustomFont eigFontBody = new CustomFont();
					eigFontBody.Bold = false;
					eigFontBody.FontName = "Arial";
					eigFontBody.FontSize = 10;

					CustomFont eigFontTableHeader = new CustomFont();
					eigFontTableHeader.Bold = true;
					eigFontTableHeader.FontName = "Arial";
					eigFontTableHeader.FontSize = 10;

					// Initialize sheet
					excelFileUtil.InitializeSheet(AppResources.hdrMiscellaneousFee.ToUpper(), true);
					// Sets widths for columns 0 through 8, the nine columns of the data table
					// written below.
					excelFileUtil.setColumnWidth(0, 12);
					excelFileUtil.setColumnWidth(1, 20);
					excelFileUtil.setColumnWidth(2, 40);
					excelFileUtil.setColumnWidth(3, 40);
					excelFileUtil.setColumnWidth(4, 25);
					excelFileUtil.setColumnWidth(5, 20);
					excelFileUtil.setColumnWidth(6, 10);
					excelFileUtil.setColumnWidth(7, 15);
					excelFileUtil.setColumnWidth(8, 16);

					// Row layout traced through the increments below: titles at rows 0 and 1, menu
					// title at row 4, parameters at rows 6 to 8, column headers at row 10, and
					// data from row 11.
					rowIndex = 0;
					col = 0;
					// Report title			
					CdLocationDto locationDto = _CdLocationDao.getCdLocationDto(Convert.ToString(locId));

					CdSrvcFeeTypeDto cdSrvcFeetype = null;
					// The fee type description is fetched only for a non-blank fee type, so a
					// blank one leaves cdSrvcFeetype null.
					if(feeType.isNotBlank())
					{
						  cdSrvcFeetype = _CodeTableQueryService.FetchRecordByAdminFeeType(feeType);
					}
									
					// Merges a two-row by two-column block at the top left, covering rows 0 and 1
					// and columns 0 and 1.
					CellRangeAddress title = excelFileUtil.mergeCell(rowIndex, 0, rowIndex + 1, 1);
					excelFileUtil.getCell(rowIndex, 3);
					excelFileUtil.setCellValue(AppResources.hdrReportHeader.upperCase());
					int iHalfColIndex = 6;
					int iEndColIndex = 7;
					// For the "CT" base jurisdiction, the title spans columns 3 to 7 and the run
					// date moves to columns 8 and 9. Otherwise the title spans columns 3 to 6,
					// with the run date in columns 7 and 8.
					if (UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
					{
						iHalfColIndex = 7;
						iEndColIndex = 8;
					}
					
		
					CellRangeAddress sTitle = excelFileUtil.mergeCell(rowIndex, 3, rowIndex, iHalfColIndex);
					
					excelFileUtil.setCellStyleToMergedCell(sTitle, eigFontTableHeader, cellFormatCenterAlign);

					rowIndex++;
					// Sub Title
					excelFileUtil.getCell(rowIndex, 3);
					// Replace is case-sensitive, so only the exact text " IRP", including its
					// leading space, is removed before uppercasing.
					excelFileUtil.setCellValue(AppResources.lblSubTitle.Replace(" IRP", "").upperCase());
					
					CellRangeAddress sSubTitle = excelFileUtil.mergeCell(rowIndex, 3, rowIndex, iHalfColIndex);
					
					excelFileUtil.setCellStyleToMergedCell(sSubTitle, eigFontTableHeader, cellFormatCenterAlign);
					
					
					excelFileUtil.getCell(rowIndex, iEndColIndex);
					// The label and colon are joined, then trimmed, so no trailing space remains
					// before the value cell.
					excelFileUtil.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
					excelFileUtil.setCellStyle(eigFontHeader, cellFormatQtyRightAlign);
					
					excelFileUtil.getCell(rowIndex, iEndColIndex + 1);
					// The run date is the current local time, formatted by DateToString.
					excelFileUtil.setCellValue(DateTime.Now.DateToString());
					excelFileUtil.setCellStyle(eigFontBody, cellFormatLeftAlign);
					
					rowIndex = rowIndex + 3;
					// Menu Title
					excelFileUtil.getCell(rowIndex, 3);
					excelFileUtil.setCellValue("ENTERPRISE - " + AppResources.hdrMiscellaneousFee.ToUpper());
					CellRangeAddress sMenuTitle = excelFileUtil.mergeCell(rowIndex, 3, rowIndex, iHalfColIndex);
					
					excelFileUtil.setCellStyleToMergedCell(sMenuTitle, eigFontTableHeader, cellFormatCenterAlign);
					
					rowIndex = rowIndex + 2;

            // Report Parameters
            excelFileUtil.getCell(rowIndex, 1);
            excelFileUtil.setCellValue((AppResources.lblFromDate.ToUpper() + AppResources.lblcolon));
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatQtyRightAlign);
            excelFileUtil.getCell(rowIndex, 2);
            excelFileUtil.setCellValue(startDate.DateToString());
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);

            col = col + 2; // Incremented header with two columns
            
            // Report Parameters
            excelFileUtil.getCell(rowIndex, 4);
            excelFileUtil.setCellValue((AppResources.lblToDate.ToUpper() + AppResources.lblcolon));
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatQtyRightAlign);
            excelFileUtil.getCell(rowIndex, 5);
            // The displayed To date is one day before endDate, so an endDate at the start of the
            // 11th shows the 10th.
            excelFileUtil.setCellValue((endDate.AddDays(-1).DateToString()));
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);
            rowIndex++;
            excelFileUtil.getCell(rowIndex, 1);
            excelFileUtil.setCellValue((AppResources.lblFeeType.ToUpper() + AppResources.lblcolon));
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatQtyRightAlign);
				excelFileUtil.getCell(rowIndex, 2);
				// A blank fee type shows empty. A fee type with a description found shows "code -
				// description", and one without a description shows the code alone.
				excelFileUtil.setCellValue((feeType.isNotBlank() ? ((cdSrvcFeetype!=null) ? feeType + " - " + cdSrvcFeetype.CdDesc : feeType) : string.Empty));
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);

            col = col + 2; // Incremented header with two columns
            
            // Report Parameters
            excelFileUtil.getCell(rowIndex, 4);
            excelFileUtil.setCellValue((AppResources.lblUserId.ToUpper() + AppResources.lblcolon));
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatQtyRightAlign);
				excelFileUtil.getCell(rowIndex, 5);
				// A blank user id shows as an empty cell.
				excelFileUtil.setCellValue((userID.isNotBlank() ? userID : string.Empty));
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);
            rowIndex++;
            excelFileUtil.getCell(rowIndex, 1);
            excelFileUtil.setCellValue((AppResources.lblWorkLocation.ToUpper() + AppResources.lblcolon));
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatQtyRightAlign);
				excelFileUtil.getCell(rowIndex, 2);
				// A blank location shows empty, and exactly "O" shows the all-offices text. A
				// found location shows "id - name", and any other id shows on its own. Equals is
				// case-sensitive, so "o" is treated as an ordinary id.
				excelFileUtil.setCellValue((locId.isNotBlank() ? locId.Equals("O") ? AppResources.txtAllOffice : ((locationDto!=null) ? locId + " - " + locationDto.LocName : locId) : string.Empty));
            excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);
            
            rowIndex = rowIndex + 2;
				// Table Header

				excelFileUtil.getCell(rowIndex, 0);
				// The nine headings follow the same column order as the data cells written for
				// each MiscFee row. Column 8 gets no style call here or in the data rows.
				excelFileUtil.setCellValue(AppResources.lblInvoiceNo.ToUpper());
				excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);
				excelFileUtil.getCell(rowIndex, 1);
				excelFileUtil.setCellValue(AppResources.lblAccountNo.ToUpper());
				excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);
				excelFileUtil.getCell(rowIndex, 2);
				excelFileUtil.setCellValue(AppResources.lblCustomerName.ToUpper());
				excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);
				excelFileUtil.getCell(rowIndex, 3);
				excelFileUtil.setCellValue(AppResources.lblDbaName.ToUpper());
				excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);
				excelFileUtil.getCell(rowIndex, 4);
				excelFileUtil.setCellValue(AppResources.lblFeeTypeDesc.ToUpper());
				excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);
				excelFileUtil.getCell(rowIndex, 5);
				excelFileUtil.setCellValue(AppResources.lblGlCode.ToUpper());
				excelFileUtil.setCellStyle(eigFontHeader, cellFormatLeftAlign);
				excelFileUtil.getCell(rowIndex, 6);
				excelFileUtil.setCellValue(AppResources.lblQuantity.ToUpper());
				excelFileUtil.setCellStyle(eigFontHeader, cellFormatQtyRightAlign);
				excelFileUtil.getCell(rowIndex, 7);
				excelFileUtil.setCellValue(AppResources.lblAmount.ToUpper());
				excelFileUtil.setCellStyle(eigFontHeader, cellFormatAmtRightAlign);
				excelFileUtil.getCell(rowIndex, 8);
				excelFileUtil.setCellValue(AppResources.lblLocationPaid.ToUpper());
				rowIndex++;

            // Data rows are written only when the fill reported data and the MiscFee table exists
            // with rows. Otherwise the sheet ends at the header row.
            if (isDataFound)
            {
                isDataFound = true;
                
                if (ds.Tables["MiscFee"]!= null && 
                    ds.Tables["MiscFee"].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables["MiscFee"].Rows)
                    {
								excelFileUtil.getCell(rowIndex, 0);
								// Each cell takes the DataRow column object as it is. A column
								// name missing from MiscFee makes the indexer throw
								// ArgumentException, which is wrapped below.
								excelFileUtil.setCellValue(dr["InvoiceNo"]);
								excelFileUtil.setCellStyle(eigFontBody, cellFormatLeftAlign);
								excelFileUtil.getCell(rowIndex, 1);
								excelFileUtil.setCellValue(dr["AccountNo"]);
								excelFileUtil.setCellStyle(eigFontBody, cellFormatLeftAlign);
								excelFileUtil.getCell(rowIndex, 2);
								excelFileUtil.setCellValue(dr["LegalName"]);
								excelFileUtil.setCellStyle(eigFontBody, cellFormatLeftAlign);
								excelFileUtil.getCell(rowIndex, 3);
								excelFileUtil.setCellValue(dr["DBAName"]);
								excelFileUtil.setCellStyle(eigFontBody, cellFormatLeftAlign);
								excelFileUtil.getCell(rowIndex, 4);
								excelFileUtil.setCellValue(dr["FeeType"]);
								excelFileUtil.setCellStyle(eigFontBody, cellFormatLeftAlign);
								excelFileUtil.getCell(rowIndex, 5);
								excelFileUtil.setCellValue(dr["GLCode"]);
								excelFileUtil.setCellStyle(eigFontBody, cellFormatLeftAlign);
								excelFileUtil.getCell(rowIndex, 6);
								excelFileUtil.setCellValue(dr["Quantity"]);
								excelFileUtil.setCellStyle(eigFontBody, cellFormatQtyRightAlign);
								excelFileUtil.getCell(rowIndex, 7);
								excelFileUtil.setCellValue(dr["Amount"]);
								excelFileUtil.setCellStyle(eigFontBody, cellFormatAmtRightAlign);
								excelFileUtil.getCell(rowIndex, 8);
								excelFileUtil.setCellValue(dr["LocationPaid"]);
								rowIndex++;
						  }
                }
            }
            else
            {
                isDataFound = false;
            }           
				// The save happens on both paths, so a no-data run still produces a file with
				// titles and headers, and its path is returned.
				excelFileUtil.saveFile(reportFilename);
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in GenerateReport.GenerateMiscellaneousFeeReportInExcel():" + ex);
					// The message names GenerateReport while the entry and exit logs name
					// EntGenerateReport, so searching logs for this method needs both prefixes.
					throw new Exception("Exception in GenerateReport.GenerateMiscellaneousFeeReportInExcel():" + ex.Message, ex);
				}
				logger.debug("Exiting EntGenerateReport.GenerateMiscellaneousFeeReportInExcel()");
				return reportFilename;
			}
			#endregion
			#endregion
	}
}
