/*
 * Drives the Rimatomics mod through this game setup and prints one line per check. The checks are
 * a spawned launcher's colour, the launchers at a generated enemy base, missiles launched and
 * flown over world ticks, fallout from a strike, and a base that is saved and then loaded.
 */
using Rimatomics;

LoadedModManager.LoadMod("Rimatomics");
Faction player = new(), enemy = new();
// The player goes first because Faction.OfPlayer is AllFactions[0].
Find.FactionManager.AllFactions.AddRange([player, enemy]);
var siteDef = DefDatabase<WorldObjectDef>.GetNamed("Site_ICBM_Base");
MapParent home = new() { def = new(), Tile = 10, Faction = player }, below = new() { def = new(), Tile = 11 };
Site_ICBM_Base visited = new() { def = siteDef, Tile = 20, Faction = enemy }, unvisited = new() { def = siteDef, Tile = 30, Faction = enemy };
Find.WorldObjects.AddRange([home, visited, unvisited, below]);
var map = MapGenerator.GenerateMap(new(50, 1, 50), home);
// A 1x1 map gives the below tile a Map, whose gameConditionManager the fallout check counts.
MapGenerator.GenerateMap(new(1, 1, 1), below);

Console.WriteLine($"Launcher white: {GenSpawn.Spawn(DubDef.ICBMfissionDef, new(5, 0, 5), map).GetComp<CompColorableGiblits>().Color == Color.white}");

var launchers = MapGenerator.GenerateMap(new(30, 1, 30), visited).listerThings.ThingsOfDef(DubDef.ICBMfissionDef);
var at = launchers[0].Position;
Console.WriteLine($"Base launchers: {launchers.Count}, the base's: {launchers.All(t => t.Faction == enemy)}");
Console.WriteLine($"Resolves beside one: {new SymbolResolver_ICBMlauncher().CanResolve(new() { rect = new(at.x, at.z, at.x + 1, at.z) })}");

unvisited.fissionCount = 3;
// Runs exactly ticks world ticks. WorldObjectsHolderTick ticks a copy of the list, so objects can
// remove themselves mid-tick.
void Tick(int ticks) { while (ticks-- > 0) Find.WorldObjects.WorldObjectsHolderTick(); }
Tick(7500);
var missiles = Find.WorldObjects.OfType<WorldObject_Missile>();
Console.WriteLine($"Missiles: {missiles.Count(m => m.Tile == 30)} unvisited, {missiles.Count(m => m.Tile == 20)} visited");
Tick(25);
Console.WriteLine($"Missiles after flight: {missiles.Count()}");
Nukem.NukemRico(below.Tile, default);
Console.WriteLine($"Fallout conditions beside: {below.Map.gameConditionManager.Count(c => c.def == DubDef.NuclearFalloutDef)}");

// Scribe_Values keeps values in one static store keyed by label, so a fresh object loads what the
// previous one saved.
Scribe.mode = LoadSaveMode.Saving;
unvisited.ExposeData();
Scribe.mode = LoadSaveMode.LoadingVars;
Site_ICBM_Base loaded = new();
loaded.ExposeData();
Console.WriteLine($"Loaded: {loaded.fissionCount} missiles, countdown {loaded.countdown}");
