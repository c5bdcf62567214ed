// Stands in for the Chartboost ad SDK: no ads are fetched; an interstitial request is printed. The SDK's enums are
// in the first commit (src/ChartboostSDK/CBEnums.cs) and are not repeated here.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		private readonly string name;

		private CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		// Nothing is cached: there are no ads to fetch.
		public static void setAutoCacheAds(bool autoCacheAds)
		{
		}

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost interstitial shown at " + location);
		}
	}
}
