/*
 * Contract for a control exposing a settable PermitRuleDtoVO list and DataBind.
 */
using GenUtil.Dto.OO.Vo;
using System.Collections.Generic;

namespace WebApp.UserControl
{
    public interface IUCPermitRule
    {
        List<PermitRuleDtoVO> Data { get; set; }
        void DataBind();
    }
}
