using LANNOLOR.SetupEditorEx.Data;
using System;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    /// <summary>
    /// Transect settings; the field m_OverallDepth is written as overall_length.
    /// </summary>
    public class RadialTransectPfs : UAObjectBase
    {
        public const string SP_All = "RadialTransect.All";
        public double m_OverallDepth;
        public double m_MinDepth;

        public RadialTransectPfs(RootPfs controller): base(controller)
        {
            // An empty section name makes the base class write Touched for this object.
            SectionName = "";

            SetTitle(0, "Radial Transect");
            SetVisible(0, true);

            // Overall length defaults to 250000 and minimum water depth to 0.
            m_OverallDepth = 250000;
            m_MinDepth = 0;
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            if (nIDD == 0)
            {
                return "UserControlRadialTransect";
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
            // No checks are made, so validation always passes.
            return true;
        }

        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);

            this.PfsWriteKeyword(pfsRoot, "overall_length", m_OverallDepth);
            this.PfsWriteKeyword(pfsRoot, "minimum_water_depth", m_MinDepth);
        }

        public void WriteDataDummy(IntPtr pfsRoot)
        {
            this.WriteData(pfsRoot);
        }

        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);
            // Values missing from the file keep their current values.
            m_OverallDepth = this.PfsReadParam<double>(pfsHandle, "overall_length", 1, 1, m_OverallDepth);
            m_MinDepth = this.PfsReadParam<double>(pfsHandle, "minimum_water_depth", 1, 1, m_MinDepth);
        }

        public void ReadDataDummy(IntPtr pfsHandle)
        {
            this.ReadData(pfsHandle);
        }
    }
}
