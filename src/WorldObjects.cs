/*
 * World objects that travel tile by tile and act on arrival: a missile calls Nukem.NukemRico at
 * its destination, and fallout registers a condition on the map at its tile, if one exists.
 */
using System;
using RimWorld;
using RimWorld.Planet;
using UnityEngine;
using Verse;

namespace Rimatomics
{
	public class WorldObject_Sat : WorldObject
	{
		public Vector3 Periapsis;
		public Vector3 Apoapsis;
		public int period;
	}

	public abstract class WorldObject_Travelling : WorldObject
	{
		public int destinationTile;

		public override void Tick()
		{
			base.Tick();
			// Moves one tile per tick, so going from 30 to 10 takes 20 ticks; an object that
			// starts on its destination gets a Sign of 0 and arrives on its first tick.
			Tile += Math.Sign(destinationTile - Tile);
			if (Tile == destinationTile)
			{
				Arrived();
				Find.WorldObjects.Remove(this);
			}
		}

		protected abstract void Arrived();
	}

	public class WorldObject_Missile : WorldObject_Travelling
	{
		public IntVec3 destinationCell;

		protected override void Arrived()
		{
			Nukem.NukemRico(destinationTile, destinationCell);
		}
	}

	public class WorldObject_Fallout : WorldObject_Travelling
	{
		public GameConditionDef conditionDef;

		protected override void Arrived()
		{
			Find.WorldObjects.MapParentAt(Tile)?.Map?.gameConditionManager.RegisterCondition(new GameCondition { def = conditionDef });
		}
	}
}
