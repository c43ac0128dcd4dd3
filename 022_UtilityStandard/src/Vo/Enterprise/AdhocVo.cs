/*
 * Holds the state of an ad hoc query screen: query text, the chosen saved query and its option
 * list, a DataSet for the result grid, a nickname and flags for which panel shows. SelectQueryList
 * is not created here and stays null until assigned.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
  public class AdHocVo
  {
    public string QueryTxt { get; set; }
    public string lblQueryTxt { get; set; }
    public string SelectedQuery { get; set; }
    public List<SelectListItemVo> SelectQueryList { get; set; }
    public DataSet GridStruct { get; set; }
    /// <summary>
    /// Row count is kept as a string, so any numeric check is left to the caller.
    /// </summary>
    public string NoOfRows { get; set; }
    public bool isDisplayGrid { get; set; }
    public string NickName { get; set; }
    public bool IsNewRecord { get; set; }
    public bool IsMainPnlVisible { get; set; }
    public bool IsSavePnlVisible { get; set; }
    public bool IsDelePnlVisible { get; set; }
    public string hiddenSelectedQuery { get; set; }
  }
}
