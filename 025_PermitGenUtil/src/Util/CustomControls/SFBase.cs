using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ComponentModel;

namespace PermitGenUtil.Util.CustomControls
{
    /// <summary>
    /// Edit is 0, so a default value of this enum is Edit. The user controls name the three
    /// modes in several ways: the read-only (confirm) layout is also View/ViewMode/ViewOnly, and
    /// Both is also EditView/EditAndViewMode.
    /// </summary>
    public enum UCViewMode
    {
        Edit = 0, Confirm = 1 ,Both =2,
        EDIT = Edit, edit = Edit, EditMode = Edit,
        CONFIRM = Confirm, View = Confirm, view = Confirm, ViewMode = Confirm, ViewOnly = Confirm,
        EditView = Both, EditAndViewMode = Both
    }

    /// <summary>
    /// Members shared by special field controls. Implementers throw on reading a member that has
    /// not been set.
    /// </summary>
    public interface ISFBase
    {
        int SFId { get; set; }
        string SFType { get; }
        string SFName { get; set; }
        string DisplayName { get; set; }
        string FieldValidations { get; set; }
    }
}
