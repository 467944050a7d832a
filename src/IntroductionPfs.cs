using LANNOLOR.SetupEditorEx.Data;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    /// <summary>
    /// Introduction page: has no data of its own and always validates.
    /// </summary>
    public class IntroductionPfs : UAObjectBase
    {
        public IntroductionPfs(RootPfs controller)
            : base(controller)
        {
            // An empty section name makes the base class write Touched for this object.
            SectionName = "";

            SetTitle(0, "Underwater Acoustic Simulator");
            SetVisible(0, true);
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            if (nIDD == 0)
            {
                return "UserControlIntroduction";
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
