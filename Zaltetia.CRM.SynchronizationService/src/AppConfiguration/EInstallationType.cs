namespace Zaltetia.CRM.SynchronizationService.AppConfiguration
{
	/// <summary>
	/// Numbered 0 to 2; stored configuration depends on these numbers.
	/// </summary>
	public enum EInstallationType
	{
        /// <summary>
		/// In House (CRM on premises)
		/// </summary>
		OnPremise = 0,
		/// <summary>
		/// Microsoft Office 365 and live.
		/// </summary>
		Online = 1,
		/// <summary>
		/// Internet Facing Deployment.
		/// </summary>
		IFD = 2
	}
}
