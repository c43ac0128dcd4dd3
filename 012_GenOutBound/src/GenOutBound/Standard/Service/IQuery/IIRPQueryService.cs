/*
 * Declares two IRP status lookups returning strings; the account lookup accepts a nullable account
 * number.
 */
using System;
namespace GenOutbound.Standard.Service.IQuery{
    public interface IIRPQueryService{
        String getIrpStatus(int accountNo, short fltNbr, short fltExpYear, short fltExpMonth);
        String getIRPAccountStatus(Nullable<int> accNbr);
    }
}
