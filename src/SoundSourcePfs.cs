/*
 * Holds the sound source settings: a depth, plus a sound exposure level given either as a constant
 * or from a spectrum file with two chosen item indices. WriteData puts depth in a LOCATION section
 * and every exposure setting in SOUND_EXPOSURE_LEVEL, whichever format is active. ReadData reads
 * the same keys back from those two sections. ValidateData only checks that a file path is set
 * when format 2 is chosen.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    public class SoundSourcePfs : UAObjectBase
    {
        public const string SP_All = "SoundSource.All";

        public double m_depth;
        public int m_type;
        public double m_SELConstant;
        public string m_spectrumFile;
        /// <summary>
        /// Either null or an array whose first two entries are the frequency item and the SEL item;
        /// WriteData indexes [0] and [1], so a non-null array needs at least two elements.
        /// </summary>
        public int[] SelectedItems;

        public int m_scaled;
        public double m_SEL;

        public SoundSourcePfs(RootPfs controller)
            : base(controller)
        {
            SectionName = "";
            SetTitle(0, "Sound Source");
            SetVisible(0, true);

            m_depth = -5.0;
            m_type = 1;
            m_SELConstant = 100.0;
            m_spectrumFile = "";
            SelectedItems = null;
            m_scaled = 0;
            m_SEL = 200.0;
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            switch (nIDD)
            {
                case 0:
                    return "UserControlSoundSource";
                default:
                    return base.GetDlgRuntimeClassName(nIDD);
            }
        }

        public override bool ValidateData(string head, List<string> errorMessages, int validationType)
        {
            // Only format 2 needs a file, so with the default format 1 an empty path passes; the
            // message is built from head.
            if (m_type == 2) // spectrum file
            {
                if (string.IsNullOrEmpty(m_spectrumFile))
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

            // LOCATION
            PfsAddSection(pfsRoot, "LOCATION");
            PfsWriteKeyword(pfsRoot, "depth", m_depth);
            PfsEndSection(pfsRoot);

            // SOUND_EXPOSURE_LEVEL
            PfsAddSection(pfsRoot, "SOUND_EXPOSURE_LEVEL");
            PfsWriteKeyword(pfsRoot, "format", m_type);
            PfsWriteKeyword(pfsRoot, "constant_SEL", m_SELConstant);
            // The file name is written even when format is not 2, so an unused path is kept in the
            // file.
            PfsWriteFilename(pfsRoot, "file_name", m_spectrumFile);
            // A null selection is written as item indices 0 and 0, so both keys are present either
            // way.
            if (SelectedItems != null)
            {
                PfsWriteKeyword(pfsRoot, "item_frequency", SelectedItems[0]);
                PfsWriteKeyword(pfsRoot, "item_SEL", SelectedItems[1]);
            }
            else
            {
                PfsWriteKeyword(pfsRoot, "item_frequency", 0);
                PfsWriteKeyword(pfsRoot, "item_SEL", 0);
            }

            // doesn't have interface, output dummy data
            PfsWriteKeyword(pfsRoot, "scaled", m_scaled);
            PfsWriteKeyword(pfsRoot, "SEL_overall", m_SEL);

            PfsEndSection(pfsRoot);
        }

        public void WriteDataDummy(IntPtr pfsRoot)
        {
            WriteData(pfsRoot);
        }

        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);

            IntPtr hLocationSection = PfsGetSection(pfsHandle, "LOCATION", 1);
            m_depth = PfsReadParam<double>(hLocationSection, "depth", 1, 1, m_depth);

            IntPtr hSELSection = PfsGetSection(pfsHandle, "SOUND_EXPOSURE_LEVEL", 1);
            m_type = PfsReadParam<int>(hSELSection, "format", 1, 1, m_type);
            m_SELConstant = PfsReadParam<double>(hSELSection, "constant_SEL", 1, 1, m_SELConstant);
            m_spectrumFile = PfsReadFilename(hSELSection, "file_name", 1, 1, m_spectrumFile);

            int item_frequency = 0;
            item_frequency = PfsReadParam<int>(hSELSection, "item_frequency", 1, 1, item_frequency);
            int item_SEL = 0;
            item_SEL = PfsReadParam<int>(hSELSection, "item_SEL", 1, 1, item_SEL);

            // An array is created only when at least one index is non-zero; the pair of zeros that
            // a null selection writes creates none.
            if ((item_frequency != 0) || (item_SEL != 0))
            {
                SelectedItems = new int[] { item_frequency, item_SEL };
            }

            // These two keys are read back with the others so that the values written out survive
            // a save and load.
            m_scaled = PfsReadParam<int>(hSELSection, "scaled", 1, 1, m_scaled);
            m_SEL = PfsReadParam<double>(hSELSection, "SEL_overall", 1, 1, m_SEL);
        }

        public void ReadDataDummy(IntPtr pfsHandle)
        {
            ReadData(pfsHandle);
        }
    }
}
