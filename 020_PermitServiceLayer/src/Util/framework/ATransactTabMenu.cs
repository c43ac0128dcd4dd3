using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace PermitServiceLayer.Util.framework
{
	/// <summary>
	/// ATransactTabMenu is the Abstract class for TransactionTabMenu.ascx page
	/// It forces the child classes to
	///1) List the EnableFalse WorkFlow controls
	///	2) Set the EnableTrue WorkFlow controls
	/// </summary>
	public abstract class ATransactTabMenu : System.Web.UI.UserControl
	{
		/// <summary>
		/// index selects the workflow control whose enabled state is set to value.
		/// </summary>
		abstract public void SetEnableTrueFalse(int index, bool value);

        /// <summary>
        /// Select
        /// </summary>
        /// <param name="ModuleName">Name of the module to select</param>
        /// <param name="IrpFunction">Name of the Irp Function to Select</param>
        abstract public void Select(string ModuleName, string IrpFunction);

		/// <summary>
		/// Image buttons making up the tab menu, exposed for callers to enumerate.
		/// </summary>
		abstract public List<ImageButton> Links {get;}
	}
}
