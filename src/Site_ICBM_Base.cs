/*
 * A world site counts ticks and, when the counter reaches 7500, sends fission missiles as world
 * objects toward a player home map. With its map loaded, it sends one missile per matching thing
 * on that map. Otherwise it sends fissionCount missiles. All counters are saved.
 */
using System.Collections.Generic;
using RimWorld;
using RimWorld.Planet;
using Verse;

namespace Rimatomics
{
	[StaticConstructorOnStartup]
	public class Site_ICBM_Base : Site
	{
		public int scudCount;				// counts
		public int chemScudCount;
		public int fissionCount;
		public int fusionCount;
		public int countdown;
		//Initialised and saving/loading variables.
		
		public override void ExposeData()
		{
			base.ExposeData();
			Scribe_Values.Look<int>(ref scudCount, "scudCount");
			Scribe_Values.Look<int>(ref chemScudCount, "chemScudCount");
			Scribe_Values.Look<int>(ref fissionCount, "fissionCount");
			Scribe_Values.Look<int>(ref fusionCount, "fusionCount");
			Scribe_Values.Look<int>(ref countdown, "countdown");
		}
		//Save/load them counts	
		public void GenMissile(ThingDef type, Map targetMap)
        {
            foreach (Thing thing in Map.listerThings.ThingsOfDef(type))
            {
                GenMissileWo(DubDef.ICBMfissionWorldDef, targetMap, 1);
            }
        }
        public void GenMissileWo(WorldObjectDef type, Map map, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Each missile starts at this site's tile and gets its own random drop cell on the
                // target map, plus that map's tile as its destination.
                IntVec3 targetCell = DropCellFinder.RandomDropSpot(map);
                WorldObject_Missile wom = (WorldObject_Missile)WorldObjectMaker.MakeWorldObject(type);
                wom.Tile = Tile;
                wom.destinationTile = map.Tile;
                wom.destinationCell = targetCell;
                Find.WorldObjects.Add(wom);
            }
        }	

		
		public override void Tick()
		{
			base.Tick();
			countdown++;
			if (countdown == 7500)
			{
				if (HasMap)
				{
					GenMissile(DubDef.ICBMfissionDef, Find.AnyPlayerHomeMap);
				}
				else
				{
					GenMissileWo(DubDef.ICBMfissionWorldDef, Find.AnyPlayerHomeMap, fissionCount);
				}
			}
		}
	}
}
