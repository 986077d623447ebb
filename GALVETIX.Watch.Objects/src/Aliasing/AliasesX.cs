/*
 * Keeps radio, group and peer alias tables, plus a recent-changes table for each, and applies
 * batches of DataTable row changes to the radio and group tables. Merge routes an
 * AliasListChangedEventArgs by type to UpdateDataTable. That method treats the whole batch as
 * added, deleted or modified rows, depending on the first row's state. Update then calls
 * AcceptChanges so the merged rows become Unchanged, while UpdateAll swaps in a full copy instead.
 * The list properties convert between tables and UnitIDRecord lists on each access. Only the radio
 * and group tables are serialized, radios first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Shared.Serializers;

namespace GALVETIX.Watch.Objects.Aliasing
{
    public class AliasesX : ISerializableObject
    {
        #region Fields

        /// <summary>
        /// When filled through the list setters these tables have IsGroup, UnitID and Alias
        /// columns; UpdateAll and Deserialize install whatever schema the incoming table has.
        /// </summary>
        private DataTable groups = null;
        private DataTable radios = null;
        private DataTable peers = null;
        /// <summary>
        /// These are set only through their properties, and within this class only IsChangesFound
        /// reads them; there a null table counts as an empty list.
        /// </summary>
        private DataTable groupsRecentChanges = null;
        private DataTable radiosRecentChanges = null;
        private DataTable peersRecentChanges = null;

        #endregion // Fields

        #region Properties

        /// <summary>
        /// Each get builds a new list from the table, so editing the returned list leaves the table
        /// unchanged; set rebuilds the table from the records.
        /// </summary>
        public List<UnitIDRecord> Groups
        {
            get
            {
                return this.FetchDataTable(this.groups);
            }
            set
            {
                this.groups = this.PopulateDataTable(value);
            }
        }
        public List<UnitIDRecord> Radios
        {
            get
            {
                return this.FetchDataTable(this.radios);
            }
            set
            {
                this.radios = this.PopulateDataTable(value);
            }
        }
        public List<UnitIDRecord> Peers
        {
            get
            {
                return this.FetchDataTable(this.peers);
            }
            set
            {
                this.peers = this.PopulateDataTable(value);
            }
        }

        public DataTable GroupsRecentChanges
        {
            get
            {
                return this.groupsRecentChanges;
            }
            set
            {
                this.groupsRecentChanges = value;
            }
        }

        public DataTable RadiosRecentChanges
        {
            get
            {
                return this.radiosRecentChanges;
            }
            set
            {
                this.radiosRecentChanges = value;
            }
        }

        public DataTable PeersRecentChanges
        {
            get
            {
                return this.peersRecentChanges;
            }
            set
            {
                this.peersRecentChanges = value;
            }
        }

        #endregion // Properties

        /// <summary>
        /// The recent-change tables start as null; only the three alias tables are created here.
        /// </summary>
        public AliasesX()
        {
            this.groups = new DataTable();
            this.radios = new DataTable();
            this.peers = new DataTable();
        }

        #region Methods

        /// <summary>
        /// Updates this instance with parameter data changes
        /// </summary>
        /// <param name="info">
        /// Contains data changes
        /// </param>
        public void Update(AliasListChangedEventArgs info)
        {
            // Only radio and group changes are accepted, and Peer or any other type throws.
            switch (info.Aliastype)
            {
                case AliasUnitIDTypes.Radio:
                    this.Merge(info);
                    // AcceptChanges turns imported Added and Modified rows into Unchanged ones, so
                    // later merges see only current values.
                    this.radios.AcceptChanges();
                    break;
                case AliasUnitIDTypes.Radiogroup:
                    this.Merge(info);
                    this.groups.AcceptChanges();
                    break;
                default:
                    throw new Exception("invalid AliasUnitIDType");
            }
        }


        /// <summary>
        /// Replaces the respective aliases of this instance with the parameter data
        /// </summary>
        /// <param name="info">
        /// Contains the new aliases
        /// </param>
        public void UpdateAll(AliasListChangedEventArgs info)
        {
            switch (info.Aliastype)
            {
                case AliasUnitIDTypes.Radio:
                    // Clear empties the old table object itself, which also affects any other
                    // holder of that reference.
                    this.radios.Clear();

                    // As in the group branch, the radio copy has its incoming row states accepted.
                    this.radios = info.Items.Copy();
                    this.radios.AcceptChanges();
                    break;
                case AliasUnitIDTypes.Radiogroup:
                    this.groups.Clear();

                    // Copy keeps schema, data and row states; AcceptChanges then drops Deleted
                    // rows and marks the rest Unchanged.
                    this.groups = info.Items.Copy();
                    this.groups.AcceptChanges();
                    break;
                default:
                    throw new Exception("invalid AliasUnitIDType");
            }
        }

        private bool UpdateDataTable(DataTable table, DataTable changes)
        {
            // The first row's state decides the branch for the whole batch; Merge makes sure at
            // least one row exists.
            DataRowState state = changes.Rows[0].RowState;

            switch (state)
            {
                case DataRowState.Added:
                    {

                        foreach (DataRow row in changes.Rows)
                        {
                            // ImportRow copies values and row state, so these rows stay Added
                            // until the caller accepts changes.
                            table.ImportRow(row);
                        }
                        return true;
                    }
                case DataRowState.Deleted:
                    {
                        // Deleted rows expose only their Original values, which FetchDataTable
                        // reads; IDs that are not in the table are skipped.
                        foreach (UnitIDRecord item in FetchDataTable(changes))
                        {
                            DataRow row = findDataRow(table, item);
                            if (row != null)
                                table.Rows.Remove(row);
                        }
                        return true;
                    }
                case DataRowState.Modified:
                    {
                        foreach (DataRow row in changes.Rows)
                        {
                            bool isFoundDeleted = false;
                            // The record list is built once for each change row, so removing rows
                            // inside this loop does not disturb the enumeration.
                            foreach (UnitIDRecord item in FetchDataTable(table))
                            {
                                // Matches on the ID before the edit: a change from ID 5 with alias
                                // "A" to ID 6 with alias "B" removes row 5 and adds row 6 with
                                // "B".
                                if (Convert.ToUInt32(row["UnitID", DataRowVersion.Original]) == item.UnitID)
                                {
                                    table.Rows.Remove(findDataRow(table, item));
                                    DataRow newRow = table.NewRow();
                                    newRow["UnitID"] = row["UnitID"];
                                    newRow["IsGroup"] = row["IsGroup"];
                                    newRow["Alias"] = row["Alias"];
                                    // Only UnitID, IsGroup and Alias are copied, and the rebuilt
                                    // row is in the Added state.
                                    table.Rows.Add(newRow);
                                    isFoundDeleted = true;
                                }
                            }
                            if (!isFoundDeleted)
                            {
                                // If no ID matches, the modified row is imported as it is, keeping
                                // its Modified state and its original values.
                                table.ImportRow(row);
                            }
                        }

                        return true;
                    }
            }
            // If the first row is Unchanged or Detached, the table is left untouched and false is
            // returned.
            return false;
        }

        /// <summary>
        /// Merges the AliasListChangedEventArgs with this instance's respective aliases class
        /// </summary>
        /// <param name="data">
        /// Contains AliasUnitIDType and the new aliases DataTable
        /// </param>
        public bool Merge(AliasListChangedEventArgs data)
        {
            bool isChangeFound = false;

            // A null or empty batch returns false without touching any table.
            if (null == data.Items)
            {
                return isChangeFound;
            }
            if (data.Items.Rows.Count < 1)
            {
                return isChangeFound;
            }
            switch (data.Aliastype)
            {
                case AliasUnitIDTypes.Radio:
                    return this.UpdateDataTable(this.radios, data.Items);
                case AliasUnitIDTypes.Radiogroup:
                    return this.UpdateDataTable(this.groups, data.Items);
                default:
                    throw new Exception("invalid Merge data");
            }
        }

        private DataRow findDataRow(DataTable table, UnitIDRecord id)
        {
            foreach (DataRow row in table.Rows)
            {
                // Converts the stored value to uint and returns the first row with a matching ID.
                if (Convert.ToUInt32(row["UnitID"]) == id.UnitID)
                {
                    return row;
                }
            }
            return null;
        }

        private List<UnitIDRecord> FetchDataTable(DataTable dt)
        {
            List<UnitIDRecord> items = new List<UnitIDRecord>();
            if (dt == null)
                return items;

            foreach (DataRow row in dt.Rows)
            {
                UnitIDRecord record = null;
                // Reading current values of a deleted row throws, so the Original version is read
                // instead.
                if (row.RowState == DataRowState.Deleted)
                {

                    record = new UnitIDRecord()
                    {
                        UnitID = Convert.ToUInt32(row["UnitID", DataRowVersion.Original]),
                        Alias = Convert.ToString(row["Alias", DataRowVersion.Original])
                    };
                }
                else
                {
                    // Only UnitID and Alias are read, so IsGroup stays null and RadioType stays
                    // NotSelected.
                    record = new UnitIDRecord()
                    {
                        UnitID = Convert.ToUInt32(row["UnitID"]),
                        Alias = Convert.ToString(row["Alias"])
                    };
                }
                items.Add(record);
            }
            return items;
        }

        public DataTable PopulateDataTable(List<UnitIDRecord> items)
        {
            DataTable items_dt = new DataTable();

            items_dt.Columns.Add("IsGroup", Type.GetType("System.Boolean"));
            items_dt.Columns.Add("UnitID", Type.GetType("System.Int32"));
            items_dt.Columns.Add("Alias", Type.GetType("System.String"));

            foreach (UnitIDRecord item in items)
            {
                // IsGroup is passed as null for every row, and the uint UnitID goes into the Int32
                // column.
                items_dt.Rows.Add(new object[] { null, item.UnitID, item.Alias });
            }

            return items_dt;
        }

        /// <summary>
        /// Purpose: compares the recent changes of the respective aliases to the changes passed
        /// </summary>
        public bool IsChangesFound(AliasListChangedEventArgs info)
        {
            switch (info.Aliastype)
            {
                case AliasUnitIDTypes.Radio:
                    // True means the incoming items differ from the last recorded radio changes; a
                    // null recorded table compares as empty, so any non-empty input counts as a
                    // change.
                    return !this.CompareAliasesLists(this.RadiosRecentChanges, info.Items);
                case AliasUnitIDTypes.Radiogroup:
                    return !this.CompareAliasesLists(this.GroupsRecentChanges, info.Items);
                default:
                    throw new Exception("invalid CheckForChanges info");
            }
        }

        public bool CompareAliasesLists(DataTable newTable, DataTable existedTable)
        {
            // Both tables are reduced to UnitID and Alias pairs before they are compared.
            return CompareAliasesLists(this.FetchDataTable(newTable), this.FetchDataTable(existedTable));
        }

        public static bool CompareAliasesLists(List<UnitIDRecord> a, List<UnitIDRecord> b)
        {
            // Sorts both lists in place by UnitID, which changes the caller's order, then compares
            // ID and alias pair by pair: [(2,B),(1,A)] equals [(1,A),(2,B)].
            if (a.Count != b.Count) { return false; }
            a.Sort(delegate (UnitIDRecord e1, UnitIDRecord e2)
            {
                return e1.UnitID.CompareTo(e2.UnitID);
            });
            b.Sort(delegate (UnitIDRecord e1, UnitIDRecord e2)
            {
                return e1.UnitID.CompareTo(e2.UnitID);
            });

            for (int i = 0; i < a.Count; i++)
            {
                UnitIDRecord elem1 = a[i];
                UnitIDRecord elem2 = b[i];

                if (elem1.UnitID != elem2.UnitID || elem1.Alias != elem2.Alias)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion // Methods

        #region ISerializableObject Members

        public void Serialize(System.IO.BinaryWriter writer)
        {
            // Each table is written as an AliasListChangedEventArgs: the type as an int, the byte
            // length, then the formatter bytes. The peer and recent-change tables are not written.
            AliasListChangedEventArgs radiosArgs = new AliasListChangedEventArgs(this.radios, AliasUnitIDTypes.Radio);
            radiosArgs.Serialize(writer);

            AliasListChangedEventArgs groupsArgs = new AliasListChangedEventArgs(this.groups, AliasUnitIDTypes.Radiogroup);
            groupsArgs.Serialize(writer);
        }


        public void Deserialize(System.IO.BinaryReader reader)
        {
            // Must read in the order that was written; the stored type values are read but not
            // checked, and a zero-length entry yields an empty DataTable.
            AliasListChangedEventArgs radiosArgs = new AliasListChangedEventArgs(reader);
            this.radios = radiosArgs.Items;

            AliasListChangedEventArgs groupsArgs = new AliasListChangedEventArgs(reader);
            this.groups = groupsArgs.Items;
        }

        #endregion
    }
}
