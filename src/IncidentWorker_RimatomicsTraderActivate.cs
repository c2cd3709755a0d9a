/*
 * While the Activate research is unfinished and the colony has a powered comms console, this
 * incident finishes that research at once, sends a good letter and adds a satellite world object
 * on a fixed elliptical orbit.
 */
using System.Linq;
using RimWorld;
using RimWorld.Planet;
using UnityEngine;
using Verse;
using Verse.Sound;

namespace Rimatomics
{
	public class IncidentWorker_RimatomicsTraderActivate : IncidentWorker
	{
		
		protected override bool CanFireNowSub(IIncidentTarget target)
		{
			Map map = (Map)target;
			if (!DubDef.Activate.IsFinished)
			{
				return map.listerBuildings.allBuildingsColonist.Any((Building b) => b.def.IsCommsConsole && b.GetComp<CompPowerTrader>().PowerOn);
			}
			return false;
		}

		public override bool TryExecute(IncidentParms parms)
		{
			Find.ResearchManager.InstantFinish(DubDef.Activate);	
			Find.LetterStack.ReceiveLetter("RimUnlocked".Translate(), "RimUnlockedDesc".Translate(), LetterDefOf.Good);
			WorldObject_Sat sat = (WorldObject_Sat)WorldObjectMaker.MakeWorldObject(DubDef.satDef);
			sat.Tile = TileFinder.RandomStartingTile();
			// Slerping between two perpendicular 100-length vectors keeps length 100, so after the
			// 1.2 scale both points are 120 away. Apoapsis is the exact opposite of periapsis.
			sat.Periapsis = Vector3.SlerpUnclamped(new Vector3(0.0f, 100f, 0.0f), new Vector3(100f, 0.0f, 0.0f), 0.47f) * 1.2f;
			sat.Apoapsis = Vector3.SlerpUnclamped(new Vector3(0.0f, -100f, 0.0f), new Vector3(-100f, 0.0f, 0.0f), 0.47f) * 1.2f;
			sat.period = 15000;
			Find.WorldObjects.Add(sat);			
			return true;
		}
	}
}
