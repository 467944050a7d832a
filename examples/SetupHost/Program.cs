using LANNOLOR.SetupEditorEx.Data;
using LANNOLOR.UA.Data;
using System;
using System.Collections.Generic;

namespace SetupHost
{
    /// <summary>
    /// Does the setup editor's part: loads a setup file, lists and validates its parts, and saves
    /// the setup to a file.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: SetupHost.exe [input-file] output-file");
                return 2;
            }

            RootPfs root = new RootPfs();
            if (args.Length == 2)
            {
                IntPtr input = PfsFile.Read(args[0]);
                root.Load(input);
                PfsFile.Close(input);
            }

            List<string> errorMessages = new List<string>();
            for (int i = 0; i < root.ChildCount; i++)
            {
                LannolorSePfsBase part = root.GetChild(i);
                Show(part, string.Format(part.GetTitle(0), part.ChildCount), part.GetVisible(0), "", errorMessages);

                // The items of a list (seabed layers, outputs) are its children.
                for (int n = 0; n < part.ChildCount; n++)
                {
                    LannolorSePfsBase item = part.GetChild(n);
                    string title = item.GetTitle(0);
                    Show(item, title == "" ? string.Format(item.SectionName, n) : title, true, "  ", errorMessages);
                }
            }

            errorMessages.ForEach(Console.WriteLine);
            if (errorMessages.Count == 0)
            {
                Console.WriteLine("The setup is valid.");
            }

            IntPtr output = PfsFile.Create();
            root.Save(output);
            PfsFile.Write(output, args[args.Length - 1]);
            PfsFile.Close(output);
            Console.WriteLine("Saved " + args[args.Length - 1]);
            return 0;
        }

        /// <summary>
        /// Prints the part with the page that shows it, and validates it with its title as head.
        /// </summary>
        private static void Show(LannolorSePfsBase part, string title, bool visible, string indent, List<string> errorMessages)
        {
            if (visible)
            {
                Console.WriteLine("{0,-34} page: {1}", indent + title, part.GetDlgRuntimeClassName(0));
            }
            part.ValidateData(title, errorMessages, (int)ValidationType.Data);
        }
    }
}
