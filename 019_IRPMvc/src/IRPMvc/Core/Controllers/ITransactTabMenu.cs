/*
 * Defines a transaction tab menu: its view model, its list of tab links, per-index enabling, and
 * module selection against the session context.
 */
using System.Collections.Generic;
using Utility.Core.Models;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
	public interface ITransactTabMenu
	{
		IRPTransectionTabVM GetIRPTransectionTabVM { get; }

		List<Tab> Links { get; }

		void SetEnableTrueFalse(int index, bool value);

		void Select(string ModuleName, Utility.Core.Util.WebSessionContext webContext);
	}
}
