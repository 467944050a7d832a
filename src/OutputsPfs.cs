using LANNOLOR.SetupEditorEx.Data;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    /// <summary>
    /// OUTPUTS page with no data of its own; it always validates.
    /// </summary>
    public class OutputsPfs : UAObjectBase
    {
        public OutputsPfs(RootPfs controller)
            : base(controller)
        {
            SectionName = "OUTPUTS";

            SetTitle(0, "Outputs");
            SetVisible(0, true);
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            if (nIDD == 0)
            {
                return "UserControlOutputs";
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
    }
}
