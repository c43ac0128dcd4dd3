/*
 * Binds an account's stored addresses into paired edit text boxes and confirmation labels, and
 * reads the edited values back into address and permit DTOs. On the first load only,
 * fillAddressInfo takes the account number from the session context and walks every address row,
 * routing each by its type code into the physical, mailing or request-to fields. The fill methods
 * later rebuild address DTOs from those same controls, derive the country from the selected
 * jurisdiction and resolve city and county codes through CheckAddressDto. The ViewMode property
 * switches between the edit panel and the read-only panel.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit; 
using System.ComponentModel;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using GenUtil.Dto.OO;

namespace WebApp.UserControl
{
    public partial class PermitAddresses : System.Web.UI.UserControl
    {
        /// <summary>
        /// Backing field for ViewMode; the property setter also applies panel visibility, so assign
        /// through the property rather than this field.
        /// </summary>
        private bool viewMode = false;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request loads from the service; on postbacks the controls keep the
            // user's edits through view state, and reloading here would overwrite them.
            if (!Page.IsPostBack)
            {
                SessionContext context = ODOWSettings.SessionContext;
                fillAddressInfo(context);
            }
        }

        /// <summary>
        /// Each text box and its Con label receive the same trimmed value. Rows are processed in
        /// list order, so if two rows share a type code, the later one overwrites the earlier one's
        /// fields.
        /// </summary>
        private void fillAddressInfo(SessionContext context)
        {
            List<ODClientAddrDto> odClientAddrDtoList = odowServiceLocator.getAccountService().getAddressByAccountNbr(context.getPermitAccountNo());
            // The account is fetched only to supply the business name copied into the requester
            // name, with -1 passed as given. When it is null, the requester fields are left as
            // they were.
            ODAccountDto odAccountDto = odowServiceLocator.getAccountService().getAccountDetailsByAccountNbrForInquiry(context.getPermitAccountNo(), -1);
            foreach (ODClientAddrDto odClientAddrDto in odClientAddrDtoList)
            {
                // Rows with code P fill the MP controls that fillPhysicalAddr reads back.
                if (odClientAddrDto.getAddrType().Trim() == "P")
                {
                    ConMPStreet1Lbl.Text = MPStreet1Txt.Text = odClientAddrDto.getAddrlineOne().Trim();
                    ConMPStreet2Lbl.Text = MPStreet2Txt.Text = odClientAddrDto.getAddrlineTwo().Trim();
                    // Relies on the drop-down already listing the stored jurisdiction code so that
                    // the selection can take.
                    ConMPJurisLbl.Text = MPJurisDdl.SelectedValue = odClientAddrDto.getJur().Trim();
                    // City and zip are loaded for base-jurisdiction and other addresses alike.
                    if (ODOWSettings.BaseJuris == odClientAddrDto.getJur().Trim())
                    {
                        ConMPCityLbl.Text = MPCityTxt.Text = odClientAddrDto.getCity().Trim();
                        ConMPZipLbl.Text = MPZipTxt.Text = odClientAddrDto.getZip().Trim();
                    }
                    else
                    {
                        ConMPCityLbl.Text = MPCityTxt.Text = odClientAddrDto.getCity().Trim();
                        ConMPZipLbl.Text = MPZipTxt.Text = odClientAddrDto.getZip().Trim();
                    }
                    ConMPCountryLbl.Text = MPCountryTxt.Text = odClientAddrDto.getCountry().Trim();
                }
                // Rows with code M fill the MM controls that fillMailingAddress reads back; a row
                // with any other code skips both of these blocks.
                if (odClientAddrDto.getAddrType().Trim() == "M")
                {
                    ConMMStreet1Lbl.Text = MMStreet1Txt.Text = odClientAddrDto.getAddrlineOne().Trim();
                    ConMMStreet2Lbl.Text = MMStreet2Txt.Text = odClientAddrDto.getAddrlineTwo().Trim();
                    ConMMJurisLbl.Text = MMJurisDdl.SelectedValue = odClientAddrDto.getJur().Trim();
                    if (odClientAddrDto.getJur().Trim() == ODOWSettings.BaseJuris)
                    {
                        ConMMCityLbl.Text = MMCityTxt.Text = odClientAddrDto.getCity().Trim();
                        ConMMZipLbl.Text = MMZipTxt.Text = odClientAddrDto.getZip().Trim();
                    }
                    else
                    {
                        ConMMCityLbl.Text = MMCityTxt.Text = odClientAddrDto.getCity().Trim();
                        ConMMZipLbl.Text = MMZipTxt.Text = odClientAddrDto.getZip().Trim();
                    }
                    ConMMCountryLbl.Text = MMCountryTxt.Text = odClientAddrDto.getCountry().Trim();
                }

                // The request-to block is filled by copying an existing address. When the context
                // flag is set, rows with code Q or P qualify through
                // StringUtil.equalsIgnoreCaseOr; otherwise only P rows qualify. In the first case,
                // if both codes exist, whichever row comes later in the list wins.
                if (context.IsAync)
                {
                    if (StringUtil.equalsIgnoreCaseOr(odClientAddrDto.getAddrType().Trim(), "Q", "P"))
                    {
                        ConRBStreet1Lbl.Text = RBStreet1Txt.Text = odClientAddrDto.getAddrlineOne().Trim();
                        ConRBStreet2Lbl.Text = RBStreet2Txt.Text = odClientAddrDto.getAddrlineTwo().Trim();
                        ConRBJurisLbl.Text = RBJurisDdl.SelectedValue = odClientAddrDto.getJur().Trim();
                        if (odAccountDto != null)
                        {
                            ConRequestorNameLbl.Text = RequestorNameTxt.Text = odAccountDto.getODBusClientDto().getBusName();
                        }
                        // Base-jurisdiction city and zip go into the ARB boxes, and all others go
                        // into the RB boxes. fillRequestToAddress reads from the same pair using
                        // the same test, so the two must stay in step. The confirmation label gets
                        // the value either way.
                        if ((odClientAddrDto.getJur().Trim() == ODOWSettings.BaseJuris))
                        {
                            ConRBCityLbl.Text = ARBCityTxt.Text = odClientAddrDto.getCity().Trim();
                            ConRBZipLbl.Text = ARBZipTxt.Text = odClientAddrDto.getZip().Trim();
                        }
                        else
                        {
                            ConRBCityLbl.Text = RBCityTxt.Text = odClientAddrDto.getCity().Trim();
                            ConRBZipLbl.Text = RBZipTxt.Text = odClientAddrDto.getZip().Trim();
                        }
                        ConRBCountryLbl.Text = RBCountryTxt.Text = odClientAddrDto.getCountry().Trim();
                    }
                }
                else
                {
                    // Same mapping as the block above, restricted to P rows.
                    if (odClientAddrDto.getAddrType().Trim() == "P")
                    {
                        ConRBStreet1Lbl.Text = RBStreet1Txt.Text = odClientAddrDto.getAddrlineOne().Trim();
                        ConRBStreet2Lbl.Text = RBStreet2Txt.Text = odClientAddrDto.getAddrlineTwo().Trim();
                        ConRBJurisLbl.Text = RBJurisDdl.SelectedValue = odClientAddrDto.getJur().Trim();
                        if (odAccountDto != null)
                        {
                            ConRequestorNameLbl.Text = RequestorNameTxt.Text = odAccountDto.getODBusClientDto().getBusName();
                        }
                        if ((odClientAddrDto.getJur().Trim().Trim() == ODOWSettings.BaseJuris))
                        {
                            ConRBCityLbl.Text = ARBCityTxt.Text = odClientAddrDto.getCity().Trim();
                            ConRBZipLbl.Text = ARBZipTxt.Text = odClientAddrDto.getZip().Trim();
                        }
                        else
                        {
                            ConRBCityLbl.Text = RBCityTxt.Text = odClientAddrDto.getCity().Trim();
                            ConRBZipLbl.Text = RBZipTxt.Text = odClientAddrDto.getZip().Trim();
                        }
                        ConRBCountryLbl.Text = RBCountryTxt.Text = odClientAddrDto.getCountry().Trim();
                    }

                }
            }
        }

        /// <summary>
        /// Browsable exposes the property in the designer's property grid; setting it, including
        /// from markup, immediately calls setvisibility.
        /// </summary>
        [Browsable(true)]
        public bool ViewMode
        {
            get
            {
                return viewMode;
            }
            set
            {
                viewMode = value;
                setvisibility(viewMode);
            }

        }

        /// <summary>
        /// Exactly one of the two panels is visible: true shows adPanel and hides MainPnlContainer,
        /// and false does the reverse.
        /// </summary>
        private void setvisibility(bool viewMode)
        {
            if (viewMode)
            {
                this.MainPnlContainer.Visible = false;
                adPanel.Visible = true;
            }
            else
            {
                this.MainPnlContainer.Visible = true;
                adPanel.Visible = false;
            }
        }

        /// <summary>
        /// Builds the physical address from the MP controls; the street lines are upper-cased, but
        /// city and zip are taken as typed.
        /// </summary>
        public ODClientAddrDto fillPhysicalAddr()
        {
            ODClientAddrDto odClientAddrDto = new ODClientAddrDto();
            odClientAddrDto.setAddrlineOne(MPStreet1Txt.Text.ToUpper());
            odClientAddrDto.setAddrlineTwo(MPStreet2Txt.Text.ToUpper());
            odClientAddrDto.setJur(MPJurisDdl.SelectedValue);
            odClientAddrDto.setZipDelPoint(" ");
            string str = MPJurisDdl.SelectedValue;
            // Country is derived from the jurisdiction code: any listed code gives CA, any other
            // non-empty code gives US, and no selection gives an empty country. For example, ON
            // gives CA while TX gives US.
            if ((StringUtil.equalsIgnoreCaseOr(str, "AB", "BC", "MB", "NB", "NL", "NS", "ON", "PE", "NT", "QC", "SK", "YT", "NF")))
            {
                odClientAddrDto.setCountry("CA");
            }
            else if (!(str == ""))
            {
                odClientAddrDto.setCountry("US");
            }
            else
            {
                odClientAddrDto.setCountry("");
            }
            odClientAddrDto.setCity(MPCityTxt.Text);
            odClientAddrDto.setZip(MPZipTxt.Text);
            // County is always blank here, so CheckAddressDto makes no county lookup and stores an
            // empty county code.
            odClientAddrDto.setCounty("");
            // Returns null when the whole block was left blank, so callers must handle a null
            // address.
            return CheckAddressDto(odClientAddrDto);
        }

        /// <summary>
        /// Same construction as fillPhysicalAddr, reading the MM controls instead.
        /// </summary>
        public ODClientAddrDto fillMailingAddress()
        {
            ODClientAddrDto odClientAddrDto = new ODClientAddrDto();
            odClientAddrDto.setAddrlineOne(MMStreet1Txt.Text.ToUpper());
            odClientAddrDto.setAddrlineTwo(MMStreet2Txt.Text.ToUpper());
            odClientAddrDto.setJur(MMJurisDdl.SelectedValue);
            odClientAddrDto.setZipDelPoint(" ");
            string str = MMJurisDdl.SelectedValue;
            if ((StringUtil.equalsIgnoreCaseOr(str, "AB", "BC", "MB", "NB", "NL", "NS", "ON", "PE", "NT", "QC", "SK", "YT", "NF")))
            {
                odClientAddrDto.setCountry("CA");
            }
            else if (!(str == ""))
            {
                odClientAddrDto.setCountry("US");
            }
            else
            {
                odClientAddrDto.setCountry("");
            }
            odClientAddrDto.setCity(MMCityTxt.Text);
            odClientAddrDto.setZip(MMZipTxt.Text);
            odClientAddrDto.setCounty("");
            return CheckAddressDto(odClientAddrDto);
        }

        /// <summary>
        /// Builds the request-to address. Unlike the other two, it upper-cases the city, and it
        /// takes city and zip from the ARB or RB boxes depending on whether the selected
        /// jurisdiction equals the base jurisdiction.
        /// </summary>
        public ODClientAddrDto fillRequestToAddress()
        {
            ODClientAddrDto odClientAddrDto = new ODClientAddrDto();
            odClientAddrDto.setAddrlineOne(RBStreet1Txt.Text.ToUpper());
            odClientAddrDto.setAddrlineTwo(RBStreet2Txt.Text.ToUpper());
            odClientAddrDto.setJur(RBJurisDdl.SelectedValue);
            odClientAddrDto.setZipDelPoint(" ");
            string str = RBJurisDdl.SelectedValue;
            if ((StringUtil.equalsIgnoreCaseOr(str, "AB", "BC", "MB", "NB", "NL", "NS", "ON", "PE", "NT", "QC", "SK", "YT", "NF")))
            {
                odClientAddrDto.setCountry("CA");
            }
            else if (!(str == ""))
            {
                odClientAddrDto.setCountry("US");
            }
            else
            {
                odClientAddrDto.setCountry("");
            }
            if (RBJurisDdl.SelectedValue == ODOWSettings.BaseJuris)
            {
                odClientAddrDto.setCity(ARBCityTxt.Text.ToUpper());
                odClientAddrDto.setZip(ARBZipTxt.Text);
                odClientAddrDto.setCounty("");
            }
            else
            {
                odClientAddrDto.setCity(RBCityTxt.Text.ToUpper());
                odClientAddrDto.setZip(RBZipTxt.Text);
                odClientAddrDto.setCounty("");
            }
            return CheckAddressDto(odClientAddrDto);

        }

        /// <summary>
        /// Looks up the record for the given county and copies its address into the IB boxes and
        /// labels; when no record is found, those fields keep their previous contents.
        /// IssuedLocDdl_SelectedIndexChanged performs the same copy for the drop-down's current
        /// value.
        /// </summary>
        public void fillIssuedToAddress(string county)
        {
            ODJurisdictionDto odJurisdictionDto = odowServiceLocator.getJurisdictionService().getCountyRelatedRecord(county);
            if (odJurisdictionDto != null)
            {
                ConIBStreet1Lbl.Text = IBStreet1Txt.Text = odJurisdictionDto.getaddressLine1();
                ConIBStreet2Lbl.Text = IBStreet2Txt.Text = odJurisdictionDto.getaddressLine2();
                ConIBCityLbl.Text = IBCityTxt.Text = odJurisdictionDto.getjurCity();
                ConIBZipLbl.Text = IBZipTxt.Text = odJurisdictionDto.getjurZip();
            }
        }

        /// <summary>
        /// Returns null when all six checked fields are null or empty, meaning no address was
        /// entered; county is not part of this test. Otherwise it looks up the city and county
        /// codes, storing an empty code when the name is blank or no match comes back. For example,
        /// a filled city with county "" gives a city lookup, no county lookup and an empty county
        /// code.
        /// </summary>
        private ODClientAddrDto CheckAddressDto(ODClientAddrDto value)
        {
            if ((string.IsNullOrEmpty(value.getAddrlineOne())) && (string.IsNullOrEmpty(value.getAddrlineTwo())) && (string.IsNullOrEmpty(value.getJur())) && (string.IsNullOrEmpty(value.getCity()))
              && (string.IsNullOrEmpty(value.getZip())) && (string.IsNullOrEmpty(value.getCountry())))
            {
                return null;
            }
            else
            {
                // The blank check uses the trimmed city, but the lookup receives the city
                // untrimmed.
                CdCityDetDto cdcitydet = value.getCity().Trim() == "" ? null : odowServiceLocator.getCdsService().GetCityCntyCd(value.getCity());
                CdCountyDetDto cdcountydet = null;
                if (value.getCounty() != null)
                {
                    cdcountydet = value.getCounty().Trim() == "" ? null : odowServiceLocator.getCdsService().GetCntyCd(value.getCounty());
                }
                value.setCityCd(cdcitydet == null ? "" : cdcitydet.getCityCd());
                value.setCountyCd(cdcountydet == null ? "" : cdcountydet.getCntyCd());
                return value;
            }
        }

        /// <summary>
        /// Gathers the request type, requester name and issue-to location into a new permit DTO and
        /// sets no other fields. The name is trimmed and upper-cased, and an empty box gives an
        /// empty string.
        /// </summary>
        public ODPermitDto getRequesterAndIssuedToInfo()
        {
            ODPermitDto odPermitDto = new ODPermitDto();
            odPermitDto.setRequestType(requestTypeddl.SelectedValue);
            odPermitDto.setRequesterName((RequestorNameTxt.Text.Length != 0) ? RequestorNameTxt.Text.Trim().ToUpper() : "");
            odPermitDto.setIssueTo(IssuedLocDdl.SelectedValue);
            return odPermitDto;
        }

        /// <summary>
        /// Runs on postback when the issue-to selection changes, refreshing the issued-by address
        /// shown; choosing the blank item still performs a lookup with an empty value.
        /// </summary>
        protected void IssuedLocDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string county = IssuedLocDdl.SelectedValue;
            ODJurisdictionDto odJurisdictionDto = odowServiceLocator.getJurisdictionService().getCountyRelatedRecord(county);
            if (odJurisdictionDto != null)
            {
                ConIBStreet1Lbl.Text = IBStreet1Txt.Text = odJurisdictionDto.getaddressLine1();
                ConIBStreet2Lbl.Text = IBStreet2Txt.Text = odJurisdictionDto.getaddressLine2();
                ConIBCityLbl.Text = IBCityTxt.Text = odJurisdictionDto.getjurCity();
                ConIBZipLbl.Text = IBZipTxt.Text = odJurisdictionDto.getjurZip();
            }
        }

        /// <summary>
        /// DataBound fires after the bound items are added, so the blank item inserted at index 0
        /// ends up first and the list starts with no location chosen.
        /// </summary>
        protected void IssuedLocDdl_DataBound(object sender, EventArgs e)
        {
            ListItem blankItem = new ListItem("", "");
            IssuedLocDdl.Items.Insert(0, blankItem);
        }
    }
}
