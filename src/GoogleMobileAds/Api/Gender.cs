namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Contains values that can be used when customizing an ad request.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// This is the default value. The gender of the user is not specified.
		/// </summary>
		Unknown,

		/// <summary>
		/// The user is known to be male.
		/// </summary>
		Male,

		/// <summary>
		/// The user is known to be female.
		/// </summary>
		Female
	}
}
