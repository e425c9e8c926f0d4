/*
 * Loads an assembly carried as a manifest resource under this assembly's own simple name, decoding
 * its bytes first. It then points resource lookups the runtime cannot satisfy at that assembly.
 * Loading happens once, in the static constructor, which runs before RegisterResourceResolver's
 * body, so the handler sees either the loaded assembly or null.
 */
using System;
using System.IO;
using System.Reflection;
namespace LogicNP.CryptoLogger.Internal
{
    class EmbeddedAssemblyLoader
    {
        static readonly Assembly embeddedAssembly;
        static EmbeddedAssemblyLoader()
        {
            if (embeddedAssembly != null)
            {
                return;
            }

            Assembly executingAssembly = Assembly.GetExecutingAssembly ();
            string assemblyName = executingAssembly.GetName ().Name;
            string[] resourceNames = executingAssembly.GetManifestResourceNames ();

            for (int i = 0; i < resourceNames.Length; i++)
            {
                string resourceName = resourceNames [i];
                // Only a resource whose name equals the executing assembly's simple name counts as
                // the embedded one, and the loop stops at the first match.
                if (assemblyName == resourceName)
                {
                    Stream stream =
                        executingAssembly.GetManifestResourceStream (assemblyName);
                    byte[] rawData = ResourceDecoder.DecodeResource (stream);
                    embeddedAssembly = Assembly.Load (rawData);
                    break;
                }
            }
        }

        internal static void RegisterResourceResolver()
        {
            // The handler returns the embedded assembly only when it lists a manifest resource
            // with exactly the requested name, and returns null otherwise.
            AppDomain.CurrentDomain.ResourceResolve += (object sender, ResolveEventArgs args) =>
            {
                if(embeddedAssembly == null)
                {
                        return embeddedAssembly;
                }
                string[] resourceNames = embeddedAssembly.GetManifestResourceNames ();
                for (int i = 0; i < resourceNames.Length; i++)
                {
                    string resourceName = resourceNames [i];
                    if (resourceName == args.Name)
                    {
                        return embeddedAssembly;
                    }
                }
                return null;
            };
        }
    }
}
