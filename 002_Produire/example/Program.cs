/*
 * Command-line demo of the library helpers. It compares two names with NamingComparer.Default,
 * first as plain names and then as verbs. It reads a text file and reports which encoding OpenText
 * detected. It then lists every file and folder under a folder, including nested ones, by relative
 * name.
 */
using System;
using System.Text;
using brirevo;
using Produire;

// Usage: example <name> <name> <text file> <folder>
class Program {
    static void Main(string[] args) {
        // The four arguments are used by position, so any other count stops before a missing index
        // is read.
        if (args.Length != 4) {
            Console.WriteLine("usage: example <name> <name> <text file> <folder>");
            return;
        }
        Console.WriteLine("Equals: " + NamingComparer.Default.Equals(args[0], args[1]));
        Console.WriteLine("VerbEquals: " + NamingComparer.Default.VerbEquals(args[0], args[1]));

        Encoding encoding;
        string text = FileUtils.OpenText(args[2], out encoding);
        // OpenText reports a null encoding for content it does not take as text, so that case is
        // printed as a note instead of reading WebName.
        Console.WriteLine("Encoding: " + (encoding == null ? "(not text)" : encoding.WebName));
        Console.WriteLine("Text: " + text);

        Console.WriteLine("Files:");
        foreach (string file in FileUtils.GetFileListAll(args[3], FileFolderListResult.NameOnly))
            Console.WriteLine("  " + file);
        Console.WriteLine("Folders:");
        foreach (string folder in FileUtils.GetDirectoryListAll(args[3], FileFolderListResult.NameOnly))
            Console.WriteLine("  " + folder);
    }
}
