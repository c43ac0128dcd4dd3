using EntMvc.Core.Util;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using System.Collections.Generic;
using Utility.Core.MVC;
using Utility.Core.Models.Customer;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        private void chechPhysicalOrMailingAddrChangedOrNot(CustomerDetailsVM model, WebSessionContext webContext, ref bool physicalAddrChange, ref bool maillingAddrChange)
        {
            List<EntClientAddressDto> addresses = new List<EntClientAddressDto>();

            for (int i = 0; i < model.Addressess.Count; i++)
            {
                // The stored client is fetched again on every pass of the loop, each time with the
                // same CAN converted to an int.
                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.Can));

                addresses = entClientDto.getAddress();
                EntClientAddressDto dto = null;
                for (int k = 0; k < addresses.Count; k++)
                {
                    // The type match here uses ordinal ==, while the P/M checks below ignore case,
                    // so a submitted "p" against a stored "P" finds no match and is handled as a
                    // new address.
                    if (model.Addressess[i].AddressType == addresses[k].getAddrType())
                    {
                        dto = addresses[k];
                        break;

                    }
                }

                if (!(dto == null) && StringUtil.equalsIgnoreCase(model.Addressess[i].AddressType, "P"))
                {
                    if (!StringUtil.isEmpty(dto.addrlineOne) && !(StringUtil.isEmpty(model.Addressess[i].AddrLine1)))
                    {
                        if (!(StringUtil.equalsIgnoreCase(model.Addressess[i].AddrLine1, dto.getAddrlineOne()) && StringUtil.equalsIgnoreCase(model.Addressess[i].Jur, dto.getJuris()) && StringUtil.equalsIgnoreCase(model.Addressess[i].Zip != null ? Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[i].Zip) : model.Addressess[i].Zip, dto.getZip() != null ? Constants.AppUtil.convertZipCodeForDatabase(dto.getZip()) : dto.getZip()) && StringUtil.equalsIgnoreCase(model.Addressess[i].City, dto.getCity()) && StringUtil.equalsIgnoreCase(model.Addressess[i].Country, dto.getCountry()) && StringUtil.equalsIgnoreCase(model.Addressess[i].County, dto.getCounty())))
                        {
                            physicalAddrChange = true;

                        }
                    }

                }

                if (!(dto == null) && StringUtil.equalsIgnoreCase(model.Addressess[i].AddressType, "M"))
                {
                    if (!StringUtil.isEmpty(dto.addrlineOne) && !(StringUtil.isEmpty(model.Addressess[i].AddrLine1)))
                    {
                        // Runs the same six-field comparison as the physical branch, here for the
                        // mailing address.
                        if (!(StringUtil.equalsIgnoreCase(model.Addressess[i].AddrLine1, dto.getAddrlineOne()) && StringUtil.equalsIgnoreCase(model.Addressess[i].Jur, dto.getJuris()) &&StringUtil.equalsIgnoreCase(model.Addressess[i].Zip != null ? Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[i].Zip): model.Addressess[i].Zip, dto.getZip() != null ? Constants.AppUtil.convertZipCodeForDatabase(dto.getZip()) : dto.getZip()) && StringUtil.equalsIgnoreCase(model.Addressess[i].City, dto.getCity()) && StringUtil.equalsIgnoreCase(model.Addressess[i].Country, dto.getCountry()) && StringUtil.equalsIgnoreCase(model.Addressess[i].County, dto.getCounty())))
                        {
                            maillingAddrChange = true;

                        }
                    }

                }
                // By && precedence, this reads as a new mailing address with no stored match, or
                // a matched mailing address whose stored line 1 is set but whose submitted line 1 is
                // empty. Both cases check the type.
                if (dto == null && StringUtil.equalsIgnoreCase(model.Addressess[i].AddressType, "M") || (dto != null && StringUtil.equalsIgnoreCase(model.Addressess[i].AddressType, "M") && !StringUtil.isEmpty(dto.addrlineOne) && StringUtil.isEmpty(model.Addressess[i].AddrLine1)))
                {
                    if (StringUtil.isNotBlank(model.Addressess[i].AddrLine1) || (dto != null && StringUtil.isNotBlank(dto.addrlineOne)))
                        maillingAddrChange = true;
                }
                if (dto == null && StringUtil.equalsIgnoreCase(model.Addressess[i].AddressType, "P")
                    || (dto != null && StringUtil.equalsIgnoreCase(model.Addressess[i].AddressType, "P") && !StringUtil.isEmpty(dto.addrlineOne) && StringUtil.isEmpty(model.Addressess[i].AddrLine1)))
                {
                    if (StringUtil.isNotBlank(model.Addressess[i].AddrLine1) || (dto != null && StringUtil.isNotBlank(dto.addrlineOne)))
                        physicalAddrChange = true;
                }
            }
        }
    }
}
