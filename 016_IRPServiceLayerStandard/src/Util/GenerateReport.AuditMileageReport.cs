/*
 * Builds an audit mileage report for one account's fleets over a range of registration years and
 * returns the path of the exported file. It fetches the fleets, the account and the client record
 * once, loads a report schema into a DataSet, and then, for each fleet, adds one row each to
 * ReportInfo, AccountInfo, VehicleInfo, FleetInfo and TotalInfo, plus one JurInfo row per
 * jurisdiction. Every row for a fleet carries the same Key1 value, which ties that fleet's rows
 * together across tables. After the loop the whole DataSet is exported as a PDF when deliveryType
 * is "D", or passed to generateExcelAuditMileageReport when it is "X". Any exception is logged and
 * rethrown wrapped.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using AccountDao = IRPDataLayer.Standard.Dao.AccountDao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using System.Linq;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
	public partial class GenerateReport
	{
		#region generate_report.

		#region generateAuditMileageReport

		/// <summary>
		/// isDataFound is overwritten for every fleet, so on return it reflects only the last fleet
		/// processed. If no fleets are found, it keeps the value the caller passed in.
		/// </summary>
		public string generateAuditMileageReport(int accountNbr, short flNbr, short fromYear, short toYear, ref bool isDataFound, string deliveryType, SessionContext context)
		{
			logger.debug("Entering GenerateReport.generateAuditMileageReport()");
			string reportpath = "";
			string reportname = "";
			// These totals belong to one fleet and are reset to zero at the start of each pass
			// through the fleet loop.
			decimal totalUsedMiles = 0.00M;
			decimal total1StGrpMiles = 0.00M;
			decimal total2NdGrpMiles = 0.00M;
			decimal totalActMiles = 0.00M;
			decimal totalAmount = 0.00M;
			reportpath = Constants.ReportFolderPath.IRP.IRPAuditMileageReportPath;
			// The timestamp goes down to seconds, so the base name changes between runs started in
			// different seconds.
			reportname = "Audit Mileage Report " + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
			string filePath = string.Empty;
			EntClientDto customerSearhResultDto = null;
			// The folder is created before any data is fetched, so the export step can assume it
			// exists.
			if (!System.IO.Directory.Exists(reportpath)) { Directory.CreateDirectory(reportpath); }
			AccountDto accountDto = null;
			FleetDto fleetDto = null;
			DataSet reportDataSet = new DataSet();
			try
			{
				// These are declared outside the fleet loop. A fleet with no physical or mailing
				// address therefore keeps the text built for the previous fleet, or "Not
				// Available" for the first fleet.
				string phyAddress = "Not Available";
				string mailAddress = "";
				string mailingAddress = "Not Available";
				// A year of zero is turned into -1 before the range query, so zero is never passed
				// to the fleet lookup.
				fromYear = (fromYear == 0 ? Convert.ToInt16(-1) : fromYear);
				toYear = (toYear == 0 ? Convert.ToInt16(-1) : toYear);
				List<FleetDto> fleetDtos = _fleetDao.getFleetDtosInYearRange(accountNbr, flNbr, fromYear, toYear);
				accountDto = _accountDao.fetchAccount(accountNbr);
				// When no account is found, a CAN of 0 is passed to the client search.
				customerSearhResultDto = _iCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot(accountDto?.Can ?? 0, StringUtil.ConvertToInt(string.Empty), StringUtil.ConvertToInt(string.Empty));

				JURISDICTION_DETAILS[] jurisDetails = null;
				// The schema file defines the named tables read below. Each lookup by name returns
				// null if the schema lacks that table.
				reportDataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
				DataTable reportInfoTable = reportDataSet.Tables["ReportInfo"];
				DataTable accountInfoTable = reportDataSet.Tables["AccountInfo"];
				DataTable fleetInfoTable = reportDataSet.Tables["FleetInfo"];
				DataTable jurInfoTable = reportDataSet.Tables["JurInfo"];
				DataTable invoiceInfoTable = reportDataSet.Tables["InvoiceInfo"];
				DataTable grandInfoTable = reportDataSet.Tables["GrandInfo"];
				DataTable totalInfoTable = reportDataSet.Tables["TotalInfo"];
				DataTable vehicleInfoTable = reportDataSet.Tables["VehicleInfo"];
				DataTable suppInfoTable = reportDataSet.Tables["SuppInfo"];
				if (fleetDtos.Count != 0)
				{
					fleetDto = fleetDtos[fleetDtos.Count - 1];
				}
				// Starts at 0 and is incremented at the end of each fleet pass, so the first
				// fleet's rows use Key1 = 0, the second's use 1, and so on.
				int key1 = 0;
				foreach (FleetDto tempFleetDto in fleetDtos)
				{
					short suppNbr = 0; totalActMiles = 0.00M; totalUsedMiles = 0.00M;
					total1StGrpMiles = 0.00M; total2NdGrpMiles = 0.00M; totalAmount = 0.00M;
					// The supplement filter is 0 when only the zero supplement is audited and -1
					// otherwise. It is passed to the jurisdiction fee query below.
					if (StringUtil.equalsIgnoreCase(irpSettings.AuditZeroSupplementOnly, "Y"))
					{
						suppNbr = 0;
					}
					else
					{
						suppNbr = -1;
					}
					AddressDto physicalAddressDto = _addressDao.getAddress(accountNbr, "P", Utility.Standard.Util.AppType.IRP, tempFleetDto.FleetNbr, tempFleetDto.getFltExpYear());
					AddressDto mailingAddressDto = _addressDao.getAddress(accountNbr, "M", Utility.Standard.Util.AppType.IRP, tempFleetDto.FleetNbr, tempFleetDto.getFltExpYear());
					if (null != physicalAddressDto)
					{
						// For example, Line1 "12 Main St" with Line2 "Suite 4" gives "12 Main St,
						// Suite 4". A blank Line2 gives just "12 Main St".
						phyAddress = physicalAddressDto.Line1 + (StringUtil.isNotBlank(physicalAddressDto.Line2) ? ", " + physicalAddressDto.Line2 : "");
						mailAddress = physicalAddressDto.CityDesc.Trim();
					}
					if (null != mailingAddressDto)
					{
						mailingAddress = mailingAddressDto.Line1 + (StringUtil.isNotBlank(mailingAddressDto.Line2) ? ", " + mailingAddressDto.Line2 : "");
					}
					#region Fleet Service
					string wtrMrk = "";
					wtrMrk = irpSettings.WaterMarkTxt;
					DataRow reportRow = reportInfoTable.NewRow();
					reportRow["watermark"] = wtrMrk;
					reportRow["Key1"] = key1; reportInfoTable.Rows.Add(reportRow);
					#endregion Fleet Service

					#region Account Service
					DataRow accountRow = accountInfoTable.NewRow();
					accountRow["PhAddr1"] = phyAddress; accountRow["MailingAddr1"] = mailingAddress;
					if (null != physicalAddressDto)
					{
						accountRow["PhAddr1"] = phyAddress;
						accountRow["PhAddr2"] = physicalAddressDto.CityDesc + " " + physicalAddressDto.JUR + " " + appUtil.convertZipCode(physicalAddressDto.ZIP, physicalAddressDto.JUR);
					}
					if (null != mailingAddressDto)
					{
						accountRow["MailingAddr1"] = mailingAddress;
						accountRow["MailingAddr2"] = mailingAddressDto.CityDesc + " " + mailingAddressDto.JUR + " " + appUtil.convertZipCode(mailingAddressDto.ZIP, mailingAddressDto.JUR);
					}
					accountRow["AccountInfoCan"] = accountNbr;
					accountRow["AccCreatedDate"] = StringUtil.DateToString(accountDto.LastUpdTs);
					// Uses the trimmed business name when it is not blank. Otherwise it joins
					// first, middle and last name and suffix with single spaces.
					accountRow["Name1"] = (customerSearhResultDto.bussClient.BussName.Trim() == string.Empty ?
						(customerSearhResultDto.bussClient.FirstName + " " + customerSearhResultDto.bussClient.MiddleName + " " + customerSearhResultDto.bussClient.LastName + " " + customerSearhResultDto.bussClient.NameSuffix)
						: customerSearhResultDto.bussClient.BussName.Trim());
					accountRow["Key1"] = key1; accountInfoTable.Rows.Add(accountRow);
					#endregion Account Service

					#region Fleet Vehicle Service
					int vehicleCount = 0;
					FleetVehicleDto[] tempFleetVehicleDtos = _fleetVehicleDao.fetchActiveVehicle(accountNbr, tempFleetDto.FleetNbr, tempFleetDto.FltExpYear, tempFleetDto.FltExpMonth);
					vehicleCount = 0;
					// Counts only vehicles whose registrant record exists and is not in
					// transferred status.
					foreach (FleetVehicleDto tempFleetVehicleDto in tempFleetVehicleDtos)
					{
						RegistrantDto tempRegistrantDto = _registrantDao.fetchRegistrantDetails(tempFleetVehicleDto.RegId);
						if (null != tempRegistrantDto && !StringUtil.equalsIgnoreCase(tempRegistrantDto.RegStsCd, RegistrantDto.RegistrationStatus.TRANSFERRED))
						{
							vehicleCount++;
						}
					}
					DataRow vehicleRow = vehicleInfoTable.NewRow();
					vehicleRow["NumVeh"] = vehicleCount;
					vehicleRow["Key1"] = key1; vehicleInfoTable.Rows.Add(vehicleRow);
					#endregion Fleet Vehicle Service

					// Building the date from the stored year, month and day throws if they do not
					// form a valid date. The catch block below then wraps that exception.
					string strExpDate = StringUtil.DateToString(new DateTime((int)tempFleetDto.FltExpYear, (int)tempFleetDto.FltExpMonth, (int)tempFleetDto.FltExpDay));
					DataRow fleetRow = fleetInfoTable.NewRow();
					// The "000" format pads to three digits, so fleet 7 becomes "007".
					fleetRow["FleetNo"] = tempFleetDto.FleetNbr.ToString("000");
					fleetRow["RegYear"] = tempFleetDto.FltExpYear.ToString();
					fleetRow["FleetExpDt"] = strExpDate;
					fleetRow["FleetEffDt"] = StringUtil.DateToString(tempFleetDto.FltEffDate.Date);
					fleetRow["FleetStatus"] = _iCodeTableQueryService.getCodeTableDesc("FLTSTS", tempFleetDto.getFltStatus(), context.UserLanguagePref);
					fleetRow["CommodityClass"] = _iCodeTableQueryService.getCodeTableDesc("COMMCLS", tempFleetDto.CommodityClass, context.UserLanguagePref).ToUpper();
					fleetRow["Name1"] = tempFleetDto.RegistrantName.Trim();
					fleetRow["Name2"] = tempFleetDto.DBA.Trim();
					fleetRow["contactName"] = tempFleetDto.ContactName.Trim();
					// A non-blank number is split 3-3-4, so "5551234567" becomes "(555) 123-4567".
					// A non-blank value shorter than 10 characters makes Substring throw.
					fleetRow["PhoneNumber"] = (StringUtil.isNotBlank(tempFleetDto.PhoneNumber) ? "(" + tempFleetDto.PhoneNumber.Substring(0, 3) + ") " + tempFleetDto.PhoneNumber.Substring(3, 3) + "-" + tempFleetDto.PhoneNumber.Substring(6, 4) : string.Empty);
					fleetRow["CarrierType"] = _iCodeTableQueryService.getCodeTableDesc("CARRTYP", customerSearhResultDto.carrierType, context.UserLanguagePref);
					fleetRow["Key1"] = key1; fleetInfoTable.Rows.Add(fleetRow);
					// Fetches the jurisdiction fee rows for this fleet and expiry period, filtered
					// by suppNbr.
					jurisDetails = _mileageDao.getJurFeesForIrpAuditDownload(tempFleetDto.getAccountNbr(), tempFleetDto.getFleetNbr(), tempFleetDto.getFltExpYear(), tempFleetDto.getFltExpMonth(), suppNbr);
					string suppNumber = string.Empty;
					if (StringUtil.equalsIgnoreCase(irpSettings.AuditZeroSupplementOnly, "Y"))
					{
						suppNumber = "000";
					}
					else
					{
						suppNumber = getSupplementNbrRange(tempFleetDto.getAccountNbr(), tempFleetDto.getFleetNbr(), tempFleetDto.getFltExpYear(),
							tempFleetDto.getFltExpMonth(), -1);
					}

					// Set per fleet, so a later fleet with no jurisdictions resets the flag to
					// false.
					if (jurisDetails.Count() > 0)
					{
						isDataFound = true;
					}
					else
					{
						isDataFound = false;
					}
					foreach (JURISDICTION_DETAILS jurisDetail in jurisDetails)
					{
						DataRow jurInfoRow = jurInfoTable.NewRow();
						jurInfoRow["JurName"] = jurisDetail.getJuridiction();
						jurInfoRow["Prorated"] = "Yes";

						if (StringUtil.equalsIgnoreCaseOr(jurisDetail.getMileageType().Trim(), "E", "E1", "E2"))
						{
							jurInfoRow["Prorated"] = "E";
						}
						else
						{
							jurInfoRow["Prorated"] = jurisDetail.getMileageType().Trim();
						}
						DateTime mileageStartDate = DateTime.MinValue;
						DateTime mileageEndDate = DateTime.MinValue;
						DateTime expirationDate = new DateTime(tempFleetDto.FltExpYear, tempFleetDto.FltExpMonth, tempFleetDto.FltExpDay);
						// Fills the mileage start and end dates through the ref arguments, based
						// on the fleet expiration date.
						this._iMileageQueryService.setMileagePeriod(expirationDate, ref mileageStartDate, ref mileageEndDate);
						jurInfoRow["Prorated"] = "YES";
						// The percentage is rounded to five decimals, for example 0.123456 becomes
						// "0.12346".
						jurInfoRow["MlgPer"] = jurisDetail.getPercentage().ToString("0.00000");
						jurInfoRow["Fee"] = StringUtil.amtToString(jurisDetail.getJurisdictionFees(), true);
						// A mileage year of zero is shown as empty rather than "0".
						jurInfoRow["MileageYear"] = (jurisDetail.MileageYr == 0 ? string.Empty : jurisDetail.MileageYr.ToString());
						jurInfoRow["DistanceType"] = jurisDetail.MILEAGE_TYPE;
						// This format adds thousands separators and always shows at least one
						// digit, so 1234567 gives "1,234,567" and 0 gives "0".
						jurInfoRow["Distance"] = jurisDetail.DISTANCE.ToString("###,###,###,###0");
						jurInfoRow["FleetNo"] = tempFleetDto.FleetNbr;
						jurInfoRow["SuppNo"] = StringUtil.ConvertToInt(jurisDetail.SUPP_NBR).ToString("000");
						jurInfoRow["MileageStartDate"] = StringUtil.DateToString(mileageStartDate); ;
						jurInfoRow["MileageEndDate"] = StringUtil.DateToString(mileageEndDate);
						// Every distance counts toward used miles. "A" rows also go to actual
						// miles. E or E1 rows go to the first group, since "A" is already taken by
						// the first branch. E2 rows go to the second group. For example, A 100, E
						// 50 and E2 30 give used 180, actual 100, first 50 and second 30.
						totalUsedMiles = totalUsedMiles + (decimal)jurisDetail.getDistance();
						totalAmount = totalAmount + jurisDetail.getJurisdictionFees();
						// This test and the E2 test are case-sensitive, while the E/E1 test
						// ignores case.
						if (jurisDetail.getMileageType() == "A")
						{
							totalActMiles = totalActMiles + (decimal)jurisDetail.getDistance();
						}
						else if (StringUtil.equalsIgnoreCaseOr(jurisDetail.getMileageType(), "E", "E1", "A"))
						{
							total1StGrpMiles = total1StGrpMiles + (decimal)jurisDetail.getDistance();
						}
						else if (jurisDetail.getMileageType() == "E2")
						{
							total2NdGrpMiles = total2NdGrpMiles + (decimal)jurisDetail.getDistance();
						}
						jurInfoRow["Key1"] = key1; jurInfoTable.Rows.Add(jurInfoRow);
					}
					// Exactly one totals row is added per fleet, even when the fleet has no
					// jurisdiction rows, in which case all its totals are zero.
					DataRow totalRow = totalInfoTable.NewRow();
					totalRow["TUsedDistance"] = totalUsedMiles.ToString("###,###,###,###0");
					totalRow["TotalActualMiles"] = totalActMiles.ToString("###,###,###,###0");
					totalRow["Total1stYrMiles"] = total1StGrpMiles.ToString("###,###,###,###0");
					totalRow["Total2ndYrMiles"] = total2NdGrpMiles.ToString("###,###,###,###0");
					totalRow["TotalNetAmount"] = StringUtil.amtToString(totalAmount, true);
					totalRow["Key1"] = key1; totalInfoTable.Rows.Add(totalRow);
					key1++;
				}
				// The folder path and file name are joined with plain concatenation, so the folder
				// constant must already end with a separator.
				reportname = reportpath + reportname;
				if (StringUtil.equalsIgnoreCase(deliveryType, "D"))
				{
					// A null user id is passed as an empty string when building the file name.
					filePath = appUtil.getReportFileName(reportname,
						Constants.CredentialFileSuffix.PDF, ((BaseSessionContext)context).UserId == null ? "" : ((BaseSessionContext)context).UserId);
					// Renders the DataSet with the jurisdiction distance fee report template and
					// writes it to filePath.
					appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.JurisdictionDistFeeReport,
						reportDataSet, string.Empty, string.Empty, filePath, false, ExportFormatType.NoFormat, null, null);
				}
				else if (StringUtil.equalsIgnoreCase(deliveryType, "X"))
				{
					// The Excel path is built and returned by the Excel generator from the same
					// DataSet and base name.
					filePath = generateExcelAuditMileageReport(reportname, reportDataSet, ((BaseSessionContext)context).UserId);
				}

			}
			catch (Exception e)
			{
				// The original exception is kept as the inner exception, and its message is
				// appended to the new one.
				logger.fatal("Exception in GenerateReport.generateAuditMileageReport()" + e.Message, e);
				throw new Exception("Exception in GenerateReport.generateAuditMileageReport()" + e.Message, e);
			}
			finally
			{ }
			// Returns an empty string when deliveryType is neither "D" nor "X", because no export
			// runs.
			return filePath;
		}
		#endregion

		#endregion generate_report
	}
}
