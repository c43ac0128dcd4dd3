/*
 * Runs status and eligibility checks for IRP supplement work and wraps supplement lookups for
 * search, inquiry, transmittal and activity reports. CheckStatus loads the session's fleet and
 * turns the client and fleet status codes into text through code tables. It then gates the
 * session's IRP function on those statuses and adds the results of
 * validateForSupplementProcessing. checkDualYearAval and validateForFTF check the next-year
 * renewal and a fleet-to-fleet move. Validation results go into an AppErrors collection that is
 * returned, not thrown. Most lookup methods pass straight through to _supplementDao, and on
 * failure they log and rethrow a wrapped exception.
 */
using System;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
	public partial class SupplementQueryService : ISupplementQueryService
	{
		/// <summary>
		/// Builds the status errors for the current session: it resolves which fleet cycle applies,
		/// reads client, IRP and fleet statuses, applies the function-specific status rules, and
		/// then appends the supplement-processing validation for the session's supplement.
		/// </summary>
		public AppErrors CheckStatus ( SessionContext irpSessionContext )
		{
			AppErrors appErrors = new AppErrors ();

			Utility.Standard.Dto.IFTA.IfFleetDto ifFleetDto = null;
			Utility.Standard.Dto.IRP.FleetDto fleetDto = null;
			bool Upd_Flag = false;

			try
			{



				// For the renewal functions RWC, RNC and REI, it first looks for the fleet under
				// the new expiry, and Upd_Flag records whether that fleet exists.
				if (StringUtil.equalsIgnoreCaseOr ( irpSessionContext.getIrpFunction () , new string [] {"RWC" , "RNC" , "REI" } ) )
				{
					fleetDto = _fleetDao.fetchFleetDto ( Convert.ToInt32 ( irpSessionContext.getAccountNumber () ) , irpSessionContext.getFleetNumber () , irpSessionContext.getFleetExpCcYy () , irpSessionContext.getFleetExpMm () );

					if ( fleetDto != null)
					{ Upd_Flag = true ; }
				}

				// A renewal whose new-expiry fleet is not there yet falls back to the old expiry
				// year and month. For example, an RNC with nothing saved under the new cycle is
				// checked against the cycle being renewed. Every other case, including a renewal
				// that was found, fetches again under the current expiry.
				if (StringUtil.equalsIgnoreCaseOr ( irpSessionContext.getIrpFunction () , new string [] {"RWC" , "RNC" , "REI" } ) && !Upd_Flag)
				{
					fleetDto = _fleetDao.fetchFleetDto ( Convert.ToInt32 ( irpSessionContext.getAccountNumber () ) , irpSessionContext.getFleetNumber () , irpSessionContext.getOldFleetExpCcYy () , irpSessionContext.getOldFleetExpMm () );
				}
				else
				{
					fleetDto = _fleetDao.fetchFleetDto ( Convert.ToInt32 ( irpSessionContext.getAccountNumber () ) , irpSessionContext.getFleetNumber () , irpSessionContext.getFleetExpCcYy () , irpSessionContext.getFleetExpMm () );
				}

				String T_E_Status = null;
				String F_T_IRP_Status = null;
				String F_T_Status = null;
				String C_T_Status = null;
				String F_T_Status_Desc = null;
				String UCR_Pin_Status = null;
				String MessageID = string.Empty;

				// getClientStatus can record errors in appErrors, and those errors later decide
				// whether the status rules run. The code is translated through the ENTCLSTS table
				// so the error text can show a description instead of the raw code.
				T_E_Status = _iCustomerQueryService.getClientStatus ( Convert.ToInt32 ( irpSessionContext.getAccountNumber () ) , appErrors );
				CodeTableDto codeTableDto2 = _codeTableDao.getCodeTableDtoByCode ( "ENTCLSTS" , T_E_Status );

				if (codeTableDto2 != null)
				{
					C_T_Status = codeTableDto2.getTableE ();
				}

				// The fleet fetched above must exist, because its expiry year and month are read
				// here. A null fleet makes this line throw, and the catch below rethrows it.
				F_T_IRP_Status = _iFleetQueryService.getIrpStatus ( Convert.ToInt32 ( irpSessionContext.getAccountNumber () ) , irpSessionContext.getFleetNumber () , fleetDto.getFltExpYear () , fleetDto.getFltExpMonth () );

				// A second fleet read supplies FltStatus, which is the fleet record status. It is
				// kept apart from the IRP status just fetched, and both go to the status checks.
				FleetDto fleetDto1 = _fleetDao.fetchFleet ( Convert.ToInt32 ( irpSessionContext.getAccountNumber () ) , irpSessionContext.getFleetNumber () , fleetDto.getFltExpYear () , fleetDto.getFltExpMonth () );
				F_T_Status = fleetDto1.FltStatus;

				// The description of the IRP status comes from the FLTSTS table and is used only
				// in the GEN1120 message. It stays null if the code is not in the table.
				CodeTableDto codeTableDto1 = _codeTableDao.getCodeTableDtoByCode ( "FLTSTS" , F_T_IRP_Status );
				if (codeTableDto1 != null)
				{
					F_T_Status_Desc = codeTableDto1.getTableE ();
				}

				if (StringUtil.equalsIgnoreCase ( IrpSettings.IftaFlag , "Y" ))
				{
				}

				// The status rules run only when extractErrors returns null, so an error already
				// recorded by the client status lookup stops them.
				if (appErrors.extractErrors() == null)
				{
					// Audit and error-correction functions (AUD, EOD, EOU) use their own
					// permission rule. A denial adds GEN1120 with the client status text, the
					// fleet status description and UCR_Pin_Status, which is still null at this
					// point.
					if (StringUtil.equalsIgnoreCaseOr ( irpSessionContext.getIrpFunction () , new string [] {"AUD" , "EOD" , "EOU" } ) )
					{
						if (_statusCheck.Allow_Audit_Error_Correction_IRP_IFTA ( F_T_IRP_Status , F_T_Status , T_E_Status ))
						{
						}
						else
						{
							appErrors.addAppError ( new AppError ( string.Format ( UtilSettings.ErrorMessages ( ErrorMessages.GEN1120 ) , C_T_Status , F_T_Status_Desc , UCR_Pin_Status ) ) );
						}
					}
					else
					{
						// Every other function needs general IRP processing to be allowed. DEV and
						// CVN must also pass the deletion and no-fee-amendment rule, so a fleet
						// can be open for processing and still refuse those two functions.
						if (_statusCheck.Allow_IRP_Processing ( F_T_IRP_Status , F_T_Status , T_E_Status ))
						{
							if (StringUtil.equalsIgnoreCaseOr ( irpSessionContext.getIrpFunction () , new string [] {"DEV" , "CVN"} ))
							{
								if (!_statusCheck.Allow_IRP_Deletions_NoFeeAmends ( F_T_IRP_Status , F_T_Status , T_E_Status ))
								{
									appErrors.addAppError ( new AppError ( string.Format ( UtilSettings.ErrorMessages ( ErrorMessages.GEN1120 ) , C_T_Status , F_T_Status_Desc , UCR_Pin_Status ) ) );
								}
							}
						}
						else
						{
							appErrors.addAppError ( new AppError ( string.Format ( UtilSettings.ErrorMessages ( ErrorMessages.GEN1120 ) , C_T_Status , F_T_Status_Desc , UCR_Pin_Status ) ) );
						}
					}
				}

				if (!irpSessionContext.IsInternal)
				{
				}


				// This validation runs whatever the status checks found, so the caller receives
				// status and supplement errors together.
				appErrors.addAppErrors ( validateForSupplementProcessing ( irpSessionContext , Convert.ToInt32 ( irpSessionContext.getAccountNumber () ) , irpSessionContext.getFleetNumber () , irpSessionContext.getFleetExpCcYy () , irpSessionContext.getFleetExpMm () , irpSessionContext.getSupplementNbr () ) );



			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{

			}
			return appErrors;
		}

		/// <summary>
		/// Finds the next new supplement number, loads the earlier supplements below it, and
		/// reports the first one whose state is not in the allowed set. The break means at most one
		/// GENWEBP23 error is added.
		/// </summary>
		private AppErrors validateForNoOutStandingLiablities ( SessionContext irpSessionContext )
		{


			AppErrors appErrors = new AppErrors ();


			short FleetSuppNo = _supplementDao.getNewSupplementNbr ( Convert.ToInt32 ( irpSessionContext.AccountNumber ) , irpSessionContext.getFleetNumber () , irpSessionContext.getFleetExpCcYy () , irpSessionContext.getFleetExpMm () );

			SupplementDto [] supplementdto = _supplementDao.searchPreviousSupplements ( Convert.ToInt32 ( irpSessionContext.AccountNumber ) , irpSessionContext.getFleetNumber () , irpSessionContext.getFleetExpCcYy () , irpSessionContext.getFleetExpMm () , FleetSuppNo );

			for (int i = 0; i < supplementdto.Length; i++)
			{
				if (irpSessionContext.IsInternal)
				{
					// Internal sessions accept states P, C, R and D. The external branch also
					// accepts I, so an external user is not blocked by a supplement in state I.
					if (!StringUtil.equalsIgnoreCaseOr ( supplementdto [i].SuppStateInd , new string [] { "P" , "C" , "R" , "D" } ))
					{
						appErrors.addAppError ( new AppError ( string.Format ( UtilSettings.ErrorMessages ( ErrorMessages.GENWEBP23 ) , supplementdto [i].SuppNbr , supplementdto [i].SuppTypeInd ) , true , false , irpSessionContext.IsInternal ) );
						break;
					}
				}
				else
				{
					if (!StringUtil.equalsIgnoreCaseOr ( supplementdto [i].SuppStateInd , new string [] { "P" , "C" , "R" , "D" , "I" } ))
					{
						appErrors.addAppError ( new AppError ( string.Format ( UtilSettings.ErrorMessages ( ErrorMessages.GENWEBP23 ) , supplementdto [i].SuppNbr , supplementdto [i].SuppTypeInd ) , true , false ) );
						break;
					}
				}
			}

			return appErrors;
		}

		/// <summary>
		/// Checks whether a next-year renewal supplement already exists for the fleet cycle.
		/// Renewal functions look it up from the old expiry, the cycle being renewed, and other
		/// functions use the current expiry.
		/// </summary>
		public AppErrors checkDualYearAval ( SessionContext irpSessionContext )
		{
			AppErrors          appErrors    = new AppErrors ();
			String             irpFn        = irpSessionContext.getIrpFunction ();
			int                accountNbr   = irpSessionContext.getAccountNumber ();
			short              flNbr        = irpSessionContext.getFleetNumber ();
			short              flYear       = 0;
			short              flMonth      = 0;
			if (StringUtil.equalsIgnoreCaseOr ( irpFn , new string [] { "RWC" , "RNC" , "REI" } ))
			{
				flYear  = irpSessionContext.OldFleetExpCcYy;
				flMonth = irpSessionContext.OldFleetExpMm;
			}
			else
			{
				flYear  = irpSessionContext.FleetExpCcYy;
				flMonth = irpSessionContext.FleetExpMm;
			}
			try
			{
				// An empty function code throws here. The catch below logs it and rethrows it
				// wrapped with the method name.
				if (StringUtil.isEmpty ( irpFn ))
				{
					throw new Exception ( "Supplement type not found." );
				}

				// If no next-year renewal supplement is found, the method returns no errors.
				SupplementDto currentCycle = _supplementDao.getNextYearRenewalSupplement ( accountNbr , flNbr , flYear , flMonth );

				if (null != currentCycle)
				{
					// For the listed functions, state O gives IRPSUPP35 and states I, P, C or R
					// give IRPSUPP13. Any other state, or any other function, adds nothing. The O
					// test is case-sensitive, while the state list is compared ignoring case.
					if (StringUtil.equalsIgnoreCaseOr ( irpFn , new string [] { "RWC" , "RNC" , "AUD" , "EOD", "EOU", "REI" } ))
					{
						if (currentCycle.SuppStateInd == "O")
						{
							appErrors.addAppError ( UtilSettings.ApplicationMessages( ErrorMessages.IRPSUPP35 ));
						}
						else if (StringUtil.equalsIgnoreCaseOr ( currentCycle.SuppStateInd , new string [] { "I" , "P" , "C" , "R" } ))
						{
							   appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP13));
						}
					}	   
				}
			}
			catch ( Exception e )
			{
				logger.fatal ( "Entering at SupplementQueryService.checkDualYearAval()" + e.Message );
				throw new Exception ( "SupplementQueryService:checkDualYearAval() " + e.Message , e );
			}
			return appErrors;
		}
		/// <summary>
		/// Returns one page of supplements for the inquiry tree. The total and start index are
		/// passed by ref so the caller can keep them between pages.
		/// </summary>
		public DataSet fetchSupplementForInquiryTree ( int accountNbr , int flNbr , int flYear , int flMonth , ref int startIndex , bool isStartIndexSupp , int count , ref int totalCount )
		{
			DataSet ds = null;
			try
			{
				// A totalCount of zero is taken to mean "not yet counted". Passing back the value
				// returned earlier skips the count query on later pages.
				if (totalCount == 0)
				{
					// Convert.ToInt16 throws OverflowException for values outside the short range,
					// and that exception is wrapped by the catch below.
					totalCount = _supplementDao.fetchSupplementCountForInquiryTree ( accountNbr , Convert.ToInt16 ( flNbr ) , Convert.ToInt16 ( flYear ) , Convert.ToInt16 ( flMonth ) );
				}
				if (isStartIndexSupp)
				{
					// When isStartIndexSupp is set, startIndex comes in as a supplement number and
					// is turned into its row position. That position is rounded down to a multiple
					// of ten, so 27 becomes 20 and the page starts at a block boundary.
					startIndex = _supplementDao.fetchSupplementIndexForInquiryTree ( accountNbr , Convert.ToInt16 ( flNbr ) , Convert.ToInt16 ( flYear ) , Convert.ToInt16 ( flMonth ) , startIndex );
					startIndex = (int) ( Math.Floor ( startIndex / 10d ) * 10d );
				}
				int cnt = count;
				// A count of -1 asks for every row, using the total. If the resulting count is
				// zero or less, no query is made and null is returned.
				if (cnt == - 1)
				{
					cnt = totalCount;
				}
				if (cnt > 0)
					ds = _supplementDao.fetchSupplementForInqiryTree ( accountNbr , Convert.ToInt16 ( flNbr ) , Convert.ToInt16 ( flYear ) , Convert.ToInt16 ( flMonth ) , startIndex , cnt );


			}
			catch ( Exception ex )
			{
				logger.fatal ( "Exception in fetching SupplementQueryService.fetchSupplementForInquiryTree() from database." + ex.Message , ex );
				throw new Exception ( "Exception occured at SupplementQueryService.fetchSupplementForInquiryTree()  : " + ex.Message , ex );
			}
			return ds;
		}


		/// <summary>
		/// Validates moving supplements from oldFleetNbr to the session's fleet. The else-if chain
		/// reports only the first failure among fleet existence, fleet type, missing month, expiry,
		/// same fleet, zero fleet, trailer mismatch and service provider. The expiry-match check
		/// after the chain runs on its own.
		/// </summary>
		public AppErrors validateForFTF(SessionContext irpSessionContext, short oldFleetNbr)
		{
			logger.debug("Entering SupplementQueryService.validateForFTF()");
			AppErrors appErrors = new AppErrors();
			short FleetMonth = irpSessionContext.getFleetExpMm();
			short FleetYear = irpSessionContext.getFleetExpCcYy();
			try
			{
				// Today's date is split into parts so it can be compared field by field with the
				// session's expiry year and month.
				short month = Convert.ToInt16(DateTime.Now.Month);
				short year = Convert.ToInt16(DateTime.Now.Year);
				short day = Convert.ToInt16(DateTime.Now.Day);
				// The old fleet is looked up with the session's expiry year and a month of 0.
				FleetDto fleetdto = _fleetDao.fetchFleet(Convert.ToInt32(irpSessionContext.getAccountNumber()), oldFleetNbr, FleetYear, 0);
				if (fleetdto == null)
				{
					appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH166)));
				}
				else if (fleetdto.CMVFleetType.Equals(CMV_FLEET_TYPES.INTRASTATE))
					appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH408)));
				else if (FleetMonth == 0)
				{
					AppError error = new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP05));
					appErrors.addAppError(error);
				}
				else if ((year > FleetYear) || ((year == FleetYear) && ((month > FleetMonth) || ((month == FleetMonth) && (day >= fleetdto.getFltExpDay())))))
				{
					// The fleet counts as expired when today is on or after its expiry. The day
					// comes from the old fleet record. For example, with the same year and month
					// and an expiry day of 30, day 30 fails and day 29 passes.
					AppError error = new AppError("FleetNo", "global.error.msg", UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP20), "IRP:00010");
					appErrors.addAppError(error);
				}
				else if (irpSessionContext.getFleetNumber() == oldFleetNbr)
				{
					AppError error = new AppError("FleetNo", "global.error.msg", UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP21), "IRP:00010");
					appErrors.addAppError(error);
				}
				else if (oldFleetNbr == 0)
				{
					// This is reached only if the fetch above found a fleet for fleet number zero.
					AppError error = new AppError("FleetNo", "global.error.msg", UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP22), "IRP:00010");
					appErrors.addAppError(error);
				}
				else if ((StringUtil.equalsIgnoreCase(fleetdto.CMVFleetType, CMV_FLEET_TYPES.RESTRICTED) && irpSessionContext.IsTrailerFleet == false)
					 || (StringUtil.equalsIgnoreCase(fleetdto.CMVFleetType, CMV_FLEET_TYPES.IRP) && irpSessionContext.IsTrailerFleet == true))
				{
					// A restricted fleet type needs a trailer-fleet session, and the IRP type
					// needs a non-trailer session. Either mismatch adds IRPSUPP57.
					appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP57), true));
				}
				// Validation for Service Provider
				else if (fleetdto != null && irpSessionContext.Role != null && irpSessionContext.Role.Equals(Constants.Rooll.SRVC_PRVDR))
				{
					// A service-provider user may only use an old fleet whose provider id matches
					// the session's provider.
					if (!fleetdto.SrvcProviderId.Equals(irpSessionContext.SrvcProviderCan))
					{
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN6013, new string [] { fleetdto.AccountNbr.ToString(), fleetdto.FleetNbr.ToString() }));
					}
				}

				if (fleetdto != null && (new DateTime(fleetdto.FltExpYear, fleetdto.FltExpMonth, fleetdto.FltExpDay)).Date < (DateTime.Today.Date))
				{
				}
				// Whenever the old fleet exists, its expiry year and month must match the
				// session's. For example, an old fleet with expiry month 6 against a session month
				// of 3 adds IRPFLT136 even if the chain already added another error.
				if (fleetdto != null && (fleetdto.FltExpYear != irpSessionContext.getFleetExpCcYy() || fleetdto.FltExpMonth != irpSessionContext.getFleetExpMm()))
				{
					appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT136), false));
				}
				if (fleetdto != null)
				{
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in SupplementQueryService.validateForFTF()--" + ex);
				throw new Exception("Exception at SupplementQueryService.validateForFTF() : " + ex.Message, ex);
			}
			finally
			{
			}
			logger.debug("Exiting SupplementQueryService.validateForFTF()");
			return appErrors;
		}

		/// <summary>
		/// For Supplement Search
		/// </summary>
		/// <param name="accountNbr"></param>
		/// <param name="fleetNo"></param>
		/// <param name="fleetExpCcyy"></param>
		/// <param name="suppNo"></param>
		/// <returns></returns>
		public SupplementDto [] searchOpenSupplements(int accountNbr,Int16 fleetNo,Int16 fleetExpCcyy,Int16 suppNo)
		{

			logger.debug("entering SupplementQueryService.searchOpenSupplements()");

			SupplementDto [] supplementDtos = null;
			try
			{
				// Passes the filters straight to the DAO, and the result can be whatever the DAO
				// returns, including null. The rethrown exception carries only the message text.
				supplementDtos = _supplementDao.searchOpenSupplements(accountNbr,fleetNo,fleetExpCcyy,suppNo);
			}
			catch ( Exception exp )
			{
				logger.fatal ( "Exception at SupplementQueryService.searchOpenSupplements() while fetching Supplements : " + exp );
				throw new Exception ( "Exception at SupplementQueryService.searchOpenSupplements() while fetching Supplements : " + exp.Message );
			}

			logger.debug("exiting SupplementQueryService.searchOpenSupplements()");
			return supplementDtos;
		}

		/// <summary>
		/// This paged and sorted form of the search leaves the total row count to the DAO through
		/// the ref parameter, which the caller can read for paging.
		/// </summary>
		public SupplementDto [] searchOpenSupplements(int accountNbr,Int16 fleetNo,Int16 fleetExpCcyy,Int16 suppNo,int currentindex,string sortExpression,SortDirection SortDirection,int count,ref int totalCount)
		{

			logger.debug("entering SupplementQueryService.searchOpenSupplements()");

			SupplementDto [] supplementDtos = null;
			try
			{
				supplementDtos = _supplementDao.searchOpenSupplements(accountNbr,fleetNo,fleetExpCcyy,suppNo,currentindex,sortExpression,SortDirection,count,ref totalCount);
			}
			catch ( Exception exp )
			{
				logger.fatal ( "Exception at SupplementQueryService.searchOpenSupplements() while fetching Supplements : " + exp );
				throw new Exception ( "Exception at SupplementQueryService.searchOpenSupplements() while fetching Supplements : " + exp.Message , exp );
			}

			logger.debug("exiting SupplementQueryService.searchOpenSupplements()");
			return supplementDtos;
		}

		public SupplementDto [] searchNonPaidSupplement(int accountNo,Int16 fleetNo,Int16 fltExpYear,short suppNo)
		{
			logger.debug("Entering SupplementQueryService.searchNonPaidSupplement()");
			SupplementDto [] supplementDtos = null;
			try
			{
				// Returns the DAO's non-paid supplements for the account, fleet, expiry year and
				// supplement number with no further filtering.
				supplementDtos = _supplementDao.searchNonPaidSupplement(accountNo,fleetNo,fltExpYear,suppNo);
			}
			catch(Exception exp)
			{
				logger.fatal("Exception in SupplementQueryService.searchNonPaidSupplement():" + exp.Message);
				throw new Exception("Exception in SupplementQueryService.searchNonPaidSupplement():" + exp.Message, exp);
			}
			return supplementDtos;
		}
		/// <summary>
		/// fetchSupplementForInqiry
		/// </summary>
		/// <param name="accountNo"></param>
		/// <param name="FleetNo"></param>
		/// <param name="FleetExpYyCc"></param>
		/// <param name="FleetExpMm"></param>
		/// <returns></returns>
		public SupplementDto[] fetchSupplementForInqiry(int accountNo, Int16 FleetNo, Int16 FleetExpYyCc, Int16 FleetExpMm)
		{
			SupplementDto[] supplementDtos = null;
			try
			{
				// Returns the inquiry rows for the fleet cycle exactly as the DAO gives them.
				supplementDtos = _supplementDao.fetchSupplementForInqiry(accountNo, FleetNo, FleetExpYyCc, FleetExpMm);
			}
			catch (Exception exp)
			{
				logger.fatal("Exception at SupplementQueryService.fetchSupplementForInqiry() while fetching Supplement : " + exp);
				throw new Exception("Exception at SupplementQueryService.fetchSupplementForInqiry() while fetching Supplement : " + exp.Message, exp);
			}
			return supplementDtos;
		}

		/// <summary>
		/// fetches the supplement details
		/// </summary>
		/// <param name="fromDt">The date from when the supplement is to be fetched</param>
		/// <param name="toDt">The date till wghich supplements are to be fetched</param>
		/// <param name="actionCode">The action code on which supplements are to be fetched</param>
		/// <returns></returns>
		public SupplementDto[] getSupplementsDetailForTransmittal(DateTime fromDt, DateTime toDt, char actionCode)
		{
			logger.debug("entering SupplementQueryService.getSupplementsDetailForTransmittal()");

			SupplementDto[] supplementDtos = null;
			try
			{
				// actionCode and the date range pass unchanged to the DAO, which chooses the
				// supplements for transmittal.
				supplementDtos = _supplementDao.getSupplementsDetailForTransmittal(fromDt, toDt, actionCode);
			}
			catch (Exception exp)
			{
				logger.fatal("Exception at SupplementQueryService.getSupplementsDetailForTransmittal()  : " + exp);
				throw new Exception("Exception at SupplementQueryService.getSupplementsDetailForTransmittal() : " + exp.Message, exp);
			}

			logger.debug("exiting SupplementQueryService.getSupplementsDetailForTransmittal()");
			return supplementDtos;
		}

		public int getAccountsForActivity(DateTime fromDate, DateTime toDate, string suppType)
		{
			logger.debug("Entering SupplementQueryService.getAccountsForActivity()");
			int supplCount = 0;
			try
			{
				// The count comes straight from the DAO for the given supplement type and date
				// range.
				supplCount = _supplementDao.getAccountsForActivity(fromDate, toDate, suppType);
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in SupplementQueryService.getAccountsForActivity()" + exp.Message, exp);
				throw new Exception("Exception in SupplementQueryService.getAccountsForActivity()" + exp.Message, exp);
			}
			logger.debug("Exiting from SupplementQueryService.getAccountsForActivity()");
			return supplCount;
		}

		public int getAuditAccountsForActivity(DateTime fromDate, DateTime toDate)
		{
			logger.debug("Entering SupplementQueryService.getAuditAccountsForActivity()");

			int auditSupplCount = 0;
			try
			{
				// Returns the DAO's count of accounts with audit activity between the two dates.
				auditSupplCount = _supplementDao.getAuditAccountsForActivity(fromDate, toDate);
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in SupplementQueryService.getAuditAccountsForActivity()" + exp.Message, exp);
				throw new Exception("Exception in SupplementQueryService.getAuditAccountsForActivity()" + exp.Message, exp);
			}
			logger.debug("Exiting from SupplementQueryService.getAuditAccountsForActivity()");

			return auditSupplCount;
		}

		/// <summary>
		/// Checks that the required search fields are present. The two checks are independent, so a
		/// model missing both the account number and the effective date gets two GEN01 errors, each
		/// naming its own field label.
		/// </summary>
		public AppErrors validateSupplementSearchProcessing( SupplementSearchViewVo supplSearchModel )
		{
			AppErrors appErrors = new AppErrors ();
			if ( ! supplSearchModel.AccountNo.HasValue)
			{
				appErrors.addAppError ( UtilSettings.ApplicationMessages ( "GEN01" , new string [] { Utility.Standard.Resources.AppResources.lblAccountNo } ) );
			}
			if (!supplSearchModel.suppEffectiveDate.HasValue)
			{
				appErrors.addAppError ( UtilSettings.ApplicationMessages ( "GEN01" , new string [] { Utility.Standard.Resources.AppResources.lblSuppEffDate } ) );
			}
			return appErrors;
		}

	}
}
