// Stand-in for the Prime31 common types the game names (Prime31.Utils, Prime31.P31Error) and the
// P31.RestKit namespace it imports without calling anything in it.
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(obj); }
	}

	public class P31Error
	{
	}
}

namespace P31.RestKit
{
}
