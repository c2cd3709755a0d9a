/*
 * Static def references, filled at load with the def whose defName matches each field's name, so
 * code can use them without lookups.
 */
using RimWorld;
using RimWorld.Planet;
using Verse;
using Verse.Sound;

namespace Rimatomics
{
	[DefOf]
	public static class DubDef
	{
		public static ResearchProjectDef Activate;
		public static WorldObjectDef satDef, ICBMfissionWorldDef;
		public static GameConditionDef NuclearFalloutDef;
		public static ThingCategoryDef Mopp;
		public static SoundDef hugeExplosionDef, hugeExplosionDistantDef;
		public static ThingDef ICBMfissionDef;
	}
}
