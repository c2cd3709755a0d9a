using Rimatomics;

LoadedModManager.LoadMod("Rimatomics");
Faction player = new(), enemy = new();
Find.FactionManager.AllFactions.AddRange(new[] { player, enemy });
MapParent home = new() { def = new(), Tile = 10, Faction = player };
Find.WorldObjects.Add(home);
var map = MapGenerator.GenerateMap(new(50, 1, 50), home);

Console.WriteLine($"Launcher white: {GenSpawn.Spawn(DubDef.ICBMfissionDef, new(5, 0, 5), map).GetComp<CompColorableGiblits>().Color == Color.white}");
