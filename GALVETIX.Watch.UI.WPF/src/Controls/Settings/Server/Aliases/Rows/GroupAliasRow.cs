/*
 * Alias row for a group, convertible to and from the GroupAlias DTO. The id-based constructor
 * fills a blank alias from the createAlias callback before recording the baseline, so a generated
 * name does not count as an edit.
 */
using GALVETIX.Watch.Objects.Commands.Aliasing;

using System;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.Rows
{
    public class GroupAliasRow : AliasRow
    {
        public Func<int, string> CreateAlias { get; set; }

        public GroupAliasRow()
        {
            
        }

        public GroupAliasRow(int id,
            Func<int, string> createAlias,
            string alias = null)
        {
            InitId = Id = id;
            Alias = alias;
            // Example: id 5 with a null alias and a factory gives Alias = createAlias(5); an alias
            // made only of whitespace is replaced too.
            if (string.IsNullOrWhiteSpace(Alias) && createAlias != null)
                Alias = createAlias(Id);

            InitAlias = Alias;
            CreateAlias = createAlias;
        }

        public GroupAliasRow(GroupAlias src)
        {
            InitId = Id = src.Id;
            InitAlias = Alias = src.Name;
        }

        /// <summary>
        /// Goes through the setters, so notifications fire, while the baseline stays as loaded and
        /// CheckIfChanged keeps measuring against it.
        /// </summary>
        public void Update(GroupAliasRow src)
        {
            Id = src.Id;
            Alias = src.Alias;
        }

        public GroupAlias ToDto()
        {
            return new GroupAlias (Id, Alias);
        }
    }
}
