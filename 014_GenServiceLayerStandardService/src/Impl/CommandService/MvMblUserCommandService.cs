/*
 * Handles password changes for mobile users and records the outcome as an event-log entry, all in
 * one ReadCommitted transaction. The TransactionType string picks the action: "UpdatePassword"
 * updates the security row directly, and "PASSCPASS" runs a reset through IMvUserCommandService,
 * copying its errors into the caller's AppErrors. Whatever the action, an event-log entry is then
 * written whose text depends on UserExistsF and on whether the action succeeded, and the result is
 * returned through isUserCreated.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{

	public class MvMblUserCommandService : IMvMblUserCommandService
	{
		private readonly MvUserSecurityDao _MvUserSecurityDao;
		private readonly IMvUserCommandService _MvUserCommandService;
		private readonly IMcsEventLogCommandService _McsEventLogCommandService;
		private readonly IAppUtil appUtil;
		private readonly IUtilSettings utilSettings;
		private static AppLogger logger = new AppLogger(typeof(MvMblUserCommandService));

		public MvMblUserCommandService(MvUserSecurityDao mvUserSecurityDao, IMvUserCommandService mvUserCommandService,
							IMcsEventLogCommandService mcsEventLogCommandService,IAppUtil appUtil, IUtilSettings utilSettings)
		{
			_McsEventLogCommandService = mcsEventLogCommandService;
			this.appUtil = appUtil;
			this.utilSettings = utilSettings;
			_MvUserCommandService = mvUserCommandService;
			_MvUserSecurityDao = mvUserSecurityDao;
		}
		/// <summary>
		/// This method Inserts MvUser and MvUserSecurity Details
		/// </summary>
		/// <param name="mvUserDto">Ent user DTO</param>
		/// <param name="mvUserRoleDtoList">Ent user role DTO</param>
		/// <param name="mvUserSecurityDto">Ent MvUserSecurity Dto</param>
		/// <param name="context">context Session Context</param>
		/// <returns></returns>
		public void insertUserDetails(MvUserDto mvUserDto, List<MvUserRoleDto> mvUserRoleDtoList,
			MvUserSecurityDto mvUserSecurityDto, string TransactionType, SessionContext context,out bool isUserCreated,AppErrors errors)
		{
			logger.debug("Entering MvMblUserServiceImpl.insertUserDetails()");
			// The timeout is given in minutes from IUtilSettings; the options are built outside
			// the try, so only failures inside the scope get wrapped.
			TransactionOptions txOptions = new TransactionOptions();
			txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			txOptions.Timeout = new TimeSpan(0, utilSettings.TransactionTimeout, 0);
			try
			{
				using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
				{
					bool flag = false;
					// Also sets context.IrpFunction before the update, so later steps using this
					// context see "MBL_UPDATEUSER"; success is assumed unless the DAO throws.
					if (TransactionType == "UpdatePassword")
					{
						context.IrpFunction = "MBL_UPDATEUSER";
						_MvUserSecurityDao.updateMvUserSecurityDto(mvUserSecurityDto);
						flag = true;
					}
					else if (TransactionType == "PASSCPASS")
					{
						// The reset succeeds only when extractErrors finds no errors (returns
						// null); its errors are merged into the caller's errors whether or not it
						// succeeded.
						var terrors = _MvUserCommandService.resetPWMvUserSecurityDto(mvUserSecurityDto,mvUserDto.UserType, context);
						if (appUtil.extractErrors(terrors) == null)
						{
							flag = true;	
						}
						errors.addAppErrors(terrors);
					}
					// Any other TransactionType performs no action and leaves flag false, so the
					// event text becomes "User creation failed." unless UserExistsF is "Y".
					isUserCreated = flag;
					McsEventLogDto eventLogDto = new McsEventLogDto();
					eventLogDto.AccountNbr = mvUserDto.AccountNo;
					eventLogDto.EventTs = DateTime.Now;
					eventLogDto.EventType = Constants.EventLog.ACTIVE_DIRECTORY_USER_CREATE;
					eventLogDto.ApplicationType = "";
					// UserExistsF "Y" (matched without regard to case) takes precedence over the
					// action's result when choosing the message.
					if (StringUtil.equalsIgnoreCase(mvUserDto.UserExistsF, "Y"))
					{
						eventLogDto.Eventdata = "User already exists.";
						logger.info(String.Format("User : {0} already exists.", mvUserDto.UserId));
					}
					else if(flag)
					{
						eventLogDto.Eventdata = "User created successfully.";
						logger.info(String.Format("User : {0} created successfully.", mvUserDto.UserId));
					}
					else
					{
						eventLogDto.Eventdata = "User creation failed.";
						logger.info(String.Format("User : {0} creation failed.", mvUserDto.UserId));
					}
					// The event log is written inside the same scope, so it commits or rolls back
					// together with the password change.
					_McsEventLogCommandService.insertMcsEventLogDto(eventLogDto, context);
					transactionScope.Complete();
				}
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in MvMblUserServiceImpl.insertUserDetails():" + exception);
				throw new Exception("Exception in MvMblUserServiceImpl.insertUserDetails():" + exception.Message, exception);
			}
			logger.debug("Exiting MvMblUserServiceImpl.insertUserDetails()");
		}
	}
}
