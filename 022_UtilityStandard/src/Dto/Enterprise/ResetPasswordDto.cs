/*
 * Holds password-reset form values as auto-properties with no logic; nothing here checks that
 * Password equals ConfirmPassword or ContactEmail equals ConfirmEmail.
 */
namespace Utility.Standard.Dto.Enterprise {
  public class ResetPasswordDto {
    public string UserId {get; set; }
    public string UserName {get; set; }
    public string OldPassword {get; set; }
    public string Password {get; set; }
    public string ConfirmPassword {get; set; }
    public string SecretQuestion {get; set; }
    public string SecretAnwer {get; set; }
    /// <summary>
    /// These booleans, like isFromLogin below, stay false until a caller sets them.
    /// </summary>
    public bool isDisplayOldPassword {get; set;}
    public bool isDisplaySecQueAns { get; set; }
    public bool isDisplayResetPassword { get; set; }
    public bool isDisplayLoginLink {get; set;}
    public string EmailId {get; set;}
    public bool isFromLogin {get; set;}
    public string ContactEmail { get; set; }
    public string ConfirmEmail { get; set; }
  }
}
