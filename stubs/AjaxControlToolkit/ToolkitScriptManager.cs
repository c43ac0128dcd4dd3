// Stand-in for the AjaxControlToolkit library, which no package registry serves. Written from
// the legacy parts' calls only; it is not the toolkit itself.
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// The master page's script manager (<c>ToolkitScriptManager1</c>). Callers use only what
    /// <see cref="ScriptManager"/> has (<c>RegisterPostBackControl</c>).
    /// </summary>
    public class ToolkitScriptManager : ScriptManager
    {
    }
}
