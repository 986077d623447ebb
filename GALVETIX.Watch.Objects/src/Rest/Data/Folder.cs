/*
 * Represents a named folder node whose key is its name and whose icon is chosen through ViewType.
 * Names supplies folder names read from the Resources class.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class Folder : Data<Folder>
    {
        private string m_name;
        public string Name
        {
            get => m_name;
            set => SetField(ref m_name, value);
        }

        private IconType m_viewType;
        /// <summary>
        /// The icon the folder is shown with.
        /// </summary>
        public IconType ViewType
        {
            get => m_viewType;
            set => SetField(ref m_viewType, value);
        }

        [JsonConstructor]
        public Folder()
        {
            Wid = WatchKey.Folder;
        }

        public Folder(string name) : this()
        {
            // Repeats what this() already set. Name must be set before GetKeyPart is used, because
            // the key is built from it.
            Wid = WatchKey.Folder;
            Name = name;
        }

        public override DataType Type => DataType.Folder;

        public override IData GetKeyPart() => new KeyFolder(Name);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(Folder source)
        {
            // Name is the key, so updates are accepted only between folders with the same name.
            // ViewType is the only own field copied.
            if(Name != source.Name) throw new InvalidOperationException();
            ViewType = source.ViewType;
            base.Update(source);
        }

        public override string Dump()
        {
            return "Folder";
        }

        public static class Names
        {
            public static string ActiveConnections { get; } = Resources.txtConnections;
            public static string RoIPGateways { get; } = Resources.txtRoipGateways;
        }
    }
}
