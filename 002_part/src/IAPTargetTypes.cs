/// <summary>
/// Ten values, numbered zero to nine in declared order.
/// </summary>
public enum IAPTargetTypes {
	FooAmazonPremium, FooGoogleFree, FooGooglePremium, SooAmazonPremium, SooGoogleFree, SooGooglePremium, ZooAmazonPremium, ZooGoogleFree, ZooGooglePremium, ZooGooglePro
}
