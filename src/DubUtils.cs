/*
 * Keeps running float totals per key in a world component: GetResearch fetches the world's
 * RimatomicsResearch, and GatherData adds an amount to a key, with an absent key starting from
 * zero.
 */
using System.Collections.Generic;
using RimWorld.Planet;
using Verse;

namespace Rimatomics
{
	public static class DubUtils
	{
		public static RimatomicsResearch GetResearch()
		{
			return Find.World.GetComponent<RimatomicsResearch>();
		}
	}

	public class RimatomicsResearch : WorldComponent
	{
		public Dictionary<string, float> data = new Dictionary<string, float>();

		public void GatherData(string key, float amount)
		{
			data[key] = data.GetValueOrDefault(key) + amount;
		}
	}
}
