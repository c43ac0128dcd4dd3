/*
 * Runs the checks that decide whether an IRP supplement, vehicle or payment may be backed out or
 * cancelled, and builds an unsaved refund record. Most methods read the account, fleet, expiry
 * year, expiry month and supplement number from the SessionContext. They query the injected DAOs
 * and collect messages in an AppErrors object instead of stopping at the first problem.
 * irpBackOutEdit is the main entry point: it loads the trans logs and the supplement, runs the
 * checks for its program group, then hands off to one of the three checkOpenEdit variants. The
 * fields are readonly collaborators set once in the constructor, so no call leaves state behind
 * for the next.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPUICOutbound.Standard.Service.ICommand;
using static Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo;
using IRPServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
	/// <summary>
	/// Every instance field is a readonly collaborator, so methods depend only on their arguments
	/// and on database reads. Calls can run in any order and repeat without affecting each other.
	/// </summary>
	public class IrpTransLogQueryService : IIrpTransLogQueryService
	{
		/// <summary>
		/// A static logger shared by all instances. The checks log debug entry and exit messages
		/// and a fatal entry before rethrowing any caught exception.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(IrpTransLogQueryService));

		private readonly ServiceTransDao _serviceTransDao;
		private readonly AccountDao _accountDao;
		private readonly FleetDao _fleetDao;
		private readonly RegistrantDao _registrantDao;
		private readonly SupplementDao _supplementDao;
		private readonly VehicleDao _vehicleDao;
		private readonly VehicleSupplementDao _vehicleSupplementDao;
		private readonly WeightGroupDao _weightGroupDao;
		private readonly MT_Status_Check _MT_Status_Check;
		private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
		private readonly IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
		private readonly McsRefundTransDao _mcsRefundTransDao;
		private readonly McsIrVehCreditDao _mcsIrVehCreditDao;
		private readonly McsPaymentPlanDao _mcsPaymentPlanDao;

		/// <summary>
		/// The constructor assigns each of these fields, so the null initializers hold only until
		/// construction completes.
		/// </summary>
		private readonly TransLogDao _transLogDao = null;
		private readonly CorrectionSupplementDao _correctionSupplementDao = null;
		private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao = null;
		private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
		private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao = null;
		private readonly CorrectionOriginalBaseVehFeesDao _correctionOriginalBaseVehFeesDao = null;
		private readonly CorrectionBaseVehFeesDao _correctionBaseVehFeesDao = null;
		private readonly CorrectionOriginalWeightDao _correctionOriginalWeightDao = null;
		private readonly CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao = null;
		private readonly CorrectionFleetDao _correctionFleetDao = null;
		private readonly CorrectionVehicleDao _correctionVehicleDao = null;
		private readonly CorrectionRegistrantDao _correctionRegistrantDao = null;
		private readonly CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao = null;
		private readonly CorrectionMileageDao _correctionMileageDao = null;
		private readonly CorrectionOriginalSupplementDao _correctionOriginalSupplementDao = null;
		private readonly CorrectionWeightDao _correctionWeightDao = null;
		private readonly CorrectionWeightGroupDao _correctionWeightGroupDao = null;
		private readonly CorrectionOriginalFleetDao _correctionOriginalFleetDao = null;
		private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao = null;
		private readonly CorrectionSupplementFeeDao _correctionSupplementFeeDao = null;
		private readonly McsIrCorVehSpecialFeesDao _mcsIrCorVehSpecialFeesDao = null;
		private readonly McsIrCorOriVehSpecialFeesDao _mcsIrCorOriVehSpecialFeesDao = null;
		private readonly CorrectionDao _correctionDao = null;
		private readonly VehSupFeeDao _vehSupFeeDao = null;
		private readonly VehicleFeeDao _vehicleFeeDao = null;
		private readonly SuppFeeDao _suppFeeDao = null;
		private readonly IMcsIrWebProcessDocQueryService _iMcsIrWebProcessDocQueryService = null;

		/// <summary>
		/// Stores each injected DAO and service exactly as given, with no null checks. A null
		/// collaborator only shows up when a method first dereferences it; inside the try blocks
		/// below, that exception is logged and rewrapped.
		/// </summary>
		public IrpTransLogQueryService(AccountDao accountDao, FleetDao fleetDao, RegistrantDao registrantDao, SupplementDao supplementDao, VehicleDao vehicleDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, VehSupFeeDao vehSupFeeDao, WeightGroupDao weightGroupDao, SuppFeeDao suppFeeDao, CorrectionBaseVehFeesDao correctionBaseVehFeesDao, CorrectionDao correctionDao, CorrectionFleetDao correctionFleetDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalBaseVehFeesDao correctionOriginalBaseVehFeesDao, CorrectionOriginalFleetDao correctionOriginalFleetDao, CorrectionOriginalMileageDao correctionOriginalMileageDao, CorrectionOriginalSupplementDao correctionOriginalSupplementDao, CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, CorrectionOriginalWeightDao correctionOriginalWeightDao, CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao, CorrectionRegistrantDao correctionRegistrantDao, CorrectionSupplementDao correctionSupplementDao, CorrectionSupplementFeeDao correctionSupplementFeeDao, CorrectionVehicleDao correctionVehicleDao, CorrectionVehicleFeeDao correctionVehicleFeeDao, CorrectionVehicleSupplementDao correctionVehicleSupplementDao, CorrectionWeightDao correctionWeightDao, CorrectionWeightGroupDao correctionWeightGroupDao, McsIrCorOriVehSpecialFeesDao mcsIrCorOriVehSpecialFeesDao, McsIrCorVehSpecialFeesDao mcsIrCorVehSpecialFeesDao, IMcsIrWebProcessDocQueryService iMcsIrWebProcessDocQueryService, MT_Status_Check MT_Status_Check, IIRPUICPaymentQueryService iRPUICPaymentQueryService, TransLogDao transLogDao, ServiceTransDao serviceTransDao, McsRefundTransDao mcsRefundTransDao, IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService, McsIrVehCreditDao mcsIrVehCreditDao, McsPaymentPlanDao mcsPaymentPlanDao)
		{
			this._iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
			this._mcsPaymentPlanDao = mcsPaymentPlanDao;
			this._mcsIrVehCreditDao = mcsIrVehCreditDao;
			this._iMcsIrWebProcessDocQueryService = iMcsIrWebProcessDocQueryService;
			this._MT_Status_Check = MT_Status_Check;
			this._iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
			this._mcsRefundTransDao = mcsRefundTransDao;
			this._vehicleDao = vehicleDao;
			this._weightGroupDao = weightGroupDao;
			this._serviceTransDao = serviceTransDao;
			this._registrantDao = registrantDao;
			this._supplementDao = supplementDao;
			this._accountDao = accountDao;
			this._vehicleFeeDao = vehicleFeeDao;
			this._vehicleSupplementDao = vehicleSupplementDao;
			this._transLogDao = transLogDao;
			this._correctionSupplementDao = correctionSupplementDao;
			this._correctionVehicleSupplementDao = correctionVehicleSupplementDao;
			this._correctionOriginalMileageDao = correctionOriginalMileageDao;
			this._correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
			this._correctionOriginalBaseVehFeesDao = correctionOriginalBaseVehFeesDao;
			this._correctionBaseVehFeesDao = correctionBaseVehFeesDao;
			this._correctionOriginalWeightDao = correctionOriginalWeightDao;
			this._correctionOriginalWeightGroupDao = correctionOriginalWeightGroupDao;
			this._correctionFleetDao = correctionFleetDao;
			this._correctionVehicleDao = correctionVehicleDao;
			this._correctionRegistrantDao = correctionRegistrantDao;
			this._correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
			this._correctionMileageDao = correctionMileageDao;
			this._correctionOriginalSupplementDao = correctionOriginalSupplementDao;
			this._correctionWeightDao = correctionWeightDao;
			this._correctionWeightGroupDao = correctionWeightGroupDao;
			this._correctionOriginalFleetDao = correctionOriginalFleetDao;
			this._correctionVehicleFeeDao = correctionVehicleFeeDao;
			this._correctionSupplementFeeDao = correctionSupplementFeeDao;
			this._correctionDao = correctionDao;
			this._vehSupFeeDao = vehSupFeeDao;
			this._suppFeeDao = suppFeeDao;
			this._mcsIrCorVehSpecialFeesDao = mcsIrCorVehSpecialFeesDao;
			this._mcsIrCorOriVehSpecialFeesDao = mcsIrCorOriVehSpecialFeesDao;
			this._iMcsIrWebProcessDocQueryService = iMcsIrWebProcessDocQueryService;
			this._fleetDao = fleetDao;
		}

		/// <summary>
		/// Fills a refund transaction DTO from the session (user, office, workstation) and the
		/// supplement (account number, financial transaction). The only database access is the
		/// final call for a new refund transaction id. The DTO is returned to the caller without
		/// being saved here.
		/// </summary>
		public McsRefundTransDto getMcsRefundTransDto(SessionContext context, SupplementDto supplementDto, decimal refundMUsd)
		{
			McsRefundTransDto mcsRefundTransDto = new McsRefundTransDto();
			mcsRefundTransDto.CAN = supplementDto.AccountNbr;
			// DateTime.Today gives the date at midnight, while the two timestamps below use
			// DateTime.Now and keep the time of day.
			mcsRefundTransDto.RefundStatusDt = DateTime.Today;
			// The status, refund type and transaction type are fixed literal codes, so every DTO
			// built here starts with the same three values.
			mcsRefundTransDto.RefundStatusInd = "PEN";
			mcsRefundTransDto.RefundMUsd = refundMUsd;
			// The approver, creator and last updater are all the current session user.
			mcsRefundTransDto.RefundAppvUserid = context.UserId;
			mcsRefundTransDto.WarrantNbr = " ";
			mcsRefundTransDto.RefundTypeInd = "I";
			mcsRefundTransDto.CreateUserid = context.UserId;
			mcsRefundTransDto.LastUpdUserid = context.UserId;
			// Each timestamp comes from its own DateTime.Now call, so LastUpdTs and CreateTs can
			// differ by a few ticks.
			mcsRefundTransDto.LastUpdTs = DateTime.Now;
			mcsRefundTransDto.CreateTs = DateTime.Now;
			mcsRefundTransDto.ApplyAdminFeeF = "Y";
			mcsRefundTransDto.OfficeId = context.OfficeId;
			mcsRefundTransDto.FinancialTrans = supplementDto.FinancialTrans;
			mcsRefundTransDto.WorkStationId = context.WorkstationId;
			mcsRefundTransDto.TransTypeInd = "CP";
			mcsRefundTransDto.RefundTrans = _mcsRefundTransDao.getNewRefundTransId();
			return mcsRefundTransDto;
		}

		/// <summary>
		/// Looks up the supplement identified by the session's five key parts. It adds GEN1069
		/// under the "global" key when the supplement's state indicator is "I" or "F", ignoring
		/// case. If no supplement is found, the error list comes back empty.
		/// </summary>
		public AppErrors irpBackoutEditForRenewal(SessionContext irpSessionContext)
		{
			int accountNum = Convert.ToInt32(irpSessionContext.getAccountNumber());
			short fltNum = irpSessionContext.getFleetNumber();
			short fltCcYy = irpSessionContext.getFleetExpCcYy();
			short fltMm = irpSessionContext.getFleetExpMm();
			short suppNum = irpSessionContext.getSupplementNbr();
			AppErrors errors = new AppErrors();
			SupplementDao supplementDao = this._supplementDao;
			SupplementDto supplementDto = supplementDao.getSupplement(accountNum, fltNum, fltCcYy, fltMm, suppNum);
			if ((supplementDto != null))
			{
				if ((StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "I") || StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "F")))
				{
					AppError appError = new AppError("global", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1069), "");
					errors.addAppError(appError);
				}
			}

            return errors;
		}

		/// <summary>
		/// Checks the current supplement against its dual-year counterpart, supplement 0 of the
		/// following year. For example, with an expiry year of 2023, the first lookup is year 2024,
		/// supplement 0. Only irpBackOutEdit calls this, for a blank program group and for the
		/// invoice program group.
		/// </summary>
		private AppErrors dualYearBackOutEditForRenewal(SessionContext irpSessionContext)
		{
			AppErrors errors = new AppErrors();
			short fltExpirationCycleYear = irpSessionContext.getFleetExpCcYy();
			// The year is bumped on the local copy only; the session context keeps its original
			// year for the second lookup below.
			fltExpirationCycleYear++;
			short suppNum = 0;
			SupplementDto dualSuppDto = this._supplementDao.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), fltExpirationCycleYear, irpSessionContext.getFleetExpMm(), suppNum);
			SupplementDto suppDto = this._supplementDao.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
			// This fallback runs only when the current supplement exists but no next-year
			// supplement 0 was found. It then searches the fleet's other expiry periods instead.
			if ((suppDto != null && dualSuppDto == null))
			{
				FleetDto[] fleetDtos = this._fleetDao.fetchFleetOptional(suppDto.AccountNbr, suppDto.FltNbr, -1, -1);
				if ((fleetDtos != null) && (fleetDtos.Length > 0))
				{
					// Sorts by year, then month, both descending, so element 0 is the latest
					// period. For example, periods 2023/12, 2024/03 and 2024/11 sort with 2024/11
					// first.
					fleetDtos = fleetDtos.OrderByDescending(a => a.FltExpYear).ThenByDescending(b => b.FltExpMonth).ToArray();
					// When the latest period is the current supplement's own period, no dual
					// supplement is loaded, because it would be the same period being backed out.
					if ((fleetDtos[0].FltExpYear != suppDto.FltExpCcYy || fleetDtos[0].FltExpMonth != suppDto.FltExpMm))
						dualSuppDto = this._supplementDao.getSupplement(fleetDtos[0].AccountNbr, fleetDtos[0].FleetNbr, fleetDtos[0].FltExpYear, fleetDtos[0].FltExpMonth, suppNum);
				}
			}
			if ((dualSuppDto != null && suppDto != null))
			{
				if (StringUtil.equalsIgnoreCaseOr(suppDto.getSuppTypeInd(), new string[] { "CWT", "AJU" }))
				{
					if (StringUtil.equalsIgnoreCaseOr(dualSuppDto.getSuppStateInd(), new string[] { "C", "R", "P", "I" }))
						errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY61));
				}
				// Only the base supplement, number 0, is blocked by the existence of a dual
				// supplement. Higher-numbered supplements pass this part.
				if (suppDto.getSuppNbr() == 0)
				{
					// Outside cancel-reinstatement, a dual supplement blocks with IRPPAY60. Inside
					// it, the result depends on the dual supplement's type.
					if (irpSessionContext.IrpFunction != "CANCEL_REINSTATEMENT")
					{
						errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY60));
					}
					else
					{
						// These two comparisons are case-sensitive, unlike the equalsIgnoreCase
						// checks elsewhere. A dual type other than exactly "REI" or "RWC" adds
						// nothing.
						if (dualSuppDto.SuppTypeInd.Equals("REI"))
						{
							errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY70));
						}
						else if (dualSuppDto.SuppTypeInd.Equals("RWC"))
						{
							errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY60));
						}
					}
				}
			}
			return errors;
		}

		/// <summary>
		/// Asks the supplement DAO for a single-letter back-out status covering the supplement and,
		/// optionally, one vehicle and weight group. V, I, O and N map to GEN1071 through GEN1074
		/// under the "payment" key with code "00010". Any other value, including null, adds
		/// nothing.
		/// </summary>
		public AppErrors checkOpenEdit(SessionContext irpSessionContext, int vehId, string wgtGroupNo)
		{
			AppErrors errors = new AppErrors();
			int accountNum = Convert.ToInt32(irpSessionContext.getAccountNumber());
			short fltNum = irpSessionContext.getFleetNumber();
			short fltMm = irpSessionContext.getFleetExpMm();
			short fltCcYy = irpSessionContext.getFleetExpCcYy();
			short suppNum = irpSessionContext.getSupplementNbr();
			SupplementDao supplementDao = this._supplementDao;
			try
			{
				string backOutStatus = supplementDao.getBackoutStatus(accountNum, fltNum, fltCcYy, fltMm, suppNum, vehId, wgtGroupNo);
				if (StringUtil.equals(backOutStatus, "V"))
				{
					AppError appError1 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1071), "00010");
					errors.addAppError(appError1);
				}
				else if (StringUtil.equals(backOutStatus, "I"))
				{
					AppError appError2 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1072), "00010");
					errors.addAppError(appError2);
				}
				else if (StringUtil.equals(backOutStatus, "O"))
				{
					AppError appError3 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1073), "00010");
					errors.addAppError(appError3);
				}
				else if (StringUtil.equals(backOutStatus, "N"))
				{
					AppError appError4 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1074), "00010");
					errors.addAppError(appError4);
				}
			}
			catch (Exception e)
			{
				// The exception is logged and then rethrown as a new Exception with the original
				// as its inner exception, so callers still see the root cause.
				logger.fatal("Entering at SupplementServiceImpl.checkOpenEdit()" + e.Message);
				throw new Exception("SupplementServiceImpl:checkOpenEdit() " + e.Message, e);
			}
			return errors;
		}
		public AppErrors checkOpenEditForCancelPayment(SessionContext irpSessionContext, int vehId, string wgtGroupNo)
		{
			AppErrors errors = new AppErrors();
			int accountNum = Convert.ToInt32(irpSessionContext.getAccountNumber());
			short fltNum = irpSessionContext.getFleetNumber();
			short fltMm = irpSessionContext.getFleetExpMm();
			short fltCcYy = irpSessionContext.getFleetExpCcYy();
			short suppNum = irpSessionContext.getSupplementNbr();
			SupplementDao supplementDao = this._supplementDao;
			try
			{
				string backOutStatus = supplementDao.getBackoutStatusForCancelPayment(accountNum, fltNum, fltCcYy, fltMm, suppNum, vehId, wgtGroupNo);
				if (StringUtil.equals(backOutStatus, "V"))
				{
					AppError appError1 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1204), "00010");
					errors.addAppError(appError1);
				}
				else if (StringUtil.equals(backOutStatus, "I"))
				{
					AppError appError2 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1205), "00010");
					errors.addAppError(appError2);
				}
				else if (StringUtil.equals(backOutStatus, "O"))
				{
					AppError appError3 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1204), "00010");
					errors.addAppError(appError3);
				}
				else if (StringUtil.equals(backOutStatus, "N"))
				{
					AppError appError4 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1074), "00010");
					errors.addAppError(appError4);
				}
				else if (StringUtil.equals(backOutStatus, "L"))
				{
					AppError appError5 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1204), "00010");
					errors.addAppError(appError5);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in TransLogServiceImpl.checkOpenEditForCancelPayment() " + ex.Message,ex);
				throw new Exception("Exception in TransLogServiceImpl.checkOpenEditForCancelPayment() " + ex.Message, ex);
			}
			return errors;
		}
		/// <summary>
		/// Mirrors checkOpenEdit's mapping for V, I, O and N, and adds E, which gives GEN1206.
		/// irpBackOutEdit calls this for the invoice program group and for each source supplement
		/// of an XFF transfer.
		/// </summary>
		public AppErrors checkOpenEditForCancelBilling(SessionContext irpSessionContext, int vehId, string wgtGroupNo)
		{
			AppErrors errors = new AppErrors();
			int accountNum = Convert.ToInt32(irpSessionContext.getAccountNumber());
			short fltNum = irpSessionContext.getFleetNumber();
			short fltMm = irpSessionContext.getFleetExpMm();
			short fltCcYy = irpSessionContext.getFleetExpCcYy();
			short suppNum = irpSessionContext.getSupplementNbr();
			SupplementDao supplementDao = this._supplementDao;
			try
			{
				string backOutStatus = supplementDao.getBackoutStatusForCancelBilling(accountNum, fltNum, fltCcYy, fltMm, suppNum, vehId, wgtGroupNo);
				if (StringUtil.equals(backOutStatus, "V"))
				{
					AppError appError1 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1071), "00010");
					errors.addAppError(appError1);
				}
				else if (StringUtil.equals(backOutStatus, "I"))
				{
					AppError appError2 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1072), "00010");
					errors.addAppError(appError2);
				}
				else if (StringUtil.equals(backOutStatus, "O"))
				{
					AppError appError3 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1073), "00010");
					errors.addAppError(appError3);
				}
				else if (StringUtil.equals(backOutStatus, "N"))
				{
					AppError appError4 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1074), "00010");
					errors.addAppError(appError4);
				}
				else if (StringUtil.equals(backOutStatus, "E"))
				{
					AppError appError5 = new AppError("payment", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1206), "00010");
					errors.addAppError(appError5);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Entering at TransLogServiceImpl.checkOpenEditForCancelBilling()" + e.Message);
				throw new Exception("TransLogServiceImpl:checkOpenEditForCancelBilling() " + e.Message, e);
			}
			return errors;
		}

		/// <summary>
		/// Walks every vehicle row of the session supplement and stops at the first whose
		/// registrant has a non-blank temporary authorization number. At most one error results.
		/// The message depends on the caller: administrators get IRPVEH149 with the false flag,
		/// internal users IRPVEH156 tagged "CANCEL VEH - TEAR", and everyone else IRPVEH151.
		/// </summary>
		public AppErrors checkForTA(SessionContext irpSessionContext)
		{
			AppErrors errors = new AppErrors();
			try
			{
				logger.debug("Entering TransLogServiceImpl.checkForTA()");
				// This overload tests the role against CustomRoles.Administrator, while the
				// vehicle-level overload below tests against CustomRoles.Admin.
				Boolean isAdmin = StringUtil.equalsIgnoreCase(CustomRoles.Administrator, irpSessionContext.Role);
				VehicleSupplementDto[] vehicleSupplementDtos = this._vehicleSupplementDao.fetchVehicleSuppDetails(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
				// If the DAO returned null, enumerating it would throw; the catch below would log
				// that and rewrap it like any other failure.
				foreach (VehicleSupplementDto vehicleSuppDto in vehicleSupplementDtos)
				{
					RegistrantDto registrantDto = this._registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
					if (registrantDto != null && registrantDto.getTmpAuthNbr() != null && registrantDto.getTmpAuthNbr().Trim() != "")
					{
						if (isAdmin)
							errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH149), false));
						else if (irpSessionContext.IsInternal)
							errors.addAppError(new AppError("CANCEL VEH - TEAR", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH156), true, true, irpSessionContext.IsInternal));
						else
							errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH151)));
						// Leaving after the first match keeps a supplement with many
						// temporary-authorization vehicles down to a single message.
						break;
					}
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in TransLogServiceImpl.checkForTA():" + e.Message, e);
				throw new Exception("Exception in TransLogServiceImpl.checkForTA():" + e.Message, e);
			}
			finally
			{
			}
			logger.debug("Exiting TransLogServiceImpl.checkForTA()");
			return errors;
		}
		/// <summary>
		/// Compares the supplement's vehicle count with the configured
		/// VehicleCount4CancelLargeVehicles limit, using a strict greater-than. With a limit of
		/// "500", a count of 500 passes and 501 fails. Administrators get the softer IRPSUPP60,
		/// which is skipped when IsCancleButtonText is true. Others always get IRPSUPP59 once over
		/// the limit. Both messages take the limit as their argument.
		/// </summary>
		public AppErrors checkCountVehicle(SessionContext irpSessionContext, bool IsCancleButtonText)
		{
			AppErrors errors = new AppErrors();
			try
			{
				logger.debug("Entering TransLogServiceImpl.checkCountVehicle()");
				Boolean isAdmin = StringUtil.equalsIgnoreCase(CustomRoles.Administrator, irpSessionContext.Role);
				int vehicleSupplementCount = this._vehicleSupplementDao.fetchVehicleSuppCount(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
				// The limit is read from configuration as a string and converted on each call, so
				// a configuration change applies without rebuilding the service.
				if (vehicleSupplementCount > StringUtil.ConvertToInt(Constants.UtilSettings.VehicleCount4CancelLargeVehicles))
				{
					if (isAdmin)
					{
						if (!IsCancleButtonText)
						{
							errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP60,new string[] { Constants.UtilSettings.VehicleCount4CancelLargeVehicles }).Message, false));
						}
					}
					else
					{
						errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP59, new string[] { Constants.UtilSettings.VehicleCount4CancelLargeVehicles }).Message));
					}
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in TransLogServiceImpl.checkCountVehicle():" + e.Message,e);
				throw new Exception("Exception in TransLogServiceImpl.checkCountVehicle():" + e.Message, e);
			}
			finally
			{
			}
			logger.debug("Exiting TransLogServiceImpl.checkCountVehicle()");
			return errors;
		}
		/// <summary>
		/// Checks one vehicle for temporary authorization, reading from different tables depending
		/// on IrpFunction. "EOD" reads correction tables using the old supplement number and
		/// CorUid. "EOU" reads correction tables using the current supplement number. Any other
		/// function reads the live tables. After that, supplements of type RCC, CVF or CVN are
		/// checked for the same vehicle already existing in the next year.
		/// </summary>
		public AppErrors checkForTA(SessionContext irpSessionContext, int vehicleId)
		{
			AppErrors errors = new AppErrors();
			try
			{
				logger.debug("Entering TransLogServiceImpl.checkForTA()");
				Boolean isAdmin = StringUtil.equalsIgnoreCase(CustomRoles.Admin, irpSessionContext.Role);
				VehicleSupplementDto vehicleSuppDto = null;
				RegistrantDto registrantDto = null;
				SupplementDto supplementDto;
				if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOD"))
				{
					// The EOD lookup keys on getOldSupplementNbr, not getSupplementNbr, so it
					// finds the correction row of the supplement as it stood before.
					vehicleSuppDto = this._correctionVehicleSupplementDao.get(
						Convert.ToInt32(irpSessionContext.getAccountNumber()),
						irpSessionContext.getFleetNumber(),
						irpSessionContext.getFleetExpCcYy(),
						irpSessionContext.getFleetExpMm(),
						irpSessionContext.getOldSupplementNbr(),
						irpSessionContext.CorUid, vehicleId);
					// A missing correction row makes vehicleSuppDto null here. The RegId access
					// would then throw, and the catch turns that into a wrapped exception.
					registrantDto = this._correctionRegistrantDao.get((irpSessionContext.CorUid), (vehicleSuppDto.RegId));

				}
				else if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOU"))
				{
					vehicleSuppDto = this._correctionVehicleSupplementDao.get(
						Convert.ToInt32(irpSessionContext.getAccountNumber()),
						irpSessionContext.getFleetNumber(),
						irpSessionContext.getFleetExpCcYy(),
						irpSessionContext.getFleetExpMm(),
						irpSessionContext.getSupplementNbr(),
						irpSessionContext.CorUid, vehicleId);
					// When no correction row exists for the vehicle, the previous vehicle row is
					// checked through its own temporary-authorization flag or its supplement's
					// flag. Either flag equal to exactly "Y" gives IRPVEH149.
					if (vehicleSuppDto == null)
					{
						CorrectionVehicleSupplementDto prevVehicleSuppDto = _correctionOriginalVehicleSupplementDao.getPreviouesSuppVeh(Convert.ToInt32(irpSessionContext.getAccountNumber()),
						irpSessionContext.getFleetNumber(),
						irpSessionContext.getFleetExpCcYy(),
						irpSessionContext.getFleetExpMm(),
						irpSessionContext.getSupplementNbr(),
						irpSessionContext.CorUid, vehicleId);
						// registrantDto stays null on this path, so the registrant-based check
						// below is skipped for this vehicle.
						CorrectionSupplementDto correctionSupplementDto = null;
						if (prevVehicleSuppDto != null)
						{
							correctionSupplementDto = _correctionOriginalSupplementDao.get(prevVehicleSuppDto.AccountNo, prevVehicleSuppDto.FleetNo, prevVehicleSuppDto.FltExpYr,
								prevVehicleSuppDto.FltExpM, prevVehicleSuppDto.SuppNo, prevVehicleSuppDto.getCorUid());
						}
						if ((prevVehicleSuppDto != null && prevVehicleSuppDto.TmpAuthF == "Y") || (correctionSupplementDto != null && correctionSupplementDto.TempAuthF == "Y"))
						{
							errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH149), false));
						}
					}
					else
					{
						registrantDto = this._correctionRegistrantDao.get((irpSessionContext.CorUid), (vehicleSuppDto.RegId));
					}
				}
				else
				{
					vehicleSuppDto = this._vehicleSupplementDao.getVehicleSupplementDetails(
						Convert.ToInt32(irpSessionContext.getAccountNumber()),
						irpSessionContext.getFleetNumber(),
						irpSessionContext.getFleetExpCcYy(),
						irpSessionContext.getFleetExpMm(),
						irpSessionContext.getSupplementNbr(), vehicleId);
					registrantDto = this._registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
				}
				// Unlike the supplement-level overload, administrators and internal users both
				// receive IRPVEH149 with the false flag. External users receive IRPVEH152.
				if (registrantDto != null && registrantDto.getTmpAuthNbr() != null && registrantDto.getTmpAuthNbr().Trim() != "")
				{
					if (isAdmin)
						errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH149), false));
					else if (irpSessionContext.IsInternal)
						errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH149), false));
					else
						errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH152)));
				}
				// The live supplement is loaded for every function, including the correction
				// functions, because only its type decides whether the next-year check below runs.
				supplementDto = this._supplementDao.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
				if (vehicleSuppDto != null && StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "RCC", "CVF", "CVN" }))
				{
					// The year is computed as an int, then narrowed back to short. For example,
					// 2024 + 1 gives 2025 for the next-year lookup. Any matching row produces
					// IRPVEH065 with the true flag.
					VehicleSupplementDto[] newVehicleSupplementDtos = this._vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(vehicleSuppDto.getAccountNo(), vehicleSuppDto.getFleetNo(), System.Convert.ToInt16(vehicleSuppDto.getFltExpCcYy() + 1), vehicleSuppDto.getFltExpMm(), vehicleSuppDto.getVehId());
					if (newVehicleSupplementDtos.Length != 0)
						errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH065), true));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in TransLogServiceImpl.checkForTA():" + e.Message, e);
				throw new Exception("Exception in TransLogServiceImpl.checkForTA():" + e.Message, e);
			}
			finally
			{
			}
			logger.debug("Exiting TransLogServiceImpl.checkForTA()");
			return errors;
		}
		/// <summary>
		/// Decides whether the session's current supplement, vehicle or payment can be backed out.
		/// The checks run in this order: trans-log presence, shared supplement checks, checks for a
		/// blank program group, vehicle-count checks, then the branch for IVEH, micro-payment or
		/// invoice. If nothing has set errorFound, the open-edit status check for the same program
		/// group runs last. Any exception is logged and rethrown as "Cancellation not completed"
		/// with the cause attached.
		/// </summary>
		public AppErrors irpBackOutEdit(int transId, string programGrpId, SessionContext irpSessionContext, String path, String baseJuris, Hashtable addlParameters)
		{
			AppErrors errors = new AppErrors();

			// errorFound only decides whether the final open-edit check runs. Several errors below
			// are added without setting it, such as the dual-year, status-check and plate
			// conflicts. The final check still runs after those.
			bool errorFound = false;
			VehicleSupplementDao vehicleSupplementDao = this._vehicleSupplementDao;
			SupplementDao supplementDao = this._supplementDao;
			long sessionNbr = irpSessionContext.getSessionNbr();

			TransLogDto[] transLogs = null;
			try
			{
				int vehicleId = 0;
				String wngGroupId = "";
				// MIL, INV and the micro-payment group read trans logs by session and group id.
				// IVEH and any other group read by session and transId, so those two branches make
				// the same call.
				if (programGrpId.Equals("MIL"))
				{
					transLogs = _transLogDao.fetchTransLog(sessionNbr, "MIL");
				}
				else if (programGrpId.Equals("IVEH"))
				{
					transLogs = _transLogDao.fetchTransLog(sessionNbr, transId);
				}
				else if (programGrpId.Equals("INV"))
				{
					transLogs = _transLogDao.fetchTransLog(sessionNbr, "INV");
				}
				else if (programGrpId.Equals(GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS))
				{
					transLogs = _transLogDao.fetchTransLog(sessionNbr, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS);
				}
				else
				{
					transLogs = _transLogDao.fetchTransLog(sessionNbr, transId);
				}
				// A missing or empty log set, or a session number of -1, gives GEN1112. A negative
				// transId is checked only when logs were found, so the two cases never add GEN1112
				// twice.
				if (transLogs == null || transLogs.Length == 0 || sessionNbr == -1)
				{
					errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1112)));
					errorFound = true;
				}
				else if (transId < 0)
				{
					errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1112)));
					errorFound = true;
				}
				// The vehicle and weight-group filters come from the optional table. Either key
				// alone is enough, and a missing key falls back to 0 or "". These values feed the
				// IVEH next-year lookup and the final open-edit check.
				if (addlParameters != null)
				{
					if (addlParameters[("VEH")] != null || addlParameters[("WGT")] != null)
					{
						// Convert.ToInt32 on the stored object throws when the value is not
						// numeric. That exception ends the whole method through the catch below.
						vehicleId = addlParameters[("VEH")] == null ? 0 : Convert.ToInt32(addlParameters[("VEH")]);
						wngGroupId = addlParameters[("WGT")] == null ? "" : Convert.ToString(addlParameters[("WGT")]);
					}
				}
				// Loaded once and reused by every later branch. It can be null, which several
				// checks below guard against.
				SupplementDto supplementDto = supplementDao.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
				if (supplementDto != null)
				{
					// This comparison is case-sensitive. Only a supplement in state "I" pulls in
					// the "ISUP" status errors from MT_Status_Check.
					if (supplementDto.SuppStateInd == "I")
					{
						errors.addAppErrors(_MT_Status_Check.getStatusForIRP(irpSessionContext, "ISUP"));
					}
				}
				MvCustCrEscrowDto prepaymentDetailDto = null;
				// A group of only whitespace counts as blank, so the renewal-level checks run for
				// it too.
				if (programGrpId.Trim() == "")
				{
					errors.addAppErrors(dualYearBackOutEditForRenewal(irpSessionContext));
					if (supplementDto != null)
					{
						if (supplementDto.getSuppTypeInd() == "SFN")
						{
							errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1125)));
							errorFound = true;
						}
						if (supplementDto.getSuppTypeInd() == "AAC")
						{
							// AAC supplements are blocked with GEN1181 once the account has more
							// than one fleet. One fleet passes.
							FleetDto[] fleetDto = _fleetDao.searchFleetAcc(supplementDto.getAccountNbr());
							if (fleetDto.Length > 1)
							{
								errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1181)));
								errorFound = true;
							}
						}
						// The prepayment detail is looked up by the supplement's own account and
						// session numbers. Without a supplement, the prepayment check below is
						// skipped.
						prepaymentDetailDto = _iIRPUICPaymentQueryService.getPrepaymentDetail(supplementDto.AccountNbr, supplementDto.SessionNbr);
					}
					if (prepaymentDetailDto != null)
					{
						// Any positive current credit amount, however small, blocks with GEN1124.
						if (prepaymentDetailDto.CrAmtCur > 0)
						{
							errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1124)));
							errorFound = true;
						}
					}
					// For each weight group of the supplement, this looks for vehicles in the same
					// fleet for expiry year + 1 that use that group number. The first hit adds one
					// message and stops the loop.
					WeightGroupDto[] weightGroups = this._weightGroupDao.getWeightGroupFor(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
					foreach (WeightGroupDto weightGroup in weightGroups)
					{
						VehicleSupplementDto[] weightGroupVehicle = this._vehicleSupplementDao.getVehicleSupplementForWGT(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), System.Convert.ToInt16(irpSessionContext.getFleetExpCcYy() + 1), irpSessionContext.getFleetExpMm(), weightGroup.getWgtGroupNbr());
						if (weightGroupVehicle.Length > 0)
						{
							// This message is a literal English string rather than a lookup in
							// ErrorMessages, so the session language preference does not affect
							// it.
							errors.addAppError(new AppError("Weight group of current supplement is used in next year renewal."));
							errorFound = true;
							break;
						}
					}
				}
				// For program groups other than IVEH, invoice and micro-payment, and for functions
				// outside the listed renewal and supplement types, any vehicle row left on the
				// supplement blocks with GEN1064.
				if (!StringUtil.equalsIgnoreCaseOr(programGrpId, new string[] { "IVEH", GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND , GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS })
						&& !StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AJU", "CFN", "SFN", "CFF", "RNC", "RWC", "REI", "CWT" }))
				{
					int count = vehicleSupplementDao.fetchVehicleSuppCount(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
					if (count > 0)
					{
						AppError appError1 = new AppError("global", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1064), "");
						errors.addAppError(appError1);
						errorFound = true;
					}
				}
				else if (!StringUtil.equalsIgnoreCaseOr(programGrpId, new string[] { "IVEH", GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS })
						&& StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "RWC" }))
				{
					// For the RWC function, only vehicles added during the renewal are counted, so
					// the vehicles carried over do not block.
					int count = vehicleSupplementDao.fetchVehicleSuppCountForAddedVehicleRenewal(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
					if (count > 0)
					{
						AppError appError1 = new AppError("global", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1064), "");
						errors.addAppError(appError1);
						errorFound = true;
					}
				}
				// Vehicle-level back-out. It counts the vehicles (only added ones for RWC), then
				// applies the state, next-year, plate and transfer checks for the vehicle chosen
				// through the VEH parameter.
				if (StringUtil.equalsIgnoreCaseOr(programGrpId, new string[] { "IVEH" }))
				{
					int count = 0;
					if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "RWC" }))
					{
						count = vehicleSupplementDao.fetchVehicleSuppCountForAddedVehicleRenewal(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
					}
					else
					{
						count = vehicleSupplementDao.fetchVehicleSuppCount(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
					}
					// With vehicles present, state "I" gives GEN1065 and states P or C give
					// GEN1066. Other states add nothing here.
					if (count > 0)
					{
						if (supplementDto != null)
						{
							if (StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "I"))
							{
								AppError appError1 = new AppError("global", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1065), "");
								errors.addAppError(appError1);
								errorFound = true;
							}
							else if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), new string[] { "P", "C" }))
							{
								AppError appError1 = new AppError("global", Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1066), "");
								errors.addAppError(appError1);
								errorFound = true;
							}
						}
					}
					// This is the reverse of checkForTA: here the next-year VIN check runs for
					// every supplement type except RCC, CVF and CVN. When no VEH parameter was
					// given, vehicleId is 0.
					if (!StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "RCC", "CVF", "CVN" }))
					{
						VehicleSupplementDto[] newVehicleSupplDtos = this._vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), System.Convert.ToInt16(irpSessionContext.getFleetExpCcYy() + 1), irpSessionContext.getFleetExpMm(), vehicleId);
						if (newVehicleSupplDtos.Length != 0)
						{
							errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH065)));
							errorFound = true;
						}
					}
					VehicleSupplementDto vehicleSuppDto = this._vehicleSupplementDao.getVehicleSupplementDetails(Convert.ToInt32(irpSessionContext.getAccountNumber()),
						irpSessionContext.getFleetNumber(),
						irpSessionContext.getFleetExpCcYy(),
						irpSessionContext.getFleetExpMm(),
						irpSessionContext.getSupplementNbr(), vehicleId);
					// For a vehicle added with service type DEV on an RWC supplement, its plate is
					// compared against the plates of RWC, AVE and CVF vehicle rows on the same
					// supplement.
					if ((vehicleSuppDto != null) && StringUtil.equalsIgnoreCase(vehicleSuppDto.getSrvcTypeInd(), "DEV"))
					{
						RegistrantDto registrantDto = this._registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
						if (StringUtil.equalsIgnoreCase(supplementDto.getSuppTypeInd(), "RWC"))
						{
							if ((registrantDto.getPlateNbr() != null && registrantDto.getPlateNbr().Trim() != ""))
							{
								List<VehicleSupplementDto> addedVehicleSupplDtos = this._vehicleSupplementDao.fetchVehicleSuppDetails(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr(), new String[] { "RWC", "AVE", "CVF" });
								foreach (VehicleSupplementDto tmpVehicleSupplDto in addedVehicleSupplDtos)
								{
									RegistrantDto tmpRegistrantDto = this._registrantDao.fetchRegistrantDetails(tmpVehicleSupplDto.getRegId());
									if ((tmpRegistrantDto.getPlateNbr() != null) &&
										(tmpRegistrantDto.getPlateNbr().Trim() == registrantDto.getPlateNbr().Trim()))
									{
										// The message names the conflicting vehicle's unit number
										// and the shared plate. Only the first conflict is
										// reported.
										errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH172), tmpRegistrantDto.getUnitNo(), registrantDto.getPlateNbr())));
										break;
									}
								}
							}
						}
					}
					// For an XFF transfer, the source fleet's status is checked through a new
					// SessionContext. That context carries the source account, fleet and expiry
					// plus the caller's language. Its supplement number is never set.
					if ((vehicleSuppDto != null) && StringUtil.equalsIgnoreCase(supplementDto.getSuppTypeInd(), "XFF"))
					{
						FleetDto fromFleet = _fleetDao.fetchFleet(vehicleSuppDto.getAccountNo(), vehicleSuppDto.getTfrFrmFleetNbr(), vehicleSuppDto.getTfrFrmFleetCcYy(), vehicleSuppDto.getTfrFrmFleetMm());
						SessionContext SessionContext = new SessionContext();
						SessionContext.setAccountNumber(fromFleet.getAccountNbr());
						SessionContext.setFleetNumber(fromFleet.getFleetNbr());
						SessionContext.setFleetExpCcYy(fromFleet.getFltExpYear());
						SessionContext.setFleetExpMm(fromFleet.getFltExpMonth());
						SessionContext.UserLanguagePref = irpSessionContext.UserLanguagePref;
						errors.addAppErrors(_MT_Status_Check.getStatusForIRP(SessionContext, "ISUP"));
					}
				}
				else if (StringUtil.equalsIgnoreCase(programGrpId, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS))
				{
					if (supplementDto != null)
					{
						// State "R", with spaces trimmed, returns at once with IRPSUPP57. The
						// account, DEV and open-edit checks below are skipped.
						if (supplementDto.SuppStateInd.Trim() == "R")
						{
							errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP57)));
							return errors;
						}
						else if ((supplementDto.AAVTSmartDt != DateTime.MinValue) || (supplementDto.CntySmartDt != DateTime.MinValue) || (supplementDto.SalesSmartDt != DateTime.MinValue))
						{
							if (Constants.UtilSettings.PaymentCancelAllowForDistribution.Equals("N"))
							{
								if (StringUtil.isNotBlank(irpSessionContext.PlanNo))
								{
									McsPaymentPlanDto mcsPaymentPlanDto = _mcsPaymentPlanDao.getMcsPaymentPlanDto(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getFleetNumber(), StringUtil.ConvertToShort(irpSessionContext.PlanNo), irpSessionContext.getSupplementNbr());
									if (mcsPaymentPlanDto != null)
									{
										if (mcsPaymentPlanDto.DistributionDate != DateTime.MinValue)
											errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1384)));
									}
								}
								else
									errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1384)));
							}
							return errors;
						}
					}
					AccountDto accountDto = _accountDao.fetchAccount(Convert.ToInt32(irpSessionContext.getAccountNumber()));
					if (accountDto != null)
					{
						// Any status other than Constants.ACTIVE_CD blocks. "I" is reported as
						// "Inactive" and every other non-active value as "Locked".
						if (accountDto.AcStatusInd != Constants.ACTIVE_CD)
						{
							string status = "";
							if (accountDto.AcStatusInd.Equals("I"))
								status = "Inactive";
							else
								status = "Locked";
							if (supplementDto == null)
							{
								errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1269, new String[] { status }));
							}
							else
							{
								// With a supplement available, the message gets the account,
								// fleet, expiry year and supplement number appended, so the user
								// can tell which IRP record is affected.
								errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1269, new String[] { status }).getMessage()
								 + "(App Type:IRP,Account No:"
								+ supplementDto.getAccountNbr()
								+ ",Fleet No:"
								+ supplementDto.getFltNbr()
								+ ", Fleet Exp Year:"
								+ supplementDto.getFltExpCcYy()
								+ ", Supp No:"
								+ supplementDto.getSuppNbr() + ")");
							}
						}
					}
					if (supplementDto != null)
					{
						if (supplementDto.getSuppTypeInd() == "DEV")
						{
							//Find out whether SHP identifiers exist for the developers added
							short suppNbr = 0;
							// The DAO fills suppNbr through the ref argument. That number goes
							// into GEN1198 along with the vehicle's VIN, the unit number and the
							// literal "SHP".
							VehicleSupplementDto vehSuppDto = _vehicleSupplementDao.CheckSHPForDEVSup(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), ref suppNbr);
							if (vehSuppDto != null)
							{
								VehicleDto vehDto = _vehicleDao.fetchVehicleDetails(vehSuppDto.getVehId(), vehSuppDto.getSeqNo());
								RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(vehSuppDto.getRegId());
								errors.addAppError(new AppError(string.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1198)), vehDto.getVin(), regDto.getUnitNo(), "SHP", suppNbr)));
								errorFound = true;
							}
						}
					}
				}
				else if (StringUtil.equalsIgnoreCase(programGrpId, GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND))
				{
					errors.addAppErrors(dualYearBackOutEditForRenewal(irpSessionContext));
					// Searches approved ("APP") refund records for deleted vehicles of this
					// supplement. Empty strings and DateTime.MinValue are passed for the other
					// filters, and any hit gives GEN1149.
					SearchVehicleRefundFeeDto[] searchVehicleRefundFeeRecordDto = this._mcsRefundTransDao.searchForRefundDeleteVehicle(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getSupplementNbr(), "", "APP", "", DateTime.MinValue, DateTime.MinValue);
					// A supplement created by the configured conversion user gives GEN1112.
					if (StringUtil.equalsIgnoreCaseOr(supplementDto.CreateUserId, Constants.IrpSettings.ConvertUserId))
					{
						errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1112)));
					}
					if (searchVehicleRefundFeeRecordDto.Length > 0)
					{
						errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1149)));
					}
					if (supplementDto != null)
					{

						// The configuration flag chooses between two ways of detecting that a GVW
						// credit from this invoice has already been used by a later invoice. Both
						// report GEN1427.
						if (Constants.IsGVWCreditcancellationByTranslog)
						{
							// Translog method: for each base vehicle fee row, find the GVW credits
							// consumed against this supplement's invoice. Then look for consumed
							// credits in the same fleet and supplement whose consuming invoice
							// number is higher. For example, with invoice 1005, a consumed credit
							// with ConInvoiceNbr 1007 blocks.
							List<BaseVehFeesDto> baseVehFeesDtos = _vehicleFeeDao.getBaseVehFeesDtos(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
							bool isNextSuppInvFound = false;
							foreach (BaseVehFeesDto baseVehFeesDto in baseVehFeesDtos)
							{
								List<McsIrVehCreditDto> mcsIrVehCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(baseVehFeesDto.AccountNbr, Constants.CREDIT.GVW_CREDIT,
									baseVehFeesDto.FltExpCcYy, baseVehFeesDto.FltExpMm, baseVehFeesDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)baseVehFeesDto.SupNbr, supplementDto.InvoiceNbrInd, baseVehFeesDto.VehId, -1, 0, 0);
								if (mcsIrVehCreditDtos.Count > 0)
								{
									foreach (McsIrVehCreditDto mcsIrVehCreditDto in mcsIrVehCreditDtos)
									{
										List<McsIrVehCreditDto> mcsIrVehCreditDtosForbackout = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForcancelpayment(mcsIrVehCreditDto.AccountNbr, (int)mcsIrVehCreditDto.FlNbr, (int)mcsIrVehCreditDto.FlExpCcyy,
											Constants.paymentStatusInd.Consumed, (int)mcsIrVehCreditDto.SupNbr);
										if (mcsIrVehCreditDtosForbackout.Count > 0)
										{
											// The |= keeps the flag true once any later invoice is
											// found. Later credits cannot reset it.
											isNextSuppInvFound |= mcsIrVehCreditDtosForbackout.Any(x => x.ConInvoiceNbr > supplementDto.InvoiceNbrInd);
										}
									}
								}
								else
								{
									// When a vehicle has no consumed GVW credit tied to this
									// invoice, any consumed credit for the base jurisdiction gives
									// IRPBILL70. It also ends the vehicle loop.
									McsIrVehCreditDto mcsIrVehCreditDto = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(baseVehFeesDto.AccountNbr, Constants.CREDIT.GVW_CREDIT,
										baseVehFeesDto.FltExpCcYy, baseVehFeesDto.FltExpMm, baseVehFeesDto.FltNbr, Constants.UtilSettings.BaseJuris, baseVehFeesDto.SupNbr, baseVehFeesDto.VehId, Constants.paymentStatusInd.Consumed, 0);
									if (mcsIrVehCreditDto != null)
									{
										errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL70));
										break;
									}
								}
								if (isNextSuppInvFound)
								{
									break;
								}
							}
							// GEN1427 is added at most once here, after the loop, even when
							// several vehicles hit later invoices.
							if (isNextSuppInvFound)
							{
								errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1427)));
							}
						}
						else
						{
							// Base-fee method: for each vehicle with a base fee, look at its
							// consumed GVW credits. For each one, take the available credit with
							// the highest uid for the same supplement, invoice and vehicle.
							Dictionary<int, decimal> baseFeeAmtByVehIdDictionary = _vehicleFeeDao.getBaseFeeAmtByVehId(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
							foreach (int vehId in baseFeeAmtByVehIdDictionary.Keys)
							{
								List<McsIrVehCreditDto> mcsIrVehCreditDtos = _mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT,
									supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplementDto.SuppNbr, supplementDto.InvoiceNbrInd, vehId, -1, -1, -1);
								if (mcsIrVehCreditDtos.Count > 0)
								{
									foreach (McsIrVehCreditDto mcsIrVehCreditDto in mcsIrVehCreditDtos)
									{
										McsIrVehCreditDto supplMcsIrVehCreditDto = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtoByMaxUidVehId(
											supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT,
											supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.AVIALABLE, (int)mcsIrVehCreditDto.SupNbr, mcsIrVehCreditDto.OrigInvoiceNbr, mcsIrVehCreditDto.VehId);
										if (supplMcsIrVehCreditDto != null)
										{
											DateTime effDate = supplementDto.SuppEffDate;
											// The month difference counts calendar months from the
											// supplement's effective date to the credit start. For
											// example, effective 2023-11 and start 2024-03 give
											// (2024-2023)*12 + 3 - 11 = 4.
											int gvwCreditMonthDifference = (supplMcsIrVehCreditDto.CrdtStartDt.Year - effDate.Year) * 12 + supplMcsIrVehCreditDto.CrdtStartDt.Month - effDate.Month;
											// A positive original fee together with a credit
											// starting after the effective month blocks. The break
											// only leaves the inner loop, so GEN1427 can be added
											// once for each vehicle.
											if (mcsIrVehCreditDto.OriFeeM > 0 && gvwCreditMonthDifference > 0)
											{
												errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1427)));
												break;
											}
										}
									}
								}
							}
						}
					}
					// For DEV and RWC supplements, each DEV vehicle's plate is searched across the
					// account for the same expiry year and month. Another vehicle with that plate
					// gives IRPVEH173. Only the first conflict is reported.
					if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "DEV", "RWC" }))
					{
						bool breakFromOuterLoop = false;
						VehicleSupplementDto[] vehicleSupplementDtos = vehicleSupplementDao.fetchVehicleSuppDetails(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());
						foreach (VehicleSupplementDto vehicleSuppDto in vehicleSupplementDtos)
						{
							if (StringUtil.equalsIgnoreCase(vehicleSuppDto.getSrvcTypeInd(), "DEV"))
							{
								RegistrantDto supplVehicleRegDto = _registrantDao.fetchRegistrantDetails(vehicleSuppDto.getRegId());
								if (supplVehicleRegDto.getPlateNbr() != null && supplVehicleRegDto.getPlateNbr().Trim() != "")
								{
									VehicleSupplementDto[] plateVehicleDtos = _vehicleSupplementDao.getVehicleSupplementForPlateNbr(supplementDto.getAccountNbr(), supplVehicleRegDto.getPlateNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm());
									foreach (VehicleSupplementDto plateVehicleDto in plateVehicleDtos)
									{
										if (vehicleSuppDto.getVehId() != plateVehicleDto.getVehId())
										{
											// A match is ignored only when the supplement is RWC
											// and the other vehicle is in the same fleet, year and
											// supplement number. For example, an RWC vehicle
											// sharing a plate with one in another fleet is
											// reported.
											if (!StringUtil.equalsIgnoreCase(supplementDto.getSuppTypeInd(), "RWC") ||
												!(vehicleSuppDto.getFleetNo() == plateVehicleDto.getFleetNo() &&
												vehicleSuppDto.getFltExpCcYy() == plateVehicleDto.getFltExpCcYy()) ||
												vehicleSuppDto.getSupNo() != plateVehicleDto.getSupNo())
											{
												RegistrantDto plateVehicleRegistrantDto = _registrantDao.fetchRegistrantDetails(plateVehicleDto.getRegId());
												errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH173), supplVehicleRegDto.getUnitNo(), plateVehicleDto.getFleetNo(), plateVehicleRegistrantDto.getUnitNo(), supplVehicleRegDto.getPlateNbr())));
												breakFromOuterLoop = true;
												break;
											}
										}
									}
								}
							}
							if (breakFromOuterLoop)
							{
								break;
							}
						}
					}
					if (StringUtil.equalsIgnoreCase(supplementDto.getSuppTypeInd(), "XFF"))
					{
						//For a XFF Supplement which is also a proxy supplement, backout of the XFF Supplement will
						//be performed only when backout of the manual proxy supplement is possible.
						VehicleSupplementDto[] vehSupplColl = _vehicleSupplementDao.fetchVehicleSuppDetails(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());
						foreach (VehicleSupplementDto tmpVehSuppDto in vehSupplColl)
						{
							// Each transferred vehicle names its source fleet and supplement. The
							// source supplement is checked with the cancel-billing open edit, with
							// no vehicle or weight group filter.
							SupplementDto origSuppDto = _supplementDao.getSupplement(tmpVehSuppDto.getAccountNo(), tmpVehSuppDto.getTfrFrmFleetNbr(), tmpVehSuppDto.getTfrFrmFleetCcYy(), tmpVehSuppDto.getTfrFrmFleetMm(), tmpVehSuppDto.getTfrFrmSupNbr());
							if (origSuppDto != null)
							{
								SessionContext SessionContext = new SessionContext();
								SessionContext.setAccountNumber(origSuppDto.getAccountNbr());
								SessionContext.setFleetNumber(origSuppDto.getFltNbr());
								SessionContext.setFleetExpCcYy(origSuppDto.getFltExpCcYy());
								SessionContext.setFleetExpMm(origSuppDto.getFltExpMm());
								SessionContext.setSupplementNbr(origSuppDto.getSuppNbr());

								AppErrors tmpErrors = checkOpenEditForCancelBilling(SessionContext, 0, "");
								// The first source supplement that reports errors has its messages
								// prefixed with its fleet and supplement numbers, and the loop
								// stops there. Later sources are not checked.
								if (AppUtil.extractErrors(tmpErrors) != null)
								{
									foreach (AppError appError in tmpErrors.getIrpError())
									{
										errors.addAppError("From Fleet (Fleet No.: " + tmpVehSuppDto.getTfrFrmFleetNbr() + ", Supplement No.: " + tmpVehSuppDto.getTfrFrmSupNbr() + "): " + appError.getMessage());
									}
									break;
								}
							}
						}
					}
				}
				// Reached only when no check above set errorFound. The open-edit status check that
				// runs matches the program group: cancel-billing for invoices, cancel-payment for
				// micro-payments, and the plain version otherwise.
				if (!errorFound)
				{
					AppErrors tmpErrors = null;
					if (programGrpId.Equals(GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND))
					{
						tmpErrors = checkOpenEditForCancelBilling(irpSessionContext, vehicleId, wngGroupId);
					}
					else if (programGrpId.Equals(GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS))
					{
						tmpErrors = checkOpenEditForCancelPayment(irpSessionContext, vehicleId, wngGroupId);
					}
					else
					{
						tmpErrors = checkOpenEdit(irpSessionContext, vehicleId, wngGroupId);
					}
					if (tmpErrors != null && tmpErrors.size() > 0)
						errors.addAppErrors(tmpErrors);
				}
			}
			catch (Exception e)
			{
				// Every failure, including a null program group or a missing supplement, reaches
				// this catch. It is logged at fatal level and rethrown with the cause attached.
				logger.fatal("Exception at TransLogServiceImpl.irpBackOutEdit(): ", e);
				throw new Exception("Cancellation not completed ......" + e.Message, e);
			}
			return errors;
		}

        /// <summary>
        /// Ignores both arguments and returns a new map whose "STATUS" entry is "Y" on every call,
        /// so callers reading that entry never see a blocking result from it.
        /// </summary>
        public CelticMap validateForcancelPayment(List<EntInvoiceDto> invoiceDtos, int cartId)
        {
            CelticMap errorMap = new CelticHashMap();
            errorMap.put("STATUS", "Y");
            return errorMap;
        }
	}
}
