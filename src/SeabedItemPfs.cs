/*
 * Holds one seabed layer: a name, thickness, density, compressional wave speed and compressional
 * attenuation, saved as flat keywords under a LAYER_{0} section name. ReadData reads the same
 * keywords WriteData writes, passing each field's current value as the last argument, and
 * ValidateData accepts any values.
 */
using LANNOLOR.SetupEditorEx.Data;
using System;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    public class SeabedItemPfs : UAObjectBase
    {
        public string m_LayerName;
        public double m_LayerThickness;
        public double m_Density;
        public double m_CompressWaveSpeed;
        public double m_CompressAttenuation;

        public SeabedItemPfs(RootPfs controller): base(controller)
        {
            // Because SectionName is not empty, the base class skips Touched, and this class does
            // not write it either; only ObjectID comes from the base.
            SectionName = "LAYER_{0}";

            // Hidden individually; SeabedListPfs makes its own entry visible instead.
            SetVisible(0, false);
            m_LayerName = "";
            // New layers start at thickness 1, density 1900, wave speed 1660 and attenuation 0.8,
            // with an empty name.
            m_LayerThickness = 1;
            m_Density = 1900;
            m_CompressWaveSpeed = 1660;
            m_CompressAttenuation = 0.8;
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

            // These five keywords must match the ones in ReadData exactly, or loaded layers keep
            // their constructor values.
            this.PfsWriteKeyword(pfsRoot, "title", m_LayerName);
            this.PfsWriteKeyword(pfsRoot, "thickness", m_LayerThickness);
            this.PfsWriteKeyword(pfsRoot, "density", m_Density);
            this.PfsWriteKeyword(pfsRoot, "compressed_wave_speed", m_CompressWaveSpeed);
            this.PfsWriteKeyword(pfsRoot, "compressional_attenuation", m_CompressAttenuation);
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

            this.m_LayerName = this.PfsReadParam<string>(pfsHandle, "title", 1, 1, m_LayerName);
            this.m_LayerThickness = this.PfsReadParam<double>(pfsHandle, "thickness", 1, 1, m_LayerThickness);
            this.m_Density = this.PfsReadParam<double>(pfsHandle, "density", 1, 1, m_Density);
            this.m_CompressWaveSpeed = this.PfsReadParam<double>(pfsHandle, "compressed_wave_speed", 1, 1, m_CompressWaveSpeed);
            this.m_CompressAttenuation = this.PfsReadParam<double>(pfsHandle, "compressional_attenuation", 1, 1, m_CompressAttenuation);
        }

        /// <summary>
        /// Public wrapper so callers outside the class hierarchy can invoke the protected ReadData.
        /// </summary>
        public void ReadDataDummy(IntPtr pfsHandle)
        {
            this.ReadData(pfsHandle);
        }

    }
}
