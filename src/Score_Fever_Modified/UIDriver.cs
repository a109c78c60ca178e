namespace Score_Fever_Modified
{
	/// <summary>
	/// Settings of the rewarded video.
	/// </summary>
	public static class UIDriver
	{
		/// <summary>
		/// The currency one watched rewarded video pays (one unit of it).
		/// </summary>
		public static InGameCurrency videoRewardCurrency = InGameCurrency.gem;
	}
}
