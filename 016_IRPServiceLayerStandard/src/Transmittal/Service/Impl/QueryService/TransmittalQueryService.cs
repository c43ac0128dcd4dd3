/*
 * Selects mileage rows for the transmittal report and maps audit headers and details into
 * transmittal DTOs. getMileageDetails gets a supplement's mileage through the mileage query
 * service. It keeps a row only when CheckTogenerateTransReport finds reportable mileage, or a fee
 * or credit in the vehicle fee DAO for that jurisdiction. The private audit converters fill
 * header, detail and mileage DTOs from an audit header with its fleet and account. Each DTO gets
 * the shared juris field and the batch office id from settings. Failures while loading mileage are
 * logged and rethrown wrapped in a new exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Transmittal.Service.IQuery;
using IRPServiceLayer.Standard.Transmittal.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Transmittal.Service.Impl.QueryService
{
	/// <summary>
	/// Holds the DAO and settings dependencies handed in by the constructor; it creates none of
	/// them itself.
	/// </summary>
	public class TransmittalQueryService : ITransmittalQueryService
	{
		/// <summary>
		/// Static, so all instances share one logger tagged with this type.
		/// </summary>
		static private AppLogger logger = new AppLogger(typeof(TransmittalQueryService));

		readonly TransmittalDao _transmittalDao;
		readonly WeightGroupDao _weightGroupDao = null;
		readonly WeightGroupSelectionDao _weightGroupSelectionDao = null;
		readonly VehicleSupplementDao _vehicleSupplementDao = null;
		/// <summary>
		/// Queried once per mileage row in CheckTogenerateTransReport, so a supplement with N
		/// jurisdiction rows costs N fee lookups.
		/// </summary>
		readonly VehicleFeeDao _vehicleFeeDao;
		/// <summary>
		/// Source of the mileage rows that getMileageDetails filters.
		/// </summary>
		readonly IMileageQueryService _iMileageQueryService;
		/// <summary>
		/// Supplies the batch office id written to OfficeId on every audit DTO built here.
		/// </summary>
		readonly IIrpSettings irpSettings;

		/// <summary>
		/// Jurisdiction written onto each audit DTO; the header converter trims it, while the
		/// detail and mileage converters copy it untrimmed.
		/// </summary>
		String juris = "";

		public TransmittalQueryService(TransmittalDao transmittalDao, VehicleFeeDao vehicleFeeDao, WeightGroupDao weightGroupDao, VehicleSupplementDao vehicleSupplementDao, WeightGroupSelectionDao weightGroupSelectionDao, IMileageQueryService iMileageQueryService, IIrpSettings irpSettings)
		{
			_iMileageQueryService = iMileageQueryService;
			this.irpSettings = irpSettings;
			_weightGroupDao = weightGroupDao;
			_weightGroupSelectionDao = weightGroupSelectionDao;
			_vehicleSupplementDao = vehicleSupplementDao;
			this._transmittalDao = transmittalDao;
			this._vehicleFeeDao = vehicleFeeDao;
		}

		/// <summary>
		/// Derives a descending supplement number for an audit: audits with the same account and
		/// fleet are ordered by Uid and counted down from 9999. Example: Uids 5, 8 and 12 with
		/// target Uid 8 pass 9999 for Uid 5, then return 9998. If the target Uid is absent, the
		/// result is 9999 minus the number of matching audits.
		/// </summary>
		private Int16 getSuppNbrForAudit(McsIrAuditHdrDto[] auditHdrDtos, Utility.Standard.Dto.IRP.McsIrAuditHdrDto auditHdrDto)
		{
			IOrderedEnumerable<McsIrAuditHdrDto> sortedAudits = auditHdrDtos.Where(a => a.AccountNbr == auditHdrDto.AccountNbr && a.FlNbr == auditHdrDto.FlNbr).OrderBy(a => a.Uid);
			Int16 nextSuppNum = 9999;
			foreach (McsIrAuditHdrDto sortedAudit in sortedAudits)
			{
				if (sortedAudit.Uid == auditHdrDto.Uid)
					return nextSuppNum;
				nextSuppNum--;
			}
			return nextSuppNum;
		}

		/// <summary>
		/// Returns only those mileage rows of the supplement that pass CheckTogenerateTransReport,
		/// or an empty array when none pass; supplementDto must not be null.
		/// </summary>
		public MileageDto[] getMileageDetails(SupplementDto supplementDto)
		{
			logger.debug("Entering TransmittalQueryService.getMileageDetails()");
			MileageDto[] mileageDtos = null;
			List<MileageDto> resultList = new List<MileageDto>();
			try
			{
				// Lookup key is account, fleet, fleet expiry year and month, and supplement
				// number.
				mileageDtos =
					_iMileageQueryService.getMileageFor(
						supplementDto.getAccountNbr(),
						supplementDto.getFltNbr(),
						supplementDto.getFltExpCcYy(),
						supplementDto.getFltExpMm(),
						supplementDto.getSuppNbr());
				foreach (MileageDto mileageDto in mileageDtos)
				{
					if (CheckTogenerateTransReport(supplementDto, mileageDto))
						resultList.Add(mileageDto);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception while initialising TransmittalQueryService.getMileageDetails from database.", e);
				// The original message is appended and the original exception kept as inner, so
				// callers get one exception type whatever step failed.
				throw new Exception("Exception while initialising TransmittalQueryService.getMileageDetails() from database." + e.Message, e);
			}
			logger.debug("Exiting TransmittalQueryService.getMileageDetails");
			return resultList.ToArray();
		}

		private TransmittalHeaderDetailDto convertToTransmittalHeaderDtoForAudit(
		AccountDto accountDto,
		FleetDto fleetDto,
		McsIrAuditHdrDto auditHdrDto,
		AddressDto phyAdressDto,
		AddressDto mailAddressDto,
		Query query)
		{
			logger.debug("Entering TransmittalQueryService.convertToTransmittalHeaderDtoForAudit()");
			TransmittalHeaderDetailDto transmittalHeaderDto = new TransmittalHeaderDetailDto();
			transmittalHeaderDto.AccountNo = accountDto.AccountNbr;
			transmittalHeaderDto.FleetNo = fleetDto.FleetNbr;
			transmittalHeaderDto.FleetExpYear = fleetDto.FltExpYear;
			transmittalHeaderDto.FleetExpMonth = fleetDto.FltExpMonth;
			// Only the header trims juris.
			transmittalHeaderDto.Juris = juris.Trim();
			// Physical address fields stay unset when there is no physical address, whereas a
			// missing mailing address below yields empty strings.
			if (phyAdressDto != null)
			{
				transmittalHeaderDto.PhyAddrLineOne = phyAdressDto.Line1;
				transmittalHeaderDto.PhyAddrLineTwo = phyAdressDto.Line2;
				transmittalHeaderDto.PhyAddrCity = phyAdressDto.CityDesc;
				// County is trimmed and the physical ZIP copied as is, while the mailing ZIP below
				// is trimmed; nulls become empty strings in both.
				transmittalHeaderDto.PhyAddrCountyCd = phyAdressDto.CountyDesc == null ? string.Empty : phyAdressDto.CountyDesc.Trim();
				transmittalHeaderDto.PhyAddrZip = phyAdressDto.ZIP == null ? string.Empty : phyAdressDto.ZIP;
				transmittalHeaderDto.PhyAddrJur = phyAdressDto.JUR;
			}
			if (mailAddressDto != null)
			{
				transmittalHeaderDto.MailAddrLineOne = mailAddressDto.Line1 == null ? string.Empty : mailAddressDto.Line1;
				transmittalHeaderDto.MailAddrLineTwo = mailAddressDto.Line2 == null ? string.Empty : mailAddressDto.Line2;
				transmittalHeaderDto.MailAddrCity = mailAddressDto.CityDesc == null ? string.Empty : mailAddressDto.CityDesc;
				transmittalHeaderDto.MailAddrCountyCd = mailAddressDto.CountyDesc == null ? string.Empty : mailAddressDto.CountyDesc;
				transmittalHeaderDto.MailAddrZip = mailAddressDto.ZIP == null ? string.Empty : mailAddressDto.ZIP.Trim();
				transmittalHeaderDto.MailAddrJur = mailAddressDto.JUR;
			}
			else
			{
				transmittalHeaderDto.MailAddrLineOne = string.Empty;
				transmittalHeaderDto.MailAddrLineTwo = string.Empty;
				transmittalHeaderDto.MailAddrCity = string.Empty;
				transmittalHeaderDto.MailAddrCountyCd = string.Empty;
				transmittalHeaderDto.MailAddrZip = string.Empty;
				transmittalHeaderDto.MailAddrJur = string.Empty;
			}
			transmittalHeaderDto.FlDbaName = fleetDto.DBA;
			// Built from the fleet expiry year, month and day; an impossible date such as day 31
			// in month 4 makes the DateTime constructor throw, and this method has no catch.
			DateTime RegExpDate = new DateTime(Convert.ToInt32(fleetDto.FltExpYear),
															   Convert.ToInt32(fleetDto.FltExpMonth),
															   Convert.ToInt32(fleetDto.FltExpDay));
			// Months are counted inclusively across years, so expiry in month 9 with
			// payment in month 4 of the same year gives 6. Payment on or after the expiry date gives "0".
			if (DateTime.Compare(RegExpDate, auditHdrDto.PaymentDt) > 0)
			{
				// Across a year boundary: expiry in month 2 with payment in month 11 of the year
				// before gives 1 * 12 + 2 - 11 + 1 = 4.
				transmittalHeaderDto.NoOfMonth = ((RegExpDate.Year - auditHdrDto.PaymentDt.Year) * 12 + RegExpDate.Month - (auditHdrDto.PaymentDt.Month) + 1).ToString();
			}
			else
			{
				transmittalHeaderDto.NoOfMonth = "0";
			}

			transmittalHeaderDto.RptFromDate = StringUtil.DateToString(query.FromDate);
			transmittalHeaderDto.RptToDate = StringUtil.DateToString(query.ToDate);
			transmittalHeaderDto.CarrierType = fleetDto.getFltType();
			// The audit's Uid serves as the invoice number, and SupType below marks the row as an
			// audit.
			transmittalHeaderDto.InvoiceNbr = auditHdrDto.Uid.ToString();
			transmittalHeaderDto.SupNo = auditHdrDto.SuppNo;
			transmittalHeaderDto.LastPaymentDate = StringUtil.DateToString(auditHdrDto.PaymentDt);
			transmittalHeaderDto.LastRemmittedDate = string.Empty;
			transmittalHeaderDto.SupType = "AUD";
			transmittalHeaderDto.PaidDate = StringUtil.DateToString(auditHdrDto.PaymentDt);
			transmittalHeaderDto.OfficeId = irpSettings.BatchOffceId(BatchOffceIdStr.BatchOffceId).ToString();
			logger.debug("Exiting TransmittalQueryService.convertToTransmittalHeaderDtoForAudit()");
			return transmittalHeaderDto;
		}

		/// <summary>
		/// Builds the per-fleet detail line for an audit with an empty mileage total and a zero
		/// percent; account and fleet come from the audit header rather than the fleet DTO.
		/// </summary>
		private TransmittalHeaderDetailDto convertToTransmittalDetailDtoForAudit(
		McsIrAuditHdrDto auditHdrDto,
		FleetDto fleetDto,
		string jur)
		{
			logger.debug("Entering TransmittalQueryService.convertToTransmittalDetailDtoForAudit()");
			TransmittalHeaderDetailDto transmittalHeaderDto = new TransmittalHeaderDetailDto();
			transmittalHeaderDto.AccountNo = auditHdrDto.AccountNbr;
			transmittalHeaderDto.FleetNo = auditHdrDto.FlNbr;
			transmittalHeaderDto.FleetExpYear = fleetDto.FltExpYear;
			transmittalHeaderDto.FleetExpMonth = fleetDto.FltExpMonth;
			transmittalHeaderDto.Juris = juris;
			transmittalHeaderDto.SupNo = auditHdrDto.SuppNo;
			transmittalHeaderDto.TotMileage = string.Empty;
			transmittalHeaderDto.Percent = 0;
			transmittalHeaderDto.OfficeId = irpSettings.BatchOffceId(BatchOffceIdStr.BatchOffceId).ToString();
			logger.debug("Exiting TransmittalQueryService.convertToTransmittalDetailDtoForAudit()");
			return transmittalHeaderDto;
		}

		/// <summary>
		/// Builds one mileage line per audit detail. DetailJuris comes from the detail and Juris
		/// from the shared field. Mileage, percent, type and plan are fixed values, not computed
		/// ones.
		/// </summary>
		private TransmittalMileageDto convertToTransmittalMileageDtoForAudit(
			McsIrAuditHdrDto auditHdrDto,
			McsIrAuditDtlDto auditDtlDto,
			FleetDto fleetDto)
		{
			logger.debug("Entering TransmittalQueryService.convertToTransmittalMileageDtoForAudit()");
			TransmittalMileageDto transmittalMileageDto = new TransmittalMileageDto();
			transmittalMileageDto.AccountNo = auditHdrDto.AccountNbr;
			transmittalMileageDto.FleetNo = auditHdrDto.FlNbr;
			transmittalMileageDto.FleetExpYear = fleetDto.FltExpYear;
			transmittalMileageDto.FleetExpMonth = fleetDto.FltExpMonth;
			transmittalMileageDto.DetailJuris = auditDtlDto.Jur;
			transmittalMileageDto.Juris = juris;
			transmittalMileageDto.SupNo = auditHdrDto.SuppNo;
			transmittalMileageDto.DetailMileage = "999999999";
			transmittalMileageDto.DetailPercent = 0;
			transmittalMileageDto.DetailMileageType = "A";
			transmittalMileageDto.DetailPlan = string.Empty;
			transmittalMileageDto.OfficeId = irpSettings.BatchOffceId(BatchOffceIdStr.BatchOffceId).ToString();
			logger.debug("Exiting TransmittalQueryService.convertToTransmittalMileageDtoForAudit()");
			return transmittalMileageDto;
		}

		/// <summary>
		/// Decides whether a mileage row belongs in the report. Example: mileage 0 of type A fails
		/// the first test, but a fee record with IrpFeeM 120 passes the second, so the row is kept.
		/// Mileage 500 of type E1 is kept even with no fee record.
		/// </summary>
		private bool CheckTogenerateTransReport(SupplementDto supplementDto, MileageDto mileageDto)
		{
			bool processingFlag = false;
			VehicleFeeDto vehicleFeeDto = null;
			vehicleFeeDto =
				_vehicleFeeDao.getVehicleFeeForTransmittalAllVeh(
				supplementDto.AccountNbr,
				supplementDto.FltNbr,
				supplementDto.FltExpCcYy,
				supplementDto.FltExpMm,
				supplementDto.SuppNbr,
				mileageDto.Jur);
			// Either non-zero mileage of type A, E1 or E2, or a fee record for this jurisdiction
			// with a non-zero fee or credit; a missing fee record only closes the second path.
			if ((mileageDto.MileageNumber != 0 && StringUtil.equalsIgnoreCaseOr(mileageDto.MileageType, "A", "E1", "E2")) ||
				(vehicleFeeDto != null && (vehicleFeeDto.IrpFeeM != 0 || vehicleFeeDto.CreditM != 0)))
			{
				processingFlag = true;
			}
			return processingFlag;
		}
	}
}
