/*
 * Holds the list of seabed layers, starting with one default layer, and writes two fixed
 * termination-layer values plus the layer count. WriteDataDummy puts Touched and an item count in
 * front of that data. ReadDataDummy reads those back, clears the list and adds that many default
 * layers before calling ReadData, which only runs the base read.
 */
using LANNOLOR.SetupEditorEx.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANNOLOR.UA.Data
{
    public class SeabedListPfs : UAListBase<SeabedItemPfs>
    {
        public const string SP_All = "SeabedList.All";

        public SeabedListPfs(RootPfs controller): base(controller)
        {
            SectionName = "";

            base.SetTitle(0, "Seabed({0})");
            base.SetVisible(0, true);

            // A new list holds one default layer, so a fresh setup starts with a seabed;
            // ReadDataDummy's Clear removes it before rebuilding.
            SeabedItemPfs item = new SeabedItemPfs(controller);
            this.Add(item);
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            if (nIDD == 0)
            {
                return "UserControlSeabed";
            }

            return base.GetDlgRuntimeClassName(nIDD);
        }

        /// <summary>
        /// Validate the data for this object before simulation.
        /// </summary>
        /// <param name="head">Error messages prefix</param>
        /// <param name="errorMessages">Collection of error messages to which this method can add any error encountered during validation.</param>
        /// <param name="validationType">The type of validation to perform (0 - Normal, 1 - Light).</param>
        /// <returns>True if the data is valid, False if not.</returns>
        public override bool ValidateData(string head, List<string> errorMessages, int validationType)
        {
            return true;
        }

        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);
            // Both termination values are written as the constant 10 and are not read back.
            this.PfsWriteKeyword(pfsRoot, "termination_layer_thickness", 10);
            this.PfsWriteKeyword(pfsRoot, "termination_layer_attenuation", 10);
            // number_of_layers uses Count, while WriteDataDummy saves ChildCount as the item
            // count.
            this.PfsWriteKeyword(pfsRoot, "number_of_layers", this.Count);
        }

        public void WriteDataDummy(IntPtr pfsRoot)
        {
            this.PfsWriteKeyword(pfsRoot, "Touched", Touched);
            this.PfsWriteKeyword(pfsRoot, "LannolorSEPfsListItemCount", this.ChildCount);
            this.WriteData(pfsRoot);
        }

        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);
        }

        public void ReadDataDummy(IntPtr pfsHandle)
        {
            Touched = this.PfsReadParam<bool>(pfsHandle, "Touched", 1, 1, Touched);
            int seabednum = 0;
            seabednum = this.PfsReadParam<int>(pfsHandle, "LannolorSEPfsListItemCount", 1, 1, seabednum);
            // With a saved count of 0 the list ends up empty, unlike a new list, which holds one
            // layer.
            this.Clear();
            for (int i = 0; i < seabednum; i++)
            {
                SeabedItemPfs seabed = new SeabedItemPfs(this.Controller);
                this.Add(seabed);
            }
            this.ReadData(pfsHandle);
        }
    }
}
