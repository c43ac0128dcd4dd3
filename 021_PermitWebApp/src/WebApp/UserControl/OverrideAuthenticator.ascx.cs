/*
 * Lets a user confirm an override by re-entering their own user id, and records the override in
 * the activity log. The host sets Errors, and their field names build up as comma-separated
 * activity codes in a hidden field that survives postbacks. Each load checks the entered id
 * against the session user and that user's status. On success, IsAuthenticated becomes true and
 * one log entry per code is written, at most once per user, code list and permit keys.
 * IsAuthenticated is not persisted, so the host must read it after this control's Load.
 */
using PermitServiceLayer.Util;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Resources;
using GenUtil;
using GenServiceLayer.service;

namespace WebApp.UserControl
{
    public partial class OverrideAuthenticator : System.Web.UI.UserControl
    {
        /// <summary>
        /// Not kept in view state: it is false on each new request until Page_Load sets it.
        /// </summary>
        private Boolean isAuthenticated;
        private String userActivityCode;
        private AppErrors errors;

        protected void Page_Load(object sender, EventArgs e)
        {
            // After a postback, the hidden field (filled by the Errors setter on an earlier
            // request) is where the activity codes come from.
            userActivityCode = OverrideUserActivityCodeHF.Value;

            if (!UserIdTxt.Text.Trim().Equals(""))
            {
                String userId = UserIdTxt.Text.Trim().ToUpper();

                MvUserDto mvUserDto = GenServiceFactory.getMvUserService().getMvUserDto(userId);
                GenServiceFactory.getMvUserSecurityService().getMvUserSecurityDtoByUserId(userId);
                GenUtil.Util.Base64Decoder base64Decoder = new GenUtil.Util.Base64Decoder();

                GenUtil.Util.SessionContext sessionContext = UtilSettings.SessionContext;

                // Only the user already signed in to the session can authorise an override. Any
                // other id clears the box and shows IRPGEN159.
                if (StringUtil.equalsIgnoreCase(userId, sessionContext.UserId))
                {
                    // Status "A" is the only one accepted; any other status shows IRPGEN211 with
                    // the id filled in.
                    if (StringUtil.equalsIgnoreCase(mvUserDto.UserStatusInd, "A"))
                    {
                        this.IsAuthenticated = true;
                        ErrorMessage.Text = "";
                        ErrorMessage.Visible = false;

                        ActivityLog activityLog = new ActivityLog();
                        // Example key: USER1|C1,C2|100|5|P7. A change to the user, the codes, the
                        // account, the application or the permit number makes a new key.
                        String logKey = userId + "|" + OverrideUserActivityCodeHF.Value + "|" + sessionContext.getPermitAccountNo() + "|" + sessionContext.getApplNbr() + "|" + sessionContext.getPermitNo();
                        // The last logged key is kept in view state, so repeated postbacks with
                        // the same key add no further log entries.
                        if (!logKey.Equals(ViewState["OverrideLogKey"]))
                        {
                            // One log entry per code: the codes "C1,C2" write two entries.
                            foreach (String activityCode in OverrideUserActivityCodeHF.Value.Split(','))
                            {
                                activityLog.addActivityToLog(Convert.ToChar(AppType.OO), userId, sessionContext.OfficeId, sessionContext.WorkstationId,
                                    Request.UserHostAddress, activityCode, sessionContext.getPermitAccountNo(), (int)sessionContext.SupplementNbr, sessionContext.getPermitCd()
                                    , sessionContext.getPermitCcYy(), sessionContext.PermitSeqNbr, sessionContext.PermitSupSeqNo, sessionContext.getApplNbr(),
                                    sessionContext.getPermitNo(), sessionContext.PermitCategory, string.Empty, sessionContext.PermitMm);
                            }
                            ViewState["OverrideLogKey"] = logKey;
                        }
                    }
                    else
                    {
                        this.IsAuthenticated = false;
                        ErrorMessage.Text = string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN211), userId);
                        this.UserIdTxt.Text = "";
                        ErrorMessage.Visible = true;
                    }
                }
                else
                {
                    this.IsAuthenticated = false;
                    ErrorMessage.Text = IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN159);
                    this.UserIdTxt.Text = "";
                    ErrorMessage.Visible = true;

                }
            }
            else
            {
                // Page_Load runs on every request, so this message shows whenever the box is
                // empty, including the first render. IsAuthenticated stays false in that case.
                ErrorMessage.Text = Text.lblError;
                ErrorMessage.Visible = true;
                this.UserIdTxt.Focus();
            }
        }

        public Boolean IsAuthenticated
        {
            get { return isAuthenticated; }
            set { isAuthenticated = value; }
        }

        public String UserActivityCode
        {
            get { return userActivityCode; }
            set { userActivityCode = value; }
        }

        /// <summary>
        /// The getter creates an empty AppErrors on first use, so callers never get null.
        /// </summary>
        [Browsable(true)]
        public AppErrors Errors
        {
            get
            {
                if (errors == null)
                {
                    errors = new AppErrors();
                }
                return errors;
            }
            // Setting Errors appends each error's field name to both the hidden field and
            // userActivityCode, separated by commas. The duplicate check is a substring test
            // against the whole list. Setting null only replaces the stored errors and leaves the
            // codes as they are.
            set
            {
                errors = value;
                if (errors != null)
                {
                    foreach (AppError appError in errors.getIrpError())
                    {
                        if (!OverrideUserActivityCodeHF.Value.Contains(appError.getFieldName()))
                        {
                            if (StringUtil.isBlank(OverrideUserActivityCodeHF.Value))
                            {
                                OverrideUserActivityCodeHF.Value = appError.getFieldName();
                                userActivityCode = appError.getFieldName();
                            }
                            else
                            {
                                OverrideUserActivityCodeHF.Value += "," + appError.getFieldName();
                                userActivityCode = userActivityCode + "," + appError.getFieldName();
                            }
                        }
                    }
                }
            }
        }
    }
}
