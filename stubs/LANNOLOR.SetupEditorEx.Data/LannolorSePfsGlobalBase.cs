// Stand-in for the setup editor's framework, which is not part of this project: the members that
// the data model calls.
using System;

namespace LANNOLOR.SetupEditorEx.Data
{
    /// <summary>
    /// Top of the setup tree: its children are saved in, and loaded from, the [TargetName] section.
    /// </summary>
    public class LannolorSePfsGlobalBase : LannolorSePfsBase
    {
        public string TargetName { get; set; }

        public override void Save(IntPtr pfsRoot)
        {
            PfsAddSection(pfsRoot, TargetName);
            foreach (LannolorSePfsBase child in Children)
            {
                child.Save(pfsRoot);
            }
            PfsEndSection(pfsRoot);
        }

        public override void Load(IntPtr pfsHandle)
        {
            IntPtr target = PfsGetSection(pfsHandle, TargetName, 1);
            foreach (LannolorSePfsBase child in Children)
            {
                child.Load(target);
            }
        }
    }
}
