/*
 * Produces the uniform transmittal notice PDF for one jurisdiction from the notice rows stored for
 * it. printUniformNoticeReport loads the rows through TransmittalDao and the DataSet schema from
 * the report XSD, then writes one ReportInfo row first. For each notice it adds linked fleet,
 * account, invoice and fee rows, summing the amounts paid. One jurisdiction row and one total row
 * follow the loop, and the DataSet is exported to a dated folder for the jurisdiction. With no
 * notice rows, no file is written and an empty path is returned.
 */
using System;
using System.Data;
using System.IO;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using static Utility.Standard.Util.Constants;
using IRPDataLayer.Standard.Dao;


namespace IRPServiceLayer.Standard.Transmittal.Util
{

	/// <summary>
	/// Depends only on TransmittalDao, which supplies notice rows and the per-supplement mileage
	/// total.
	/// </summary>
	public class UniformNoticeReport
	{
		readonly TransmittalDao _transmittalDao;
		AppLogger Applogger = new AppLogger(typeof(UniformNoticeReport));
		public UniformNoticeReport(TransmittalDao transmittalDao)
		{
			this._transmittalDao = transmittalDao;
		}
		/*	
          * Method Name 	:	printUniformNoticeReport
          * Purpose		:	To Generate Uniform Transmittal Notice Report
      */
		public String printUniformNoticeReport(Query query, ref String tempData, String baseJurisName, String jurisdictionName)
		{
			// Returns the exported file's full path, or an empty string when there are no notices;
			// tempData comes back empty.
			Applogger.debug("Entering UniformNoticeReport.printUniformNoticeReport()");
			String fileCompletePath = "";
			string filepath = "";
			tempData = "";
			DataSet ds = new DataSet();
			try
			{
				String dt = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
				// Same folder layout as the transmittal report, but with a
				// UniformTransmittalReport segment.
				filepath = ReportFolderPath.IRP.TransmittalsPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/UniformTransmittalReport/" + query.Juris + "/";
				String fileName = query.Juris + "_Uniform_Notice_Report_" + dt;
				fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, "Batch");
				UniformTransmittalNoticeDto[] uniformTransmittalNoticeDtos = _transmittalDao.getUniformTransmittalNoticeDetailsByJur(query.Juris);
				decimal totalAmountGreater = 0.0M;
				string line1Address = "";
				string line2Address = "";
				string line3Address = "";

				string cityAddress = "";
				string jurisAddress = "";
				string zipCode = "";

				if (uniformTransmittalNoticeDtos.Length != 0)
				{
					ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
					DataTable dtReportInfo = ds.Tables["ReportInfo"];
					DataRow drReportInfo = dtReportInfo.NewRow();
					DataTable dtAccountInfo = ds.Tables["AccountInfo"];
					DataTable dtInvoiceInfo = ds.Tables["InvoiceInfo"];
					DataTable dtFleetInfo = ds.Tables["FleetInfo"];
					DataTable dtFeesInfoProd = ds.Tables["FeesInfoProd"];
					DataTable dtTotalInfo = ds.Tables["TotalInfo"];
					DataRow drTotalInfo = dtTotalInfo.NewRow();
					DataTable dtJurInfo = ds.Tables["JurInfo"];
					DataRow drJurInfo = dtJurInfo.NewRow();
					drReportInfo["Header1"] = "Ministry of Transportation";
					drReportInfo["Header2"] = "Motor Carrier Services";
					drReportInfo["ToDate"] = StringUtil.DateToString(query.ToDate);
					drReportInfo["FromDate"] = StringUtil.DateToString(query.FromDate);
					drReportInfo["IsBaseJur"] = baseJurisName.Trim();
					dtReportInfo.Rows.Add(drReportInfo);
					// Key1 is incremented before use, so the first notice is keyed 1; it is stored
					// as a string in every table.
					int i = 0;
					foreach (UniformTransmittalNoticeDto uniformTransmittalNoticeDto in uniformTransmittalNoticeDtos)
					{
						i++;
						decimal totMilgCurrSupp = _transmittalDao.getTotMileageForCurrSupp(uniformTransmittalNoticeDto.AccountNo, uniformTransmittalNoticeDto.FleetNo, uniformTransmittalNoticeDto.FleetExpYear, uniformTransmittalNoticeDto.FleetExpMonth, uniformTransmittalNoticeDto.SupNo, query.Juris);
						line1Address = uniformTransmittalNoticeDto.PhyAddrLineOne.ToString();
						cityAddress = uniformTransmittalNoticeDto.PhyAddrCity;
						jurisAddress = uniformTransmittalNoticeDto.PhyAddrJur;
						zipCode = AppUtil.convertZipCode(uniformTransmittalNoticeDto.PhyAddrZip, jurisAddress.Trim());
						// The third address line joins city, jurisdiction and converted ZIP, so
						// city C, jurisdiction J and ZIP Z give "C, J Z".
						line3Address = cityAddress + ", " + jurisAddress + " " + zipCode;
						// When the second physical line is blank, the city line moves up into
						// PhAddr2 and PhAddr3 is left empty, so the printed address has no gap.
						if (uniformTransmittalNoticeDto.PhyAddrLineTwo.Trim().Length != 0)
							line2Address = uniformTransmittalNoticeDto.PhyAddrLineTwo;
						else
						{
							line2Address = line3Address;
							line3Address = "";
						}
						line1Address = uniformTransmittalNoticeDto.PhyAddrLineOne.ToString();
						cityAddress = uniformTransmittalNoticeDto.PhyAddrCity;
						jurisAddress = uniformTransmittalNoticeDto.PhyAddrJur;
						zipCode = AppUtil.convertZipCode(uniformTransmittalNoticeDto.PhyAddrZip, uniformTransmittalNoticeDto.PhyAddrJur);
						// AmountPaid is converted to decimal and added to the running total shown
						// on the TotalInfo row.
						totalAmountGreater = totalAmountGreater + System.Convert.ToDecimal(uniformTransmittalNoticeDto.AmountPaid);
						DataRow drFleetInfo = dtFleetInfo.NewRow();
						// Expiry prints as month and year with the month padded to two digits, so
						// month 3 gives 03/ followed by the year.
						drFleetInfo["FleetExpDt"] = uniformTransmittalNoticeDto.FleetExpMonth.ToString("00") + "/" + uniformTransmittalNoticeDto.FleetExpYear.ToString();
						drFleetInfo["FleetNo"] = uniformTransmittalNoticeDto.FleetNo.ToString("000");
						drFleetInfo["SuppNo"] = uniformTransmittalNoticeDto.SupNo.ToString("000");
						drFleetInfo["MCarrierName"] = uniformTransmittalNoticeDto.RegistrantName;
						drFleetInfo["Key1"] = i.ToString();
						dtFleetInfo.Rows.Add(drFleetInfo);
						DataRow drAccountInfo = dtAccountInfo.NewRow();
						drAccountInfo["AccountInfoCan"] = uniformTransmittalNoticeDto.AccountNo.ToString();
						drAccountInfo["PhAddr1"] = line1Address.ToString();
						drAccountInfo["PhAddr2"] = line2Address.ToString();
						drAccountInfo["PhAddr3"] = line3Address.ToString();
						drAccountInfo["Key1"] = i.ToString();
						dtAccountInfo.Rows.Add(drAccountInfo);
						DataRow drInvoiceInfo = dtInvoiceInfo.NewRow();
						drInvoiceInfo["InvoiceNo"] = uniformTransmittalNoticeDto.InvoiceNbr.ToString();
						// Convert.ToInt32 on a decimal rounds to the nearest integer, with halves
						// going to the even neighbour, so 2.5 prints as 2 and 3.5 as 4.
						drInvoiceInfo["JurDist"] = StringUtil.numberToString(System.Convert.ToInt32(totMilgCurrSupp));
						// LastPaymentDate arrives as a string; it is parsed and reformatted into
						// the report's date format.
						drInvoiceInfo["PaidDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(uniformTransmittalNoticeDto.LastPaymentDate));
						drInvoiceInfo["Key1"] = i.ToString();
						dtInvoiceInfo.Rows.Add(drInvoiceInfo);
						DataRow drFeesInfoProd = dtFeesInfoProd.NewRow();
						drFeesInfoProd["AmtPaid"] = StringUtil.amtToString(uniformTransmittalNoticeDto.AmountPaid, true);
						drFeesInfoProd["Key1"] = i.ToString();
						dtFeesInfoProd.Rows.Add(drFeesInfoProd);
					}
					// The jurisdiction name and the total get one row each, added after the loop
					// so the total covers every notice.
					drJurInfo["JurName"] = jurisdictionName.Trim();
					dtJurInfo.Rows.Add(drJurInfo);
					drTotalInfo["Total"] = StringUtil.amtToString(totalAmountGreater, true);
					dtTotalInfo.Rows.Add(drTotalInfo);
					fileCompletePath = filepath + fileName;
					// Creates the folder, including any missing parents, before export.
					if (!Directory.Exists(filepath))
					{
						Directory.CreateDirectory(filepath);
					}
					AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.UniformTransmittalNotice, ds, "", "", fileCompletePath, false, ExportFormatType.NoFormat, ds, null);

				}
			}
			catch (Exception e)
			{
				Applogger.fatal("Exception in UniformNoticeReport.printUniformNoticeReport():" + e.Message, e);
				// Logged as fatal, then rethrown with the message prefixed and the original kept
				// as inner exception.
				throw new Exception("Exception in UniformNoticeReport.printUniformNoticeReport():" + e.Message, e);
			}
			if (ds != null) ds.Dispose();
			Applogger.debug("Exiting UniformNoticeReport.printUniformNoticeReport()");
			return fileCompletePath;
		}
	}
}
