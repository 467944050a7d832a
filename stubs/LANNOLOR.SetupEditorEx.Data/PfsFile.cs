// Stand-in for the setup editor's framework, which is not part of this project: the PFS handles
// that the data model writes and reads, and the editor's calls that make them and keep them in
// files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace LANNOLOR.SetupEditorEx.Data
{
    /// <summary>
    /// The editor's side of a PFS parameter file: a handle to save a setup into, or one read from
    /// a file to load a setup from.
    /// </summary>
    public static class PfsFile
    {
        /// <summary>
        /// Makes an empty write handle.
        /// </summary>
        public static IntPtr Create()
        {
            return new PfsSection(string.Empty).Handle;
        }

        /// <summary>
        /// Reads a PFS text file into a handle of its top level.
        /// </summary>
        public static IntPtr Read(string path)
        {
            return PfsSection.Parse(File.ReadAllLines(path)).Handle;
        }

        /// <summary>
        /// Writes the sections of a handle to a PFS text file.
        /// </summary>
        public static void Write(IntPtr handle, string path)
        {
            StringBuilder text = new StringBuilder();
            PfsSection.FromHandle(handle).WriteTo(text, string.Empty);
            File.WriteAllText(path, text.ToString());
        }

        /// <summary>
        /// Frees the handle and the handles given out for its sections.
        /// </summary>
        public static void Close(IntPtr handle)
        {
            PfsSection.FromHandle(handle).Free();
        }
    }

    /// <summary>
    /// One section: its keywords with their values as written, and its subsections. A write handle
    /// is also the builder that keeps the sections opened and not yet ended.
    /// </summary>
    internal class PfsSection
    {
        #region Member vars
        private readonly Stack<PfsSection> m_open = new Stack<PfsSection>();
        private readonly List<KeyValuePair<string, string[]>> m_keywords = new List<KeyValuePair<string, string[]>>();
        private readonly List<PfsSection> m_sections = new List<PfsSection>();
        private readonly string m_name;
        private GCHandle m_handle;
        #endregion

        public PfsSection(string name)
        {
            m_name = name;
        }

        /// <summary>
        /// The handle that stands for this section, made on first use.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                if (!m_handle.IsAllocated)
                {
                    m_handle = GCHandle.Alloc(this);
                }
                return GCHandle.ToIntPtr(m_handle);
            }
        }

        public static PfsSection FromHandle(IntPtr handle)
        {
            return handle == IntPtr.Zero ? null : (PfsSection)GCHandle.FromIntPtr(handle).Target;
        }

        public void Free()
        {
            if (m_handle.IsAllocated)
            {
                m_handle.Free();
            }
            m_sections.ForEach(section => section.Free());
        }

        #region Writing
        /// <summary>
        /// The section that keywords go into: the last one opened and not ended, else this one.
        /// </summary>
        private PfsSection Current
        {
            get { return m_open.Count > 0 ? m_open.Peek() : this; }
        }

        public void AddSection(string name)
        {
            PfsSection section = new PfsSection(name);
            Current.m_sections.Add(section);
            m_open.Push(section);
        }

        public void EndSection()
        {
            m_open.Pop();
        }

        public void AddKeyword(string keyword, params string[] values)
        {
            Current.m_keywords.Add(new KeyValuePair<string, string[]>(keyword, values));
        }

        public void WriteTo(StringBuilder text, string indent)
        {
            foreach (KeyValuePair<string, string[]> keyword in m_keywords)
            {
                text.AppendLine(indent + keyword.Key + " = " + string.Join(", ", keyword.Value));
            }
            foreach (PfsSection section in m_sections)
            {
                text.AppendLine(indent + "[" + section.m_name + "]");
                section.WriteTo(text, indent + "   ");
                text.AppendLine(indent + "EndSect  // " + section.m_name);
                text.AppendLine();
            }
        }
        #endregion

        #region Reading
        public PfsSection GetSection(string name, int n)
        {
            return m_sections.Where(section => section.m_name == name).ElementAtOrDefault(n - 1);
        }

        /// <summary>
        /// The i-th value of the n-th keyword of that name, without its quotes or bars, or null.
        /// </summary>
        public string GetValue(string keyword, int n, int i)
        {
            string[] values = m_keywords.Where(pair => pair.Key == keyword).Select(pair => pair.Value).ElementAtOrDefault(n - 1);
            if (values == null || i < 1 || i > values.Length)
            {
                return null;
            }

            string value = values[i - 1];
            if (value.Length >= 2 && (value[0] == '\'' || value[0] == '|') && value[value.Length - 1] == value[0])
            {
                value = value.Substring(1, value.Length - 2);
            }
            return value;
        }

        public static PfsSection Parse(string[] lines)
        {
            Stack<PfsSection> open = new Stack<PfsSection>();
            open.Push(new PfsSection(string.Empty));
            foreach (string line in lines.Select(l => l.Trim()))
            {
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    PfsSection section = new PfsSection(line.Substring(1, line.Length - 2));
                    open.Peek().m_sections.Add(section);
                    open.Push(section);
                }
                else if (line.StartsWith("EndSect") && open.Count > 1)
                {
                    open.Pop();
                }
                else if (equals > 0)
                {
                    open.Peek().m_keywords.Add(new KeyValuePair<string, string[]>(line.Substring(0, equals).Trim(), SplitValues(line.Substring(equals + 1))));
                }
            }
            return open.Last();
        }

        /// <summary>
        /// Splits at the commas that are not inside quotes or bars.
        /// </summary>
        private static string[] SplitValues(string text)
        {
            List<string> values = new List<string>();
            StringBuilder value = new StringBuilder();
            char enclosure = '\0';
            foreach (char c in text)
            {
                if (c == ',' && enclosure == '\0')
                {
                    values.Add(value.ToString().Trim());
                    value.Clear();
                    continue;
                }
                if (c == enclosure)
                {
                    enclosure = '\0';
                }
                else if (enclosure == '\0' && (c == '\'' || c == '|'))
                {
                    enclosure = c;
                }
                value.Append(c);
            }
            values.Add(value.ToString().Trim());
            return values.ToArray();
        }
        #endregion
    }
}
