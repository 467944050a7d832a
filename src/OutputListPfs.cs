/*
 * Holds the list of output items together with the mother grid's horizontal spacing, vertical
 * spacing and vertical maximum, stored in a MOTHER_GRID section followed by number_of_outputs.
 * WriteDataDummy puts Touched and an item count in front of that data. ReadDataDummy reads the
 * count back, rebuilds that many default OutputItemPfs objects, then reads the grid values, so the
 * two methods must keep the same keywords.
 */
using LANNOLOR.SetupEditorEx.Data;
using System;

namespace LANNOLOR.UA.Data
{
    public class OutputListPfs : UAListBase<OutputItemPfs>
    {
        public const string SP_All = "Outputs.All";
        public double m_honrizontalSpacing;
        public double m_verticalSpacing;
        public double m_verticalMaximum;

        public OutputListPfs(RootPfs controller)
            : base(controller)
        {
            SectionName = "";
            base.SetTitle(0, "Outputs({0})");

            // New lists start with spacings 50 and 5 and a vertical maximum of -200 until ReadData
            // replaces them.
            m_honrizontalSpacing = 50;
            m_verticalSpacing = 5;
            m_verticalMaximum = -200;
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            if (nIDD == 0)
            {
                return "UserControlOutputs";
            }

            return base.GetDlgRuntimeClassName(nIDD);
        }

        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);

            // PfsEndSection closes MOTHER_GRID, so number_of_outputs lands back in the enclosing
            // section.
            this.PfsAddSection(pfsRoot, "MOTHER_GRID");
            this.PfsWriteKeyword(pfsRoot, "horizontal_spacing", m_honrizontalSpacing);
            this.PfsWriteKeyword(pfsRoot, "vertical_spacing", m_verticalSpacing);
            this.PfsWriteKeyword(pfsRoot, "vertical_maximum", m_verticalMaximum);
            this.PfsEndSection(pfsRoot);

            this.PfsWriteKeyword(pfsRoot, "number_of_outputs", this.ChildCount);
        }

        public void WriteDataDummy(IntPtr pfsRoot)
        {
            this.PfsWriteKeyword(pfsRoot, "Touched", Touched);
            // This count is what ReadDataDummy uses to decide how many items to recreate.
            this.PfsWriteKeyword(pfsRoot, "LannolorSEPfsListItemCount", this.ChildCount);
            this.WriteData(pfsRoot);
        }

        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);

            // Grid values are read from the MOTHER_GRID sub-section handle, mirroring WriteData;
            // number_of_outputs is not read back here.
            IntPtr ptrGrid = this.PfsGetSection(pfsHandle, "MOTHER_GRID", 1);
            m_honrizontalSpacing = this.PfsReadParam<double>(ptrGrid, "horizontal_spacing", 1, 1, m_honrizontalSpacing);
            m_verticalSpacing = this.PfsReadParam<double>(ptrGrid, "vertical_spacing", 1, 1, m_verticalSpacing);
            m_verticalMaximum = this.PfsReadParam<double>(ptrGrid, "vertical_maximum", 1, 1, m_verticalMaximum);
        }

        public void ReadDataDummy(IntPtr pfsHandle)
        {
            Touched = this.PfsReadParam<bool>(pfsHandle, "Touched", 1, 1, Touched);
            int Outputnum = 0;
            Outputnum = this.PfsReadParam<int>(pfsHandle, "LannolorSEPfsListItemCount", 1, 1, Outputnum);
            // Clearing first removes any outputs already in the list, so the list ends up with
            // exactly the saved count.
            this.Clear();
            for (int i = 0; i < Outputnum; i++)
            {
                // The items are fresh defaults; this method does not read their contents.
                OutputItemPfs output = new OutputItemPfs(this.Controller);
                this.Add(output);
            }
            this.ReadData(pfsHandle);
        }
    }
}
