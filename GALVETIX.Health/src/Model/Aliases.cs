/*
 * Holds radio and group id-name pairs taken from an alias response. The protocol version the
 * response was parsed from decides whether the lists are taken over at all.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GALVETIX.Health.Transport.Network.Messages;

namespace GALVETIX.Health.Model
{
    public class Aliases
    {
        public List<(int Id, string Name)> Radios = new List<(int Id, string Name)>(); 
        public List<(int Id, string Name)> Groups = new List<(int Id, string Name)>();

        public Aliases()
        {
        }

        /// <summary>
        /// Only versions 1.3 and 1.4 fill the lists. Any other version, such as 1.2 or 2.0, leaves
        /// both as the empty lists from the field initialisers.
        /// </summary>
        public Aliases(AliasResponse a, Version dataParsedFrom)
        {
            switch (dataParsedFrom.Major)
            {
                case 1:
                    switch (dataParsedFrom.Minor)
                    {
                        case 3:
                        case 4: 
                            InitFrom1_3(a, dataParsedFrom);
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        void InitFrom1_3(AliasResponse aliasResponse, Version dataParsedFrom)
        {
            // Assigns the response's own list objects, so both objects share the same lists, and
            // either field becomes null if the response's list was null.
            this.Radios = aliasResponse.Radios;
            this.Groups = aliasResponse.Groups;
        }

        public override string ToString()
        {
            var b = new StringBuilder();
            // A null list counts as zero and is skipped. Each entry prints as a tuple, e.g. " (7,
            // Dispatch)".
            b.AppendLine($"Radios: {Radios?.Count ?? 0}");
            if (Radios != null)
            {
                foreach (var radio in Radios)
                {
                    b.AppendLine($" {radio.ToString()}");
                }
            }
            b.AppendLine($"Groups: {Groups?.Count ?? 0}");
            if (Groups != null)
            {
                foreach (var group in Groups)
                {
                    b.AppendLine($" {group.ToString()}");

                }
            }
            return b.ToString();
        }
    }
}
