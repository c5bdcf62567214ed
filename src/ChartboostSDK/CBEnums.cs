namespace ChartboostSDK
{
    /*!
     *	@enum CBStatusBarBehavior		Behavior of the UIStatusBar while displaying a CBInPlay
     *
     *  @discussion		
	 *	CBStatusBarBehaviorRespectButtons Ignore system bar on and off messages and respect value of oppositeOrientationStatusBarShouldBeHidden
	 *	CBStatusBarBehaviorRespect Hide and show UIStatusBar from messages
	 *  CBStatusBarBehaviorIgnore Do not change the UIStatusBar during display
     */
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// Explicit starting value 0, so the remaining members follow as 1 and 2 in declaration
        /// order.
        /// </summary>
        Ignore = 0,
        RespectButtons, 
		Respect,
    }

    /*!
	 *	@enum CBClickError		Possible errors in click API calls
	 *
	 *  @discussion		
	 *	
	 *	CBClickErrorUriUnrecognized Scheme or host from uri is unhandled by the plugin
	 *	CBClickErrorUriInvalid Uri appears invalid		
     */
    public enum CBClickError 
    {
		/// <summary>
		/// Members are numbered from 0 in declaration order; reordering them changes the integer
		/// each error maps to.
		/// </summary>
		UriInvalid = 0,
        UriUnrecognized, 
		AgeGateFailure,
        Internal,
	}


    /*!
	 * @enum CBLevelType	Possible values for level type attribute for MoPub interstitials
	 */
	public enum CBLevelType
	{
		/// <summary>
		/// Values start at 1 rather than 0, so a zero value matches no level type.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5
	};
}
