// Stand-in for the Unity Ads service (UnityEngine.Advertisements): it answers ready, fetches nothing and
// shows no ad, printing a line where one would show.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool IsReady() { return true; }
		public static void Show() { Console.WriteLine("  [ad] an ad shows"); }
	}
}
