/*
 * Generic lazy cache that reads one embedded table on first access and keeps its rows in a
 * dictionary keyed by norm, version and code. Lookups scan by code alone or hit the exact key;
 * ClearCache drops the dictionary so the next access rereads the file.
 */
using System.Collections.Generic;
using System.Linq;
using Fenlalio.ReferenceData.Entities.Core;

namespace AlneDex.ReferenceData.Entities.Client.Helpers
{
    public abstract class RefDataCache<T> where T : RefData, new()
    {
        private readonly string fileName;
        /// <summary>
        /// Null until the first GetAll and again after ClearCache.
        /// </summary>
        private IDictionary<string, T> items;

        protected RefDataCache(string fileName)
        {
            this.fileName = fileName;
        }

        public IDictionary<string, T> GetAll()
        {
            // Two rows with the same norm, version and code make ToDictionary throw.
            return items ??= RefDataFileReader.Read<T>(fileName).ToDictionary(item => Key(item.Code, item.Version, item.Norm));
        }

        public T Get(string code)
        {
            // Ignores version and norm and returns the first row enumerated with that code, or
            // null.
            return GetAll().Values.FirstOrDefault(item => item.Code == code);
        }

        public T Get(string code, string version, string norm)
        {
            return GetAll().TryGetValue(Key(code, version, norm), out T item) ? item : null;
        }

        public void ClearCache()
        {
            items = null;
        }

        private static string Key(string code, string version, string norm)
        {
            // Key("1200", "1", "DUMCAT") gives "DUMCAT|1|1200"; null parts join as empty strings.
            return string.Join("|", norm, version, code);
        }
    }
}
