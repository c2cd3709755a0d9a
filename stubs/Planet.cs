// Stand-in for RimWorld's world, not the game.
namespace RimWorld.Planet;

public class WorldObjectDef : Def
{
	public Type worldObjectClass;
	public List<GenStep> genSteps = new();
}

public class WorldObject
{
	public WorldObjectDef def;
	public int Tile;
	public Faction Faction;
	public string Label => null;
	public virtual void Tick() { }
	public virtual void ExposeData() { }
}

public class MapParent : WorldObject
{
	public Map Map;
	public bool HasMap => Map != null;
}

public class Site : MapParent { }
public class WorldComponent { }
public static class WorldRendererUtility { public static bool WorldRenderedNow; }

public class World : Dictionary<Type, WorldComponent>
{
	public T GetComponent<T>() where T : WorldComponent, new() => (T)(TryGetValue(typeof(T), out var component) ? component : this[typeof(T)] = new T());
}

public class WorldObjectsHolder : List<WorldObject>
{
	public MapParent MapParentAt(int tile) => this.OfType<MapParent>().FirstOrDefault(p => p.Tile == tile);
	public bool AnyMapParentAt(int tile) => MapParentAt(tile) != null;
	public void WorldObjectsHolderTick() => this.ToList().ForEach(o => o.Tick());
}

public static class WorldObjectMaker
{
	public static WorldObject MakeWorldObject(WorldObjectDef def)
	{
		var worldObject = (WorldObject)Activator.CreateInstance(def.worldObjectClass);
		worldObject.def = def;
		return worldObject;
	}
}

public static class TileFinder
{
	/// <summary>
	/// Always tile 0 here; RimWorld picks a random suitable starting tile.
	/// </summary>
	public static int RandomStartingTile() => 0;

	public static bool TryFindPassableTileWithTraversalDistance(int rootTile, int minDist, int maxDist, out int result)
	{
		// Always succeeds here; RimWorld can fail to find such a tile.
		result = rootTile + Rand.Range(minDist, maxDist + 1);
		return true;
	}
}
