/*
 * Limits what a BinaryFormatter may create while reading alias tables to DataTable,
 * SerializationFormat and Version.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;

namespace GALVETIX.Watch.Objects.Aliasing
{
    /// <summary>
    /// Restricts binary deserialization of alias tables to the types a DataTable needs.
    /// </summary>
    internal sealed class DataTableSerializationBinder : SerializationBinder
    {
        private static readonly Type[] AllowedTypes = new Type[] { typeof(DataTable), typeof(SerializationFormat), typeof(Version) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // A type matches on its full name and simple assembly name, ignoring version and key;
            // any other type throws and stops deserialization.
            string name = new AssemblyName(assemblyName).Name;
            foreach (Type type in AllowedTypes)
            {
                if (type.FullName == typeName && type.Assembly.GetName().Name == name)
                {
                    return type;
                }
            }
            throw new SerializationException(string.Format("Type {0} is not allowed in alias data.", typeName));
        }
    }
}
