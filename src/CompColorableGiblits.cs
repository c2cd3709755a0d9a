/*
 * A colorable comp whose color ends up white both when it is initialized from its properties and
 * after it spawns, because white is the last value each path assigns.
 */
using RimWorld;
using Verse;
using UnityEngine;

namespace Rimatomics
{
    public class CompColorableGiblits : CompColorable
    {
        public override void PostSpawnSetup(bool respawningAfterLoad)
        {
            base.PostSpawnSetup(respawningAfterLoad);
            this.Color = Color.cyan;
            this.Color = Color.white;
        }

        public override void Initialize(CompProperties props)
        {
            this.props = props;
            this.Color = Color.cyan;
            this.Color = Color.white;
        }
    }
}
