using System;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Dto.vo;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services related to carts and their invoice payments.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public interface CartService
    {
     /// <summary>
     /// This returns a single cart for the user. The selection rules belong to the implementation.
     /// </summary>
     MvCartDto getOpenNotExpMaxCartByUserId(string userId);
     MvCartInvPayDto getMvCartInvPayDtobyInvId(int invId);
     /// <summary>
     /// The caller supplies the current date, so the date used for the lookup is set by the caller
     /// rather than read here.
     /// </summary>
     MvCartInvPayDto getMvCartInvPayDtobyInvIdforCurrentDt(int invId, DateTime currentDt);
       
    }
}
