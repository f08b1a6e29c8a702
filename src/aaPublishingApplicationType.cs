namespace ElleLix.HistClient.UI 
{
	/// <summary> PublishingApplicationType is enumeration of supported product within ActiveFactory infrastructure.
	/// </summary>
	public enum aaPublishingApplicationType
	{
		///<summary> UNKNOWN is an enumeration type which indicates missing or not-supported product type
		/// </summary>
		Unknown							= 0x00,
		///<summary> ACTIVEFACTORYTREND is enumeration type which identifies ActiveFactory Trend product
		/// </summary>
		ActiveFactoryTrend				= 0x01,
		///<summary> EXCEL is in enumeration type which identifies Microsoft(R) Excel product
		/// </summary>
		MicrosoftExcel	= 0x02
	};
}
