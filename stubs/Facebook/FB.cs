// Stand-in for the Facebook SDK's FB class (the members the game calls): never signed in, so there
// is no access token.
public static class FB
{
	public static string AccessToken { get { return ""; } }
}
