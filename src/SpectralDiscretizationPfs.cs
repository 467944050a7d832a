/*
 * Describes the frequency range to simulate and turns it into a list of centre frequencies when
 * written. The user's choices are a table type and a start and end frequency, and these are the
 * only values read back. The centre-frequency list is derived again on each write by filtering one
 * of three fixed ascending tables to the inclusive range. ValidateData rejects a start above the
 * end, while WriteData still handles that case by writing a count of 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANNOLOR.UA.Data
{
    public class SpectralDiscretizationPfs : UAObjectBase
    {
        public const string SP_All = "SpectralDiscretization.All";

        /// <summary>
        /// Picks the table: 1 uses m_octave_1, 2 uses m_octave_3 and 3 uses m_octave_12. The
        /// default is 2.
        /// </summary>
        public int m_type;
        public double m_minFrequency;
        public double m_maxFrequency;

        /// <summary>
        /// Fixed ascending tables of candidate centre frequencies. They are set in the constructor
        /// and never read from a file, and the written list keeps the table order.
        /// </summary>
        public double[] m_octave_1;
        public double[] m_octave_3;
        public double[] m_octave_12;

        public SpectralDiscretizationPfs(RootPfs controller)
            : base(controller)
        {
            SectionName = "";
            SetTitle(0, "Spectral Discretization");
            SetVisible(0, true);

            m_type = 2;
            m_minFrequency = 20.0;
            m_maxFrequency = 500.0;

            m_octave_1 = new double[] { 16.0, 31.5, 63.0, 125.0, 250.0, 500.0, 1000.0, 2000.0, 4000.0, 8000.0, 16000.0, 31500.0};
            m_octave_3 = new double[] { 20.0, 25.0, 31.5, 40.0, 50.0, 63.0, 80.0, 100.0, 125.0, 160.0, 200.0, 250.0, 315.0, 400.0, 500.0, 630.0, 800.0, 1000.0, 1250.0, 1600.0, 2000.0, 2500.0, 3150.0, 4000.0, 5000.0, 6300.0, 8000.0, 10000.0, 12500.0, 16000.0, 20000.0, 25000.0, 31500.0, 40000.0 };
            m_octave_12 = new double[] { 20.0, 21.2, 22.4, 23.6, 25.0, 26.5, 28.0, 30, 31.5, 33.5, 35.5, 37.5, 40.0, 42.5, 45.0, 47.5, 50.0, 53.0, 56.0, 60, 63.0, 67.0, 71.0, 75.0, 80.0, 85.0, 90.0, 95.0, 100.0, 106.0, 112.0, 118.0, 125.0, 132.0, 140, 150, 160.0, 170.0, 180.0, 190.0, 200.0, 212.0, 224.0, 236.0, 250.0, 265.0, 280.0, 300.0, 315.0, 335.0, 355.0, 375.0, 400.0, 425.0, 450.0, 475.0, 500.0, 530.0, 560.0, 600, 630.0, 670.0, 710.0, 750.0, 800.0, 850.0, 900.0, 950.0, 1000.0, 1060.0, 1120.0, 1180.0, 1250.0, 1320.0, 1400, 1500.0, 1600.0, 1700.0, 1800.0, 1900.0, 2000.0, 2120.0, 2240.0, 2360.0, 2500.0, 2650.0, 2800.0, 3000.0, 3150.0, 3350.0, 3550.0, 3750.0, 4000.0, 4250.0, 4500.0, 4750.0, 5000.0, 5300.0, 5600.0, 6000.0, 6300.0, 6700.0, 7100.0, 7500.0, 8000.0, 8500.0, 9000.0, 9500.0, 10000.0, 10600.0, 11200.0, 11800.0, 12500.0, 13200.0, 14000.0, 15000, 16000.0, 17000.0, 18000.0, 19000.0, 20000.0, 21200.0, 22400.0, 23600.0, 25000.0, 26500.0, 28000.0, 30000.0, 31500.0, 33500.0, 35500.0, 37500.0, 40000.0 };
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            switch (nIDD)
            {
                case 0:
                    return "UserControlSpectralDiscretization";
                default:
                    return base.GetDlgRuntimeClassName(nIDD);
            }
        }

        public override bool ValidateData(string head, List<string> errorMessages, int validationType)
        {
            // Equal start and end are accepted; only a start strictly above the end fails, adding
            // one message formatted with head.
            if (m_minFrequency > m_maxFrequency)
            {
                errorMessages.Add(string.Format(Properties.Resources.IncorrectFrequency, head));
                return false;
            }
            return true;
        }

        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);

            PfsWriteKeyword(pfsRoot, "type", m_type);
            PfsWriteKeyword(pfsRoot, "start_frequency", m_minFrequency);
            PfsWriteKeyword(pfsRoot, "end_frequency", m_maxFrequency);

            // A single frequency is written as given, even when it is in no table: a start and end
            // of 100 give a count of 1 and the value 100.
            if (m_minFrequency == m_maxFrequency)
            {
                PfsWriteKeyword(pfsRoot, "number_of_centre_frequencies", 1);
                PfsWriteKeyword(pfsRoot, "centre_frequencies", m_minFrequency);
            }
            else if (m_minFrequency > m_maxFrequency)
            {
                PfsWriteKeyword(pfsRoot, "number_of_centre_frequencies", 0);
                PfsWriteKeyword(pfsRoot, "centre_frequencies", 0);
            }
            else if (m_minFrequency < m_maxFrequency)
            {
                // Values equal to the start or the end are kept, because only values strictly
                // outside the range are skipped. With type 2, start 20 and end 500, this keeps the
                // 15 entries from 20 through 500.
                List<double> centre_frequencies = new List<double>();

                // For a type other than 1, 2 or 3, this branch writes neither the count nor the
                // list keys.
                if (m_type == 1)
                {
                    // With type 1 and the same range of 20 to 500, the five values 31.5, 63, 125,
                    // 250 and 500 are kept.
                    for (int i = 0; i < m_octave_1.Count(); i++)
                    {
                        if ((m_octave_1[i] < m_minFrequency) || (m_octave_1[i] > m_maxFrequency)) continue;
                        centre_frequencies.Add(m_octave_1[i]);
                    }
                    // The list is copied into an array so it goes out as one multi-value key. A
                    // range that matches no entry, such as 21 to 24 with type 2, writes count 0
                    // and passes an empty array.
                    double[] centre_frequencies_array = new double[centre_frequencies.Count];
                    for (int i = 0; i < centre_frequencies.Count; i++)
                    {
                        centre_frequencies_array[i] = centre_frequencies[i];
                    }
                    PfsWriteKeyword(pfsRoot, "number_of_centre_frequencies", centre_frequencies.Count);
                    PfsWriteKeyword(pfsRoot, "centre_frequencies", centre_frequencies_array);
                }
                else if (m_type == 2)
                {
                    for (int i = 0; i < m_octave_3.Count(); i++)
                    {
                        if ((m_octave_3[i] < m_minFrequency) || (m_octave_3[i] > m_maxFrequency)) continue;
                        centre_frequencies.Add(m_octave_3[i]);
                    }
                    double[] centre_frequencies_array = new double[centre_frequencies.Count];
                    for (int i = 0; i < centre_frequencies.Count; i++)
                    {
                        centre_frequencies_array[i] = centre_frequencies[i];
                    }
                    PfsWriteKeyword(pfsRoot, "number_of_centre_frequencies", centre_frequencies.Count);
                    PfsWriteKeyword(pfsRoot, "centre_frequencies", centre_frequencies_array);
                }
                else if (m_type == 3)
                {
                    // This is the densest table: a range of 100 to 125 keeps 100, 106, 112, 118
                    // and 125.
                    for (int i = 0; i < m_octave_12.Count(); i++)
                    {
                        if ((m_octave_12[i] < m_minFrequency) || (m_octave_12[i] > m_maxFrequency)) continue;
                        centre_frequencies.Add(m_octave_12[i]);
                    }
                    double[] centre_frequencies_array = new double[centre_frequencies.Count];
                    for (int i = 0; i < centre_frequencies.Count; i++)
                    {
                        centre_frequencies_array[i] = centre_frequencies[i];
                    }
                    PfsWriteKeyword(pfsRoot, "number_of_centre_frequencies", centre_frequencies.Count);
                    PfsWriteKeyword(pfsRoot, "centre_frequencies", centre_frequencies_array);
                }
            }
        }

        public void WriteDataDummy(IntPtr pfsRoot)
        {
            WriteData(pfsRoot);
        }

        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);

            // Only the three inputs are read; any centre frequencies in the file are ignored,
            // because WriteData computes them again.
            m_type = PfsReadParam<int>(pfsHandle, "type", 1, 1, m_type);
            m_minFrequency = PfsReadParam<double>(pfsHandle, "start_frequency", 1, 1, m_minFrequency);
            m_maxFrequency = PfsReadParam<double>(pfsHandle, "end_frequency", 1, 1, m_maxFrequency);

        }

        public void ReadDataDummy(IntPtr pfsHandle)
        {
            ReadData(pfsHandle);
        }
    }
}
