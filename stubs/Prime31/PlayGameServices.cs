// Stand-in for the Prime31 Play Games Services plug-in (the member the game calls): never signed in.
public static class PlayGameServices
{
	public static bool isSignedIn() { return false; }
}
