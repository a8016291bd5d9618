/*
 * Turns a tab-separated embedded resource into objects: the first line names the columns and each
 * later line becomes one new T. Each non-empty cell is written by reflection to the property its
 * column names, either as a plain string or into one culture slot of an existing LocalizedText.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Fenlalio.CommonLibrary.Common.Utils;

namespace AlneDex.ReferenceData.Entities.Client.Helpers
{
    internal static class RefDataFileReader
    {
        public static List<T> Read<T>(string fileName) where T : new()
        {
            using Stream stream = typeof(RefDataFileReader).Assembly.GetManifestResourceStream(fileName);
            using StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string[] columns = reader.ReadLine().Split('\t');
            List<T> items = new List<T>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] cells = line.Split('\t');
                T item = new T();
                // Each row needs at least as many cells as the header has columns; extra cells are
                // ignored.
                for (int i = 0; i < columns.Length; i++)
                {
                    // Skipped empty cells leave strings null, which is how a root category gets a
                    // null ParentCode.
                    if (cells[i].Length > 0)
                    {
                        SetField(item, columns[i], cells[i]);
                    }
                }
                items.Add(item);
            }
            return items;
        }

        private static void SetField(object item, string column, string cell)
        {
            // A column such as "Description:fr-FR" splits into a property name and a culture name.
            string[] parts = column.Split(':');
            PropertyInfo property = item.GetType().GetProperty(parts[0]);
            // Plain columns need a settable string property; culture columns fill the
            // LocalizedText the entity already created, since those properties have no setter.
            if (parts.Length == 1)
            {
                property.SetValue(item, cell);
            }
            else
            {
                ((LocalizedText)property.GetValue(item)).Values[CultureInfo.GetCultureInfo(parts[1])] = cell;
            }
        }
    }
}
