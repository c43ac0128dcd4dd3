/*
 * Test page for the special-field and axle-description user controls, driven by fixed account,
 * supplement and permit-code values and by the current year and month. Its buttons load values
 * from the services into the controls, read edited values back into a grid, and insert special
 * field values. They also hand axle rows to the bridge formula page as JSON in the session
 * context's CurrentData2 slot, the same slot the popup page controller clears.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitWebApp.UserControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace PermitWebApp.WIP
{


    public partial class Temp : System.Web.UI.Page
    {
        private int accountNbr = 2;
        private short supNbr = 1;
        /// <summary>
        /// Year and month come from the clock when the page object is built, and ASP.NET builds a
        /// new one for each request, so each request uses the current date.
        /// </summary>
        private short PermitCcyy = Convert.ToInt16(DateTime.Now.Year);
        private short permitMm = Convert.ToInt16(DateTime.Now.Month);


        protected void Page_PreInit(object sender, EventArgs e)
        {
            // Set in PreInit so the control's identifiers are in place before the Init and Load
            // stages of the page and its controls run.
            UCSpecialFieldView1.PermitCode = "AN37";
            UCSpecialFieldView1.PermitSequence = 7;
            UCSpecialFieldView1.ScreenId = 302;
            UCSpecialFieldView1.UserControlId = 407;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            McsPermitOdowLoadDimDto aDto = new McsPermitOdowLoadDimDto();
            aDto.OverAllHeight = 2;
            aDto.OverAllLength = 22;
            aDto.OverAllWidth = 5;


            


            if (!Page.IsPostBack)
            {
                // Binds only on first load; on postbacks the control is rebound only by the button
                // handlers.
                UCAxleDescription1.DataBind();
            }
  
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            List<McsPermitSpecialFieldValueDto> items = odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(accountNbr, UCSpecialFieldView1.PermitCode,PermitCcyy,UCSpecialFieldView1.PermitSequence,supNbr, UCSpecialFieldView1.ScreenId, UCSpecialFieldView1.UserControlId, permitMm);
            UCSpecialFieldView1.Data = items;
            UCSpecialFieldView1.DataBind();

            List<PermitAxleWgtDtoVo> aDtos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(88);
        
         
            UCAxleDescription1.Data = aDtos;
            UCAxleDescription1.DataBind();

    
        }


        protected void Button2_Click(object sender, EventArgs e)
        {

            List<McsPermitSpecialFieldValueDto> specialFieldValueDtos = UCSpecialFieldView1.GetMcsPermitSpecialFieldValueList();
            GridView1.DataSource = specialFieldValueDtos;
            GridView1.DataBind();
        }



        protected void Button3_Click(object sender, EventArgs e)
        {
            PermitSpecialFieldValueService service = odowServiceLocator.getPermitSpecialFieldValueService();

            // Each edited value gets the page's account, year and supplement plus a fixed audit
            // user and office, and is then inserted with its own service call.
            foreach (McsPermitSpecialFieldValueDto dto in UCSpecialFieldView1.GetMcsPermitSpecialFieldValueList())
            {
                dto.AccountNbr = accountNbr;
                dto.PermitCcyy = PermitCcyy;
                dto.SupNbr = supNbr;
                dto.LastUpdTs = DateTime.Now;
                dto.LastUpdUserid = "TESTUSER";
                dto.OfficeId = "00";
                service.insertMcsPermitSpecialFieldValueDto(dto);
            }
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            GridView1.DataSource = UCAxleDescription1.getPermitAxleWgtDtoVos(false);
            GridView1.DataBind();

            PermitAxleWgtDtoVo permitAxleWgtDtoVo = new PermitAxleWgtDtoVo();
            // Stores a default-constructed record as JSON in CurrentData2, not the grid rows.
            ODOWSettings.SessionContext.CurrentData2 = SerializationUtil.JsonSerializeObject<PermitAxleWgtDtoVo>(permitAxleWgtDtoVo);

        }

        protected void Button5_Click(object sender, EventArgs e)
        {
            List<McsPermitSpecialFieldValueDto> items = UCSpecialFieldView1.GetMcsPermitSpecialFieldValueList();
            UCSpecialFieldView1.Data = items;
            UCSpecialFieldView1.DataBind();
        }

        protected void Button6_Click(object sender, EventArgs e)
        {
            List<PermitAxleWgtDtoVo> axleWgtDtoVos = UCAxleDescription1.getPermitAxleWgtDtoVos(false);
            // Drops rows whose EquipType is exactly the empty string; rows with a null EquipType
            // are kept.
            axleWgtDtoVos = axleWgtDtoVos.Where(a => a.EquipType != String.Empty).ToList();
            // Serialized into the session context before redirecting, because the redirect starts
            // a new request that keeps only session state.
            ODOWSettings.SessionContext.CurrentData2 = SerializationUtil.JsonSerializeObject<List<PermitAxleWgtDtoVo>>(axleWgtDtoVos);
            Response.Redirect("~/LoadDimension/BridgeFormula.aspx");
        }



        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
    }
}
