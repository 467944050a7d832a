using LANNOLOR.SetupEditorEx.Data;
using System.IO;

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
            var handle = PfsFile.Create();
            root.Save(handle);
            PfsFile.Write(handle, path);
            PfsFile.Close(handle);
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }

        public static RootPfs Load(string text, RootPfs root = null)
        {
            root = root ?? new RootPfs();
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            var handle = PfsFile.Read(path);
            root.Load(handle);
            PfsFile.Close(handle);
            File.Delete(path);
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
    }
}
