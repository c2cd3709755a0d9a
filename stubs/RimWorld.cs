// Stand-in for RimWorld's own code, not the game.
namespace RimWorld;

public class DefOf : Attribute { }
[DefOf] public static class DamageDefOf { public static DamageDef Burn; }
[DefOf] public static class BodyPartGroupDefOf { public static BodyPartGroupDef FullHead; }
[DefOf] public static class RoofDefOf { public static RoofDef RoofConstructed; }
[DefOf] public static class LetterDefOf { public static LetterDef Good; }
public enum TechLevel { Industrial }
public class FactionDef { public bool hidden; public TechLevel techLevel; }
public class GameConditionDef : Def { }
public class GameCondition { public GameConditionDef def; }
public class CompColorable : ThingComp { public Color Color; }
public class CompPowerTrader : ThingComp { public bool PowerOn; }
public class Apparel : Thing { }
public interface IIncidentTarget { }
public class IncidentParms { public IIncidentTarget target; }

public class Faction
{
	public FactionDef def;
	public bool defeated;
	public static Faction OfPlayer => Find.FactionManager.AllFactions[0];
	public bool IsPlayer => this == OfPlayer;
	/// <summary>
	/// Always false here; RimWorld answers from the factions' relations.
	/// </summary>
	public bool HostileTo(Faction other) => false;
	public void AffectGoodwillWith(Faction other, float goodwillChange) { }
}

public class FactionManager
{
	public List<Faction> AllFactions = new();
	/// <summary>
	/// Always null here; RimWorld returns a random hostile faction when one exists.
	/// </summary>
	public Faction RandomEnemyFaction() => null;
}

public class Pawn_ApparelTracker
{
	/// <summary>
	/// Always null here, as if nothing were worn on that group.
	/// </summary>
	public Apparel FirstApparelOnBodyPartGroup(BodyPartGroupDef group) => null;
}

public class GameConditionManager : List<GameCondition>
{
	public void RegisterCondition(GameCondition cond) => Add(cond);
}

public class ResearchManager
{
	public void InstantFinish(ResearchProjectDef proj) { }
}

public abstract class IncidentWorker
{
	protected virtual bool CanFireNowSub(IIncidentTarget target) => true;
	public abstract bool TryExecute(IncidentParms parms);
}

public static class RCellFinder
{
	public static bool TryFindRandomCellNearTheCenterOfTheMapWith(Predicate<IntVec3> validator, Map map, out IntVec3 result) => CellFinder.TryFindRandomCellInsideWith(CellRect.CenteredOn(new(map.Size.x / 2, 0, map.Size.z / 2), map.Size.x / 4), validator, out result);
}

public static class DropCellFinder
{
	public static IntVec3 RandomDropSpot(Map map) => map.AllCells.Where(c => c.Standable(map)).RandomElementWithFallback(default);
}
