/*
 * A BaseGen symbol that places one ICBM fission launcher inside the rect, owned by the given
 * faction or a random enemy. CanResolve requires at least two standable cells. Resolve searches
 * for a cell where the launcher's footprint fits the rect and touches the edge it faces, then
 * pushes a thing symbol for that single cell. If no such cell exists, nothing is placed.
 */
using System;
using System.Linq;
using RimWorld;
using RimWorld.BaseGen;
using Verse;

namespace Rimatomics
{
	public class SymbolResolver_ICBMlauncher : SymbolResolver
	{
		public override bool CanResolve(ResolveParams rp)
		{
			Map map = BaseGen.globalSettings.map;
			if (!base.CanResolve(rp))
			{
				return false;
			}
			int standableCount = 0;
			CellRect.CellRectIterator iterator = rp.rect.GetIterator();
			while (!iterator.Done())
			{
				if (iterator.Current.Standable(map))
				{
					standableCount++;
				}
				iterator.MoveNext();
			}
			return standableCount >= 2;
		}

		public override void Resolve(ResolveParams rp)
		{
			Map map = BaseGen.globalSettings.map;
			Faction faction = rp.faction ?? Find.FactionManager.RandomEnemyFaction();
			Rot4 rot = rp.thingRot ?? Rot4.Random;
			ThingDef newThingDef = DubDef.ICBMfissionDef;
			IntVec3 loc;
			if (!TryFindMortarSpawnCell(rp.rect, rot, newThingDef, out loc))
			{
				return;
			}
			ResolveParams parms = rp;
			parms.faction = faction;
			parms.singleThingDef = newThingDef;
			parms.rect = CellRect.SingleCell(loc);
			parms.thingRot = rot;
			BaseGen.symbolStack.Push("thing", parms);
		}

		private bool TryFindMortarSpawnCell(CellRect rect, Rot4 rot, ThingDef mortarDef, out IntVec3 cell)
		{
			Func<CellRect, bool> edgeTouchCheck;
			Map map = BaseGen.globalSettings.map;
			// Each rotation sets the side the footprint must touch: North uses the maxZ row, South
			// the minZ row, West the minX column, and any other rotation the maxX column.
			if (rot == Rot4.North)
			{
				edgeTouchCheck = ((CellRect x) => x.Cells.Any((IntVec3 y) => y.z == rect.maxZ));
			}
			else if (rot == Rot4.South)
			{
				edgeTouchCheck = ((CellRect x) => x.Cells.Any((IntVec3 y) => y.z == rect.minZ));
			}
			else if (rot == Rot4.West)
			{
				edgeTouchCheck = ((CellRect x) => x.Cells.Any((IntVec3 y) => y.x == rect.minX));
			}
			else
			{
				edgeTouchCheck = ((CellRect x) => x.Cells.Any((IntVec3 y) => y.x == rect.maxX));
			}
			// A candidate also needs a standable interaction cell. For example, a 1x1 launcher
			// facing North passes the edge test only at z = rect.maxZ.
			return CellFinder.TryFindRandomCellInsideWith(rect, (IntVec3 x) =>
			{
				CellRect occupiedRect = GenAdj.OccupiedRect(x, rot, mortarDef.size);
				return Thing.InteractionCellWhenAt(mortarDef, x, rot, map).Standable(map) && occupiedRect.FullyContainedWithin(rect) && edgeTouchCheck(occupiedRect);
			}, out cell);
		}
	}
}
