// Stand-in for RimWorld's base generation, not the game.
namespace RimWorld.BaseGen;

public struct ResolveParams
{
	public CellRect rect;
	public Faction faction;
	public ThingDef singleThingDef;
	public Rot4? thingRot;
}

public class GlobalSettings { public Map map; }
public class RuleDef : Def { public List<SymbolResolver> resolvers; }

public class SymbolStack : Stack<(string symbol, ResolveParams resolveParams)>
{
	public void Push(string symbol, ResolveParams resolveParams) => Push((symbol, resolveParams));
}

public abstract class SymbolResolver
{
	public virtual bool CanResolve(ResolveParams rp) => true;
	public abstract void Resolve(ResolveParams rp);
}

public static class BaseGen
{
	public static GlobalSettings globalSettings = new();
	public static SymbolStack symbolStack = new();

	public static void Generate()
	{
		while (symbolStack.TryPop(out var entry))
		{
			var (symbol, rp) = entry;
			// RimWorld picks at random among the resolvers that can resolve; this stub takes the
			// first one, and spawns "thing" directly.
			if (symbol == "thing")
				GenSpawn.Spawn(rp.singleThingDef, rp.rect.Cells.First(), globalSettings.map).Faction = rp.faction;
			else
				DefDatabase<RuleDef>.GetNamed(symbol).resolvers.First(resolver => resolver.CanResolve(rp)).Resolve(rp);
		}
	}
}
