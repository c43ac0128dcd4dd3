/*
 * Serves the query and validation side of a payment on a correction, using injected data access
 * objects to read supplements, supplement and vehicle fee rows, invoices and code table entries.
 * Most public methods follow one pattern: log entry, forward their arguments unchanged to a single
 * DAO call, and on any failure log at fatal level and throw a new Exception that carries the
 * original as its inner exception. The rule checks (editMatrix, validate, validatePostPayment)
 * report failed rules as AppError entries in a returned AppErrors collection rather than by
 * throwing. getTvrNo builds a formatted number from registrant dates and the clock, and uses a
 * static timestamp under a lock to keep numbers apart across all instances in the process.
 */
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.IRP;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService {
	public class ErrorCorrectionPaymentQueryService :
	IErrorCorrectionPaymentQueryService {
		/// <summary>
		/// Each instance gets its own logger tagged with this type, used for the entry, exit and
		/// fatal messages below.
		/// </summary>
		AppLogger logger = new AppLogger(typeof(ErrorCorrectionPaymentQueryService));

		/// <summary>
		/// The data access objects are set only by the constructor and never reassigned, so each
		/// instance works against the DAOs it was built with.
		/// </summary>
		private readonly SupplementDao _supplementDao;
		private readonly CorrectionSupplementFeeDao _correctionSupplementFeeDao;
		private readonly VehicleSupplementDao _vehicleSupplementDao;
		private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao;
		private readonly VehicleFeeDao _vehicleFeeDao;
		private readonly CodeTableDao _codeTableDao;
		private readonly EntInvoiceDao _entInvoiceDao;
		private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao;
		private readonly CorrectionVehicleSuppFeeDao _correctionVehicleSuppFeeDao;
		private readonly CorrectionBaseVehFeesDao _correctionBaseVehFeesDao;
		private readonly CorrectionOriginalBaseVehFeesDao _correctionOriginalBaseVehFeesDao;
		private readonly VehSupFeeDao _vehSupFeeDao;
		private readonly McsIrCorVehSpecialFeesDao _mcsIrCorVehSpecialFeesDao;

		/// <summary>
		/// Stores each injected DAO in its matching field; no argument is checked, so a null DAO
		/// surfaces only when a method that uses it is called.
		/// </summary>
		public ErrorCorrectionPaymentQueryService(SupplementDao supplementDao,
			VehicleFeeDao vehicleFeeDao,
			VehicleSupplementDao vehicleSupplementDao,
			VehSupFeeDao vehSupFeeDao,
			CorrectionBaseVehFeesDao correctionBaseVehFeesDao,
			CorrectionOriginalBaseVehFeesDao correctionOriginalBaseVehFeesDao,
			CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao,
			CorrectionSupplementFeeDao correctionSupplementFeeDao,
			CorrectionVehicleFeeDao correctionVehicleFeeDao,
			CorrectionVehicleSuppFeeDao correctionVehicleSuppFeeDao,
			McsIrCorVehSpecialFeesDao mcsIrCorVehSpecialFeesDao,
			CodeTableDao codeTableDao,
			EntInvoiceDao entInvoiceDao) {

			this._correctionSupplementFeeDao = correctionSupplementFeeDao;
			this._supplementDao = supplementDao;
			this._vehicleSupplementDao = vehicleSupplementDao;
			this._codeTableDao = codeTableDao;
			this._correctionVehicleFeeDao = correctionVehicleFeeDao;
			this._correctionBaseVehFeesDao = correctionBaseVehFeesDao;
			this._correctionOriginalBaseVehFeesDao = correctionOriginalBaseVehFeesDao;
			this._entInvoiceDao = entInvoiceDao;
			this._vehicleFeeDao = vehicleFeeDao;
			this._correctionVehicleFeeDao = correctionVehicleFeeDao;
			this._correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
			this._correctionVehicleSuppFeeDao = correctionVehicleSuppFeeDao;
			this._vehSupFeeDao = vehSupFeeDao;
			this._mcsIrCorVehSpecialFeesDao = mcsIrCorVehSpecialFeesDao;
		}

        /// <summary>
        /// Resolves the invoice in two lookups: it first reads the supplement for the given
        /// account, fleet, expiry year and month and supplement number, then fetches invoice
        /// details by the invoice number held on that supplement.
        /// </summary>
        public EntInvoiceDto getInvoiceDetails(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo) {
			logger.debug("Entering at ErrorCorrectionPaymentQueryService.getInvoiceDetails()");

			EntInvoiceDto invoiceDto = null;
			try {

				SupplementDto suppDto = _supplementDao.getSupplement(accountNumber, fleetNumber,
											 fleetExpYear, fleetExpMonth, suppNo);


				// If no supplement is found and the DAO returns null, this dereference fails and
				// the failure reaches the caller wrapped in the Exception thrown below.
				int invoiceNbr = suppDto.getInvoiceNbrInd();
				// The empty string is passed through as given to the invoice DAO.
				invoiceDto = _entInvoiceDao.fetchInvDtls(invoiceNbr, "");

			} catch (Exception ex) {
				logger.fatal("Exception at ErrorCorrectionPaymentQueryService.getInvoiceDetails() while fetching supp fee : " + ex);
				throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.getInvoiceDetails() while updating SupplementFee : " + ex.Message, ex);
			}

			logger.debug("Exiting from ErrorCorrectionPaymentQueryService().getInvoiceDetails()");
			return invoiceDto;
		}

        /// <summary>
        /// Returns the supplement fee rows for one correction, keyed by account, fleet, expiry
        /// year, expiry month and correction uid, exactly as the DAO returns them.
        /// </summary>
        public CorrectionSupplementFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int corUid) {
			logger.debug("Entering at ErrorCorrectionPaymentQueryService.getSuppFeeFor()");

			CorrectionSupplementFeeDto[] dtos = null;
			try {
				dtos = _correctionSupplementFeeDao.getSupplementFeeDetail(accountNumber, fleetNumber,
											 fleetExpYear, fleetExpMonth, corUid);

			} catch (Exception ex) {
				logger.fatal("Exception at ErrorCorrectionPaymentQueryService.getSuppFeeFor() while fetching supp fee : " + ex);
				throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.getSuppFeeFor() while updating SupplementFee : " + ex.Message, ex);
			}

			logger.debug("Exiting from ErrorCorrectionPaymentQueryService.getSuppFeeFor()");
			return dtos;
		}

        /// <summary>
        /// Looks up one code table entry by table name and code, returning the DAO's result as is.
        /// </summary>
        public CodeTableDto getCodeTableDesc(string tableName, string tableCd) {
			logger.debug("Entering ErrorCorrectionPaymentQueryService.getCodeTableDesc()");

			CodeTableDto dto = null;
			try {
				dto = _codeTableDao.getCodeTableDtoByCode(tableName, tableCd);
			} catch (Exception ex) {
				logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.getCodeTableDesc() while fetching CodeTableDto : " + ex);
				throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.getCodeTableDesc() while updating SupplementFee : " + ex.Message, ex);
			}

            logger.debug("exiting ErrorCorrectionPaymentQueryService.getCodeTableDesc()");
			return dto;
		}

        /// <summary>
        /// Reads the current jurisdiction fee rows for a correction; getJurisFeesFromORI reads the
        /// same row type from the original-fee DAO, so the two can be compared.
        /// </summary>
        public CorrectionVehicleFeeDto[] getJurisFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string baseJuris) {
			logger.debug("Entering ErrorCorrectionPaymentQueryService.getJurisFees()");

			CorrectionVehicleFeeDto[] vehFeeDtos = null;
			try {
				// The fixed "U" is always passed as the last argument, so callers cannot choose
				// any other value through this method.
				vehFeeDtos = _correctionVehicleFeeDao.getJurisFees(accountNbr, fltNbr,
									fltExpCcYy, fltExpMm, corUid, baseJuris, "U");
			} catch (Exception ex) {

				logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.getJurisFees() while updating SupplementFee : ErrorMessage : " + ex);
				throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.getJurisFees() while updating SupplementFee : " + ex.Message, ex);

			}
			logger.debug("Exiting from ErrorCorrectionPaymentQueryService.getJurisFees()");
			return vehFeeDtos;
		}

        /// <summary>
        /// Returns the base vehicle fee rows for a correction from the correction base fee DAO.
        /// </summary>
        public List<CorrectionBaseVehFeesDto> getCorBaseVehFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid) {
			logger.debug("Entering ErrorCorrectionPaymentQueryService.getCorBaseVehFee()");

			List<CorrectionBaseVehFeesDto> correctionBaseVehFeesDtos = null;
			try {
				// The final argument is always -1 here; callers supply only the five key values.
				correctionBaseVehFeesDtos = _correctionBaseVehFeesDao.getCorBaseVehFee(accountNbr, fltNbr,
									fltExpCcYy, fltExpMm, coruid, -1);
			} catch (Exception ex) {

				logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.getCorBaseVehFee() while updating SupplementFee : ErrorMessage : " + ex);
				throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.getCorBaseVehFee() while updating SupplementFee : " + ex.Message, ex);

			}
			logger.debug("Exiting from ErrorCorrectionPaymentQueryService.getCorBaseVehFee()");
			return correctionBaseVehFeesDtos;
		}

        /// <summary>
        /// Counterpart of getCorBaseVehFee that reads the original base vehicle fee rows with the
        /// same key values and returns them in the same DTO type.
        /// </summary>
        public List<CorrectionBaseVehFeesDto> getCorOriBaseVehFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid) {
			logger.debug("Entering ErrorCorrectionPaymentQueryService.getCorOriBaseVehFee()");

			List<CorrectionBaseVehFeesDto> originalBaseVehFeesDtos = null;
			try {
				originalBaseVehFeesDtos = _correctionOriginalBaseVehFeesDao.getCorOriBaseVehFee(accountNbr, fltNbr,
									fltExpCcYy, fltExpMm, coruid);
			} catch (Exception ex) {

				logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.getCorOriBaseVehFee() while updating SupplementFee : ErrorMessage : " + ex);
				throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.getCorOriBaseVehFee() while updating SupplementFee : " + ex.Message, ex);

			}
			logger.debug("Exiting from ErrorCorrectionPaymentQueryService.getCorOriBaseVehFee()");
			return originalBaseVehFeesDtos;
		}

        /// <summary>
        /// Same keys and result type as getJurisFees, but read from the original-fee DAO, which
        /// takes no extra fixed argument.
        /// </summary>
        public CorrectionVehicleFeeDto[] getJurisFeesFromORI(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string baseJuris) {
			logger.debug("Entering ErrorCorrectionPaymentQueryService.getJurisFeesFromORI()");

			CorrectionVehicleFeeDto[] vehFeeDtos = null;
			try {
				vehFeeDtos = _correctionOriginalVehicleFeeDao.getJurisFees(accountNbr, fltNbr,
									fltExpCcYy, fltExpMm, corUid, baseJuris);
			} catch (Exception ex) {
				logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.getJurisFeesFromORI() while updating SupplementFee : ErrorMessage : " + ex);
				throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.getJurisFeesFromORI() while updating SupplementFee : " + ex.Message, ex);
			}
			logger.debug("Exiting from ErrorCorrectionPaymentQueryService.getJurisFeesFromORI()");
			return vehFeeDtos;
		}

        public decimal getInterest(int accountNbr, short fleetNbr,
										short fleetExpMm, short fleetExpYear,
										int corUid, DateTime reciptDt) {
			return 0;
		}

        /// <summary>
        /// Checks the current supplement type against each earlier supplement through the edit
        /// matrix and stops at the first one that produces an error, so the result holds at most
        /// one AppError; an empty result means the checks passed.
        /// </summary>
        public AppErrors editMatrix(int accountNo, short fleetNbr, short fltCcYY, short fltExpMm, short suppNbr, string currSuppType, string baseJuris, string path) {

			AppErrors appErrors = new AppErrors();
			try {
				// The parser is built for the "PAYMENT" matrix with the jurisdiction in upper
				// case; a null baseJuris fails here and is rethrown as a wrapped Exception.
				EditParser editParser = new EditParser("PAYMENT", baseJuris.ToUpper(), path);
				// Earlier supplements of the same account, fleet and expiry, relative to suppNbr;
				// a null array leaves the filtered list empty and the method returns no errors.
				SupplementDto[] supplementDtos = _supplementDao.searchPreviousSupplements(accountNo, fleetNbr, fltCcYY, fltExpMm, suppNbr);
				List<SupplementDto> filteredSuppDtos = new List<SupplementDto>();
				if (supplementDtos != null) {
					for (int i = 0; i < supplementDtos.Length; i++) {

						SupplementDto suppDto = supplementDtos[i];
						if (suppDto == null) {
							continue;
						}
						// Null entries and supplements whose trimmed state is "P" (any case) are
						// dropped, so only the remaining earlier supplements are checked against
						// the matrix.
						if (StringUtil.equalsIgnoreCaseOr(StringUtil.trim(suppDto.getSuppStateInd()), "P")) {
							continue;
						}
						filteredSuppDtos.Add(suppDto);

					}
				}

				string matrixActionForCurrSupp = null;
				string tempSuppType = "";
				string tmpSuppSts = "";
				// The filtered list is never null and holds no null entries, so each pass reads
				// the type and state of a real supplement.
				for (int j = 0; (filteredSuppDtos != null) && (j < filteredSuppDtos.Count); j++) {

					bool finalMatrixCheck = true;
					SupplementDto suppDto = filteredSuppDtos[j];

					if (suppDto != null) {
						tempSuppType = suppDto.getSuppTypeInd();
						tmpSuppSts = suppDto.getSuppStateInd();

						// The action is looked up with the current supplement type first and the
						// earlier supplement's type second.
						matrixActionForCurrSupp = editParser.getMatrixAction(currSuppType, tempSuppType);
					}
					// Action "P" raises an error and ends the loop; "V" checks for open vehicles
					// and "X" keeps the loop going.
					if (StringUtil.equalsIgnoreCase(matrixActionForCurrSupp, "P")) {
						AppError matrixError = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR33), suppDto.getSuppNbr(), tempSuppType, tmpSuppSts));
						appErrors.addAppError(matrixError);
						finalMatrixCheck = false;
					} else if (StringUtil.equalsIgnoreCase(matrixActionForCurrSupp, "V")) {
						// This query uses the current supplement number and the fleet keys only,
						// not the earlier supplement in hand, so it gives the same answer on every
						// pass that reaches it.
						bool wariningFlag = _vehicleSupplementDao.isAnyVehicleFoundInPreviousOpenSupp(
											accountNo, fleetNbr, fltCcYY, fltExpMm, suppNbr);
						if (wariningFlag) {
							AppError matrixError = new AppError("PAYMENT", string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY20),
											suppDto.SuppNbr, suppDto.SuppTypeInd), "00030");
							appErrors.addAppError(matrixError);
							finalMatrixCheck = false;
						}
					} else if (StringUtil.equalsIgnoreCase(matrixActionForCurrSupp, "X")) {
						// Reached when the action is "X"; it keeps the loop going.
						finalMatrixCheck = true;
					}

					// Any action other than "P", "V" or "X", including null, leaves the flag true,
					// so the loop moves on to the next earlier supplement.
					if (!finalMatrixCheck) {
						break;
					}
				}

			} catch (Exception ex) {
				logger.fatal("Exception in ErrorCorrectionPaymentQueryService.editMatrix()" + ex.Message);
				throw new Exception("Exception in ErrorCorrectionPaymentQueryService.editMatrix():" + ex.Message, ex);
			} finally {
			}
			return appErrors;
		}

        /// <summary>
        /// Passes account, fleet number, expiry year and supplement number to the supplement DAO
        /// and returns its unpaid supplements unchanged.
        /// </summary>
        public SupplementDto[] searchNotPaidSupplements(int accountNbr, short fleetNo, short fleetExpCcyy, short suppNo) {
			SupplementDto[] supplementDtos = null;
			try {
				supplementDtos = _supplementDao.searchNonPaidSupplement(accountNbr, fleetNo, fleetExpCcyy, suppNo);
			} catch (Exception ex) {
				logger.fatal("Exception in ErrorCorrectionPaymentQueryService.searchNotPaidSupplements()" + ex.Message);
				throw new Exception("Exception in ErrorCorrectionPaymentQueryService.searchNotPaidSupplements() : " + ex.Message, ex);
			}
			return supplementDtos;
		}

        /// <summary>
        /// Checks entered payments against the amount still due (difference) and returns every rule
        /// that failed, so one call can report several errors together.
        /// </summary>
        public AppErrors validate(PaymentDto paymentDto, ArrayList payDetailsList, decimal difference) {
			logger.debug("Entering ErrorCorrectionPaymentQueryService.validate()");
			AppErrors appErrors = new AppErrors();
			try {
				// Received money is the sum of cash, check, credit card and wire transfer amounts.
				decimal recvdCash = paymentDto.getPayCashM() + paymentDto.getPayCheckM() + paymentDto.getPayCreditCardM() + paymentDto.getPayWireTfrM();

				// Example: difference 100 with nothing received adds this error and also the
				// shortfall error below; difference 0 with nothing received adds neither.
				if (difference > 0 && recvdCash <= 0) {
					AppError appError = new AppError("totPay", "errors.required", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR34), "IRPVH:00001");
					appErrors.addAppError(appError);
				}

				// The shortfall and overpayment checks exclude each other, so at most one of them
				// is added; for example a negative difference with nothing received counts as an
				// overpayment.
				if (recvdCash < difference) {
					AppError appError = new AppError("usdotNo", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR35),
									"IRP:00010", false);
					appErrors.addAppError(appError);
				}

				if (recvdCash > difference) {
					AppError appError = new AppError("usdotNo", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY09),
									"IRP:00010", false);
					appErrors.addAppError(appError);
				}


				int wtCount = 0;
				int othrCount = 0;
				int ccCount = 0;
				// Each element must be a PaymentRowBean, or the cast throws and the failure
				// reaches the caller.
				for (int i = 0; i < payDetailsList.Count; i++) {
					PaymentRowBean rowBean = (PaymentRowBean)payDetailsList[i];

					if (StringUtil.equalsIgnoreCase(rowBean.getPayType(), "WT")) {
						wtCount++;
					}

					if (StringUtil.equalsIgnoreCase(rowBean.getPayType(), "OT")) {
						othrCount++;
					}

					if (StringUtil.equalsIgnoreCase(rowBean.getPayType(), "CC")) {
						ccCount++;
					}


					// The per-row blank checks apply only while money is still due; a null amount
					// or number throws on Trim rather than counting as blank.
					if (difference > 0) {
						if (StringUtil.equalsIgnoreCase(rowBean.getAmount().Trim(), "")) {
							AppError appError = new AppError("amount", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY10), "IRP:00010");
							appErrors.addAppError(appError);
						}

						if (StringUtil.equalsIgnoreCase(rowBean.getNbr().Trim(), "")) {
							AppError appError = new AppError("nbr", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR36), "IRP:00010");
							appErrors.addAppError(appError);
						}


						if (StringUtil.equalsIgnoreCase(rowBean.getNbr().Trim(), "")) {
							AppError appError = new AppError("nbr", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR37), "IRP:00010");
							appErrors.addAppError(appError);
						}
					}
				}


				// Each of wire transfer, other and credit card may appear on at most one row; two
				// "WT" rows, for example, add this error once, however many extra rows there are.
				if (wtCount > 1) {
					AppError appError = new AppError("nbr", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY12), "IRP:00010");
					appErrors.addAppError(appError);
				}

				if (othrCount > 1) {
					AppError appError = new AppError("nbr", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR38), "IRP:00010");
					appErrors.addAppError(appError);
				}

				if (ccCount > 1) {
					AppError appError = new AppError("nbr", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR39), "IRP:00010");
					appErrors.addAppError(appError);
				}

			} catch (Exception ex) {
				throw ex;
			}
			logger.debug("Exiting ErrorCorrectionPaymentQueryService.validate()");
			return appErrors;
		}

        public PaymentDto getPayment(int i) {
			PaymentDto paymentDto = null;
			try {
			} catch (Exception ex) {
				logger.fatal("Exception in ErrorCorrectionPaymentQueryService.getPayment()" + ex.Message);
				throw new Exception("Exception in ErrorCorrectionPaymentQueryService.getPayment() : " + ex.Message, ex);
			}
			return paymentDto;
		}

        /// <summary>
        /// Reports an error for each of the two issue dates on the supplement that lies before the
        /// current moment.
        /// </summary>
        public AppErrors validatePostPayment(SupplementDto supplementDto, SessionContext irpSessionContext) {
			logger.debug("Entering ErrorCorrectionPaymentQueryService.validatePostPayment()");
			AppErrors appErrors = new AppErrors();
			try {
				// The comparison includes the time of day, so a date of today at midnight already
				// counts as earlier than now.
				if (supplementDto.getTvrIssueD() < DateTime.Now) {
					AppError appError = new AppError("tvrIsueD", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR43), "IRPVH:00001");
					appErrors.addAppError(appError);
				}

				if (supplementDto.getCabCardIssD() < DateTime.Now) {
					AppError appError = new AppError("creIsueD", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR44), "IRPVH:00001");
					appErrors.addAppError(appError);
				}

			} catch (Exception ex) {
				throw ex;
			}
			logger.debug("Exiting ErrorCorrectionPaymentQueryService.validatePostPayment()");
			return appErrors;
		}

        public PaymentDto getPaymentRefID(int i) {
			PaymentDto paymentDto = null;
			try {
				paymentDto = null;
			} catch (Exception ex) {
				logger.fatal("Exception in ErrorCorrectionPaymentQueryService.getPaymentRefID()" + ex.Message);
				throw new Exception("Exception in ErrorCorrectionPaymentQueryService.getPaymentRefID() : " + ex.Message, ex);
			}
			return paymentDto;
		}

        /// <summary>
        /// Looks up vehicle fee rows by financial transaction id and base jurisdiction through the
        /// vehicle fee DAO.
        /// </summary>
        public VehicleFeeDto[] getJurisFeesWithFinancialTransId(int financialTrans, string baseJuris) {

			logger.debug("Entering ErrorCorrectionPaymentQueryService.getJurisFeesWithFinancialTransId()");

			VehicleFeeDto[] vehFeeDtos = null;
			try {
				vehFeeDtos = _vehicleFeeDao.getJurisFeesWithFinancialTransId(financialTrans, baseJuris);
			} catch (Exception ex) {
				logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.getJurisFeesWithFinancialTransId() while updating SupplementFee : ErrorMessage : " + ex);
				throw new Exception("Exception in ErrorCorrectionPaymentQueryService.getJurisFeesWithFinancialTransId() : " + ex.Message, ex);
			}
			logger.debug("Exiting from ErrorCorrectionPaymentQueryService.getJurisFeesWithFinancialTransId()");
			return vehFeeDtos;
		}

        /// <summary>
        /// Last timestamp handed out by getTvrNo, shared by every instance; it starts at the moment
        /// the type is first used, so a call within that same second is pushed one second past it.
        /// </summary>
        private static DateTime lastCurrentTime = DateTime.Now;
		private static readonly object lastCurrentTimeLock = new object();
		public int getNewPayRefId() {
			logger.debug("Entering ErrorCorrectionPaymentQueryService.getNewPayRefId()");
			int payRefId = 0;
			try {
			} catch (Exception ex) {
				logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.getNewPayRefId() while updating SupplementFee : ErrorMessage : " + ex);
				throw new Exception("Exception in ErrorCorrectionPaymentQueryService.getNewPayRefId() : " + ex.Message, ex);
			}
			logger.debug("Exiting from ErrorCorrectionPaymentQueryService.getNewPayRefId()");
			return payRefId;
		}

        /// <summary>
        /// Takes the account, fleet, expiry and correction uid from the session context and totals
        /// the administrative fee of every supplement fee row whose fee type is "ADM" in any case.
        /// </summary>
        public decimal getAdminFee(SessionContext irpSessionContext) {
			logger.debug("Entering from ErrorCorrectionPaymentQueryService.getAdminFee()");
			decimal adminFee = .0M;
			try {
				int accntNmbr = irpSessionContext.getAccountNumber();
				short fltNbr = irpSessionContext.getFleetNumber();
				short fltMth = irpSessionContext.getFleetExpMm();
				short fltyear = irpSessionContext.getFleetExpCcYy();
				short supNo = irpSessionContext.getSupplementNbr();
				int corUid = irpSessionContext.getCorUid();

				// The expiry year is passed before the month, the same order getSuppFeeFor uses
				// for this DAO call.
				CorrectionSupplementFeeDto[] dtos = _correctionSupplementFeeDao.getSupplementFeeDetail(accntNmbr, fltNbr, fltyear, fltMth, corUid);

				// An empty array yields 0; a null array fails here and is rethrown wrapped.
				for (int i = 0; i < dtos.Length; i++) {
					if (StringUtil.equalsIgnoreCase(dtos[i].getAdmFeeType(), "ADM"))
						adminFee = adminFee + dtos[i].getAdmFeeM();
				}

			} catch (Exception ex) {
				logger.fatal("Exception while inserting ErrorCorrectionPaymentQueryService.getAdminFee() from database.", ex);
				throw new Exception("ErrorCorrectionPaymentQueryService:getAdminFee():" + ex.Message, ex);
			}
			logger.debug("Exit from ErrorCorrectionPaymentQueryService.getAdminFee()");
			return adminFee;
		}

        /// <summary>
        /// Builds the number from the fleet expiry year, the Julian dates of the temporary
        /// authority's first and last day, and the clock time of the call.
        /// </summary>
        public string getTvrNo(CorrectionRegistrantDto registrantDto,
								CorrectionVehicleSupplementDto vehicleSupplementDto) {
			logger.debug("Entering the method ErrorcorrectionPaymentServiceImpl.getTvrNo()");
			string tvrNo = "";
			try {

				// Start date is the registrant's temporary authority issue date; only year, month
				// and day are used.
				double startJulian = DateToJulian(registrantDto.getTmpAuthIssDt().Year,
							registrantDto.getTmpAuthIssDt().Month,
							registrantDto.getTmpAuthIssDt().Day);
				// The format gives seven integer digits and four decimals, so for current dates
				// the fixed Substring positions below land on digits of the whole-day part.
				string startJulianCalendarStr = startJulian.ToString("#######.0000");

				// End date is the issue date plus the vehicle supplement's temporary authority day
				// count.
				DateTime endDate = registrantDto.getTmpAuthIssDt().
							AddDays(vehicleSupplementDto.getTmpAuthDaysNbr());
				double endJulian = DateToJulian(endDate.Year,
							endDate.Month,
							endDate.Day);
				string endJulianCalendarStr = endJulian.ToString("#######.0000");

				// The current time is truncated to whole seconds so it can be compared with and
				// stepped past the shared timestamp.
				DateTime currDat = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
							DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
				// Keeps each generated number unique to the second within this process: if the
				// clock has not passed the last stamp, the time is pushed forward one second at a
				// time. The static field is shared by all instances and guarded by a lock.
				lock (lastCurrentTimeLock) {
					while (lastCurrentTime >= currDat) {
						currDat = currDat.AddSeconds(1);
					}
					lastCurrentTime = currDat;
				}


				// Example: expiry year 2000, issue date 2000-01-01 (2451544.5000), 30 days (end
				// 2451574.5000), time 14:05:37 gives "00"+"1"+"-"+"57"+"-"+"1405-37"+"3"+"157" =
				// "001-57-1405-373157"; the digit after the seconds is the tens digit of the
				// clock's current second, read as 0.37 formatted "0.37".
				tvrNo = Convert.ToString(registrantDto.getFltExpCcYy()).Substring(2, 2) + startJulianCalendarStr.Substring(3, 1) + "-"
							+ endJulianCalendarStr.Substring(4, 2) + "-" + currDat.ToString("HHmm-ss")
							+ (Convert.ToDecimal(Convert.ToDecimal(DateTime.Now.Second) / 100M).ToString("0.00")).Substring(2, 1)
							+ endJulianCalendarStr.Substring(3, 3);

			} catch (Exception ex) {
				logger.fatal("Exception in ErrorcorrectionPaymentServiceImpl.getTvrNo():" + ex.Message);
				throw new Exception("Exception in ErrorcorrectionPaymentServiceImpl.getTvrNo():" + ex.Message, ex);
			}
			return tvrNo;
		}

        /// <summary>
        /// Integer Julian Day Number by the Fliegel and Van Flandern formula, with C# integer
        /// division truncating toward zero, minus 0.5 for midnight; for 2000-01-01, (m-14)/12 is -1
        /// and the terms give 2483334+336-51+1-32075 = 2451545, returned as 2451544.5.
        /// </summary>
        private double DateToJulian(int y, int m, int d) {
			return (1461 * (y + 4800 + (m - 14) / 12)) / 4 +
						(367 * (m - 2 - 12 * ((m - 14) / 12))) / 12 -
						(3 * ((y + 4900 + (m - 14) / 12) / 100)) / 4 + d - 32075- .5;
		}


		public List<McsIrCorSupFeeUsdDto> getMcsIrCorSupFeeUsdDtos(int accountNbr,
																	string admFeeType,
																	short flExpCcyy,
																	short flExpMm,
																	short flNbr,
																	int uid) {
			logger.debug("Entering at ErrorCorrectionPaymentQueryService.getMcsIrCorSupFeeUsdDtos()");

			List<McsIrCorSupFeeUsdDto> vehicleList = null;
			try {
			} catch (Exception ex) {
				logger.fatal("Exception at ErrorCorrectionPaymentQueryService.getMcsIrCorSupFeeUsdDtos() while fetching supp fee : " + ex);
				throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.getMcsIrCorSupFeeUsdDtos() while updating SupplementFee : " + ex.Message, ex);
			}

			logger.debug("Exiting from ErrorCorrectionPaymentQueryService.getMcsIrCorSupFeeUsdDtos()");

			return vehicleList;
		}

        /// <summary>
        /// Fetches one vehicle fee record for a jurisdiction on a correction, passing expiry month
        /// before year in the order received.
        /// </summary>
        public VehicleFeeDto getJurisFeesForErrorCorrection(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy,
												 short suppNbr, string juris, int corUid) {
			// The new instance is replaced by whatever the DAO returns, including null; it is
			// returned only if the DAO call is never reached.
			VehicleFeeDto dto = new VehicleFeeDto();
			logger.debug("Entering at ErrorCorrectionPaymentQueryService.getJurisFeesForErrorCorrection()");

			try {
				dto = _vehicleFeeDao.getJurisFeesForErrorCorrection(clientNo, fltNo, fltExpMm, fltExpCcYy, suppNbr, juris, corUid);
			} catch (Exception ex) {
				logger.fatal("Exception at ErrorCorrectionPaymentQueryService.getJurisFeesForErrorCorrection() while fetching supp fee : " + ex);
				throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.getJurisFeesForErrorCorrection() while updating SupplementFee : " + ex.Message, ex);
			}

			return dto;
		}
	}
}
