// Stand-in for RimWorld's Verse, not the game.
using System.Collections;
using System.Reflection;
using System.Xml.Linq;

namespace Verse;

public class Def
{
	static Dictionary<(Type, string), Def> all = new();
	public static Def Named(Type type, string defName) => all.TryGetValue((type, defName), out var def) ? def : all[(type, defName)] = (Def)Activator.CreateInstance(type);
}

public static class DefDatabase<T> where T : Def
{
	/// <summary>
	/// RimWorld's GetNamed logs an error and gives null for an unknown defName; here Def.Named
	/// creates and keeps an empty def of that type instead.
	/// </summary>
	public static T GetNamed(string defName) => (T)Def.Named(typeof(T), defName);
}

public static class LoadedModManager
{
	static Type[] types;

	public static void LoadMod(string assemblyName)
	{
		types = typeof(Def).Assembly.GetTypes().Concat(Assembly.Load(assemblyName).GetTypes()).ToArray();
		foreach (var node in Nodes("Defs"))
			Fill(node, Def.Named(TypeNamed(node.Name.LocalName), node.Element("defName").Value));
		foreach (var node in Nodes("Languages/English/Keyed"))
			Translator.keyed[node.Name.LocalName] = node.Value;
		foreach (var field in types.Where(t => t.IsDefined(typeof(DefOf))).SelectMany(t => t.GetFields()))
			field.SetValue(null, Def.Named(field.FieldType, field.Name));
	}

	static IEnumerable<XElement> Nodes(string folder) => Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, folder)).SelectMany(file => XElement.Load(file).Elements());
	static Type TypeNamed(string name) => types.First(t => t.Name == name);

	static object Fill(XElement node, object obj)
	{
		foreach (var child in node.Elements())
			if (obj is IList list)
				list.Add(Parse(child, obj.GetType().GetGenericArguments()[0]));
			else if (obj.GetType().GetField(child.Name.LocalName) is { } field)
				field.SetValue(obj, Parse(child, field.FieldType));
		return obj;
	}

	static object Parse(XElement node, Type type)
	{
		type = node.Attribute("Class") is { } cls ? TypeNamed(cls.Value) : type;
		return type == typeof(Type) ? TypeNamed(node.Value) : type.IsSubclassOf(typeof(Def)) ? Def.Named(type, node.Value) : Fill(node, Activator.CreateInstance(type));
	}
}

public static class Translator
{
	public static Dictionary<string, string> keyed = new();
	public static string Translate(this string key, params object[] args) => string.Format(keyed[key], args);
}

public class StaticConstructorOnStartup : Attribute { }
public class ThingCategoryDef : Def { }
public class BodyPartGroupDef : Def { }
public class DamageDef : Def { }
public class RoofDef : Def { }
public class LetterDef : Def { }
/// <summary>
/// Always false here, whatever research has been done.
/// </summary>
public class ResearchProjectDef : Def { public bool IsFinished => false; }
public class CompProperties { public Type compClass; }
public enum BodyPartHeight { Top }
public enum BodyPartDepth { Outside }
public enum DestroyMode { Vanish }
public enum MessageSound { Negative }
public enum TraverseMode { PassDoors }
public enum LoadSaveMode { Saving, LoadingVars }

public class ThingDef : Def
{
	public Type thingClass;
	public List<CompProperties> comps = new();
	public List<ThingCategoryDef> thingCategories;
	public IntVec2 size = new(1, 1);
	public bool destroyable = true, IsCommsConsole;
}

public class ThingComp
{
	public CompProperties props;
	public virtual void Initialize(CompProperties props) => this.props = props;
	public virtual void PostSpawnSetup(bool respawningAfterLoad) { }
}

public class Thing
{
	public ThingDef def;
	public IntVec3 Position;
	public Faction Faction;
	public bool Destroyed;
	public List<ThingComp> comps = new();
	public T GetComp<T>() where T : ThingComp => comps.OfType<T>().FirstOrDefault();
	/// <summary>
	/// TakeDamage and Destroy do nothing here, so Destroyed stays false; RimWorld applies the
	/// damage and removes the thing.
	/// </summary>
	public void TakeDamage(DamageInfo dinfo) { }
	public void Destroy(DestroyMode mode) { }
	/// <summary>
	/// Returns the center unchanged here; RimWorld offsets it by the def's interaction cell offset
	/// and the rotation.
	/// </summary>
	public static IntVec3 InteractionCellWhenAt(ThingDef def, IntVec3 center, Rot4 rot, Map map) => center;
}

