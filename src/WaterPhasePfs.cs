/*
 * Holds the water column settings in two groups. The first is the speed of sound, given as a
 * constant or as a vertical profile file with any number of chosen items. The second is
 * attenuation, given directly or through temperature, salinity and pH, each either as constants or
 * from a profile file. WriteData writes every constant and file name whatever the format, but
 * writes attenuation item indices only for the profile format, and ReadData mirrors that layout
 * key for key.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    public class WaterPhasePfs : UAObjectBase
    {
        public const string SP_All = "WaterPhase.All";

        /// <summary>
        /// A value of 1 selects the profile file, and ValidateData then requires that a path is
        /// set.
        /// </summary>
        public int m_SoundSpeedFormat;
        public double m_SoundSpeed;
        public string m_VerticalProfileFile;
        /// <summary>
        /// Item indices for the speed profile, of any length. Null and empty are written the same
        /// way, and after ReadData this is always a non-null array, possibly empty.
        /// </summary>
        public int[] SelectedItemsSoundSpeed;

        /// <summary>
        /// Together with m_AttenFormat, this decides which item keys are written: type 0 with
        /// format 1 uses one item, and type 1 with format 1 uses three.
        /// </summary>
        public int m_AttenType;
        public int m_AttenFormat;
        public double m_Attenuation;
        public double m_Temperature;
        public double m_Salinity;
        public double m_pH;
        public string m_AttenVerticalProfileFile;
        /// <summary>
        /// Follows that layout: one element for type 0, or three for type 1 in the order
        /// temperature, salinity, pH.
        /// </summary>
        public int[] SelectedItemsAtten;

        public WaterPhasePfs(RootPfs controller)
            : base(controller)
        {
            SectionName = "";
            SetTitle(0, "Water Phase");
            SetVisible(0, true);

            m_SoundSpeedFormat = 0;
            m_SoundSpeed = 1500.0;
            m_VerticalProfileFile = "";
            SelectedItemsSoundSpeed = null;

            m_AttenType = 0;
            m_AttenFormat = 0;
            m_Attenuation = 0.0;
            m_Temperature = 20.0;
            m_Salinity = 35.0;
            m_pH = 8.0;
            m_AttenVerticalProfileFile = "";
            SelectedItemsAtten = null;
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            switch (nIDD)
            {
                case 0:
                    return "UserControlWaterPhase";
                default:
                    return base.GetDlgRuntimeClassName(nIDD);
            }
        }

        /// <summary>
        /// Stops at the first problem, so if both profiles lack a file only one message is added;
        /// both messages use the same text formatted with head.
        /// </summary>
        public override bool ValidateData(string head, List<string> errorMessages, int validationType)
        {
            if (m_SoundSpeedFormat == 1) // speed of sound profile
            {
                if (string.IsNullOrEmpty(m_VerticalProfileFile))
                {
                    errorMessages.Add(string.Format(Properties.Resources.FilePathEmpty, head));
                    return false;
                }
            }

            if (m_AttenFormat == 1) // attenuation profile
            {
                if (string.IsNullOrEmpty(m_AttenVerticalProfileFile))
                {
                    errorMessages.Add(string.Format(Properties.Resources.FilePathEmpty, head));
                    return false;
                }
            }
            return true;
        }

        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);

            // SPEED_OF_SOUND
            PfsAddSection(pfsRoot, "SPEED_OF_SOUND");
            PfsWriteKeyword(pfsRoot, "format", m_SoundSpeedFormat);
            PfsWriteKeyword(pfsRoot, "constant_value", m_SoundSpeed);
            PfsWriteFilename(pfsRoot, "file_name", m_VerticalProfileFile);
            // The count and the values are written together; selected items 3 and 5 write
            // item_count 2 and item_number as the two values 3 and 5.
            if (SelectedItemsSoundSpeed != null)
            {
                if (SelectedItemsSoundSpeed.Length > 0)
                {
                    PfsWriteKeyword(pfsRoot, "item_count", SelectedItemsSoundSpeed.Length);
                    PfsWriteKeyword(pfsRoot, "item_number", SelectedItemsSoundSpeed);
                }
                else
                {
                    PfsWriteKeyword(pfsRoot, "item_count", 0);
                    PfsWriteKeyword(pfsRoot, "item_number", 0);
                }
            }
            else
            {
                // With no selection, count 0 and a placeholder 0 are written; ReadData reads
                // item_count values, so it reads none here.
                PfsWriteKeyword(pfsRoot, "item_count", 0);
                PfsWriteKeyword(pfsRoot, "item_number", 0);
            }
            // The reference speed is always the literal 1500, not m_SoundSpeed.
            PfsWriteKeyword(pfsRoot, "reference_speed_of_sound", 1500);
            PfsEndSection(pfsRoot);

            // WATER_ATTENUATION
            PfsAddSection(pfsRoot, "WATER_ATTENUATION");
            // All constants and the file name are written whatever the type and format, so values
            // not in use are kept across a save and load.
            PfsWriteKeyword(pfsRoot, "type", m_AttenType);
            PfsWriteKeyword(pfsRoot, "format", m_AttenFormat);
            PfsWriteKeyword(pfsRoot, "constant_attenuation", m_Attenuation);
            PfsWriteKeyword(pfsRoot, "constant_temperature", m_Temperature);
            PfsWriteKeyword(pfsRoot, "constant_salinity", m_Salinity);
            PfsWriteKeyword(pfsRoot, "constant_pH", m_pH);
            PfsWriteFilename(pfsRoot, "file_name", m_AttenVerticalProfileFile);

            // Which item keys are written depends on type and format; a format other than 1 writes
            // none. A non-null array must hold at least as many entries as the chosen branch
            // indexes.
            if (SelectedItemsAtten != null)
            {
                if ((m_AttenType == 0) && (m_AttenFormat == 1)) // attenuation profile
                {
                    PfsWriteKeyword(pfsRoot, "item_attenuation", SelectedItemsAtten[0]);
                }
                else if ((m_AttenType == 1) && (m_AttenFormat == 1)) // temperature, salinity, pH profile
                {
                    PfsWriteKeyword(pfsRoot, "item_temperature", SelectedItemsAtten[0]);
                    PfsWriteKeyword(pfsRoot, "item_salinity", SelectedItemsAtten[1]);
                    PfsWriteKeyword(pfsRoot, "item_pH", SelectedItemsAtten[2]);
                }
            }
            else
            {
                // Without a selection the same keys are written with 0, matching the non-null
                // branch key for key.
                if ((m_AttenType == 0) && (m_AttenFormat == 1)) // attenuation profile
                {
                    PfsWriteKeyword(pfsRoot, "item_attenuation", 0);
                }
                else if ((m_AttenType == 1) && (m_AttenFormat == 1)) // temperature, salinity, pH profile
                {
                    PfsWriteKeyword(pfsRoot, "item_temperature", 0);
                    PfsWriteKeyword(pfsRoot, "item_salinity", 0);
                    PfsWriteKeyword(pfsRoot, "item_pH", 0);
                }

            }

            PfsEndSection(pfsRoot);
        }

        public void WriteDataDummy(IntPtr pfsRoot)
        {
            WriteData(pfsRoot);
        }

        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);

            IntPtr hSoundSpeedSection = PfsGetSection(pfsHandle, "SPEED_OF_SOUND", 1);
            m_SoundSpeedFormat = PfsReadParam<int>(hSoundSpeedSection, "format", 1, 1, m_SoundSpeedFormat);
            m_SoundSpeed = PfsReadParam<double>(hSoundSpeedSection, "constant_value", 1, 1, m_SoundSpeed);
            m_VerticalProfileFile = PfsReadFilename(hSoundSpeedSection, "file_name", 1, 1, m_VerticalProfileFile);

            // item_count sizes the array first, then each value is read from the single
            // item_number key with i as its position, from 1 to item_count; the 3 and 5 example
            // reads back as [3, 5].
            int item_count = PfsReadParam<int>(hSoundSpeedSection, "item_count", 1, 1, 0);
            SelectedItemsSoundSpeed = new int[item_count];
            for (int i = 1; i <= item_count; i++)
            {
                SelectedItemsSoundSpeed[i - 1] = PfsReadParam<int>(hSoundSpeedSection, "item_number", 1, i, SelectedItemsSoundSpeed[i - 1]);
            }

            IntPtr hAttenSection = PfsGetSection(pfsHandle, "WATER_ATTENUATION", 1);
            m_AttenType = PfsReadParam<int>(hAttenSection, "type", 1, 1, m_AttenType);
            m_AttenFormat = PfsReadParam<int>(hAttenSection, "format", 1, 1, m_AttenFormat);
            m_Attenuation = PfsReadParam<double>(hAttenSection, "constant_attenuation", 1, 1, m_Attenuation);
            m_Temperature = PfsReadParam<double>(hAttenSection, "constant_temperature", 1, 1, m_Temperature);
            m_Salinity = PfsReadParam<double>(hAttenSection, "constant_salinity", 1, 1, m_Salinity);
            m_pH = PfsReadParam<double>(hAttenSection, "constant_pH", 1, 1, m_pH);
            m_AttenVerticalProfileFile = PfsReadFilename(hAttenSection, "file_name", 1, 1, m_AttenVerticalProfileFile);

            // Only the item keys that the current type and format would have written are read. An
            // array is created only if an index is non-zero, so the zeros written for no selection
            // create none.
            if ((m_AttenType == 0) && (m_AttenFormat == 1)) // attenuation profile
            {
                int item_attenuation = 0;
                item_attenuation = PfsReadParam<int>(hAttenSection, "item_attenuation", 1, 1, item_attenuation);

                if (item_attenuation != 0)
                {
                    SelectedItemsAtten = new int[] { item_attenuation };
                }
            }
            else if ((m_AttenType == 1) && (m_AttenFormat == 1))
            {
                int item_temperature = 0;
                item_temperature = PfsReadParam<int>(hAttenSection, "item_temperature", 1, 1, item_temperature);
                int item_salinity = 0;
                item_salinity = PfsReadParam<int>(hAttenSection, "item_salinity", 1, 1, item_salinity);
                int item_pH = 0;
                item_pH = PfsReadParam<int>(hAttenSection, "item_pH", 1, 1, item_pH);

                if ((item_temperature != 0) || (item_salinity != 0) || (item_pH != 0))
                {
                    SelectedItemsAtten = new int[] { item_temperature, item_salinity, item_pH };
                }
            }
        }

        public void ReadDataDummy(IntPtr pfsHandle)
        {
            ReadData(pfsHandle);
        }
    }
}
