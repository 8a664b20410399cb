namespace BrivaRix.Common.Managers.Gifts
{
	/// <summary>
	/// Enumerates possible gift collection results.
	/// </summary>
	public enum GiftCollectionResultType
	{
		/// <summary>
		/// Gift was successfully collected.
		/// </summary>
		Success,

		/// <summary>
		/// Gift was already collected.
		/// </summary>
		AlreadyCollected,

		/// <summary>
		/// Gift couldn't be collected due some unspecified error.
		/// </summary>
		CouldNotBeCollected,

		/// <summary>
		/// Expired gift was removed.
		/// </summary>
		CouponExpiredRemoved,

		/// <summary>
		/// Unknown coupon.
		/// </summary>
		UnknownCoupon,

		/// <summary>
		/// Maximum diposite amount.
		/// </summary>
		MaxCountExeeded,

		/// <summary>
		/// Coupon couldn't be collected today.
		/// </summary>
		CouponCouldNotBeCollectedToday
	}
}
