/*
 * Copies address data between the fleet view model, the general AddressDto, enterprise client
 * address records and CMVS customer address records. Three instance methods fill the physical
 * ("P"), mailing ("M") and shipping ("S") entries of FleetModel.Addressess from an AddressDto, or
 * blank those entries when the DTO is null. Three static compare-and-set helpers check a target
 * address against a source record field by field. If any field differs, they overwrite the target
 * with the source values. Each helper returns true when nothing differed and false when it copied,
 * and it changes the object passed as its first argument in place, so callers see the new values
 * through that reference.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlTypes;
using System.Linq;
using System.Net.Mail;

using Unity;
using Unity.Interception;
using System.Security.Cryptography;
using Serilog;

using GenServiceLayer = GenServiceLayer.Standard;
using IRPServiceLayer = IRPServiceLayer.Standard;
using GenDataLayer = GenDataLayer.Standard;
using IRPDataLayer = IRPDataLayer.Standard;
using GenOutbound = GenOutbound.Standard;
using IRPUICOutbound = IRPUICOutbound.Standard;
using IRPMvc.Core.Models;
using Microsoft.Extensions.Configuration;
using Utility.Core.MVC;
using Utility.Core.Models.Fleet;
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Primitives;
using Utility.Core.Models.Address;
using Utility.Core.Models.Vehicle;




using System.IO.Compression;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using System.Text.Json;
using Utility.Standard.Dto.CMVS;
using Newtonsoft.Json.Serialization;
using System.Net.Http;
using Microsoft.AspNetCore.Authentication;


namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {
        /// <summary>
        /// Fills the model's address entry whose AddressType is "P" from the DTO. Single throws
        /// when there is no "P" entry or when there is more than one, so the model must hold
        /// exactly one such entry before this is called. A null DTO does not leave the old values
        /// in place: it sets every text field to an empty string and the non-deliverable flag to
        /// false.
        /// </summary>
        private void AddressDtoToPhysicalAddressModel(AddressDto addressDto,FleetModel model)
        {
            if(model.Addressess.Single(a => a.AddressType == "P") != null && addressDto != null)
            {                
                model.Addressess.Single(a => a.AddressType == "P").AddrLine1 = addressDto.Line1;
                model.Addressess.Single(a => a.AddressType == "P").AddrLine2 = addressDto.Line2;
                model.Addressess.Single(a => a.AddressType == "P").City = addressDto.CityDesc;
                model.Addressess.Single(a => a.AddressType == "P").Jur = addressDto.JUR;
                model.Addressess.Single(a => a.AddressType == "P").County = addressDto.CountyDesc;
                model.Addressess.Single(a => a.AddressType == "P").Zip = addressDto.ZIP;
                // Only the exact string "Y" gives true; "y", "N", null or any other value gives
                // false.
                model.Addressess.Single(a => a.AddressType == "P").IsNonDeliverableAddr = addressDto.IsNonDeliverableAddr == "Y" ? true : false;
            }
            else if(model.Addressess.Single(a => a.AddressType == "P") != null && addressDto == null)
            {
                model.Addressess.Single(a => a.AddressType == "P").AddrLine1 = String.Empty;
                model.Addressess.Single(a => a.AddressType == "P").AddrLine2 = String.Empty;
                model.Addressess.Single(a => a.AddressType == "P").City = String.Empty;
                model.Addressess.Single(a => a.AddressType == "P").Jur = String.Empty;
                model.Addressess.Single(a => a.AddressType == "P").County = String.Empty;
                model.Addressess.Single(a => a.AddressType == "P").Zip = String.Empty;
                model.Addressess.Single(a => a.AddressType == "P").IsNonDeliverableAddr = false;
            }            
        }
        /// <summary>
        /// Works like the physical mapping but on the single "M" entry, and also copies AttnTo. A
        /// null DTO clears AttnTo along with the other fields. As before, Single throws unless
        /// exactly one "M" entry exists.
        /// </summary>
        private void AddressDtoToMailingAddressModel(AddressDto addressDto, FleetModel model)
        {            
            if (model.Addressess.Single(a => a.AddressType == "M") != null && addressDto != null)
            {
                model.Addressess.Single(a => a.AddressType == "M").AddrLine1 = addressDto.Line1;
                model.Addressess.Single(a => a.AddressType == "M").AddrLine2 = addressDto.Line2;
                model.Addressess.Single(a => a.AddressType == "M").City = addressDto.CityDesc;
                model.Addressess.Single(a => a.AddressType == "M").Jur = addressDto.JUR;
                model.Addressess.Single(a => a.AddressType == "M").County = addressDto.CountyDesc;
                model.Addressess.Single(a => a.AddressType == "M").Zip = addressDto.ZIP;
                // Same rule as the physical address: only an exact "Y" marks the mailing address
                // non-deliverable.
                model.Addressess.Single(a => a.AddressType == "M").IsNonDeliverableAddr = addressDto.IsNonDeliverableAddr == "Y" ? true : false;
                model.Addressess.Single(a => a.AddressType == "M").AttnTo = addressDto.AttnTo;
            }
            else if (model.Addressess.Single(a => a.AddressType == "M") != null && addressDto == null)
            {
                model.Addressess.Single(a => a.AddressType == "M").AddrLine1 = String.Empty;
                model.Addressess.Single(a => a.AddressType == "M").AddrLine2 = String.Empty;
                model.Addressess.Single(a => a.AddressType == "M").City = String.Empty;
                model.Addressess.Single(a => a.AddressType == "M").Jur = String.Empty;
                model.Addressess.Single(a => a.AddressType == "M").County = String.Empty;
                model.Addressess.Single(a => a.AddressType == "M").Zip = String.Empty;
                model.Addressess.Single(a => a.AddressType == "M").IsNonDeliverableAddr = false;
                model.Addressess.Single(a => a.AddressType == "M").AttnTo = String.Empty;
            }            
        }
        /// <summary>
        /// Maps the single "S" entry and copies AttnTo. Neither branch sets IsNonDeliverableAddr,
        /// so the shipping entry keeps whatever flag value it already had.
        /// </summary>
        private void AddressDtoToShippingAddressModel(AddressDto addressDto, FleetModel model)
        {            
            if (model.Addressess.Single(a => a.AddressType == "S") != null && addressDto != null)
            {
                model.Addressess.Single(a => a.AddressType == "S").AddrLine1 = addressDto.Line1;
                model.Addressess.Single(a => a.AddressType == "S").AddrLine2 = addressDto.Line2;
                model.Addressess.Single(a => a.AddressType == "S").City = addressDto.CityDesc;
                model.Addressess.Single(a => a.AddressType == "S").Jur = addressDto.JUR;
                model.Addressess.Single(a => a.AddressType == "S").County = addressDto.CountyDesc;
                model.Addressess.Single(a => a.AddressType == "S").Zip = addressDto.ZIP;
                model.Addressess.Single(a => a.AddressType == "S").AttnTo = addressDto.AttnTo;
            }
            else if (model.Addressess.Single(a => a.AddressType == "S") != null && addressDto == null)
            {
                model.Addressess.Single(a => a.AddressType == "S").AddrLine1 = String.Empty;
                model.Addressess.Single(a => a.AddressType == "S").AddrLine2 = String.Empty;
                model.Addressess.Single(a => a.AddressType == "S").City = String.Empty;
                model.Addressess.Single(a => a.AddressType == "S").Jur = String.Empty;
                model.Addressess.Single(a => a.AddressType == "S").County = String.Empty;
                model.Addressess.Single(a => a.AddressType == "S").Zip = String.Empty;
                model.Addressess.Single(a => a.AddressType == "S").AttnTo = String.Empty;
            }           
        }

        /// <summary>
        /// Compares Line1, Line2, city, jurisdiction, county and ZIP after trimming both sides, and
        /// the comparison is case-sensitive. For example, "12 Main St " and "12 Main St" match, but
        /// "main st" and "Main St" differ. Country is not compared. Every field on both objects has
        /// Trim called on it, so a null field on either side throws NullReferenceException instead
        /// of counting as a difference.
        /// </summary>
        private static bool CheckAndSetENTAddress(AddressDto addressDto, EntClientAddressDto add)
        {
            bool dontCreateAddress = true;
            if ((addressDto.Line1.Trim() != add.addrlineOne.Trim()) ||
                (addressDto.Line2.Trim() != add.addrlineTwo.Trim()) ||
                (addressDto.CityDesc.Trim() != add.city.Trim()) ||
                (addressDto.JUR.Trim() != add.getJuris().Trim()) ||
                (addressDto.CountyDesc.Trim() != add.county.Trim()) ||                
                (addressDto.ZIP.Trim() != add.zip.Trim()))
            {                
                // Only Line1, JUR and CountyDesc are stored trimmed. Line2, CityDesc and ZIP are
                // copied as they stand, which is harmless for a later call because that call trims
                // again before comparing.
                addressDto.Line1 = add.addrlineOne.Trim();
                addressDto.Line2 = add.addrlineTwo;
                addressDto.CityDesc = add.city;
                addressDto.JUR = add.getJuris().Trim();
                addressDto.CountyDesc = add.county.Trim();                
                addressDto.ZIP = add.zip;
                dontCreateAddress = false;
            }
            else
                dontCreateAddress = true;
            // True means the addresses already matched and nothing was written. False means
            // addressDto now holds the enterprise values.
            return dontCreateAddress;            
        }

        /// <summary>
        /// Compares seven fields: the two address lines, jurisdiction, city, ZIP, country and
        /// county. Each pair is passed through StringUtil.trimToEmpty and then compared with
        /// StringUtil.equalsIgnoreCase. The ZIP and PostCd values also have every space removed
        /// first, so "12345 6789" and "123456789" count as the same. Apart from CountyNm, the CMVS
        /// fields are read through a cast to MvCustAddrDto.
        /// </summary>
        private static bool CheckAndSetCMVSAddress(AddressDto addressDto, CmvsMvCustAddrDto cmvsAdd)
        {
            bool dontCreateAddress = true;
            if ((!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.Line1), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).AddrLine1))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.Line2), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).AddrLine2))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.JUR), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).Jur))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.CityDesc), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).City))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.ZIP).Replace(" ",String.Empty), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).PostCd).Replace(" ", String.Empty))) ||                
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.Country), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).Country))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.CountyDesc), StringUtil.trimToEmpty(cmvsAdd.CountyNm))))
            {
                // Every copied value goes through trimToEmpty. The ZIP is stored with its inner
                // spaces kept, even though the comparison above ignored them.
                addressDto.Line1 = StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).AddrLine1);
                addressDto.Line2 = StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).AddrLine2);
                addressDto.CityDesc = StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).City);
                addressDto.JUR = StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).Jur);                
                addressDto.CountyDesc = StringUtil.trimToEmpty(cmvsAdd.CountyNm);
                addressDto.ZIP = StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).PostCd);
                addressDto.Country = StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).Country);                
                dontCreateAddress = false;
            }
            else
                dontCreateAddress = true;
            // True means the DTO already matched the CMVS record. False means it was overwritten
            // with the CMVS values.
            return dontCreateAddress;
        }


        /// <summary>
        /// Uses the same seven-field, space-insensitive ZIP comparison as CheckAndSetCMVSAddress,
        /// but the target is an enterprise client address. On any difference the whole record is
        /// rewritten, not just the compared fields: it also takes the CMVS can, address type and
        /// last-update audit values. Several code fields are reset to empty strings.
        /// </summary>
        private static bool CheckAndSetClientaddressfromCMVSAddress(EntClientAddressDto addressDto, CmvsMvCustAddrDto cmvsAdd)
        {
            bool dontCreateAddress = true;
            if ((!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.addrlineOne), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).AddrLine1))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.addrlineTwo), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).AddrLine2))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.juris), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).Jur))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.city), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).City))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.zip).Replace(" ", String.Empty), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).PostCd).Replace(" ", String.Empty))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.country), StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).Country))) ||
                (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addressDto.county), StringUtil.trimToEmpty(cmvsAdd.CountyNm))))
            {
                addressDto.can = ((MvCustAddrDto)cmvsAdd).Can;
                addressDto.addrType = ((MvCustAddrDto)cmvsAdd).AddrType;
                addressDto.addrlineOne = ((MvCustAddrDto)cmvsAdd).AddrLine1;
                addressDto.addrlineTwo = ((MvCustAddrDto)cmvsAdd).AddrLine2;
                addressDto.city = ((MvCustAddrDto)cmvsAdd).City;
                addressDto.juris = ((MvCustAddrDto)cmvsAdd).Jur;
                // Unlike CheckAndSetCMVSAddress, this stores the ZIP with all spaces removed, so a
                // PostCd of " 12345 6789 " is saved as "123456789".
                addressDto.zip = StringUtil.trimToEmpty(((MvCustAddrDto)cmvsAdd).PostCd).Replace(" ", String.Empty);
                addressDto.country = ((MvCustAddrDto)cmvsAdd).Country;
                addressDto.county = cmvsAdd.CountyNm;
                addressDto.countyCd = string.Empty;
                // DateTime.MinValue is treated as "no date" and replaced with the current time.
                // .Date then drops the time of day. For example, a MinValue effective date becomes
                // today at midnight, and a date carrying 14:30 keeps only its day.
                addressDto.addEffDate = (((MvCustAddrDto)cmvsAdd).AddrEffDt == DateTime.MinValue ? DateTime.Now : ((MvCustAddrDto)cmvsAdd).AddrEffDt).Date;
                // The expiry date follows the same rule, so a CMVS record with no expiry gets
                // today's date as its expiry.
                addressDto.addExpDate = (((MvCustAddrDto)cmvsAdd).AddrExpDt == DateTime.MinValue ? DateTime.Now : ((MvCustAddrDto)cmvsAdd).AddrExpDt).Date;
                addressDto.lastUpdTs = ((MvCustAddrDto)cmvsAdd).LastUpdTs;
                addressDto.lastUpdUserId = ((MvCustAddrDto)cmvsAdd).LastUpdUserid;
                addressDto.WorkStationId = ((MvCustAddrDto)cmvsAdd).WorkstationId;
                addressDto.appTypeInd = string.Empty;
                addressDto.AttnTo = string.Empty;
                addressDto.cityCd = string.Empty;
                // The rewritten record is always marked "V" and its ZIP delivery point is cleared,
                // whatever the CMVS record holds.
                addressDto.ValidAddressInd = "V";
                addressDto.zipDelPoint = string.Empty;
                dontCreateAddress = false;
            }
            else
                dontCreateAddress = true;
            // True means the client address already matched CMVS and was left unchanged.
            return dontCreateAddress;
        }

        private void DisableForCFF()
        {
            List<String> listRoles = new List<String>();
        }
    }
}
