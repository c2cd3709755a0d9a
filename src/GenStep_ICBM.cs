/*
 * Fills a map with a hostile ICBM launcher site. It takes the map generator's rect of interest or
 * searches for one, picks an owning faction, and pushes the ICBMlauncher symbol for BaseGen to
 * resolve into things. The rect search relaxes its conditions step by step before falling back to
 * any random cell.
 */
using System.Collections.Generic;
using System.Linq;
using RimWorld;
using RimWorld.BaseGen;
using UnityEngine;
using Verse;
using Verse.Sound;

namespace Rimatomics
{
	public class GenStep_ICBM : GenStep
	{
		private static List<CellRect> possibleRects = new List<CellRect>();

		private const int Size = 16;

		public override void Generate(Map map)
		{
			if (!MapGenerator.TryGetVar<CellRect>("RectOfInterest", out var rect))
			{
				rect = FindRandomRectToDefend(map);
			}
			// Uses the map's parent faction unless it is missing or is the player. Otherwise it
			// picks a random undefeated, non-hidden hostile faction of Industrial tech or higher,
			// and falls back to any random enemy faction.
			Faction faction = ((map.ParentFaction != null && map.ParentFaction != Faction.OfPlayer) ? map.ParentFaction : (Find.FactionManager.AllFactions.Where((Faction x) => !x.defeated && x.HostileTo(Faction.OfPlayer) && !x.def.hidden && x.def.techLevel >= TechLevel.Industrial).RandomElementWithFallback(Find.FactionManager.RandomEnemyFaction())));
			ResolveParams parms = default(ResolveParams);
			parms.faction = faction;
			parms.rect = rect;
			BaseGen.globalSettings.map = map;
			BaseGen.symbolStack.Push("ICBMlauncher", parms);
			BaseGen.Generate();
		}

		private CellRect FindRandomRectToDefend(Map map)
		{
			// The radius is 7% of the smaller map side and at least 1; for example, a 250-wide map
			// gives RoundToInt(17.5) = 18.
			int radius = Mathf.Max(Mathf.RoundToInt(Mathf.Min(map.Size.x, map.Size.z) * 0.07f), 1);
			TraverseParms traverseParams = TraverseParms.For(TraverseMode.PassDoors);
			if (RCellFinder.TryFindRandomCellNearTheCenterOfTheMapWith((IntVec3 x) =>
			{
				if (!map.reachability.CanReachMapEdge(x, traverseParams))
				{
					return false;
				}
				CellRect rect = CellRect.CenteredOn(x, radius);
				int usableCount = 0;
				foreach (IntVec3 c in rect.Cells)
				{
					if (!c.InBounds(map))
					{
						return false;
					}
					if (c.Standable(map) || c.GetPlant(map) != null)
					{
						usableCount++;
					}
				}
				// A center passes only if it reaches the map edge, its whole square lies in
				// bounds, and at least 60% of the square's cells are standable or hold a plant.
				return (float)usableCount / rect.Area >= 0.6f;
			}, map, out var result))
			{
				return CellRect.CenteredOn(result, radius);
			}
			if (RCellFinder.TryFindRandomCellNearTheCenterOfTheMapWith((IntVec3 x) => x.Standable(map), map, out result))
			{
				return CellRect.CenteredOn(result, radius);
			}
			// As a last resort it uses a random cell anywhere, clipped so the rect stays inside
			// the map.
			return CellRect.CenteredOn(CellFinder.RandomCell(map), radius).ClipInsideMap(map);
		}
	}
}
