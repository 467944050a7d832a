/*
 * Stores the solution technique choice as one integer and expands it into a fixed set of frequency
 * groups when written. Only the type is read back, and the group tables are built again from the
 * type on every write, so a change to the literals affects every file written after it. The public
 * Dummy wrappers expose the protected read and write, and the simulation writer calls them inside
 * its SOLUTION_TECHNIQUE section.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    public class SolutionTechniquePfs : UAObjectBase
    {
        /// <summary>
        /// Selects the group table: 1 writes five groups, 2 writes six, and any other value writes
        /// none. The default is 2.
        /// </summary>
        public int m_type;

        public SolutionTechniquePfs(RootPfs controller)
            : base(controller)
        {
            SectionName = "";
            SetTitle(0, "Solution Technique");
            SetVisible(0, true);

            m_type = 2;
        }

        /// <summary>
        /// Page 0 maps to the UserControlSolutionTechnique control name, and any other page index
        /// falls back to the base lookup.
        /// </summary>
        public override string GetDlgRuntimeClassName(int nIDD)
        {
            switch (nIDD)
            {
                case 0:
                    return "UserControlSolutionTechnique";
                default:
                    return base.GetDlgRuntimeClassName(nIDD);
            }
        }

        /// <summary>
        /// Every setting is accepted: the method returns true and adds no message, whatever the
        /// type or validation kind.
        /// </summary>
        public override bool ValidateData(string head, List<string> errorMessages, int validationType)
        {
            return true;
        }

        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);

            PfsWriteKeyword(pfsRoot, "type", m_type);

            // number_of_frequency_groups must equal the number of frequency_group_N keys written
            // after it, and each group is six doubles.
            if (m_type == 1)
            {
                PfsWriteKeyword(pfsRoot, "number_of_frequency_groups", 5);

                double[] frequency_group_1 = new double[] { 63.0, 0.01, 1.0, 5.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_1", frequency_group_1);
                double[] frequency_group_2 = new double[] { 200.0, 0.025, 2.0, 5.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_2", frequency_group_2);
                double[] frequency_group_3 = new double[] { 1000.0, 0.033, 5.0, 5.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_3", frequency_group_3);
                double[] frequency_group_4 = new double[] { 10000.0, 0.02, 5.0, 5.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_4", frequency_group_4);
                double[] frequency_group_5 = new double[] { 40000.0, 0.016, 5.0, 5.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_5", frequency_group_5);
            }
            else if (m_type == 2)
            {
                // Type 2 reuses the first two groups of type 1 unchanged and writes six groups in
                // total.
                PfsWriteKeyword(pfsRoot, "number_of_frequency_groups", 6);

                double[] frequency_group_1 = new double[] { 63.0, 0.01, 1.0, 5.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_1", frequency_group_1);
                double[] frequency_group_2 = new double[] { 200.0, 0.025, 2.0, 5.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_2", frequency_group_2);
                double[] frequency_group_3 = new double[] { 500.0, 0.025, 5.0, 6.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_3", frequency_group_3);
                double[] frequency_group_4 = new double[] { 2000.0, 0.02, 5.0, 7.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_4", frequency_group_4);

                double[] frequency_group_5 = new double[] { 10000.0, 0.02, 5.0, 8.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_5", frequency_group_5);
                double[] frequency_group_6 = new double[] { 40000.0, 0.016, 5.0, 8.0, 1.0, 0.0 };
                PfsWriteKeyword(pfsRoot, "frequency_group_6", frequency_group_6);
            }

            // doesn't have interface, output dummy data
            PfsWriteKeyword(pfsRoot, "number_of_points_min", 20);
        }

        public void WriteDataDummy(IntPtr pfsRoot)
        {
            WriteData(pfsRoot);
        }

        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);

            // Only type is read; the group keys written above are not read back, because WriteData
            // derives them from type each time.
            m_type = PfsReadParam<int>(pfsHandle, "type", 1, 1, m_type);
        }

        public void ReadDataDummy(IntPtr pfsHandle)
        {
            ReadData(pfsHandle);
        }
    }
}
