using LANNOLOR.SetupEditorEx.Data;
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace LANNOLOR.UA.Data.Tests
{
    /// <summary>
    /// Saves and loads setups through a real PFS file, as the setup editor does.
    /// </summary>
    internal static class SetupFile
    {
        public static string Save(RootPfs root)
        {
            string path = Path.GetTempFileName();
            IntPtr handle = PfsFile.Create();
            root.Save(handle);
            PfsFile.Write(handle, path);
            PfsFile.Close(handle);
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }

        /// <summary>
        /// Writes the text to a file and hands the handle read from it to read.
        /// </summary>
        public static void Read(string text, Action<IntPtr> read)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            IntPtr handle = PfsFile.Read(path);
            read(handle);
            PfsFile.Close(handle);
            File.Delete(path);
        }

        public static RootPfs Load(string text, RootPfs root = null)
        {
            root = root ?? new RootPfs();
            Read(text, root.Load);
            return root;
        }

        /// <summary>
        /// The text between [name] and its EndSect.
        /// </summary>
        public static string Section(string text, string name)
        {
            int start = text.IndexOf("[" + name + "]");
            return text.Substring(start, text.IndexOf("EndSect  // " + name, start) - start);
        }

        /// <summary>
        /// The values of the first line of the keyword, or null.
        /// </summary>
        public static string Value(string section, string keyword)
        {
            Match match = Regex.Match(section, "^ *" + keyword + " = ([^\n]*)$", RegexOptions.Multiline);
            return match.Success ? match.Groups[1].Value : null;
        }
    }
}
