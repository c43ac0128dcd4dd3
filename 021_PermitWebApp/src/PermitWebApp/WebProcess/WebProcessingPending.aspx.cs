/*
 * Code-behind for a search page over web-processing submissions, with paging and sorting through
 * GridPager1 and row links that hand one submission on to other pages. On the first request
 * Page_Load fills the filter dropdowns, marks the office's notification record with N, preselects
 * status PEN and runs a default search. Proceed runs only after CustValWebProPen_ServerValidate
 * passes, and both Proceed and pager navigation go through getWebProcessSubmitRecords. If that
 * search finds nothing and the insert box is checked, the method builds a web-process record from
 * the supplement for the entered application number. The account and WIP links split the row's
 * '#'-separated command argument. They copy its keys into Session or the SessionContext and then
 * redirect.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using AjaxControlToolkit;

using GenUtil.Util;
using GenUtil.Util.OO;
using WebApp.UserControl;


using GenServiceLayer.Util;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;

using PermitGenUtil.Util;

using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Enterprise;
using PermitUICOutbound.Service;

using service = GenServiceLayer.service;



namespace PermitWebApp.WebProcess
{
	public partial class WebProcessingPending : McsPage
	{
		/// <summary>
		/// Runs on every request. The grid is registered with the toolkit script manager as a
		/// full-postback control, so row buttons such as the image download, which writes a file
		/// into the response, post back the whole page instead of doing a partial update.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e) 
		{
			((ToolkitScriptManager)(Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager)).
				RegisterPostBackControl(gvWebProPen);

			if (!IsPostBack)
			{

				// The session context gives the office id and user id that are written to the
				// notification record below.
				SessionContext ssnctx = UtilSettings.SessionContext;

				HelpUtil.setHelpLink(btnHelp, ssnctx, "Pending");
				setPageTitle(Resources.Text.ttlWebProcessingPending);
				loadPermitDetails();
				loadWPStatus();
				loadWPPriority();
				loadOfficeID();
                loadSrvcProviderDdl();
                // Update the Notify Utility
                //Gets a mcsWebNotification Dto

                McsWebNotificationDto mcswebnotifydto = service.GenServiceFactory.getMcsWebNotificationService().getMcsWebNotificationDto(ssnctx.OfficeId);

                // An office with no notification record is skipped. Otherwise its flag is set to N
                // and stamped with the current time and user before it is saved.
                if (mcswebnotifydto != null)
                {
                    mcswebnotifydto.NotifyF = "N";
                    mcswebnotifydto.LastUpdTs = DateTime.Now;
                    mcswebnotifydto.LastUpdUserid = ssnctx.getUserId();
                    service.GenServiceFactory.getMcsWebNotificationService().updateMcsWebNotificationDto(mcswebnotifydto);
                }

                ddlWebProcessStatus.SelectedValue = "PEN";
				// The default search asks for page 1, with -1 as the total count, sorted by
				// Account_NBR ascending. These are the same arguments Proceed uses, but this call
				// runs without the validator.
				getWebProcessSubmitRecords(-1, 1, "Account_NBR", SortDirection.Ascending);
			}

			((ToolkitScriptManager)(Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager)).
						RegisterPostBackControl(gvWebProPen);

			// The cookie-checking script is registered on every request, postbacks included, and
			// not only on the first load.
			AppUtil.registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(((Control)this).Page);

		}



		#region FUNCTION DEFINITION SECTION
		#endregion FUNCTION DEFINITION SECTION

		#region FIELD VALIDATION DETAILS
		/// <summary>
		/// Server handler for CustValWebProPen, and the only input check before a Proceed search.
		/// Errors gather in one AppErrors list. If any were found, the grid and pager are hidden
		/// and the joined message text becomes the validator's message. Because Page_Load
		/// preselects a service location and status PEN, the all-blank case arises only if the user
		/// clears those selections.
		/// </summary>
		protected void CustValWebProPen_ServerValidate(object source, ServerValidateEventArgs args)
		{
			// Later checks call appErrs.size(), which counts every error added so far and not only
			// those from the current field.
			AppErrors appErrs = new AppErrors();
            //if any one is not blank is mandatory

            if (StringUtil.isBlank(this.txtAccountNbr.Text.Trim()) &&
			 StringUtil.isBlank(this.ddlPermiType.SelectedValue.Trim()) &&
			 StringUtil.isBlank(this.ddlWebProcessStatus.SelectedValue.Trim()) &&
			 StringUtil.isBlank(this.txtFromDate.Text.Trim()) &&
			 StringUtil.isBlank(this.txtToDate.Text.Trim()) &&
			 StringUtil.isBlank(this.ddlServiceLocation.SelectedValue.Trim()) &&
			 StringUtil.isBlank(this.ddlPriority.SelectedValue.Trim()) &&
			 StringUtil.isBlank(this.txtAppNo.Text.Trim()))
			{
				// When no criterion has a value, GEN4001 is the only error and none of the other
				// checks run.
				appErrs.addAppError(UtilSettings.ApplicationMessages("GEN4001"));							
			}
			else
			{

				// A From date is checked for format first. The future-date check runs only while
				// the list is still empty, so ConvertToDateTime never sees text that ValidateDate
				// rejected.
				if (StringUtil.isNotBlank(this.txtFromDate.Text.Trim()))
				{
					appErrs.addAppErrors(AppUtil.ValidateDate(Resources.Text.FromDtLbl, this.txtFromDate.Text.Trim()));
					if (appErrs.size() == 0)
					{
						if (StringUtil.ConvertToDateTime(this.txtFromDate.Text.Trim()) > System.DateTime.Now)
						{
							appErrs.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new string[] { Resources.Text.FromDtLbl }));

						}

					}

					if (txtToDate.Text.Trim() == string.Empty) 
					{
						appErrs.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] {Resources.Text.lblTodate}).getMessage());
					}
				}
				if (StringUtil.isNotBlank(txtToDate.Text.Trim()))
				{

					// The size() test below also counts errors from the From date, so a bad From
					// date skips the future check on the To date.
					appErrs.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblTodate, this.txtToDate.Text.Trim()));
					if (appErrs.size() == 0)
					{
						if (StringUtil.ConvertToDateTime(this.txtToDate.Text.Trim()) > System.DateTime.Now)
						{
							appErrs.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new string[] { Resources.Text.lblTodate }));
						}

					}
					if (txtFromDate.Text.Trim() == string.Empty) 
					{
						appErrs.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] {Resources.Text.FromDtLbl}).getMessage());
					}
				}

				// Insert mode needs an application number, because getWebProcessSubmitRecords
				// looks up the supplement by that number before inserting.
				if(chkInsert.Checked && StringUtil.isBlank(txtAppNo.Text.Trim()))
				{
					appErrs.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblApplicationNo }).getMessage());
				}

				// The range check runs only when nothing failed earlier, so both dates have
				// already passed ValidateDate. For example, a From of the 10th and a To of the 1st
				// of the same month give GEN4141.
				if (appErrs.size() == 0)
				{
					if (StringUtil.isNotBlank(txtFromDate.Text.Trim()) && StringUtil.isNotBlank(txtToDate.Text.Trim()))
					{
						if (StringUtil.ConvertToDateTime(this.txtFromDate.Text.Trim()) > StringUtil.ConvertToDateTime(this.txtToDate.Text.Trim()))
						{
							appErrs.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4141", new string[] { Resources.Text.FromDtLbl, Resources.Text.lblTodate }).getMessage()));
						}
					}

				}

			}
	
			// A non-null result from extractMessages marks the page invalid, and the grid and
			// pager are hidden so rows from an earlier search are not shown beside the errors.
			if (AppUtil.extractMessages(appErrs) != null)
			{
				args.IsValid = false;
				this.GridPager1.Visible = false;
				this.pnlGrid.Visible = false;
				CustValWebProPen.ErrorMessage = AppUtil.extractString(appErrs);
			}		 
		}


		#endregion FIELD VALIDATION DETAILS		

		#region BASIC BUTTON CLICK EVENTS

		/// <summary>
		/// Leaves the page for the main menu through the permit page controller, passing the key
		/// through ServiceUtil.getCelticEncrypted.
		/// </summary>
		protected void btnQuit_Click(object sender, EventArgs e)
		{
			PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
		}

		/// <summary>
		/// Redirecting to the raw URL issues a fresh GET, so IsPostBack is false. Page_Load reloads
		/// every dropdown and reruns the default search, and the criteria the user entered are
		/// dropped.
		/// </summary>
		protected void btnRefresh_Click(object sender, EventArgs e)
		{
			Response.Redirect(Request.RawUrl);
		}

		protected void btnProceed_Click(object sender, EventArgs e)
		{
			
			// Page.IsValid includes CustValWebProPen, so the search runs only when its rules pass.
			// Each Proceed restarts at page 1, sorted by Account_NBR ascending.
			if (this.Page.IsValid)
			{
				getWebProcessSubmitRecords(-1, 1, "Account_NBR", SortDirection.Ascending);
			}
		}
		#endregion BASIC BUTTON CLICK EVENTS
		/// <summary>
		/// Reads the current control values as criteria and calls searchWebInformation for one page
		/// of size ODOWSettings.BlockSize. The service fills recordCount through ref. Rows found go
		/// to GridPager1. An empty result either inserts a web-process record, when the insert box
		/// is checked, or shows ENTCLT104. Every outcome returns the dataset.
		/// </summary>
		private DataSet getWebProcessSubmitRecords(
			int totalCount, int CurrentIndex,
			string SortExpression, SortDirection sortDirection)
		{
			int pageSize = ODOWSettings.BlockSize;
			SessionContext ssnctx = ODOWSettings.SessionContext;

			// Blank numeric criteria are sent as -1 and blank dates as DateTime.MinValue. The
			// search call also receives fixed -1 values for two arguments this page has no field
			// for.
			int accNo = txtAccountNbr.Text.Trim().Equals(string.Empty) ? -1 : Convert.ToInt32(txtAccountNbr.Text.Trim());
			string permitType = ddlPermiType.SelectedValue.Trim();
			string status = ddlWebProcessStatus.SelectedValue.Trim();
			System.DateTime fromDate = txtFromDate.Text.Trim().Equals(string.Empty) ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(txtFromDate.Text.Trim());
			System.DateTime toDate = txtToDate.Text.Trim().Equals(string.Empty) ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(txtToDate.Text.Trim());
			string serviceLocation = ddlServiceLocation.SelectedValue.Trim();
			string priority = ddlPriority.SelectedValue.Trim();
			// Starts at -1 and is overwritten by the service through ref. GridPager1.Execute then
			// uses it to size the pager.
			int recordCount = -1;
			int appNo = txtAppNo.Text.Trim().Equals(string.Empty) ? -1 : Convert.ToInt32(txtAppNo.Text.Trim());
			DataSet dateSrc = PermitServiceLayer.Service.odowServiceLocator.getWebProcessingService().
								searchWebInformation(sortDirection, SortExpression, pageSize, CurrentIndex, accNo, -1, permitType, (short)(-1), 
								status, fromDate, toDate, appNo, ref recordCount, serviceLocation, priority);

			if (dateSrc.Tables[0].Rows.Count == 0)
			{
				// An insert is tried only with the box checked and a positive application number.
				// A blank number arrives here as -1, so it always falls to ENTCLT104.
				if (chkInsert.Checked && appNo >0)
				{

					// The supplement found by application number supplies the six keys (account,
					// permit code, year, supplement sequence, supplement number, month) used to
					// look for an existing web-process record.
					ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(appNo);

					if (supplementDto != null)
					{

						PermitWebProcessDto webProcessingDto = PermitServiceLayer.Service.odowServiceLocator
													   .getWebProcessingService().
														getMcsPermitWebProcessDto(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear,
														supplementDto.SupplimentSeqNbr, supplementDto.SuppNbr,supplementDto.PermitMm);
						if (webProcessingDto == null)
						{
							// Supplements whose state indicator is P or C are refused with
							// GEN4175, naming the state. If the SUPPSTS code table has no row for
							// it, nothing is shown and nothing is inserted.
							if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppStateInd, "P", "C"))
							{
								AppErrors appErrs = new AppErrors();
                                CodeTableDto suppstsCodeDto =
									service.GenServiceFactory.getCodeTableService()
											.getCodeTableDesc("SUPPSTS", supplementDto.SuppStateInd);
								if (suppstsCodeDto != null)
								{
									// A language preference of E picks the TableE text; any other
									// value picks TableF.
									string suppsts = ssnctx.UserLanguagePref == "E" ? suppstsCodeDto.TableE : suppstsCodeDto.TableF;
									appErrs.addAppError(IrpSettings.ApplicationMessages("GEN4175", new string[] { suppsts }));
									CustValWebProPen.ErrorMessage = AppUtil.extractString(appErrs);
									CustValWebProPen.IsValid = false;
									pnlGrid.Visible = false;
								}
							}
							else
							{
								//insert into IRPIS.MCS_PERMIT_WEB_PROCESS_DTO_#
								//Added condition based on selected service provider : If the record already exists then
								//should not allow user to save and should show message.
								if (ddlReportingSrvsProvider.SelectedValue != "")
								{
									// Runs only when a reporting service provider is selected. If
									// the selected id is already among the account's provider
									// records, GEN4322 is shown and the method returns before
									// anything is inserted. For example, selecting 1234 when the
									// account already has SrvcPrvdrId 1234 stops here.
									List<McsPermitSrvcProviderDto> acctManagerDetails = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitSrvcProviderService().
										getMcsPermitSrvcProviderDtosByAccountNbr(supplementDto.AccountNbr);
									if (acctManagerDetails.Count > 0)
									{
										// The dropdown value is a Can1 number added by
										// loadSrvcProviderDdl, so it converts to int for
										// comparison with SrvcPrvdrId.
										if (acctManagerDetails.Select(a => a.SrvcPrvdrId).ToList().Contains(Convert.ToInt32(ddlReportingSrvsProvider.SelectedValue)))
										{
											CustValWebProPen.ErrorMessage = IrpSettings.ApplicationMessages("GEN4322", new string[] { ddlReportingSrvsProvider.SelectedItem.Text ,supplementDto.AccountNbr.ToString() }).getMessage();
											CustValWebProPen.IsValid = false;
											pnlGrid.Visible = false;
											return dateSrc;
										}
									}
								}

                                // The new record copies the supplement's keys. One captured time
                                // stamps the submitted, create and last-update fields, so all
                                // three are equal. Priority starts at LOW, the image file is empty
                                // and the service location comes from the dropdown.
                                PermitWebProcessDto permitWebProcessDto = new PermitWebProcessDto();
								// The permit is read only to choose the starting status below.
								ODPermitDto permit = odowServiceLocator.getPermitService().
									getPermitDto(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.getSupplimentSeqNbr(), supplementDto.PermitMm);
								System.DateTime date = System.DateTime.Now;
								permitWebProcessDto.setAccountNbr(supplementDto.getAccountNbr());
								permitWebProcessDto.setPermitCd(supplementDto.getPermitCode());
								permitWebProcessDto.setPermitCcyy(supplementDto.getPermitYear());
								permitWebProcessDto.setSeqNbr(supplementDto.SupplimentSeqNbr);
								permitWebProcessDto.setSupNbr(supplementDto.getSuppNbr());
								permitWebProcessDto.setSubmittedDt(date);
								permitWebProcessDto.setWebUserid(ssnctx.getUserId());
								permitWebProcessDto.setCreateTs(date);
								permitWebProcessDto.setImagefile(string.Empty);
								permitWebProcessDto.OfficeId = ssnctx.getOfficeId();
								permitWebProcessDto.PermitMm = supplementDto.PermitMm;
								permitWebProcessDto.SuppTypeInd = supplementDto.SuppTypeInd;
								permitWebProcessDto.PriorityInd = ODOWConstants.WebprocessingPriority.LOW;
								permitWebProcessDto.SrvcLocation = ddlServiceLocation.SelectedValue;
								permitWebProcessDto.ApplicationNbr = supplementDto.ApplicationNbr;
								// Permit status A gives Approved and D gives Denied. Any other
								// status, or no permit at all, gives InProcess.
								if (permit != null)
								{
									if (permit.PermitAppStatus == "A")
									{
										permitWebProcessDto.setStatusInd(ODOWConstants.WebprocessingStatus.Approved);
									}
									else if (permit.PermitAppStatus == "D")
									{
										permitWebProcessDto.setStatusInd(ODOWConstants.WebprocessingStatus.Denied);
									}
									else
									{
										permitWebProcessDto.setStatusInd(ODOWConstants.WebprocessingStatus.InProcess);
									}
								}
								else
								{
									permitWebProcessDto.setStatusInd(ODOWConstants.WebprocessingStatus.InProcess);
								}
								permitWebProcessDto.setLastUpdTs(date);
								permitWebProcessDto.setLastUpdUserid(ssnctx.getUserId());
								// The insert is followed by a transaction log entry holding the
								// new record's string form.
								PermitServiceLayer.Service.odowServiceLocator.
									getWebProcessingService().insertMcsPermitWebProcessDto(permitWebProcessDto);
								//Add transaction logging and updating the Supplement Tbl.
								TransLog transLog = new TransLog();
								transLog.insertTransLog(ssnctx, ssnctx.getTransectionId(), 
									DBTablesNames.MCS_PERMIT_WEB_PROCESS, "I", "A", TransLog.BLANK, permitWebProcessDto.getString());

                                //reassign Reporting Service Provider
                                if (ddlReportingSrvsProvider.SelectedValue != "")
                                {
                                    // The supplement is logged once before the provider change and
                                    // once after the update. The two entries differ because
                                    // getString is read on either side of the change, so their
                                    // order must stay.
                                    transLog.insertTransLog(ssnctx, ssnctx.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", TransLog.BLANK, supplementDto.getString());

                                    // The selected provider is written to the supplement's
                                    // SrvcProviderCan. The blank choice never reaches here, so the
                                    // existing value is kept.
                                    supplementDto.SrvcProviderCan = Convert.ToInt32(ddlReportingSrvsProvider.SelectedValue);
                                    supplementDto.LastUpdTs = DateTime.Now;
                                    supplementDto.LastUpdUserId = ssnctx.UserId;

                                    PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().updatePermitSup(supplementDto);

                                    transLog.insertTransLog(ssnctx, ssnctx.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", TransLog.BLANK, supplementDto.getString());
                                }

                                // Success is reported through the validator with GEN4174. IsValid
                                // is set false only so that the message is displayed, and the grid
                                // stays hidden.
                                CustValWebProPen.ErrorMessage = IrpSettings.ErrorMessages("GEN4174");
                                CustValWebProPen.IsValid = false;
                                pnlGrid.Visible = false;
							}

						}
                        else
                        {
							CustValWebProPen.ErrorMessage = IrpSettings.ErrorMessages("ENTCLT104");
							CustValWebProPen.IsValid = false;
							pnlGrid.Visible = false;
						}
					}
                    else
                    {
						CustValWebProPen.ErrorMessage = IrpSettings.ErrorMessages("ENTCLT104");
						CustValWebProPen.IsValid = false;
						pnlGrid.Visible = false;
					}
				}
				else
				{
					CustValWebProPen.ErrorMessage = IrpSettings.ErrorMessages("ENTCLT104");
					CustValWebProPen.IsValid = false;
					pnlGrid.Visible = false;
				}

			}
			else
			{
				// A non-empty page is bound through the pager with the total count, page index and
				// sort, and both pager and grid are made visible.
				GridPager1.Execute(dateSrc, recordCount, CurrentIndex, sortDirection, SortExpression);
				GridPager1.Visible = true;
				pnlGrid.Visible = true;
			}
			return dateSrc;
		}

		#region GRIDVIEW EVENT HANDELERS
		/// <summary>
		/// Pager navigation handler. It maps the pager's sort expression through the list of
		/// sortable columns and then searches again for the requested page. Criteria are read again
		/// from the controls, and the validator is not run on this path.
		/// </summary>
		protected void OnNavigate_Handler(GridPager sender, int navigateTo)
		{
			string sortExpression = sender.ControlSortExpression;
			SortDirection sortDirection = sender.ControlSortDirection;
			// Column names the grid may be sorted on, given to getSortExpressionsForGrid together
			// with the pager's current expression.
			string[] arrSortExpFile =   {
								   "ACCOUNT_NBR", "PERMIT_CD", "PERMIT_NAME", "APPLICATION_NBR", "PRIORITY_IND", "SUP_TYPE_IND", "SUP_NBR" ,"PERMIT_APP_STATUS", 
								   "STATUS_IND", "WEB_USERID", "SUBMITTED_DT", "IMAGEFILE"
										  };
			sortExpression = GridPager1.getSortExpressionsForGrid(sortExpression, arrSortExpFile);
			getWebProcessSubmitRecords(sender.TotalCount, navigateTo, sortExpression, sortDirection);
		}


		/// <summary>
		/// Clicking the current sort column reverses its direction. Clicking a different column
		/// also reverses the stored direction instead of resetting it. For example, after
		/// ACCOUNT_NBR ascending, clicking PERMIT_CD gives PERMIT_CD descending. Either way the
		/// search reruns from page 1.
		/// </summary>
		protected void gvWebProPen_Sorting(object sender, GridViewSortEventArgs e)
		{
			if (GridPager1.ControlSortExpression == e.SortExpression)
			{
				this.GridPager1.ControlSortDirection = GridPager1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
			}
			else
			{
				GridPager1.ControlSortExpression = e.SortExpression;
				if (GridPager1.ControlSortDirection == SortDirection.Ascending)
				{
					GridPager1.ControlSortDirection = SortDirection.Descending;
				}
				else
				{
					GridPager1.ControlSortDirection = SortDirection.Ascending;
				}
			}
			OnNavigate_Handler(GridPager1, 1);
		}
		protected void gvWebProPen_RowCommand(object sender, GridViewCommandEventArgs e)
		{
		}

		#region LINKBUTTON-IMAGE-EVENT HANDLER

		/// <summary>
		/// The command argument, trimmed, is appended to the configured image folder path. A
		/// missing file gives GEN4029 through the validator. Otherwise the file is written into the
		/// response, which needs the full postback registered in Page_Load.
		/// </summary>
		protected void lnkBtnImage_Click(object sender, EventArgs e)
		{
			LinkButton lnkBtn = (LinkButton)sender;
			string fileameOnDisk =
				ODOWConstants.ReportFolderPath.Permit.WebProUserImagePathOO  +
				 lnkBtn.CommandArgument.Trim();


			if (!File.Exists(fileameOnDisk))
			{
				//if file doesnot exist then showing error
				CustValWebProPen.ErrorMessage = IrpSettings.ApplicationMessages("GEN4029", new string[] { Resources.Text.lblFile }).getMessage();
				CustValWebProPen.IsValid = false;
				return;
			}
			else
			{
				AppUtil.fileOpenSaveCancelDisplay(Response, fileameOnDisk);

			}

		}
		#endregion LINKBUTTON-IMAGE-EVENT HANDLER
		#endregion GRIDVIEW EVENT HANDELERS

		#region ROW EVENTS 
		/// <summary>
		/// Turns stored codes in each data row into display text. Header, footer and pager rows are
		/// skipped. Each data row makes three code-table calls, for transaction type, application
		/// status and priority.
		/// </summary>
		protected void gvWebProPen_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			SessionContext ssnct = ODOWSettings.SessionContext;
			if (e.Row.RowType == DataControlRowType.DataRow)
			{

				Label lblPermiType = e.Row.FindControl("lblPermitType") as Label;
				LinkButton lnkBtnWIP = e.Row.FindControl("lnkBtnWIP") as LinkButton;
				Label lblPriority = e.Row.FindControl("lblPriority") as Label;
				Label lblTransactionType = e.Row.FindControl("lblTransactionType") as Label;
				Label lblAppStatus = e.Row.FindControl("lblAppStatus") as Label;
				Label lblSubmitDate = e.Row.FindControl("lblSubmitDate") as Label;
				Label lblImg = e.Row.FindControl("btnImage") as Label;

				// A blank submit date is left as it is; any other value is parsed and reformatted
				// by StringUtil.DateToString.
				if (StringUtil.isNotBlank(lblSubmitDate.Text.Trim()))
				{
					lblSubmitDate.Text = StringUtil.DateToString(Convert.ToDateTime(lblSubmitDate.Text.Trim()));
				}
				// Code P shows the post-payment label, C hides the link, and any other value shows
				// the WIP label. lnkBtnWIP_Click compares this text with lblWip to choose its
				// branch, so the text decides what a click does.
				if (lnkBtnWIP.Text.Trim().Equals("P"))
				{
					lnkBtnWIP.Text = Resources.Text.lblPostPayment;
				}
				else if (lnkBtnWIP.Text.Trim().Equals("C"))
				{
					lnkBtnWIP.Visible = false;
				}
				else
				{
					lnkBtnWIP.Text = Resources.Text.lblWip;
				}

				// Only the file name is shown. For example, dir\x.pdf becomes x.pdf, while the
				// full command argument still serves the download.
				lblImg.Text = Path.GetFileName(lblImg.Text);

				// A blank permit type stays blank. Any other value is uppercased and looked up in
				// PermitServiceUtil.PermitCDWoCode.
				lblPermiType.Text = lblPermiType.Text.Trim() == "" ? "" : PermitServiceUtil.PermitCDWoCode[lblPermiType.Text.Trim().ToUpper()];
				lblTransactionType.Text = service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", lblTransactionType.Text.Trim());
				
				lblAppStatus.Text = service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("OOAPPSTS", lblAppStatus.Text.Trim().ToUpper());
				lblPriority.Text =  service.GenServiceFactory.getCodeTableService().getCodeTableDescNew(Constants.WebProcessing.PRIORITY, lblPriority.Text.Trim());

			}
		}

		protected void lnkBtnACCOUNT_Click(object sender, EventArgs e)
		{
			SessionContext sessionContext = UtilSettings.SessionContext;

			string[] strCommandArg = (sender as LinkButton).CommandArgument.Split('#');

			string accNo = strCommandArg[0].Trim();
            //   0  accNo
			string permitType = strCommandArg[1].Trim();//1
			string appNo= strCommandArg[2].Trim();//2
			string permitYr = strCommandArg[3].Trim();//3
			short permitMm = Convert.ToInt16(strCommandArg[4].Trim());// 4
			string seqno = strCommandArg[5].Trim();//5
			string transactionNbr = strCommandArg[6].Trim();//6
			string statusInd = strCommandArg[8].Trim();//8
			string prtorityind = strCommandArg[9].Trim();//9
			string srvcLocation = strCommandArg[10].Trim();//10

			ODAccountDto acctDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr( StringUtil.ConvertToInt(accNo));

			if (acctDto != null && StringUtil.equalsIgnoreCaseOr(acctDto.getAcStatusInd(), "S", "I"))
			{
				CustValWebProPen.ErrorMessage = IrpSettings.ApplicationMessages("GEN4057").getMessage(); //Account does not exists or it is in Suspended State. Hence Web Processing is denied.
				CustValWebProPen.IsValid = false;
				return;
			}

			// The row's keys are stored in Session under wp-prefixed names. Numbers are converted
			// to int or short, so a non-numeric field throws here, before the redirect.
			this.Session["wpAccountNbr"] = Convert.ToInt32(accNo);
			this.Session["wpPermitType"] = permitType;
			this.Session["wpPermitYear"] = Convert.ToInt16(permitYr);
			this.Session["wpPermitMm"] = Convert.ToInt16(permitMm);
			this.Session["wpApplicationNbr"] = Convert.ToInt32(appNo);
			this.Session["wpTransactionNbr"] = Convert.ToInt32(transactionNbr);
			this.Session["wpSeqNbr"] = Convert.ToInt32(seqno);
			this.Session["wpStatusInd"] = statusInd;
			this.Session["wpPriorityInd"] = prtorityind;
			this.Session["wpSrvcLocation"] = srvcLocation;

			// This Response.Redirect overload ends the response at once, unlike the calls with
			// false in lnkBtnWIP_Click.
			Response.Redirect("~/WebProcess/WebProcessingSubmit.aspx");

		}

		/// <summary>
		/// Uses the same field layout as the account link, but reads index 6 as a short supplement
		/// number where the account link reads it as a transaction number. Index 7 is the access
		/// flag checked below. After the account check it loads the supplement and work queue into
		/// the SessionContext. It then sends the user to the WIP stage page or to post payment,
		/// depending on the link text.
		/// </summary>
		protected void lnkBtnWIP_Click(object sender, EventArgs e)
		{
			LinkButton lnkBtn = (LinkButton)sender;
			SessionContext ssnctx = UtilSettings.SessionContext; 
			string[] strCommandArg = (sender as LinkButton).CommandArgument.Split('#');

			int accNo = Convert.ToInt32(strCommandArg[0].Trim());
            //   0  accNo
			string permitType = strCommandArg[1].Trim();//1
			int appNo = Convert.ToInt32(strCommandArg[2].Trim());//2
			short permitYr = Convert.ToInt16(strCommandArg[3].Trim());//3
			short permitMm = Convert.ToInt16(strCommandArg[4].Trim());// 4
			int seqno = Convert.ToInt32(strCommandArg[5].Trim());//5
			short supNbr = Convert.ToInt16(strCommandArg[6].Trim());//6
			string isAllowedAccess = strCommandArg[7].Trim();//7
			string statusInd = strCommandArg[8].Trim();//8
			string prtorityind = strCommandArg[9].Trim();//9
			string srvcLocation = strCommandArg[10].Trim();//10

			ODAccountDto acctDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accNo);
			
			if (acctDto != null && StringUtil.equalsIgnoreCaseOr(acctDto.getAcStatusInd(), "S","I"))
			{
				CustValWebProPen.ErrorMessage = IrpSettings.ApplicationMessages("GEN4057").getMessage(); //Account does not exists or it is in Suspended State. Hence Web Processing is denied.
				CustValWebProPen.IsValid = false;
				return;
			}

			// The row's account number is stored both as the permit account number and as the can.
			ssnctx.setPermitAccountNo(accNo);
			ssnctx.setCan(accNo);
			ssnctx.setPermitCd(permitType);
			ssnctx.PermitCategory = PermitServiceUtil.getPermitCategory(permitType);
			ssnctx.IsTripPermit = PermitServiceUtil.isTripPermit(permitType);
			ssnctx.setSupplementNbr(supNbr);
			// The supplement is fetched by all six keys from the row. Its queue id, type, state,
			// sequence numbers and month then fill the SessionContext.
			ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService()
										.getSupplement(accNo, permitType, permitYr, seqno, supNbr, permitMm);
			
			// to Populate Work Queue into Session for Retrieving QueueID
			ODWorkQueueDto workQueueDto = new ODWorkQueueDto();
			workQueueDto = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(supplementDto.QueueId);


			//Supplement Records are stored which will be retrived to Populate in the work Queue Data
			string wprocJob = supplementDto.getSuppTypeInd();
			string wprocStatus = supplementDto.getSuppStateInd();

			ssnctx.setIrpFunction(wprocJob);
			ssnctx.CurrentAction = wprocJob;
			ssnctx.setPermitCcYy(permitYr);
			ssnctx.setPermitSupSeqNo(supplementDto.SupplimentSeqNbr);
            ssnctx.PermitSeqNbr = supplementDto.PermitDefSeqNbr;
			ssnctx.PermitMm = supplementDto.PermitMm;
			

			// The queue status is copied only when a work-queue record exists; otherwise the
			// SessionContext keeps its earlier value.
			if (workQueueDto != null)
			{
				ssnctx.QueueStatus = workQueueDto.getStatus();
			}

			//if btn is WIP then existing functionality
			if (lnkBtn.Text.Trim().Equals(Resources.Text.lblWip))
			{
				//If Status_ind is 'D' then do not allow "WIP" Access. 

				if (isAllowedAccess == "D")
				{
					CustValWebProPen.ErrorMessage = IrpSettings.ApplicationMessages("GEN4226").getMessage(); //Supplement is Deleted .Hence Web Processing is denied.
					CustValWebProPen.IsValid = false;
					return;
				}

				// An invoiced supplement that already has a cart invoice-payment entry for today's
				// date is blocked with PERMITBILL18.
				if (StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, ODOWConstants.SupplementStatusCode.INVOICED))
				{
					System.DateTime currentDate = StringUtil.ConvertToDateTime(DateTime.Now);
					if (service.GenServiceFactory.getCartService().getMvCartInvPayDtobyInvIdforCurrentDt(supplementDto.InvoiceNbr, currentDate) != null)
					//permit has been added to the cart
					{
						CustValWebProPen.ErrorMessage = IrpSettings.ApplicationMessages("PERMITBILL18").getMessage();
						CustValWebProPen.IsValid = false;
						return;
					}
				}
				int recordCount = 0;
				SortDirection sortDirection = SortDirection.Ascending;
				
				// Reads the supplement's WIP row, filtered by account, year, permit type, sequence
				// and month. Only the first row is used, for the WIP stage, supplement type and
				// permit number.
				DataSet dateSrc = odowServiceLocator.getODSupplementService().getSupDsForWIP(Convert.ToInt32(accNo), Convert.ToInt16(permitYr), "", permitType, "", null, Convert.ToInt32(seqno), 
					Convert.ToInt16(permitMm), -1, 0, 0, "", ref recordCount, "", 0, sortDirection);

				//set WIP Section by reading the SUP_TYPE_IND field value of MCX_Permit_odow_sup
				string WipItem = dateSrc.Tables[0].Rows[0]["WIP"].ToString();
				string supType = dateSrc.Tables[0].Rows[0]["SUP_TYPE_IND"].ToString();
				string permitNbr = dateSrc.Tables[0].Rows[0]["PERMIT_NBR"].ToString();
				
				// set SupplementDesc from service layer
				ssnctx.setSupplementDesc(service.GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("PMTTRNS", supType));
                ssnctx.setPermitNo(permitNbr);

				if (StringUtil.equalsIgnoreCaseOr(permitType, "REGT", "FUEL"))
				{
					service.GenServiceFactory.getCodeTableService().getCodeTableDesc("PT",
																	permitType);


				}
				else
				{
					service.GenServiceFactory.getCodeTableService().getCodeTableDesc("PCD",
																   permitType);
				}

				// A non-blank trip-permit value is used as the session permit type. Otherwise the
				// permit code is mapped through PermitServiceUtil.PermitCD.
				if (supplementDto.getTripPermit() != null && supplementDto.getTripPermit().Trim() != "")
				{
					ssnctx.setPermitType(supplementDto.getTripPermit().Trim());
				}
				else
				{
					ssnctx.setPermitType(PermitServiceUtil.PermitCD[permitType]);
				}

				// Puts the session number and transaction id taken from the supplement into the
				// context, before any redirect.
				PermitServiceLayer.Service.odowServiceLocator.getPermitService().setSessionNbrAndTransectionIdInContext(ssnctx, supplementDto);   

				ssnctx.PermitStatus = wprocStatus;

                //Add for determining which route 
                int routeUid = -1;
                // Without a supplement the route uid stays -1.
                if (supplementDto != null)
                {
                    routeUid = supplementDto.getRouteUid();
                }

                // Get the Route status for the supplement
                McsPermitRouteDto routeDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(routeUid);
                // Without a route record, automated routing is assumed true. With one, the flag is
                // true only for the status AUTOMATEDROUTING.
                if (routeDto != null)
                {
                    if (routeDto.RouteStatus == "AUTOMATEDROUTING")
                    {
                        ssnctx.AutomatedRoutingFlag = true;
                    }
                    else
                    {
                        ssnctx.AutomatedRoutingFlag = false;
                    }
                }
                else
                {
                    ssnctx.AutomatedRoutingFlag = true;
                }


				// Maps the WIP stage to a page key. REVIEW, PAYMENT and APPROVED all go to Billing
				// and queue a message in ssnctx.AppErrors. A stage that matches none of these
				// keeps its raw text, matches no redirect below and leaves the user on this page
				// without a message.
				if (StringUtil.equalsIgnoreCase(WipItem, "PERMIT"))
				{
					WipItem = "permit";
				}
				else if (StringUtil.equalsIgnoreCase(WipItem, "LOAD"))
				{
					WipItem = "LoadandDimension";
				}
				else if (StringUtil.equalsIgnoreCase(WipItem, "ROUTE"))
				{
					WipItem = "Routing";
				}
				else if (StringUtil.equalsIgnoreCase(WipItem, "SVC"))
				{
					WipItem = "SVC";
				}
				else if (StringUtil.equalsIgnoreCase(WipItem, "CONDITIONS"))
				{
					WipItem = "PermitConditions";
				}
				else if (StringUtil.equalsIgnoreCase(WipItem, "BILLING"))
				{
					WipItem = "Billing";
				}
				else if (StringUtil.equalsIgnoreCase(WipItem, "VERIFICATION"))
				{
					WipItem = "Verification";
				}
				else if (StringUtil.equalsIgnoreCase(WipItem, "REVIEW"))
				{
					ssnctx.AppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4214").getMessage());
					WipItem = "Billing";
				}
				else if (StringUtil.equalsIgnoreCase(WipItem, "PAYMENT"))
				{
					ssnctx.AppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4286", new string [] {Resources.Text.lblDenied}).getMessage());
					WipItem = "Billing";
				}
				else if (StringUtil.equalsIgnoreCase(WipItem, "APPROVED"))
				{
					ssnctx.AppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4286", new string[] { Resources.Text.lblDenied }).getMessage());
					WipItem = "Billing";
				}



				// These redirects pass false, so the response is not ended. LoadandDimension
				// matches none of the branches in the following chain, so only one redirect is
				// issued.
				if (WipItem == "LoadandDimension")
				{
					Response.Redirect("~/LoadDimension/LoadDimensionDetails.aspx", false);
				}

				if (WipItem == "PermitConditions")
				{
					Response.Redirect("~/Permit/PermitConditions.aspx", false);
				}
				else if (WipItem == "Routing")
				{
                    PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
				}
				else if (WipItem == "Billing")
				{
                    // Billing errors are checked before redirecting. If there are any, they are
                    // shown through the validator and the user stays here.
                    AppErrors billErrors = PayNetCartServiceUtil.checkForBillingWipErrors(supplementDto, ssnctx.PermitStatus);
                    if (billErrors.getCount() == 0)
                    {
                        Response.Redirect("~/Billing/Billing.aspx", false);
                    }
                    else
                    {
                        CustValWebProPen.ErrorMessage = AppUtil.extractString(billErrors);
                        CustValWebProPen.IsValid = false;
                        return;
                    }
                }
				else if (WipItem == "permit")
				{
					Response.Redirect("~/Permit/PermitDetails.aspx", false);
				}
				else if (WipItem == "TripPermit")
				{
					Response.Redirect("~/Trip Permit/TripPermitDetails.aspx", false);
				}
				else if (WipItem == "SVC")
				{
					Response.Redirect("~/Permit/SVC.aspx", false);
				}
				else if (WipItem == "Verification")
				{
					Response.Redirect("~/Permit/Verification.aspx", false);
				}
			}
			else
			{
                // Any link text other than the WIP label, here the post-payment text, goes to the
                // PostPayment page through the page controller.
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("PostPayment"), false, false, true);
			}
		} // End of the method
		#endregion ROW EVENTS 
		#region DB LOAD DETAILS
		private void loadPermitDetails()
		{
			// Lists the permit types for the base jurisdiction as of today's date.
			List<CdPermitTypesDto> permitCodeDetailList = odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, System.DateTime.Today);

			AppUtil.fillDropdownPermitTypeList(this.ddlPermiType, permitCodeDetailList, true);
		}

		private void loadWPStatus()
		{
			SessionContext ssnctx = UtilSettings.SessionContext;

			List<CodeTableDto> ostatusdetaildetails =
				service.GenServiceFactory.getCodeTableService().getAllCodeTable(Constants.WebProcessing.STATUS);
			AppUtil.fillDropdownlistWithoutCode(this.ddlWebProcessStatus, ostatusdetaildetails,false,true);
			
		}

		private void loadWPPriority()
		{
			List<CodeTableDto> oPriority =
				service.GenServiceFactory.getCodeTableService().getAllCodeTable(Constants.WebProcessing.PRIORITY);

			AppUtil.fillDropdownlistWithoutCode(ddlPriority, oPriority, true, true);
		}

		/// <summary>
		/// Offers only locations whose OffType is O, removes those named in the comma-separated
		/// ExcludeServiceLocations setting and orders the rest by LocId. For example, a setting of
		/// 05,07 drops those two ids. A blank item comes first, and each entry shows LocId-LocName
		/// with LocId as its value.
		/// </summary>
		private void loadOfficeID()
		{
			List<CdLocationDto> clientOffice = service.GenServiceFactory.getCdLocationService().getCdLocationDtoList();
			clientOffice = clientOffice.Where(a => a.OffType == "O").ToList();
			string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
			clientOffice = clientOffice.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();

			clientOffice = clientOffice.OrderBy(a => a.LocId).ToList();
			ddlServiceLocation.Items.Clear();

			ddlServiceLocation.Items.Add(new ListItem(string.Empty, string.Empty));

			for (int i = 0; i < clientOffice.Count; i++)
			{
				ddlServiceLocation.Items.Add(new ListItem(clientOffice[i].LocId.ToString() + "-" + clientOffice[i].LocName, clientOffice[i].LocId.ToString()));
			}

			// Location 61 is preselected. The validator counts a non-blank location as a
			// criterion, so this selection alone gets past GEN4001.
			ddlServiceLocation.SelectedValue = "61";
		}

        private void loadSrvcProviderDdl()
        {
            List<EntClientDto> custList = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByClient_Type(
                "S").OrderBy(a => a.bussClient.BussName).ToList();

            ddlReportingSrvsProvider.Items.Clear();
            ddlReportingSrvsProvider.Items.Add(new ListItem("",""));
            foreach (EntClientDto client in custList)
            {
                string custID = client.Can1.ToString();
                ListItem custCB = new ListItem(client.bussClient.BussName + "-" + custID, custID);
                ddlReportingSrvsProvider.Items.Add(custCB);
            }
        }
        #endregion DB LOAD DETAILS
	}
}
