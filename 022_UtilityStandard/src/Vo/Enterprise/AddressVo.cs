/*
 * Holds one address for display and editing: street lines, attention line, jurisdiction, city,
 * zip, county, country, township and owner name, plus view and override flags. It also holds the
 * option lists for jurisdiction and township choices. The constructor creates both lists empty, so
 * binding code can add to them without a null check; every other reference member starts null.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
  public class AddressVo
  {
    public AddressVo()
    {
      JurList = new List<SelectListItemVo>();
      TownshipList = new List<SelectListItemVo>();
    }

    public int index { get; set; }
    public string ParentPropertyName { get; set; }
    public bool ReadOnlyMode { get; set; }
    public bool ViewMode { get; set; }
    public string AddressType { get; set; }
    public string AddrLine1 { get; set; }
    public string AddrLine2 { get; set; }
    public string AttnTo { get; set; }
    public bool NoPhyAddr { get; set; }
    public string Jur { get; set; }
    public string City { get; set; }
    public string Zip { get; set; }
    public string County { get; set; }
    public string CountyCode { get; set; }
    public string Country { get; set; }
    public List<SelectListItemVo> JurList { get; set; }
    public string ValidAddressInd { get; set; }
    /// <summary>
    /// Nullable, so an address with no effective or expiry date holds null rather than
    /// DateTime.MinValue.
    /// </summary>
    public DateTime? EffDate { get; set; }
    public DateTime? ExpDate { get; set; }
    public string addressOverridenFlag { get; set; }
    public bool isOverridenAddrFlag { get; set; }

    public bool IsNonDeliverableAddr { get; set; }

    public string TownShipId { get; set; }
    public List<SelectListItemVo> TownshipList { get; set; }
    public string Township { get; set; }
    public string OwnerName { get; set; }
  }
}
