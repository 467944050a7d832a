// Stand-in for the setup editor's framework, which is not part of this project: the members that
// the data model calls, writing and reading real PFS parameter files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LANNOLOR.SetupEditorEx.Data
{
    /// <summary>
    /// Node of the setup tree: its section, titles, visibility and children, and the PFS calls that
    /// the nodes write and read their data with.
    /// </summary>
    public class LannolorSePfsBase
    {
        #region Member vars
        private readonly List<LannolorSePfsBase> m_children = new List<LannolorSePfsBase>();
        private readonly Dictionary<int, string> m_titles = new Dictionary<int, string>();
        private readonly Dictionary<int, bool> m_visible = new Dictionary<int, bool>();
        #endregion

        #region Properties
        /// <summary>
        /// Name of the section the node is saved in; with an empty name the node and its children
        /// write nothing of their own.
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// Whether the user has visited the node's page.
        /// </summary>
        public bool Touched { get; set; }

        public int ChildCount
        {
            get { return m_children.Count; }
        }

        internal LannolorSePfsBase Parent { get; set; }

        protected List<LannolorSePfsBase> Children
        {
            get { return m_children; }
        }
        #endregion

        #region Tree
        public void SetTitle(int nIDD, string title)
        {
            m_titles[nIDD] = title;
        }

        public string GetTitle(int nIDD)
        {
            string title;
            return m_titles.TryGetValue(nIDD, out title) ? title : string.Empty;
        }

        public void SetVisible(int nIDD, bool visible)
        {
            m_visible[nIDD] = visible;
        }

        /// <summary>
        /// A page is shown unless it was hidden with SetVisible.
        /// </summary>
        public bool GetVisible(int nIDD)
        {
            bool visible;
            return !m_visible.TryGetValue(nIDD, out visible) || visible;
        }

        public LannolorSePfsBase GetChild(int index)
        {
            return m_children[index];
        }

        public void AddChild(LannolorSePfsBase child)
        {
            child.Parent = this;
            m_children.Add(child);
        }

        /// <summary>
        /// The top of the tree this node hangs in.
        /// </summary>
        public LannolorSePfsBase GetRoot()
        {
            LannolorSePfsBase node = this;
            while (node.Parent != null)
            {
                node = node.Parent;
            }
            return node;
        }

        public virtual string GetDlgRuntimeClassName(int nIDD)
        {
            return string.Empty;
        }

        public virtual string GetPropertyViewRuntimeClassName(int nIDD)
        {
            return string.Empty;
        }

        public virtual bool ValidateData(string head, List<string> errorMessages, int validationType)
        {
            return true;
        }
        #endregion

        #region Load and save
        /// <summary>
        /// Writes [SectionName] with Touched, the node's data and its children into the section
        /// open in the handle.
        /// </summary>
        public virtual void Save(IntPtr pfsRoot)
        {
            if (string.IsNullOrEmpty(SectionName))
            {
                return;
            }

            PfsAddSection(pfsRoot, SectionName);
            PfsWriteKeyword(pfsRoot, "Touched", Touched);
            WriteData(pfsRoot);
            foreach (LannolorSePfsBase child in m_children)
            {
                child.Save(pfsRoot);
            }
            PfsEndSection(pfsRoot);
        }

        /// <summary>
        /// Reads the node back from the first [SectionName] of the section handle.
        /// </summary>
        public virtual void Load(IntPtr pfsHandle)
        {
            if (string.IsNullOrEmpty(SectionName))
            {
                return;
            }

            IntPtr section = PfsGetSection(pfsHandle, SectionName, 1);
            if (section == IntPtr.Zero)
            {
                return;
            }

            Touched = PfsReadParam<bool>(section, "Touched", 1, 1, Touched);
            ReadData(section);
            foreach (LannolorSePfsBase child in m_children)
            {
                child.Load(section);
            }
        }

        protected virtual void WriteData(IntPtr pfsRoot)
        {
        }

        protected virtual void ReadData(IntPtr pfsHandle)
        {
        }
        #endregion

        #region PFS
        protected void PfsAddSection(IntPtr pfsRoot, string name)
        {
            PfsSection.FromHandle(pfsRoot).AddSection(name);
        }

        protected void PfsEndSection(IntPtr pfsRoot)
        {
            PfsSection.FromHandle(pfsRoot).EndSection();
        }

        protected void PfsWriteKeyword(IntPtr pfsRoot, string keyword, bool value)
        {
            PfsSection.FromHandle(pfsRoot).AddKeyword(keyword, value ? "true" : "false");
        }

        protected void PfsWriteKeyword(IntPtr pfsRoot, string keyword, int value)
        {
            PfsSection.FromHandle(pfsRoot).AddKeyword(keyword, value.ToString(CultureInfo.InvariantCulture));
        }

        protected void PfsWriteKeyword(IntPtr pfsRoot, string keyword, double value)
        {
            PfsSection.FromHandle(pfsRoot).AddKeyword(keyword, value.ToString("R", CultureInfo.InvariantCulture));
        }

        protected void PfsWriteKeyword(IntPtr pfsRoot, string keyword, string value)
        {
            PfsSection.FromHandle(pfsRoot).AddKeyword(keyword, "'" + value + "'");
        }

        protected void PfsWriteKeyword(IntPtr pfsRoot, string keyword, Guid value)
        {
            PfsSection.FromHandle(pfsRoot).AddKeyword(keyword, "'" + value + "'");
        }

        protected void PfsWriteKeyword(IntPtr pfsRoot, string keyword, int[] values)
        {
            PfsSection.FromHandle(pfsRoot).AddKeyword(keyword, values.Select(v => v.ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        protected void PfsWriteKeyword(IntPtr pfsRoot, string keyword, double[] values)
        {
            PfsSection.FromHandle(pfsRoot).AddKeyword(keyword, values.Select(v => v.ToString("R", CultureInfo.InvariantCulture)).ToArray());
        }

        protected void PfsWriteFilename(IntPtr pfsRoot, string keyword, string path)
        {
            PfsSection.FromHandle(pfsRoot).AddKeyword(keyword, "|" + path + "|");
        }

        /// <summary>
        /// The n-th subsection of that name (from 1), or IntPtr.Zero.
        /// </summary>
        protected IntPtr PfsGetSection(IntPtr pfsHandle, string name, int n)
        {
            PfsSection section = PfsSection.FromHandle(pfsHandle);
            PfsSection found = section == null ? null : section.GetSection(name, n);
            return found == null ? IntPtr.Zero : found.Handle;
        }

        /// <summary>
        /// The i-th value of the n-th keyword of that name (both from 1), or the default where the
        /// handle, the keyword or the value is missing.
        /// </summary>
        protected T PfsReadParam<T>(IntPtr pfsHandle, string keyword, int n, int i, T defaultValue)
        {
            PfsSection section = PfsSection.FromHandle(pfsHandle);
            string value = section == null ? null : section.GetValue(keyword, n, i);
            if (value == null)
            {
                return defaultValue;
            }

            object result;
            if (typeof(T) == typeof(bool))
            {
                result = bool.Parse(value);
            }
            else if (typeof(T) == typeof(int))
            {
                result = int.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (typeof(T) == typeof(double))
            {
                result = double.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (typeof(T) == typeof(Guid))
            {
                result = Guid.Parse(value);
            }
            else
            {
                result = value;
            }
            return (T)result;
        }

        protected string PfsReadFilename(IntPtr pfsHandle, string keyword, int n, int i, string defaultValue)
        {
            return PfsReadParam<string>(pfsHandle, keyword, n, i, defaultValue);
        }
        #endregion
    }
}
