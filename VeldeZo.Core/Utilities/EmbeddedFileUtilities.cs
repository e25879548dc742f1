/*
 * Opens a manifest resource stream by name from the assembly that calls GetEmbeddedFile, returning
 * null when the resource is missing or lookup throws.
 */
using System.IO;
using System.Reflection;

namespace VeldeZo.Core.Utilities
{
    public static class EmbeddedFileUtilities
    {
        public static Stream GetEmbeddedFile(string name)
        {
            try
            {
                var assembly = Assembly.GetCallingAssembly();
                return assembly.GetManifestResourceStream(name);
            }
            catch
            {
                return null;
            }
        }
    }
}
