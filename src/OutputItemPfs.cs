/*
 * Holds one output's settings: an identifier, a title, horizontal and vertical decimation and an
 * include flag. It also holds a 2D grid block and a 1D line block, each with its own include flag,
 * file path and parameter switches. WriteData writes flat keywords, then an OUTPUT_GRID section
 * wrapping PARAMETERS_2D and an OUTPUT_LINE section wrapping PARAMETERS_1D; ReadData walks the
 * same nesting by fetching each section from its parent handle. Changes made through the public
 * properties mark the root setup as modified, while the public m_ fields are assigned directly
 * without that. The Dummy methods let outside callers run the protected read and write.
 */
using LANNOLOR.SetupEditorEx.Data;
using System;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    public class OutputItemPfs : UAObjectBase
    {
        public const string SP_All = "OutputItem.All";

        private string m_Id;
        private string m_Name;
        private int m_HorizontalInterval;
        private int m_VerticalInterval;
        /// <summary>
        /// Saved as 1 or 0 under the include keyword rather than as a bool.
        /// </summary>
        private bool m_Include;

        /// <summary>
        /// The 2D and 1D switches are ints saved as they are; ValidateData treats only the value 1
        /// as enabled when it checks file paths.
        /// </summary>
        public int m_2DInclude;
        public string m_2DFilePath;
        public int m_2DTL;
        public int m_2DSEL;
        public int m_2DTLOverall;
        public int m_2DSELOverall;
        public int m_2DDelteValueSeabed;


        public int m_1DInclude;
        public string m_1DFilePath;
        public int m_1DTL;
        public int m_1DSEL;
        public int m_1DTLOverall;
        public int m_1DDepthTLOverall;
        public int m_1DSELOverall;

        /// <summary>
        /// Each setter goes through SetPropertyField, which sets root.IsModified only when the
        /// value actually changes.
        /// </summary>
        public string OutputNo
        {
            get { return m_Id;}
            set { this.SetPropertyField(ref m_Id, value); }
        }

        /// <summary>
        /// new hides the base Name, so code holding a UAObjectBase reference reads the base
        /// property, not m_Name.
        /// </summary>
        public new string Name
        {
            get { return m_Name; }
            set { this.SetPropertyField(ref m_Name, value); }
        }

        public int HorizontalInterval
        {
            get { return m_HorizontalInterval; }
            set { this.SetPropertyField(ref m_HorizontalInterval, value); }
        }

        public int VerticalInterval
        {
            get { return m_VerticalInterval; }
            set { this.SetPropertyField(ref m_VerticalInterval, value); }
        }

        public bool Include
        {
            get { return m_Include; }
            set { this.SetPropertyField(ref m_Include, value); }
        }

        public OutputItemPfs(RootPfs controller): base(controller)
        {
            // The {0} placeholder stands for the item's index; SimulationDummyPfs writes each output
            // as OUTPUT_n itself.
            SectionName = "OUTPUT_{0}";

            SetTitle(0, "Outputs_item");
            SetVisible(0, true);
            m_HorizontalInterval = 1;
            m_VerticalInterval = 1;
            m_Include = false;

            // New items start with the 2D block including per-frequency TL and overall SEL, and
            // with all five 1D switches on.
            m_2DInclude = 1;
            m_2DFilePath = "";
            m_2DTL = 1;
            m_2DSEL = 0;
            m_2DTLOverall = 0;
            m_2DSELOverall = 1;
            m_2DDelteValueSeabed = 0;

            m_1DInclude = 1;
            m_1DFilePath = "";
            m_1DTL = 1;
            m_1DSEL = 1;
            m_1DTLOverall = 1;
            m_1DDepthTLOverall = 1;
            m_1DSELOverall = 1;

        } 

        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);

            // The base writes Touched only when SectionName is empty, and this class always has
            // one, so it writes Touched itself; ReadData reads it back the same way.
            this.PfsWriteKeyword(pfsRoot, "Touched", Touched);
            this.PfsWriteKeyword(pfsRoot, "ID", m_Id);
            this.PfsWriteKeyword(pfsRoot, "title", m_Name);
            this.PfsWriteKeyword(pfsRoot, "horizontal_decimation", m_HorizontalInterval);
            this.PfsWriteKeyword(pfsRoot, "vertical_decimation", m_VerticalInterval);
            if (m_Include)
            {
                this.PfsWriteKeyword(pfsRoot, "include", 1);
            }
            else 
            {
                this.PfsWriteKeyword(pfsRoot, "include", 0);
            }
            
            // Each PfsAddSection is matched by a PfsEndSection: the first end closes PARAMETERS_2D
            // and the second closes OUTPUT_GRID, so OUTPUT_LINE is written as a sibling of
            // OUTPUT_GRID.
            this.PfsAddSection(pfsRoot, "OUTPUT_GRID");
            this.PfsWriteKeyword(pfsRoot, "include", m_2DInclude);
            // type is fixed at 2 here and at 1 for the line block; ReadData never reads it back.
            this.PfsWriteKeyword(pfsRoot, "type", 2);
            this.PfsWriteFilename(pfsRoot, "file_name", m_2DFilePath);
            this.PfsWriteKeyword(pfsRoot, "delete_vals_inSeabed", m_2DDelteValueSeabed);

            this.PfsAddSection(pfsRoot, "PARAMETERS_2D");
            this.PfsWriteKeyword(pfsRoot, "TL_frequencies", m_2DTL);
            this.PfsWriteKeyword(pfsRoot, "SEL_frequencies", m_2DSEL);
            this.PfsWriteKeyword(pfsRoot, "TL_overall", m_2DTLOverall);
            this.PfsWriteKeyword(pfsRoot, "SEL_overall", m_2DSELOverall);
            this.PfsEndSection(pfsRoot);
            this.PfsEndSection(pfsRoot);

            this.PfsAddSection(pfsRoot, "OUTPUT_LINE");
            this.PfsWriteKeyword(pfsRoot, "include", m_1DInclude);
            this.PfsWriteKeyword(pfsRoot, "type", 1);
            this.PfsWriteFilename(pfsRoot, "file_name", m_1DFilePath);
            this.PfsAddSection(pfsRoot, "PARAMETERS_1D");
            this.PfsWriteKeyword(pfsRoot, "TL_frequencies_min", m_1DTL);
            this.PfsWriteKeyword(pfsRoot, "SEL_frequencies_max", m_1DSEL);
            this.PfsWriteKeyword(pfsRoot, "TL_overall_min", m_1DTLOverall);
            this.PfsWriteKeyword(pfsRoot, "Depth_of_TL_overall_min", m_1DDepthTLOverall);
            this.PfsWriteKeyword(pfsRoot, "SEL_overall_max", m_1DSELOverall);
            this.PfsEndSection(pfsRoot);
            this.PfsEndSection(pfsRoot);
        }

        /// <summary>
        /// Public wrapper so callers outside the class hierarchy can invoke the protected
        /// WriteData.
        /// </summary>
        public void WriteDataDummy(IntPtr pfsRoot)
        {
            this.WriteData(pfsRoot);
        }


        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);
            Touched = this.PfsReadParam<bool>(pfsHandle, "Touched", 1, 1, Touched);
            this.m_Id = this.PfsReadParam<string>(pfsHandle, "ID", 1, 1, m_Id);
            this.m_Name = this.PfsReadParam<string>(pfsHandle, "title", 1, 1, m_Name);
            // Keeps the displayed title in step with the loaded name.
            this.SetTitle(0, m_Name);
            this.m_HorizontalInterval = this.PfsReadParam<int>(pfsHandle, "horizontal_decimation", 1, 1, m_HorizontalInterval);
            this.m_VerticalInterval = this.PfsReadParam<int>(pfsHandle, "vertical_decimation", 1, 1, m_VerticalInterval);
            int include = 0;
            // A stored value other than 0 or 1 leaves m_Include at its previous value.
            include = this.PfsReadParam<int>(pfsHandle, "include", 1, 1, include);
            if (include == 0)
            {
                this.m_Include = false;
            }
            else if(include == 1)
            {
                this.m_Include = true;
            }


            // Each section is looked up from its parent's handle, so PARAMETERS_2D is found inside
            // OUTPUT_GRID and PARAMETERS_1D inside OUTPUT_LINE, mirroring WriteData.
            IntPtr ptrGrid = this.PfsGetSection(pfsHandle, "OUTPUT_GRID", 1);
            this.m_2DInclude = this.PfsReadParam<int>(ptrGrid, "include", 1, 1, m_2DInclude);
            this.m_2DFilePath = this.PfsReadFilename(ptrGrid, "file_name", 1, 1, m_2DFilePath);
            this.m_2DDelteValueSeabed = this.PfsReadParam<int>(ptrGrid, "delete_vals_inSeabed", 1, 1, m_2DDelteValueSeabed);

            IntPtr ptr2D = this.PfsGetSection(ptrGrid, "PARAMETERS_2D", 1);
            this.m_2DTL = this.PfsReadParam<int>(ptr2D, "TL_frequencies", 1, 1, m_2DTL);
            this.m_2DSEL = this.PfsReadParam<int>(ptr2D, "SEL_frequencies", 1, 1, m_2DSEL);
            this.m_2DTLOverall = this.PfsReadParam<int>(ptr2D, "TL_overall", 1, 1, m_2DTLOverall);
            this.m_2DSELOverall = this.PfsReadParam<int>(ptr2D, "SEL_overall", 1, 1, m_2DSELOverall);


            IntPtr ptrLine = this.PfsGetSection(pfsHandle, "OUTPUT_LINE", 1);
            this.m_1DInclude = this.PfsReadParam<int>(ptrLine, "include", 1, 1, m_1DInclude);
            this.m_1DFilePath = this.PfsReadFilename(ptrLine, "file_name", 1, 1, m_1DFilePath);

            IntPtr ptr1D = this.PfsGetSection(ptrLine, "PARAMETERS_1D", 1);
            this.m_1DTL = this.PfsReadParam<int>(ptr1D, "TL_frequencies_min", 1, 1, m_1DTL);
            this.m_1DSEL = this.PfsReadParam<int>(ptr1D, "SEL_frequencies_max", 1, 1, m_1DSEL);
            this.m_1DTLOverall = this.PfsReadParam<int>(ptr1D, "TL_overall_min", 1, 1, m_1DTLOverall);
            this.m_1DDepthTLOverall = this.PfsReadParam<int>(ptr1D, "Depth_of_TL_overall_min", 1, 1, m_1DDepthTLOverall);
            this.m_1DSELOverall = this.PfsReadParam<int>(ptr1D, "SEL_overall_max", 1, 1, m_1DSELOverall);
        }

        /// <summary>
        /// Public wrapper so callers outside the class hierarchy can invoke the protected ReadData.
        /// </summary>
        public void ReadDataDummy(IntPtr pfsHandle)
        {
            this.ReadData(pfsHandle);
        }

        #region GetDlgRuntimeClassName

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            if (nIDD == 0)
            {
                return "UserControlOutputItem";
            }

            return base.GetDlgRuntimeClassName(nIDD);
        }
        #endregion

        public override bool ValidateData(string head, List<string> errorMessages, int validationType)
        {

            // Each failure returns at once, so only the first missing path is reported per call;
            // both cases add the same message.
            if (m_2DInclude == 1 && string.IsNullOrEmpty(this.m_2DFilePath))
            {
                errorMessages.Add(string.Format(Properties.Resources.FilePathEmpty, head));
                return false;
            }

            if (m_1DInclude == 1 && string.IsNullOrEmpty(this.m_1DFilePath))
            {
                errorMessages.Add(string.Format(Properties.Resources.FilePathEmpty, head));
                return false;
            }

            return true;
        }
    }
}
