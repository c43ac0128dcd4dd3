/*
 * Carries the data for a document-collection page: registrant and fleet identifiers, a list of
 * DocumentsVo records, dropdown item lists, and flags and strings named for adding, removing and
 * scanning documents. It is a bag of auto-properties with no logic of its own.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.IFTADocument;

public class DocumentCollectionVM : BaseViewModel
{
	/// <summary>
	/// DocumentCan and the fleet fields are nullable, but DocumentTin and DocumentUsdotNo are plain
	/// ints, so an unset instance reports 0 for them, not null.
	/// </summary>
	public int? DocumentCan { get; set; }
	public int DocumentTin { get; set; }
	public int DocumentUsdotNo { get; set; }
	public string DocumentRegistrantName { get; set; }
	public short? DocumentFleetNumber { get; set; }
	public int? DocumentFleetExpCcYy { get; set; }
	public int? DocumentSupplementNbr { get; set; }
	public List<DocumentsVo> documents { get; set; }
	public List<SelectListItem> DocumentList { get; set; }
	public List<SelectListItem> DocumentStatus { get; set; }
	public bool IsAllowAddDocument { get; set; }
	public string SelectedDoc { get; set; }
	public bool IsDocumentPanelVisible { get; set; }
	public string SupplementStatus { get; set; } //Added to show delinquent

	public string sender_button { get; set; }
	public string removeIndex { get; set; }
	public bool DisableScan { get; set; }
	public bool HideScanDocuments { get; set; }

	public string scanDocumentNowOrLater { get; set; }
	/// <summary>
	/// The empty constructor assigns nothing, so documents, DocumentList and DocumentStatus start
	/// null and every bool starts false; callers must fill the lists before a view iterates them.
	/// </summary>
	public DocumentCollectionVM()
	{
	}
}
