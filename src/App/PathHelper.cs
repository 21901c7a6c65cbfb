using System;
using System.IO;

namespace App
{
    /// <summary>
    /// Knows the folders the program keeps its files in: a data folder in the user's application data
    /// folder (under Mono ~/.config/DataMatch) holding the projects, input and output folders.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// Creates the data folder and its sub-folders when they are missing.
        /// </summary>
        public static void Initialize()
        {
            // CreateDirectory does nothing for a folder that exists and creates missing parents,
            // so this can run on every start.
            Directory.CreateDirectory(DataFolder());
            Directory.CreateDirectory(GetDataDirectory());
            Directory.CreateDirectory(InputDirectory());
            Directory.CreateDirectory(OutputDirectory());
        }

        /// <summary>
        /// The data folder (scheduled runs, word lists).
        /// </summary>
        public static string DataFolder()
        {
            // Built on the user's application data folder, so each user has separate projects,
            // input and output.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DataMatch");
        }

        /// <summary>
        /// The data folder with a trailing separator, for file names built by concatenation.
        /// </summary>
        public static string DataFolderWithSeparator()
        {
            // Path.DirectorySeparatorChar is '\' on Windows and '/' elsewhere.
            return DataFolder() + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The folder project files are opened from and saved to.
        /// </summary>
        public static string GetDataDirectory()
        {
            return Path.Combine(DataFolder(), "Projects");
        }

        /// <summary>
        /// The folder data files are imported from.
        /// </summary>
        public static string InputDirectory()
        {
            return Path.Combine(DataFolder(), "Input");
        }

        /// <summary>
        /// The folder data files are exported to.
        /// </summary>
        public static string OutputDirectory()
        {
            return Path.Combine(DataFolder(), "Output");
        }
    }
}
