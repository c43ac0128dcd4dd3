namespace Utility.Standard.Dto.OO {
/// <summary>
/// Class file for EVREVANManualPermitDto
/// </summary>
public class EVREVANManualPermitDto : McsPermitHandWrittenFeesDto
{
   #region Public Properties

   ///<summary>
   /// Property EvrevanAccount
   ///</summary>
   public string EvrevanAccount { get; set; }

   ///<summary>
   /// Property EvrevanFund
   ///</summary>
   public string EvrevanFund { get; set; }

   ///<summary>
   /// Property EvrevanOrg
   ///</summary>
   public string EvrevanOrg { get; set; }

   ///<summary>
   /// Property EvrevanSubClass
   ///</summary>
   public string EvrevanSubClass { get; set; }

   ///<summary>
   /// Property GLCode
   ///</summary>
   public string GLCode { get; set; }

   ///<summary>
   /// Property FinalAmt
   ///</summary>
   public decimal FinalAmt { get; set; }

   #endregion
}
}
