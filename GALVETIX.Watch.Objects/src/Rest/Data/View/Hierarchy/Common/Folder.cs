/*
 * Represents a named folder in the hierarchy, keyed by its name and carrying the icon type used to
 * show it. Update accepts only a source with the same name and then copies the icon type.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Common
{
    public class Folder : Data<Folder>
    {
        public string Name { get; set; }

        public IconType ViewType { get; set; }

        [JsonConstructor]
        public Folder()
        {
        }

        public Folder(string name, IconType type)
            : this()
        {
            Name = name;
            ViewType = type;
        }

        public static class Names
        {
            /// <summary>
            /// Static auto-property initializers run once, when Names is first used, so these keep
            /// the resource text from that moment.
            /// </summary>
            public static string ActiveConnections { get; } = Resources.txtConnections;

            public static string RoIPGateways { get; } = Resources.txtRoipGateways;
        }

        public override DataType Type => DataType.Folder;

        public override IData GetKeyPart()
        {
            // The name alone forms the key, so two folders with the same name map to the same key.
            return new KeyFolder(Name);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(Folder source)
        {
            if (Name != source.Name)
            {
                // Name is the key and cannot change through Update.
                throw new InvalidOperationException();
            }

            ViewType = source.ViewType;
        }

        public override string Dump()
        {
            // Shows the icon type, not the name.
            return string.Format("Folder <{0}>", ViewType);
        }
    }
}
