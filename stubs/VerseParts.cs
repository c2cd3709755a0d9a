// Stand-in for two of Verse's namespaces, not the game.
namespace Verse.AI
{
	public class Reachability
	{
		/// <summary>
		/// Always true, unlike RimWorld, which checks paths.
		/// </summary>
		public bool CanReachMapEdge(IntVec3 c, TraverseParms traverseParms) => true;
	}
}

namespace Verse.Sound
{
	public class SoundDef : Def
	{
		public void PlayOneShotOnCamera(Map onlyThisMap = null) { }
	}
}
