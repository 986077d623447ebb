/*
 * Holds the identity fields shared by configuration items and moves them to and from a binary
 * stream. The layout is the 16 Guid bytes, a presence byte, the length-prefixed Name when present,
 * then one byte for Used. Subclasses write this prefix before their own fields, so readers must
 * consume it first.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GALVETIX.Health.Model.Config;

namespace GALVETIX.Health.Transport.Network.Messages.Config
{
    public abstract class BaseConfigItem
    {
        public Guid Guid;
        
        public string Name;
        
        public bool Used;

        protected BaseConfigItem()
        {
            
        }
        protected BaseConfigItem(Guid guid, string name, bool used)
        {
            Guid = guid;
            Name = name;
            Used = used;
        }

        public BaseConfigItem(Model.Config.BaseConfigItem system) : this(system.Guid, system.Name, system.Used)
        {
            
        }

        public virtual void RenderV1_0(BinaryWriter bw)
        {
            bw.Write(Guid.ToByteArray()); //16

            // The flag lets a null Name round-trip, because BinaryWriter.Write(string) throws on
            // null.
            bw.Write(Name != null);

            if (Name != null)
            {
                bw.Write(Name);
            }

            bw.Write(Used); // 1
        }

        public virtual void RenderV1_4(BinaryWriter bw)
        {
            RenderV1_0(bw);
        }
        
        public void ParseV1_0(BinaryReader br)
        {
            Guid = new Guid(br.ReadBytes(16));

            // When the flag is false, Name is left untouched, so it stays null on a fresh
            // instance.
            if (br.ReadBoolean())
            {
                Name = br.ReadString();
            }
            Used = br.ReadBoolean();
        }

        public void ParseV1_4(BinaryReader br)
        {
            ParseV1_0(br);
        }

        public override string ToString()
        {
            return $"{Name} ({Guid}) Used({Used})";
        }
    }
}