public class Building : Thing { }
public class Pawn : Thing { public Pawn_ApparelTracker apparel; }

public static class GenSpawn
{
	public static Thing Spawn(ThingDef def, IntVec3 loc, Map map)
	{
		var thing = (Thing)Activator.CreateInstance(def.thingClass);
		thing.def = def;
		thing.Position = loc;
		map.listerThings.Add(thing);
		foreach (var props in def.comps)
		{
			var comp = (ThingComp)Activator.CreateInstance(props.compClass);
			comp.Initialize(props);
			comp.PostSpawnSetup(false);
			thing.comps.Add(comp);
		}
		return thing;
	}
}

public record struct DamageInfo(DamageDef Def, int Amount, float Angle)
{
	public void SetBodyRegion(BodyPartHeight height, BodyPartDepth depth) { }
}

public record struct IntVec2(int x, int z);

public record struct IntVec3(int x, int y, int z)
{
	public bool InBounds(Map map) => x >= 0 && z >= 0 && x < map.Size.x && z < map.Size.z;
	public bool Standable(Map map) => InBounds(map) && !GetThingList(map).OfType<Building>().Any();
	public Thing GetPlant(Map map) => null;
	public RoofDef GetRoof(Map map) => null;
	public bool Roofed(Map map) => GetRoof(map) != null;

	public List<Thing> GetThingList(Map map)
	{
		var cell = this;
		return map.listerThings.FindAll(t => t.Position == cell);
	}
}

public record struct Rot4(int rotInt)
{
	public static Rot4 North => new(0);
	public static Rot4 South => new(2);
	public static Rot4 West => new(3);
	public static Rot4 Random => new(Rand.Range(0, 4));
}

public record struct CellRect(int minX, int minZ, int maxX, int maxZ)
{
	public IEnumerable<IntVec3> Cells
	{
		get
		{
			for (int z = minZ; z <= maxZ; z++)
				for (int x = minX; x <= maxX; x++)
					yield return new(x, 0, z);
		}
	}

	public int Area => Cells.Count();
	public CellRectIterator GetIterator() => new() { rect = this };
	public bool FullyContainedWithin(CellRect other) => !Cells.Except(other.Cells).Any();
	/// <summary>
	/// Returns the rect unclipped here; RimWorld trims it to the map's bounds.
	/// </summary>
	public CellRect ClipInsideMap(Map map) => this;
	public static CellRect CenteredOn(IntVec3 center, int radius) => new(center.x - radius, center.z - radius, center.x + radius, center.z + radius);
	public static CellRect SingleCell(IntVec3 c) => new(c.x, c.z, c.x, c.z);

	public struct CellRectIterator
	{
		public CellRect rect;
		int index;
		public IntVec3 Current => rect.Cells.ElementAt(index);
		public bool Done() => index >= rect.Area;
		public void MoveNext() => index++;
	}
}

public static class Rand
{
	/// <summary>
	/// Fixed seed 0 here, so every run draws the same numbers.
	/// </summary>
	static Random random = new(0);
	public static int Range(int min, int max) => random.Next(min, max);
	public static T RandomElementWithFallback<T>(this IEnumerable<T> source, T fallback) => source.TryRandomElement(out var result) ? result : fallback;

	public static bool TryRandomElement<T>(this IEnumerable<T> source, out T result)
	{
		var list = source.ToList();
		result = list.ElementAtOrDefault(Range(0, list.Count));
		return list.Count > 0;
	}
}

