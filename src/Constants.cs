							
/// <summary>
/// Holds compile-time string settings for ad, analytics, social, store and licensing integrations,
/// plus a gender enum with a sentinel for none. Because these are const fields, each value is
/// copied into calling code at compile time, so a changed value only takes effect after the code
/// that reads it is rebuilt.
/// </summary>
public static class Constants {
	//public global defaults
	public const string CHARTBOOST_IOS_APP_ID = "";
	public const string CHARTBOOST_IOS_APP_SIGNATURE = "";

	public const string CHARTBOOST_ANDROID_APP_ID = "YOUR_CHARTBOOST_ANDROID_APP_ID";
	public const string CHARTBOOST_ANDROID_APP_SIGNATURE = "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";

	//ANDROID MARKET
	public const string IN_APP_PRODUCT_ID_1 = "kc_product1";
	/// <summary>
	/// The five product identifiers differ only in their trailing digit; nothing here groups them,
	/// so a new product needs its own constant.
	/// </summary>
	public const string IN_APP_PRODUCT_ID_2 = "kc_product2";
	public const string IN_APP_PRODUCT_ID_3 = "kc_product3";
	public const string IN_APP_PRODUCT_ID_4 = "kc_product4";
	public const string IN_APP_PRODUCT_ID_5 = "kc_product5";


	
	//Flurry analytics
	public const string FLURRY_APP_KEY = "YOUR_FLURRY_APP_KEY";
	
	//Vungle
	public const string VUNGLE_APP_ID = "YOUR_VUNGLE_APP_ID";
	public const string VUNGLE_USER = "user";


	//FACEBOOK
	public const string FACEBOOK_LIKES_URL = "https://www.facebook.com/ExampleGamePage";

	//ADMOB PUBLSIHER ID
	public const string ADMOB_PUBLISHERID = "YOUR_ADMOB_PUBLISHER_ID";
	
	//IN APP
	public const string INAPP_KEY = "YOUR_INAPP_LICENSE_PUBLIC_KEY";
}

public enum VungleGender {
	/// <summary>
	/// None is -1 so it falls outside the 0 and 1 used by Male and Female.
	/// </summary>
	None = -1,
	Male = 0,
	Female = 1,
}
