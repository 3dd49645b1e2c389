// Stand-in for the publisher's unlock, analytics, ad and payment SDK. The unlock check always
// answers locked (0): no key, flag or setting passes it.
public static class SwiftSDK
{
	public static int gameU3dLock()
	{
		return 0;
	}
}
