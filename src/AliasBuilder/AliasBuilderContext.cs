/*
 * Bundles the MVO entry and the virtual option record set that every alias builder reads; the
 * constructor sets both, and both stay settable.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;

namespace ASTRO.ModelTiering.Special.AliasBuilder
{
    public class AliasBuilderContext
    {
        public AliasBuilderContext(MVOEntry mvo, IRecSet virtualOptionSet)
        {
            this.mvoEntry = mvo;
            this.VirtualOptionSet = virtualOptionSet;
        }

        public MVOEntry mvoEntry { get; set; }
        public IRecSet VirtualOptionSet { get; set; }
    }
}
