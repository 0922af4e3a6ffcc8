namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The position of an ad on the screen.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// The position at the top of the screen.
		/// </summary>
		Top,

		/// <summary>
		/// The position at the bottom of the screen.
		/// </summary>
		Bottom
	}
}
