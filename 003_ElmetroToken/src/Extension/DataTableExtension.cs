/*
 * Maps each DataTable row to a new instance of T by matching T's public property names to column
 * names and converting every value with Convert.ChangeType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;

namespace Elmetro.Token.Extension
{
    [Guid("29D22F8E-E127-4AE8-91D4-AA15939926DE")]
    public static class DataTableExtension
    {
        public static List<T> ToList<T>(this DataTable dataTable) where T : class, new()
        {
            try
            {
                List<T> list = new List<T>();

                // An empty table yields an empty list, and rows keep their table order.
                foreach (var row in dataTable.AsEnumerable())
                {
                    T obj = new T();

                    foreach (var prop in obj.GetType().GetProperties())
                    {
                        // Any failure for one property, such as no column of that name or a value
                        // that cannot convert, is swallowed, and the property keeps its
                        // constructor value.
                        try
                        {
                            var propertyInfo = obj.GetType().GetProperty(prop.Name);
                            propertyInfo.SetValue(obj, Convert.ChangeType(row[prop.Name], propertyInfo.PropertyType), null);
                        }
                        catch
                        {
                            continue;
                        }
                    }

                    list.Add(obj);
                }

                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
