/*
 * Shows and edits the list of service providers attached to an account, as a grid with an add
 * drop-down and a delete button. On a first request in the "UpdateAccSearch" function, Page_Load
 * joins the account's provider records with clients of type "S", maps each match to a
 * ReportingServiceVo and binds the grid. The list field starts empty on every request, so the add
 * and delete handlers rebuild it from the grid's row labels through getList, change it, and rebind
 * through fillList. HiddenField1 keeps the last looked-up provider id across postbacks for
 * ServiceProviderID. Host pages can switch ViewMode, call updateGrid, and call setFieldColor to
 * show in red the providers missing from a history snapshot.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using PermitUICOutbound.Service;
using GenServiceLayer.Util;


namespace WebApp.UserControl
{
    public partial class ReportingService : System.Web.UI.UserControl
    {

        /// <summary>
        /// Plain field, not view state, so it holds only what the host set during the current
        /// request. Page_Load, fillList and setReportingServiceMode all read it, so a host that
        /// wants view mode must set ViewMode on every request before Page_Load runs.
        /// </summary>
        private bool viewMode = false;
        /// <summary>
        /// Working list of grid rows. Page_Load and updateGrid append to it, and the add and delete
        /// handlers replace it with what getList reads back from the grid.
        /// </summary>
        List<ReportingServiceVo> reportingServiceVoList = new List<ReportingServiceVo>();
        /// <summary>
        /// Used only by FillDataSource and setGrdComment. Page_Load and updateGrid declare locals
        /// with the same name, which hide this field inside those methods.
        /// </summary>
        List<EntClientDto> entClientDtoList = new List<EntClientDto>();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            SessionContext irpSessionContext = UtilSettings.SessionContext;
            // Runs only on the first request. On postbacks the grid keeps its rows through its own
            // state, and getList reads them back.
            if (!Page.IsPostBack)
            {
                if (StringUtil.equals(irpSessionContext.IrpFunction, "UpdateAccSearch"))
                {
                    ReportingServiceVo vo = new ReportingServiceVo();
                    // getCan() supplies the session's account number, which selects the provider
                    // records linked to that account.
                    List<McsPermitSrvcProviderDto> srvcProviderDtoList = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(irpSessionContext.getCan());
                    List<EntClientDto> entClientDtoList = PermitUICFactory.getEntCustomerService().getEntClientDtoByClient_Type("S");
                    // This is an inner join from provider id to client can. A provider with no
                    // matching type "S" client is dropped, and a provider matching two clients
                    // yields two rows. Example: provider ids 101 and 205 with client cans 101 and
                    // 300 give one row, for 101. Each joined item keeps the client and the
                    // provider's power-of-attorney flag.
                    var neWlist = srvcProviderDtoList.Join(entClientDtoList, sp => sp.SrvcPrvdrId, ec => ec.can, (sp, ec) => new { ec, sp.PwrOfAttorneyF }).ToList();
                    foreach (var item in neWlist)
                    {
                        vo = new ReportingServiceVo();
                        vo.AccountNo = item.ec.can.ToString();
                        vo.Provider = item.ec.bussClient.BussName;
                        vo.Email = item.ec.bussClient.emailId;
                        vo.PhoneNo = item.ec.bussClient.busPhone;
                        vo.Ext = item.ec.bussClient.busPhoneExt;
                        vo.FaxNo = item.ec.bussClient.busFax;
                        vo.PowerofAttorney = item.PwrOfAttorneyF;
                        // The first address in list order whose type is physical or mailing is
                        // used, and the loop then stops. A mailing address listed before a
                        // physical one therefore wins. If neither type appears, the address fields
                        // stay unset and the row is still added. Only the mailing test trims
                        // addrType.
                        foreach (EntClientAddressDto dto in item.ec.address)
                        {
                            if (StringUtil.equalsIgnoreCase(dto.addrType, ODOWConstants.AddressType.PHYSICAL))
                            {
                                vo.Address = dto.addrlineOne;
                                // Joins the two address lines. "12 Main St" with "Suite 4" becomes
                                // "12 Main St, Suite 4". An empty line one with "Suite 4" gives
                                // "Suite 4". A line one with an empty line two is left as it is.
                                if (dto.addrlineOne != "" && dto.addrlineTwo != "")
                                {
                                    vo.Address = vo.Address + ", " + (dto.addrlineTwo);
                                }
                                else if (dto.addrlineOne == "" && dto.addrlineTwo != "")
                                {
                                    vo.Address = dto.addrlineTwo;
                                }
                                // The zip is copied raw here, whereas updateGrid passes it through
                                // AppUtil.convertZipCode.
                                vo.PostZip = dto.zip;
                                vo.City = dto.city;
                                // City and jurisdiction description are joined the same way as the
                                // address lines. getList later splits this "city, description"
                                // text back apart to find the jurisdiction.
                                if (dto.city != "" && dto.juris != "")
                                {
                                    vo.City = vo.City + ", " + ServiceUtil.getJurisDescription(dto.juris);
                                }
                                else if (dto.city == "" && dto.juris != "")
                                {
                                    vo.City = ServiceUtil.getJurisDescription(dto.juris);
                                }

                                vo.Country = dto.country;
                                break;
                            }
                            else if (StringUtil.equalsIgnoreCase(dto.addrType.Trim(), ODOWConstants.AddressType.MAILING))
                            {
                                vo.Address = dto.addrlineOne;
                                if (dto.addrlineOne != "" && dto.addrlineTwo != "")
                                {
                                    vo.Address = vo.Address + ", " + (dto.addrlineTwo);
                                }
                                else if (dto.addrlineOne == "" && dto.addrlineTwo != "")
                                {
                                    vo.Address = dto.addrlineTwo;
                                }
                                vo.PostZip = dto.zip;
                                vo.City = dto.city;
                                if (dto.city != "" && dto.juris != "")
                                {
                                    vo.City = vo.City + ", " + ServiceUtil.getJurisDescription(dto.juris);
                                }
                                else if (dto.city == "" && dto.juris != "")
                                {
                                    vo.City = ServiceUtil.getJurisDescription(dto.juris);
                                }

                                vo.Country = dto.country;
                                break;
                            }
                        }
                        this.reportingServiceVoList.Add(vo);
                    }
                    // Binds the joined rows and sets the delete button's visibility from the row
                    // count.
                    fillList(reportingServiceVoList);
                }
                // Fills the drop-down only while it is still empty and the control is not in view
                // mode. A filled list is kept, so the selection survives.
                if ((ddlReportingSrvsProvider.Items.Count==0) && (!viewMode))
                {
                    fillDdls();
                }
                
            }

        }

        /// <summary>
        /// Rebuilds the add drop-down from every client of type "S", sorted by business name,
        /// behind a blank first item. That blank item at index 0 is what btnSerAdd_Click resets to
        /// and what ServiceProviderID and validateProviderService treat as "nothing selected".
        /// </summary>
        private void fillDdls()
        {
            List<EntClientDto> entClientDto = new List<EntClientDto>();
            List<EntClientDto> entClientDtoList = PermitUICFactory.getEntCustomerService().getEntClientDtoByClient_Type("S").OrderBy(a => a.bussClient.BussName).ToList();
            this.ddlReportingSrvsProvider.Items.Clear();
            ddlReportingSrvsProvider.Items.Add(new ListItem("", "")); //Blank Row
            foreach (EntClientDto dto in entClientDtoList)
            {
                string value = dto.Can1.ToString();
                // Each item's text is the business name, a dash and the id, and its value is the
                // id alone. For example, text "Acme Freight-4821" has value "4821". The value is
                // what validateProviderService compares with the ProviderIdLbl text in each grid
                // row.
                ListItem item = new ListItem(dto.bussClient.BussName + "-" + value, value);
                this.ddlReportingSrvsProvider.Items.Add(item);
            }
        }

        /// <summary>
        /// Looks up one client by id and maps it to a view object only when its clientType is "S".
        /// A wrong type or a missing client marks the custom validator invalid with a message and
        /// returns an empty object. An id of 0 skips the lookup and raises no error. The method
        /// never returns null.
        /// </summary>
        public ReportingServiceVo fillPanelWithDetails(int customerId)
        {
            ReportingServiceVo reportingServiceVo = new ReportingServiceVo();

            if (customerId != 0)
            {
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(customerId);
                if (entClientDto != null)
                {
                    if (entClientDto.clientType == "S")
                    {
                        // Storing the id lets ServiceProviderID return it on later postbacks, once
                        // the drop-down has been reset to its blank item.
                        HiddenField1.Value = Convert.ToString(customerId);
                        reportingServiceVo = fillReportaddressFromDto(entClientDto);
                    }
                    else
                    {
                        // Invalidating the validator makes the page fail validation and display
                        // this message.
                        CustValReportingService.ErrorMessage = IrpSettings.ApplicationMessages("PERMITACC06").getMessage();
                        CustValReportingService.IsValid = false;
                    }

                }
                else
                {
                    CustValReportingService.ErrorMessage = UtilSettings.ApplicationMessages("GEN4032").getMessage();
                    CustValReportingService.IsValid = false;
                }
            }
            return reportingServiceVo;
        }

        /// <summary>
        /// Copies a client's business details and its first physical or mailing address into a view
        /// object. Phone and fax numbers are kept only when their trimmed length is exactly 10. For
        /// example, "5551234567" is copied, but "555-123-4567" (12 characters) leaves the field
        /// unset. AccountNo is set only for a non-zero can.
        /// </summary>
        public ReportingServiceVo fillReportaddressFromDto(EntClientDto mvCustomerDto)
        {
            ReportingServiceVo reportingServiceVo = new ReportingServiceVo();

            if (mvCustomerDto != null && mvCustomerDto.can != 0)
            {
                reportingServiceVo.AccountNo = mvCustomerDto.can.ToString();
            }
            reportingServiceVo.Provider = mvCustomerDto.bussClient.BussName;
            reportingServiceVo.Email = mvCustomerDto.bussClient.emailId;
            if (mvCustomerDto.bussClient.busPhone.Trim().Length == 10)
            {
                reportingServiceVo.PhoneNo = mvCustomerDto.bussClient.busPhone;
            }
            reportingServiceVo.Ext = mvCustomerDto.bussClient.busPhoneExt;
            if (mvCustomerDto.bussClient.busFax.Trim().Length == 10)
            {
                reportingServiceVo.FaxNo = mvCustomerDto.bussClient.busFax;
            }
            List<EntClientAddressDto> addressDtos = mvCustomerDto.address;

            if (addressDtos.Count > 0)
            {
                for (int i = 0; i < addressDtos.Count; i++)
                {

                    // The address rules are the same as in Page_Load. The first physical or
                    // mailing entry wins, and the lines and city are joined with ", ".
                    if (StringUtil.equalsIgnoreCase(addressDtos[i].addrType, ODOWConstants.AddressType.PHYSICAL))
                    {
                        reportingServiceVo.Address = addressDtos[i].addrlineOne;
                        if (addressDtos[i].addrlineOne != "" && addressDtos[i].addrlineTwo != "")
                        {
                            reportingServiceVo.Address = reportingServiceVo.Address + ", " + (addressDtos[i].addrlineTwo);
                        }
                        else if (addressDtos[i].addrlineOne == "" && addressDtos[i].addrlineTwo != "")
                        {
                            reportingServiceVo.Address = addressDtos[i].addrlineTwo;
                        }
                        reportingServiceVo.PostZip = addressDtos[i].zip;
                        reportingServiceVo.City = addressDtos[i].city;
                        if (addressDtos[i].city != "" && addressDtos[i].juris != "")
                        {
                            reportingServiceVo.City = reportingServiceVo.City + ", " + ServiceUtil.getJurisDescription(addressDtos[i].juris);
                        }
                        else if (addressDtos[i].city == "" && addressDtos[i].juris != "")
                        {
                            reportingServiceVo.City = ServiceUtil.getJurisDescription(addressDtos[i].juris);
                        }
                        reportingServiceVo.Country = addressDtos[i].country;
                        break;
                    }
                    else if (StringUtil.equalsIgnoreCase(addressDtos[i].addrType.Trim(), ODOWConstants.AddressType.MAILING))
                    {
                        reportingServiceVo.Address = addressDtos[i].addrlineOne;
                        if (addressDtos[i].addrlineOne != "" && addressDtos[i].addrlineTwo != "")
                        {
                            reportingServiceVo.Address = reportingServiceVo.Address + ", " + (addressDtos[i].addrlineTwo);
                        }
                        else if (addressDtos[i].addrlineOne == "" && addressDtos[i].addrlineTwo != "")
                        {
                            reportingServiceVo.Address = addressDtos[i].addrlineTwo;
                        }
                        reportingServiceVo.PostZip = addressDtos[i].zip;
                        reportingServiceVo.City = addressDtos[i].city;
                        if (addressDtos[i].city != "" && addressDtos[i].juris != "")
                        {
                            reportingServiceVo.City = reportingServiceVo.City + ", " + ServiceUtil.getJurisDescription(addressDtos[i].juris);
                        }
                        else if (addressDtos[i].city == "" && addressDtos[i].juris != "")
                        {
                            reportingServiceVo.City = ServiceUtil.getJurisDescription(addressDtos[i].juris);
                        }
                        reportingServiceVo.Country = addressDtos[i].country;
                        break;
                    }
                }
            }
            return reportingServiceVo;
        }

        /// <summary>
        /// The getter prefers the drop-down's selected value and falls back to HiddenField1 when
        /// the selection is blank. It returns 0 when both are blank. Example: a blank selection
        /// with HiddenField1 set to "4821" returns 4821. Convert.ToInt32 throws FormatException on
        /// non-numeric text.
        /// </summary>
        public int ServiceProviderID
        {
            get
            {
                if (ddlReportingSrvsProvider.SelectedValue.ToString() == "")
                {
                    if (this.HiddenField1.Value.Trim() != "")
                    {
                        return Convert.ToInt32(HiddenField1.Value);
                    }
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(ddlReportingSrvsProvider.SelectedValue.ToString());
                }
            }

            // The lookup result is discarded. Setting the property only updates HiddenField1 or
            // the validator as a side effect of fillPanelWithDetails.
            set { this.fillPanelWithDetails(value); }
        }

        /// <summary>
        /// Browsable(true) exposes the property in the designer's property grid so that pages can
        /// set it in markup.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool ViewMode
        {
            get { return viewMode; }
            set
            {
                viewMode = value;
                this.setReportingServiceMode(viewMode);
            }
        }

        private void setReportingServiceMode(bool viewMode)
        {
            if (viewMode)
            {
                gvSerPro.AutoGenerateDeleteButton = false;
                this.ReportingServicePnl.Visible = false;
                this.btnDelete.Visible = false;
                gvSerPro.Columns[0].Visible = false;
            }
            else
            {
                gvSerPro.AutoGenerateDeleteButton = true;
                this.ReportingServicePnl.Visible = true;
                this.btnDelete.Visible = true;
                gvSerPro.Columns[0].Visible = true;
            }
        }

        /// <summary>
        /// Stores the list and hands it to the grid without calling DataBind. The rows appear only
        /// after the caller or the page binds.
        /// </summary>
        public List<ReportingServiceVo> DataSource
        {
            set
            {
                reportingServiceVoList = value;
                if ((viewMode) && (reportingServiceVoList.Count == 0))
                {
                    List<ReportingServiceVo> reportingServiceList = new List<GenUtil.Dto.OO.Vo.ReportingServiceVo>();
                    ReportingServiceVo reportingServiceVo = new ReportingServiceVo();
                    reportingServiceList.Add(reportingServiceVo);
                    gvSerPro.DataSource = reportingServiceVoList;
                }
                else
                {
                    gvSerPro.DataSource = reportingServiceVoList;
                }

            }

        }

        /// <summary>
        /// Runs only when a provider is selected and collects every problem found instead of
        /// stopping at the first. A grid already holding MaxProviderService rows adds the limit
        /// error. For example, with a maximum of 3 and 3 rows, a fourth is refused. Each row whose
        /// ProviderIdLbl matches the selected value adds a duplicate error.
        /// </summary>
        private AppErrors validateProviderService()
        {
            AppErrors errors = new AppErrors();
            if ((ddlReportingSrvsProvider.SelectedValue != ""))
            {
                if (gvSerPro.Rows.Count >= ODOWSettings.MaxProviderService)
                {
                    errors.addAppError(IrpSettings.ApplicationMessages("PERMITACC11", ODOWSettings.MaxProviderService.ToString()
                                                                                                  , Resources.Text.lblHdrServiceProvider));
                }
                foreach (GridViewRow row in gvSerPro.Rows)
                {
                    Label lbl = row.FindControl("ProviderIdLbl") as Label;
                    if (lbl != null && StringUtil.equalsIgnoreCase(ddlReportingSrvsProvider.SelectedValue.ToString(), lbl.Text))
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4016", Resources.Text.lblProvider));
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Validates the selection and looks up the client. It then formats phone and fax for
        /// display, appends the row to the list read back from the grid, and rebinds. A blank
        /// selection produces the GEN4223 error instead. Any error is shown through the custom
        /// validator and leaves the grid unchanged.
        /// </summary>
        protected void btnSerAdd_Click(object sender, EventArgs e)
        {

            AppErrors errors = new AppErrors();
            errors.addAppErrors(validateProviderService());
            // AppUtil.extractErrors returning null is how this code tests for "no errors".
            if (AppUtil.extractErrors(errors) == null)
            {
                ReportingServiceVo vo = new ReportingServiceVo();
                if (ddlReportingSrvsProvider.SelectedValue.ToString() != "")
                {
                    // fillPanelWithDetails also records the id in HiddenField1 or marks the
                    // validator invalid when the client is missing or of the wrong type.
                    vo = fillPanelWithDetails(Convert.ToInt32(ddlReportingSrvsProvider.SelectedValue.ToString()));
                    if (vo != null)
                    {
                        PhoneFaxForm phoneform = new PhoneFaxForm(vo.PhoneNo);
                        vo.PhoneNo = phoneform.formatForConfirm();
                        phoneform = new PhoneFaxForm(vo.FaxNo);
                        vo.FaxNo = phoneform.formatForConfirm();
                        // Rows are read back from the grid because the list field starts empty on
                        // each postback. Skipping this step would replace the grid's contents with
                        // only the new row.
                        reportingServiceVoList = getList();
                        reportingServiceVoList.Add(vo);
                        fillList(reportingServiceVoList);
                        // Returns the drop-down to its blank item so that the same provider is not
                        // offered for adding again straight away. ServiceProviderID then falls
                        // back to HiddenField1.
                        ddlReportingSrvsProvider.SelectedIndex = 0;
                    }
                }
                else
                {
                    errors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblProvider));
                }
            }
            // Errors from validation and from the blank-selection branch are merged into one
            // message on the custom validator.
            if (AppUtil.extractErrors(errors) != null)
            {
                CustValReportingService.IsValid = false;
                CustValReportingService.ErrorMessage = AppUtil.extractString(errors);
                return;
            }
        }

        /// <summary>
        /// Turns each grid row back into a ReportingServiceVo by reading its template labels and
        /// delete checkbox. The grid is the only place the rows persist between postbacks. Each
        /// named control must exist in the row template, because "as Label" yields null and the
        /// property reads below would throw.
        /// </summary>
        public List<ReportingServiceVo> getList()
        {
            List<ReportingServiceVo> serviceVoList = new List<ReportingServiceVo>();
            ReportingServiceVo serviceVo = null;
            foreach (GridViewRow row in gvSerPro.Rows)
            {
                serviceVo = new ReportingServiceVo();
                Label AccountNoLbl = row.FindControl("ProviderIdLbl") as Label;
                Label ProviderLbl = row.FindControl("ProviderLbl") as Label;
                Label EmailLbl = row.FindControl("EmailLbl") as Label;
                Label PhoneNoLbl = row.FindControl("PhoneNoLbl") as Label;
                Label ExtLbl = row.FindControl("ExtLbl") as Label;
                Label FaxNoLbl = row.FindControl("FaxNoLbl") as Label;
                Label PowerofAttorneyLbl = row.FindControl("PowerofAttorneyLbl") as Label;

                Label AddressLine1Lbl = row.FindControl("AddressLine1Lbl") as Label;
                Label CityLbl = row.FindControl("CityLbl") as Label;
                Label PostalZipCodeLbl = row.FindControl("PostalZipCodeLbl") as Label;
                Label CountryLbl = row.FindControl("CountryLbl") as Label;
                CheckBox ChkDelete = row.FindControl("ChkDelete") as CheckBox;
                string jurisdiction = string.Empty;
                
                // A blank city label, or one without a comma, means no jurisdiction is known, so
                // the postal code is kept as shown instead of being converted.
                if (StringUtil.isNotBlank(CityLbl.Text) && CityLbl.Text.Contains(","))
                {
                    // The text before the first comma is skipped and the part before the first
                    // dash after it is taken as the jurisdiction, so a city like "Springfield, OH
                    // - Ixletec" yields "OH". It relies on the city label being built as "city,
                    // jurisdiction description".
                    jurisdiction = CityLbl.Text.Split(',')[1].Trim().Split('-')[0].Trim();
                    // AppUtil.convertZipCode receives the trimmed zip, the jurisdiction taken from
                    // the city text, and the literal "None".
                    serviceVo.PostZip = AppUtil.convertZipCode(PostalZipCodeLbl.Text.Trim(), jurisdiction, "None"); 
                }
                else
                {
                    serviceVo.PostZip = PostalZipCodeLbl.Text.Trim();
                }

                serviceVo.AccountNo = AccountNoLbl.Text;
                serviceVo.Provider = ProviderLbl.Text;
                serviceVo.Email = EmailLbl.Text.Trim();
                serviceVo.PhoneNo = PhoneNoLbl.Text.Trim();
                serviceVo.Ext = ExtLbl.Text.Trim();
                serviceVo.FaxNo = FaxNoLbl.Text.Trim();
                serviceVo.PowerofAttorney = PowerofAttorneyLbl.Text;
                serviceVo.Address = AddressLine1Lbl.Text.Trim();
                // The city text keeps its ", jurisdiction" suffix, so a later getList finds the
                // jurisdiction again after the row is rebound.
                serviceVo.City = CityLbl.Text.Trim();
                serviceVo.Country = CountryLbl.Text.Trim();
                // The checkbox state travels with the row so that btnDelete_Click can filter on
                // IsDelete.
                serviceVo.IsDelete = ChkDelete.Checked;
                serviceVoList.Add(serviceVo);
                
                
            }
            return serviceVoList;
        }

        /// <summary>
        /// Binds the given rows and hides the delete button when there are no rows or the control
        /// is in view mode. Example: 0 items gives a hidden button, and 2 items outside view mode
        /// give a visible one.
        /// </summary>
        public void fillList(List<ReportingServiceVo> items)
        {
            gvSerPro.DataSource = items;
            gvSerPro.DataBind();
            if ((items.Count == 0) || (this.ViewMode))
            {
                this.btnDelete.Visible = false;
            }
            else
            {
                this.btnDelete.Visible = true;
            }
        }

        /// <summary>
        /// Builds provider records from the grid rows, ready for saving. Only SrvcPrvdrId and
        /// PwrOfAttorneyF are set on each record. Convert.ToInt32 throws when a row's ProviderIdLbl
        /// text is blank or not numeric.
        /// </summary>
        public List<McsPermitSrvcProviderDto> geSrvcProvidertList()
        {
            List<McsPermitSrvcProviderDto> serviceDtoList = new List<McsPermitSrvcProviderDto>();
            McsPermitSrvcProviderDto serviceDto = null;
            foreach (GridViewRow row in gvSerPro.Rows)
            {
                serviceDto = new McsPermitSrvcProviderDto();
                Label AccountNoLbl = row.FindControl("ProviderIdLbl") as Label;
                Label ProviderLbl = row.FindControl("ProviderLbl") as Label;
                Label PowerofAttorneyLbl = row.FindControl("PowerofAttorneyLbl") as Label;
                Label EmailLbl = row.FindControl("EmailLbl") as Label;
                Label PhoneNoLbl = row.FindControl("PhoneNoLbl") as Label;
                Label ExtLbl = row.FindControl("ExtLbl") as Label;
                Label FaxNoLbl = row.FindControl("FaxNoLbl") as Label;
                Label AddressLine1Lbl = row.FindControl("AddressLine1Lbl") as Label;
                Label AddressLine2Lbl = row.FindControl("AddressLine2Lbl") as Label;
                Label CityLbl = row.FindControl("CityLbl") as Label;
                Label JurLbl = row.FindControl("JurLbl") as Label;
                Label PostalZipCodeLbl = row.FindControl("PostalZipCodeLbl") as Label;
                Label CountryLbl = row.FindControl("CountryLbl") as Label;
                serviceDto.SrvcPrvdrId = Convert.ToInt32(AccountNoLbl.Text);
                serviceDto.PwrOfAttorneyF = PowerofAttorneyLbl.Text;
                serviceDtoList.Add(serviceDto);
            }
            return serviceDtoList;
        }

        /// <summary>
        /// Reads the rows back, keeps those whose delete box is unchecked, and rebinds. Example: 3
        /// rows with the second checked leave 2 rows and a visible delete button. With rows present
        /// but none checked, the GEN4317 error is shown. An empty grid does nothing.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            if (gvSerPro.Rows.Count > 0)
            {
                reportingServiceVoList = getList();
                if (reportingServiceVoList.Count() > 0 && reportingServiceVoList.Where(a => a.IsDelete == true).Count() > 0)
                {
                    // IsDelete != true keeps every unchecked row, in its original order.
                    this.reportingServiceVoList = reportingServiceVoList.Where(a => a.IsDelete != true).ToList();
                    gvSerPro.DataSource = reportingServiceVoList;
                    gvSerPro.DataBind();
                    if (reportingServiceVoList.Count == 0)
                    {
                        btnDelete.Visible = false;
                    }
                    else
                    {
                        btnDelete.Visible = true;
                    }
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4317", Resources.Text.lblHdrServiceProvider));
                }

            }
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustValReportingService.IsValid = false;
                CustValReportingService.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }

        }

        /// <summary>
        /// Stores the client list and, in either branch, calls setGrdComment, which filters the
        /// list and binds the grid immediately.
        /// </summary>
        public List<EntClientDto> FillDataSource
        {
            set
            {
                entClientDtoList = value;
                if ((viewMode) && (entClientDtoList.Count == 0))
                {
                    List<EntClientDto> commList = new List<EntClientDto>();
                    EntClientDto commVo = new EntClientDto();
                    commList.Add(commVo);
                    setGrdComment();
                }
                else
                {
                    setGrdComment();
                }
            }
        }


        private void setGrdComment()
        {
            // Only clients whose clientAppType is "S" reach the grid. The filtered list also
            // replaces the stored field.
            entClientDtoList = entClientDtoList.Where(a => a.clientAppType == "S").ToList();
            gvSerPro.DataSource = entClientDtoList;
            gvSerPro.DataBind();
        }

        /// <summary>
        /// Loads providers for an account and appends them to the grid through the same join and
        /// address mapping as Page_Load. uid 0 loads every record for the account. uid -1 loads
        /// none, so the grid is rebound with whatever the list already holds. Any other uid uses
        /// the account-and-uid lookup.
        /// </summary>
        public void updateGrid(int accountNbr, int uid)
        {
            
            ReportingServiceVo vo = new ReportingServiceVo();
            
            List<McsPermitSrvcProviderDto> srvcProviderDtoList = new List<McsPermitSrvcProviderDto>();
            if(uid==0)
            {
                srvcProviderDtoList = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(accountNbr);
            }
            else if(uid==-1)
            {
                srvcProviderDtoList = new List<McsPermitSrvcProviderDto>();
            }
            else
            {
                srvcProviderDtoList = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbrUid(accountNbr, uid);
            }
                
            List<EntClientDto> entClientDtoList = PermitUICFactory.getEntCustomerService().getEntClientDtoByClient_Type("S");
            // The inner join on provider id and client can drops providers that have no type "S"
            // client, exactly as in Page_Load.
            var neWlist = srvcProviderDtoList.Join(entClientDtoList, sp => sp.SrvcPrvdrId, ec => ec.can, (sp, ec) => new { ec, sp.PwrOfAttorneyF }).ToList();
            foreach (var item in neWlist)
            {
                vo = new ReportingServiceVo();
                vo.AccountNo = item.ec.can.ToString();
                vo.Provider = item.ec.bussClient.BussName;
                vo.Email = item.ec.bussClient.emailId;
                vo.PhoneNo = item.ec.bussClient.busPhone;
                vo.Ext = item.ec.bussClient.busPhoneExt;
                vo.FaxNo = item.ec.bussClient.busFax;
                vo.PowerofAttorney = item.PwrOfAttorneyF;
                foreach (EntClientAddressDto dto in item.ec.address)
                {
                    if (StringUtil.equalsIgnoreCase(dto.addrType, ODOWConstants.AddressType.PHYSICAL))
                    {
                        vo.Address = dto.addrlineOne;
                        if (dto.addrlineOne != "" && dto.addrlineTwo != "")
                        {
                            vo.Address = vo.Address + ", " + (dto.addrlineTwo);
                        }
                        else if (dto.addrlineOne == "" && dto.addrlineTwo != "")
                        {
                            vo.Address = dto.addrlineTwo;
                        }
                        // Unlike Page_Load, the zip is converted using the address's own
                        // jurisdiction code. getList reproduces this conversion later from the
                        // jurisdiction in the city text.
                        vo.PostZip = AppUtil.convertZipCode(dto.zip, dto.juris, "None");
                        vo.City = dto.city;
                        if (dto.city != "" && dto.juris != "")
                        {
                            vo.City = vo.City + ", " + ServiceUtil.getJurisDescription(dto.juris);
                        }
                        else if (dto.city == "" && dto.juris != "")
                        {
                            vo.City = ServiceUtil.getJurisDescription(dto.juris);
                        }

                        vo.Country = dto.country;
                        break;
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.addrType.Trim(), ODOWConstants.AddressType.MAILING))
                    {
                        vo.Address = dto.addrlineOne;
                        if (dto.addrlineOne != "" && dto.addrlineTwo != "")
                        {
                            vo.Address = vo.Address + ", " + (dto.addrlineTwo);
                        }
                        else if (dto.addrlineOne == "" && dto.addrlineTwo != "")
                        {
                            vo.Address = dto.addrlineTwo;
                        }
                        vo.PostZip = AppUtil.convertZipCode(dto.zip, dto.juris, "None");
                        vo.City = dto.city;
                        if (dto.city != "" && dto.juris != "")
                        {
                            vo.City = vo.City + ", " + ServiceUtil.getJurisDescription(dto.juris);
                        }
                        else if (dto.city == "" && dto.juris != "")
                        {
                            vo.City = ServiceUtil.getJurisDescription(dto.juris);
                        }

                        vo.Country = dto.country;
                        break;
                    }
                }
                // Rows are appended to the existing list field, so rows added earlier in the same
                // request stay in the grid.
                this.reportingServiceVoList.Add(vo);
            }
            fillList(reportingServiceVoList);
        }
        /// <summary>
        /// Sets only the grid's own text colour. Row and label colours set by setFieldColor are
        /// separate properties and are left as they are.
        /// </summary>
        public void resetFieldColor()
        {
            gvSerPro.ForeColor = System.Drawing.Color.Black; 
        }

        /// <summary>
        /// Marks in red the grid rows whose provider is absent from the history snapshot. The
        /// current records come from the whole account when srvcProviderUid is 0, or from that uid
        /// otherwise. Row i is matched to record i, so the grid must be bound in the same order
        /// with at least as many rows, or Rows[i] throws.
        /// </summary>
        public void setFieldColor(int accountNbr,int srvcProviderUid,int srvcProviderHistUid)
        {
            List<McsPermitSrvcProviderDto> srvcProviderDtos = new List<McsPermitSrvcProviderDto>();
            if (srvcProviderUid == 0)
            {
                srvcProviderDtos = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(accountNbr);
            }
            else
            {
                srvcProviderDtos = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbrUid(accountNbr,srvcProviderUid);
            }

            List<McsPermitSrvcProviderDto> srvcProviderDtosHist = new List<McsPermitSrvcProviderDto>();
            srvcProviderDtosHist = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbrUid(accountNbr, srvcProviderHistUid);
            if(srvcProviderDtos.Count>0)
            {
                for (int i = 0; i < srvcProviderDtos.Count;i++ )
                {
                    // Example: current ids 101 and 205 with history holding only 101 turn the
                    // second row red. Rows that match are not recoloured.
                    if(!(srvcProviderDtosHist.Where(a=>a.SrvcPrvdrId==srvcProviderDtos[i].SrvcPrvdrId).Count()>0))
                    {
                        gvSerPro.Rows[i].ForeColor = System.Drawing.Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Compares each row's ProviderIdLbl with the history list and sets every label red when
        /// the id is missing, or black when it is present. Because black is set explicitly, an
        /// earlier red marking is cleared. TryParse leaves 0 for non-numeric text, so such a row
        /// turns red unless the history holds id 0. The direct casts require every named label to
        /// exist in the row template.
        /// </summary>
        public void setFieldColor(List<McsPermitSrvcProviderDto> srvcProviderDtosHist)
        {
            foreach (GridViewRow row in gvSerPro.Rows)
            {
                Label lblSrvcPrvdrId = (Label)row.FindControl("ProviderIdLbl");
                Label lblSrvcPrvdrName = (Label)row.FindControl("ProviderLbl");
                Label lblEmailAddr = (Label)row.FindControl("EmailLbl");
                Label lblPhoneNo = (Label)row.FindControl("PhoneNoLbl");
                Label lblPhoneExt = (Label)row.FindControl("ExtLbl");
                Label lblFaxNo = (Label)row.FindControl("FaxNoLbl");
                Label lblPwrOfAttorneyF = (Label)row.FindControl("PowerofAttorneyLbl");
                Label lblAddressLn1 = (Label)row.FindControl("AddressLine1Lbl");
                Label lblAddressLn2 = (Label)row.FindControl("AddressLine2Lbl");
                Label lblCityName = (Label)row.FindControl("CityLbl");
                Label lblStateNZip = (Label)row.FindControl("JurLbl");
                Label lblPostalZip = (Label)row.FindControl("PostalZipCodeLbl");
                Label lblJurCntryTxt = (Label)row.FindControl("CountryLbl");

                int SrvcPrvdrId = 0;
                int.TryParse(lblSrvcPrvdrId.Text, out SrvcPrvdrId);
                if (srvcProviderDtosHist.Where(a => a.SrvcPrvdrId == SrvcPrvdrId).Count() == 0)
                {
                    lblSrvcPrvdrId.ForeColor = System.Drawing.Color.Red;
                    lblSrvcPrvdrId.ForeColor = System.Drawing.Color.Red;
                    lblSrvcPrvdrName.ForeColor = System.Drawing.Color.Red;
                    lblEmailAddr.ForeColor = System.Drawing.Color.Red;
                    lblPhoneNo.ForeColor = System.Drawing.Color.Red;
                    lblPhoneExt.ForeColor = System.Drawing.Color.Red;
                    lblFaxNo.ForeColor = System.Drawing.Color.Red;
                    lblPwrOfAttorneyF.ForeColor = System.Drawing.Color.Red;
                    lblAddressLn1.ForeColor = System.Drawing.Color.Red;
                    lblAddressLn2.ForeColor = System.Drawing.Color.Red;
                    lblCityName.ForeColor = System.Drawing.Color.Red;
                    lblStateNZip.ForeColor = System.Drawing.Color.Red;
                    lblPostalZip.ForeColor = System.Drawing.Color.Red;
                    lblJurCntryTxt.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    lblSrvcPrvdrId.ForeColor = System.Drawing.Color.Black;
                    lblSrvcPrvdrId.ForeColor = System.Drawing.Color.Black;
                    lblSrvcPrvdrName.ForeColor = System.Drawing.Color.Black;
                    lblEmailAddr.ForeColor = System.Drawing.Color.Black;
                    lblPhoneNo.ForeColor = System.Drawing.Color.Black;
                    lblPhoneExt.ForeColor = System.Drawing.Color.Black;
                    lblFaxNo.ForeColor = System.Drawing.Color.Black;
                    lblPwrOfAttorneyF.ForeColor = System.Drawing.Color.Black;
                    lblAddressLn1.ForeColor = System.Drawing.Color.Black;
                    lblAddressLn2.ForeColor = System.Drawing.Color.Black;
                    lblCityName.ForeColor = System.Drawing.Color.Black;
                    lblStateNZip.ForeColor = System.Drawing.Color.Black;
                    lblPostalZip.ForeColor = System.Drawing.Color.Black;
                    lblJurCntryTxt.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

      


    }
}
