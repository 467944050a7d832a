/*
 * Holds the domain settings: a file path and an optional list of selected item numbers, written to
 * and read from a section named DOMAIN. WriteData always emits item_count and item_number, and
 * ReadData uses item_count to size SelectedItems before reading that many item_number values, so
 * the two methods must keep the same keywords. ValidateData only checks that the file path is set.
 */
using LANNOLOR.SetupEditorEx.Data;
using System;
using System.Collections.Generic;

namespace LANNOLOR.UA.Data
{
    public class DomainPfs: UAObjectBase
    {
        public const string SP_All = "Domain.All";
        public string m_DomianFile;
        /// <summary>
        /// Null and an empty array both save as item_count 0; after a successful ReadData it is an
        /// array, possibly empty, not null.
        /// </summary>
        public int[] SelectedItems;

        public DomainPfs(RootPfs controller): base(controller)
        {
            SectionName = "DOMAIN";

            SetTitle(0, "Domain");
            SetVisible(0, true);

            m_DomianFile = "";
            SelectedItems = null;
        }

        public override string GetDlgRuntimeClassName(int nIDD)
        {
            if (nIDD == 0)
            {
                return "UserControlDomain";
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
            // head is passed as the format argument of the message; validationType does not change
            // the check.
            if (string.IsNullOrEmpty(m_DomianFile))
            {
                errorMessages.Add(string.Format(Properties.Resources.FilePathEmpty, head));
                return false;
            }

            return true;
        }

        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);

            this.PfsWriteFilename(pfsRoot, "file_name", m_DomianFile);
            if (this.SelectedItems != null)
            {
                if (this.SelectedItems.Length > 0)
                {
                    // item_number is written as the whole array, one value per item, which
                    // ReadData reads back by position.
                    this.PfsWriteKeyword(pfsRoot, "item_count", this.SelectedItems.Length);
                    this.PfsWriteKeyword(pfsRoot, "item_number", this.SelectedItems);
                }
                else 
                {
                    this.PfsWriteKeyword(pfsRoot, "item_count", 0);
                    this.PfsWriteKeyword(pfsRoot, "item_number", 0);
                }
            }
            else
            {
                this.PfsWriteKeyword(pfsRoot, "item_count", 0);
                this.PfsWriteKeyword(pfsRoot, "item_number", 0);
            }
        }

        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);

            this.m_DomianFile = this.PfsReadFilename(pfsHandle, "file_name", 1, 1, m_DomianFile);
            var selectCount = this.PfsReadParam<int>(pfsHandle, "item_count", 1, 1, 0);
            this.SelectedItems = new int[selectCount];
            // Positions are 1-based: with item_count 3, values 1, 2 and 3 of item_number land in
            // indices 0, 1 and 2.
            for (int i = 1; i <= selectCount; i++)
            {
                this.SelectedItems[i - 1] = this.PfsReadParam<int>(pfsHandle, "item_number", 1, i, this.SelectedItems[i - 1]);
            }
        }
    }
}
