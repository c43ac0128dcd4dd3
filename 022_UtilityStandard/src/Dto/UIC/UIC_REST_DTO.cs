namespace Utility.Standard.Dto.UIC
{
    /// <summary>
	/// This enumeration defines the keys that CAPMS will need to look up against CYVEVO in an attempt to download
	/// a registrant's credentials
	/// </summary>
	public enum CollectIRPKeyType
	{
		VIN,
		LicensePlateNumber,
		USDOT,
        RegistrantName
	}

    public enum OrganizationORIID : int
    {
        CYVEVO = 0
    }
}
