/*
 * Applies a fission strike on a world tile. It logs research data, spawns fallout, angers a
 * non-player owner, and then either wrecks a loaded map or removes an unloaded map parent. On a
 * loaded map, a long event runs these steps in order: flash burns, roof removal and terrain
 * stripping.
 */
using System.Collections.Generic;
using System.Linq;
using RimWorld;
using RimWorld.Planet;
using Verse;
using Verse.Sound;
using UnityEngine;
using Verse.AI;

namespace Rimatomics
{
	public partial class Nukem
	{
		
		public static void MakeFallout(int tile)
		{
			//Here's the sky raining on our parade
			WorldObject_Fallout fallout = (WorldObject_Fallout)WorldObjectMaker.MakeWorldObject(DefDatabase<WorldObjectDef>.GetNamed("Fallout"));
			fallout.Tile = tile;
			fallout.conditionDef = DubDef.NuclearFalloutDef;
			TileFinder.TryFindPassableTileWithTraversalDistance(tile, 1, 2, out fallout.destinationTile);
			Find.WorldObjects.Add(fallout);
		}
		
		public static bool HasProtection(Pawn pawn)
		{

			Apparel apparel = pawn.apparel?.FirstApparelOnBodyPartGroup(BodyPartGroupDefOf.FullHead);
			
			// Only full-head apparel in the Mopp category protects. A pawn with no apparel tracker
			// or with a bare head counts as unprotected.
			return (apparel != null) && apparel.def.thingCategories.Contains(DubDef.Mopp);

		}		
		
		public static void NukemRico(int tile, IntVec3 Position)
		{
			DubUtils.GetResearch().GatherData("ICBMfission", 50f);
			for (int i=0; i<8; i++)
			{
				MakeFallout(tile);
			}
			if (Find.WorldObjects.AnyMapParentAt(tile)) // is there a map here, if so initiate doom actions.
			{
				MapParent myMap = Find.WorldObjects.MapParentAt(tile);
				
				if(myMap.Faction?.IsPlayer == false) // Bomb outpost
				{
					// -999 is far outside the game's goodwill range.
					myMap.Faction.AffectGoodwillWith(Faction.OfPlayer, -999f); // Angers faction
				}
				if(myMap.HasMap)
				{
					// Only when the player is viewing this map, not the world, does the near sound
					// play and the screen turn white. The queued event fades it back to clear.
					if (Find.VisibleMap == myMap.Map && !WorldRendererUtility.WorldRenderedNow) // in map, rendered
					{
						DubDef.hugeExplosionDef.PlayOneShotOnCamera();
						ScreenFader.SetColor(Color.white);
					}
					else
					{
						DubDef.hugeExplosionDistantDef.PlayOneShotOnCamera();
					}

					LongEventHandler.QueueLongEvent(delegate
					{
						LongEventHandler.ExecuteWhenFinished(delegate
						{
							ScreenFader.StartFade(Color.clear, 6);
						});
						Flash(myMap.Map, Position);
						StripRoofs(myMap.Map, Position);
						StripTerrain(myMap.Map, Position);
						Detonate(myMap, Position);
					}, "Please Wait", false, null);
				}
				else
				{
					Messages.Message("critBombDetFac".Translate(myMap.Label), myMap, MessageSound.Negative);
					DubDef.hugeExplosionDistantDef.PlayOneShotOnCamera();
					Find.WorldObjects.Remove(myMap); // Kaboom
				}
			}
			else
			{
				Messages.Message("critBombDet".Translate(), MessageSound.Negative);
				DubDef.hugeExplosionDistantDef.PlayOneShotOnCamera();
			}
		}

		public static void Flash(Map map, IntVec3 Position)
		{
			// Only unroofed pawns are hit; each unprotected one takes a 2-point burn on the top
			// outside region.
			List<Pawn> toHit = map.mapPawns.AllPawnsSpawned.Where(x => !x.Position.Roofed(map)).ToList();
			foreach (Pawn pawn in toHit)
			{
				if (!HasProtection(pawn))
				{
					var damageInfo = new DamageInfo(DamageDefOf.Burn, 2, -1f);
					damageInfo.SetBodyRegion(BodyPartHeight.Top, BodyPartDepth.Outside);
					pawn.TakeDamage(damageInfo);
				}
			}
		}
		
		public static void StripRoofs(Map map, IntVec3 Position)
		{
			// Clears every constructed roof on the whole map.
			IEnumerable<IntVec3> roofedCells = map.AllCells.Where((IntVec3 c) => c.GetRoof(map) == RoofDefOf.RoofConstructed);
			foreach (IntVec3 item in roofedCells)
			{
				map.roofGrid.SetRoof(item, null);
			}
		}
		
		public static void StripTerrain(Map map, IntVec3 Position)
		{
			// Covers the in-bounds cells within 35 of the impact, center included. Each cell's
			// thing list is copied before destroying so that the live list isn't changed while it
			// is being looped.
			List<IntVec3> radialCells = GenRadial.RadialCellsAround(Position, 35f, true).Where((IntVec3 x) => x.InBounds(map)).ToList();
			foreach (IntVec3 item in radialCells)
			{
				map.terrainGrid.RemoveTopLayer(item, false);
				map.snowGrid.SetDepth(item, 0f);
				List<Thing> thingList = item.GetThingList(map).ToList();
				foreach (Thing thing in thingList)
				{
					if (thing.def.destroyable && !(thing.Destroyed))
					{
						thing.Destroy(DestroyMode.Vanish);
					}
				}
			}
		}

		public static void Detonate(MapParent myMap, IntVec3 Position)
		{
		}
	}
}