public class Map
{
	public IntVec3 Size;
	public MapParent Parent;
	public ListerThings listerThings = new();
	public RoofGrid roofGrid = new();
	public TerrainGrid terrainGrid = new();
	public SnowGrid snowGrid = new();
	public AI.Reachability reachability = new();
	public GameConditionManager gameConditionManager = new();
	public int Tile => Parent.Tile;
	public Faction ParentFaction => Parent.Faction;
	public IEnumerable<IntVec3> AllCells => new CellRect(0, 0, Size.x - 1, Size.z - 1).Cells;
	public ListerThings listerBuildings => listerThings;
	public ListerThings mapPawns => listerThings;
}

public class ListerThings : List<Thing>
{
	/// <summary>
	/// Always a new empty list here, unlike RimWorld's list of colonist buildings.
	/// </summary>
	public List<Building> allBuildingsColonist => new();
	public List<Pawn> AllPawnsSpawned => new();
	public List<Thing> ThingsOfDef(ThingDef def) => FindAll(t => t.def == def);
}

public class RoofGrid { public void SetRoof(IntVec3 c, RoofDef def) { } }
public class TerrainGrid { public void RemoveTopLayer(IntVec3 c, bool doLeavings) { } }
public class SnowGrid { public void SetDepth(IntVec3 c, float newDepth) { } }

public static class GenRadial
{
	/// <summary>
	/// Yields no cells here; RimWorld yields every cell within the radius.
	/// </summary>
	public static IEnumerable<IntVec3> RadialCellsAround(IntVec3 center, float radius, bool useCenter) => new IntVec3[0];
}

public static class GenAdj
{
	public static CellRect OccupiedRect(IntVec3 center, Rot4 rot, IntVec2 size) => new(center.x, center.z, center.x + size.x - 1, center.z + size.z - 1);
}

public static class CellFinder
{
	public static bool TryFindRandomCellInsideWith(CellRect cellRect, Predicate<IntVec3> validator, out IntVec3 result) => cellRect.Cells.Where(c => validator(c)).TryRandomElement(out result);
	/// <summary>
	/// Always the zero cell here; RimWorld picks a random cell of the map.
	/// </summary>
	public static IntVec3 RandomCell(Map map) => default;
}

public struct TraverseParms { public static TraverseParms For(TraverseMode mode) => new(); }
public abstract class GenStep { public abstract void Generate(Map map); }

public static class MapGenerator
{
	public static bool TryGetVar<T>(string name, out T var)
	{
		var = default;
		return false;
	}

	public static Map GenerateMap(IntVec3 mapSize, MapParent parent)
	{
		var map = parent.Map = new() { Size = mapSize, Parent = parent };
		parent.def.genSteps.ForEach(genStep => genStep.Generate(map));
		return map;
	}
}

public static class Find
{
	public static FactionManager FactionManager = new();
	public static WorldObjectsHolder WorldObjects = new();
	public static ResearchManager ResearchManager = new();
	public static LetterStack LetterStack = new();
	public static World World = new();
	public static Map VisibleMap;
	public static Map AnyPlayerHomeMap => WorldObjects.OfType<MapParent>().First(p => p.HasMap && p.Faction == Faction.OfPlayer).Map;
}

public class LetterStack
{
	public void ReceiveLetter(string label, string text, LetterDef textLetterDef) { }
}

public static class Messages
{
	public static void Message(string text, MessageSound sound) { }
	public static void Message(string text, WorldObject lookTarget, MessageSound sound) { }
}

public static class LongEventHandler
{
	/// <summary>
	/// Runs the action at once on the calling thread, ignoring the async flag and the handler;
	/// RimWorld queues it as a long event.
	/// </summary>
	public static void QueueLongEvent(Action action, string textKey, bool doAsynchronously, Action<Exception> exceptionHandler) => action();
	public static void ExecuteWhenFinished(Action action) => action();
}

public static class ScreenFader
{
	public static void SetColor(Color color) { }
	public static void StartFade(Color color, float duration) { }
}

public static class Scribe
{
	public static LoadSaveMode mode;
}

public static class Scribe_Values
{
	static Dictionary<string, object> saved = new();

	public static void Look<T>(ref T value, string label)
	{
		if (Scribe.mode == LoadSaveMode.Saving)
			saved[label] = value;
		else
			value = (T)saved[label];
	}
}
