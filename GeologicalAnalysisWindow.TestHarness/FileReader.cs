namespace GeologicalAnalysisWindow.TestHarness
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Reads data from Data folder
    /// </summary>
    public class FileReader
    {
        /// <summary>
        /// Reads a file from the Data folder.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        public IEnumerable<string> ReadFile(string filename)
        {
            // The body runs only when enumeration starts, so the file Data\<name>.csv is opened
            // then, relative to the working directory.
            var file = new StreamReader(string.Format(@"Data\{0}.csv", filename));
            try
            {
                string line;
                while ((line = file.ReadLine())!=null)
                {
                    yield return line;
                }
            }
            finally
            {
                // Runs when the enumerator is disposed, including when a foreach ends early.
                file.Close();
            }
        }
    }
}
