/*
 * Declares a permit supplement update that returns Boolean, and a delete keyed on account, fleet
 * number, fleet expiry year and supplement number.
 */
using Utility.Standard.Dto.Enterprise;
using System;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IPermitSuppCommandService
    {
        Boolean updatePermitSupp(PermitSuppDto permitSuppDto);
        void deletePermitSupp(int accountNbr, short fltNbr, short fltExpYear, short supNbr);
    }
}
