/// <summary>
/// Requests the game makes of the phone's ad, store, achievement and rating services.
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	Show_FullScreen_Ads,
	Show_Banner_Bottom_Ads,
	Show_Banner_Top_Ads,
	Hide_Banner_Ads,
	RateApplication,
	Send_Achievement,
	InAppConsumable,
	InAppNonConsumable
}
