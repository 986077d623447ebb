using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using GALVETIX.Shared.Common;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GALVETIX.Watch.Objects.Aliasing
{
    /// <summary>
    /// This class is used to store aliases in a collection.
    /// It is used to store aliases in a collection and to manage the collection.
    /// </summary>
    public class AliasCollection : ISerializableObject
    {
        #region Events

        /// <summary>
        /// Event is raised by the "Update" method to notify subscribers that the collection has changed
        /// </summary>
        public event EventHandler CollectionChanged;

        #endregion

        #region Fields

        /// <summary>
        /// Held for callers to compare incoming change sets against; nothing in this class writes
        /// it, so it stays null until a caller sets it.
        /// </summary>
        public DataTable RecentChanges { get; set; }

        public DataTable Items 
        {
            get
            {
                return m_items;
            }
        }

        /// <summary>
        /// Replaced, not refilled, by CopyFrom and Deserialize, so callers holding the old Items
        /// table do not see later changes.
        /// </summary>
        private DataTable m_items = new DataTable();
        private DataTable m_recentChanges = new DataTable();

        #endregion // Fields 

        #region Constructors

        /// <summary>
        /// Constructor that deep copies the DataTable
        /// </summary>
        public AliasCollection(DataTable source)
        {
            // Copies rather than keeps the caller's table, so later edits to the source do not
            // reach this collection.
            CopyFrom(source);
        }

        /// <summary>
        /// Constructor that populates the Items and deep copies the Datatable
        /// </summary>
        public AliasCollection(List<UnitIDRecord> source)
        {
            this.CopyFrom(AliasCollection.PopulateDataTable(source));
        }

        /// <summary>
        /// Constructor that expects a deep copy of DataTable values to follow
        /// </summary>
        public AliasCollection()
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the collection and raises the CollectionChanged event
        /// </summary>
        /// <param name="newData">Changed rows to merge into the collection</param>
        public bool Update(DataTable newData)
        {
            if (null == newData)
            {
                // An empty table is allowed and returns false; only a null table is an error.
                throw new System.ArgumentNullException("Update DataTable info");
            }
            bool isChangeFound = false;

            if (newData.Rows.Count < 1)
            {
                return isChangeFound;
            }

            // The row state of the first changed row decides how all rows are merged, so a change
            // set must hold one kind of change.
            isChangeFound = this.mergeDataTables(this.m_items, newData);
            // Accepting here resets every row to Unchanged, so the next merge sees only rows it
            // imported itself.
            this.m_items.AcceptChanges();

            if (CollectionChanged != null)
            {
                // Raised for every non-empty change set, even when the merge found nothing to
                // apply.
                CollectionChanged(this, EventArgs.Empty);
            }

            return isChangeFound;
        }

        /// <summary>
        /// Cleans the collection and copies the info to it
        /// </summary>
        public void CopyFrom(DataTable info)
        {
            // Clearing the old table before replacing it also empties any outside reference to the
            // previous Items.
            m_items.Clear();
            m_items = info.Copy();
            m_items.AcceptChanges();
        }

        /// <summary>
        /// Method used in the mergeDataTables only atm, fetches modified row states of the DataTable to fetch their values and add to a record list for future comparison and use
        /// </summary>
        /// <param name="dt">DataTable to fetch the modified rows from</param>
        /// <param name="ID">value to dertermine whether a modified row needs to be added to the records</param>
        /// <param name="oldState">pointer to oldState, used to indicate the previous state if found</param>
        /// <param name="newState">pointer to newState, used to indicate the new state if found</param>
        public static void FetchUnitIDRecords(DataTable dt, uint ID, out UnitIDRecord oldState, out UnitIDRecord newState)
        {
            //Find the ID in the changed rows of the DataTable... Are the changes modification changes??
            //if the changes are modify changes and the change is the one we are looking for, we don't need to reload.
            //if the changes are modify changes and the id is not the one we are looking for, we need to insert the information 
            UnitIDRecord altOlderState = null;
            UnitIDRecord altNewState = null;
            bool isID = false;

            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    // Modified rows are read until one matches the ID; that row's states are
                    // returned.
                    altOlderState = new UnitIDRecord()
                    {
                        UnitID = (uint)Convert.ToInt32(row["UnitID", DataRowVersion.Original]),
                        IsGroup = row["IsGroup", DataRowVersion.Original] is DBNull ? false : (bool?)row["IsGroup", DataRowVersion.Original],
                        Alias = Convert.ToString(row["Alias", DataRowVersion.Original]),
                        RadioType = row["RadioType", DataRowVersion.Original] is DBNull ? RadioType.NotSelected : (RadioType)row["RadioType", DataRowVersion.Original]
                    };
                    altNewState = new UnitIDRecord()
                    {
                        UnitID = (uint)Convert.ToInt32(row["UnitID"]),
                        IsGroup = row["IsGroup"] is DBNull ? false : (bool?)row["IsGroup"],
                        Alias = Convert.ToString(row["Alias"]),
                        RadioType = row["RadioType"] is DBNull ? RadioType.NotSelected : (RadioType)row["RadioType"]
                    };
                    if (altNewState.UnitID == ID)
                    {
                        isID = true;
                        break;
                    }
                }
            }

            // When no modified row carries the requested ID, both outputs come back null rather
            // than empty records.
            if (isID)
            {
                oldState = altOlderState;
                newState = altNewState;
                return;
            }
            oldState = null;
            newState = null;
        }

        /// <summary>
        /// Fetches records from previously set DataTable
        /// </summary>
        public static List<UnitIDRecord> FetchDataTable(DataTable dt)
        {
            List<UnitIDRecord> items = new List<UnitIDRecord>();
            if (dt == null)
                return items;

            foreach (DataRow row in dt.Rows)
            {
                UnitIDRecord record = null;
                // Deleted rows throw on current-version access, so their values come from the
                // Original version instead.
                if (row.RowState == DataRowState.Deleted)
                {

                    // IsGroup is not read here, so records from this method always have a null
                    // IsGroup and comparisons ignore it.
                    record = new UnitIDRecord()
                    {
                        UnitID = (uint)Convert.ToInt32(row["UnitID", DataRowVersion.Original]),
                        Alias = Convert.ToString(row["Alias", DataRowVersion.Original]),
                        RadioType = row["RadioType", DataRowVersion.Original] is DBNull ? RadioType.NotSelected : (RadioType)row["RadioType", DataRowVersion.Original]
                    };
                }
                else
                {
                    record = new UnitIDRecord()
                    {
                        UnitID = (uint)Convert.ToInt32(row["UnitID"]),
                        Alias = Convert.ToString(row["Alias"]),
                        RadioType = row["RadioType"] is DBNull ? RadioType.NotSelected : (RadioType)row["RadioType"]
                    };
                }
                items.Add(record);
            }
            return items;
        }

        /// <summary>
        /// Populates the DataTable according to the items.
        /// </summary>
        public static DataTable PopulateDataTable(List<UnitIDRecord> items)
        {
            // Column order matters: rows below are added positionally as IsGroup, UnitID, Alias,
            // RadioType.
            DataTable items_dt = new DataTable();

            items_dt.Columns.Add("IsGroup", Type.GetType("System.Boolean"));
            items_dt.Columns.Add("UnitID", Type.GetType("System.Int32"));
            items_dt.Columns.Add("Alias", Type.GetType("System.String"));
            items_dt.Columns.Add("RadioType", Type.GetType("System.Int32"));

            foreach (UnitIDRecord item in items)
            {
                // UnitID is stored as Int32, so IDs above int.MaxValue wrap negative; IsGroup is
                // always left null.
                items_dt.Rows.Add(new object[] { null, (int)item.UnitID, item.Alias, (int)item.RadioType });
            }

            return items_dt;
        }

        /// <summary>
        /// Purpose: compares the values in the RecentChanges to the changes passed
        /// </summary>
        public bool IsChangesEqual(DataTable changes)
        {
            // Returns false-free only when both tables hold the same IDs with the same aliases; a
            // null table counts as an empty list.
            return AliasCollection.IsEqual(this.RecentChanges, changes);
        }

        /// <summary>
        /// Compares the alias values in the two DataTables and returns True if values are equal 
        /// </summary>
        public static bool IsEqual(DataTable a, DataTable b)
        {
            return AliasCollection.IsEqual(AliasCollection.FetchDataTable(a), AliasCollection.FetchDataTable(b));
        }

        /// <summary>
        /// Compares the alias values in the two Unit ID lists and returns True if values are equal 
        /// </summary>
        public static bool IsEqual(List<UnitIDRecord> a, List<UnitIDRecord> b)
        {
            // Both lists are sorted in place, so callers passing their own lists see them
            // reordered.
            if (a.Count != b.Count) { return false; }
            a.Sort(delegate(UnitIDRecord e1, UnitIDRecord e2)
            {
                return e1.UnitID.CompareTo(e2.UnitID);
            });
            b.Sort(delegate(UnitIDRecord e1, UnitIDRecord e2)
            {
                return e1.UnitID.CompareTo(e2.UnitID);
            });

            for (int i = 0; i < a.Count; i++)
            {
                UnitIDRecord elem1 = a[i];
                UnitIDRecord elem2 = b[i];

                // Only ID and alias are compared; RadioType and IsGroup differences count as
                // equal. Duplicate IDs compare by sorted position.
                if (elem1.UnitID != elem2.UnitID || elem1.Alias != elem2.Alias)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Used to merge unitIDs into one DataTable, not really a merge but an addition
        /// </summary>
        private bool mergeDataTables(DataTable table, DataTable changes)
        {
            // Assumes at least one row; Update returns before this for an empty table.
            DataRowState state = changes.Rows[0].RowState;

            switch (state)
            {
                case DataRowState.Added:
                    {

                        foreach (DataRow row in changes.Rows)
                        {
                            // ImportRow keeps the row's Added state until Update accepts changes.
                            table.ImportRow(row);
                        }
                        return true;
                    }
                case DataRowState.Deleted:
                    {
                        // Rows are matched by UnitID only; an ID not present in the table is
                        // skipped silently.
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
                            // Iterates a snapshot list, so removing and re-adding rows inside the
                            // loop does not disturb enumeration.
                            foreach (UnitIDRecord item in FetchDataTable(table))
                            {
                                // Matches on the original UnitID, so a change that renumbers an
                                // entry replaces the old ID's row.
                                if (Convert.ToInt32(row["UnitID", DataRowVersion.Original]) == item.UnitID)
                                {
                                    table.Rows.Remove(findDataRow(table, item));
                                    DataRow newRow = table.NewRow();
                                    newRow["UnitID"] = row["UnitID"];
                                    newRow["IsGroup"] = row["IsGroup"];
                                    newRow["Alias"] = row["Alias"];
                                    newRow["RadioType"] = row["RadioType"];
                                    table.Rows.Add(newRow);
                                    isFoundDeleted = true;
                                }
                            }
                            if (!isFoundDeleted)
                            {
                                // A modified row for an unknown ID is added as new rather than
                                // dropped.
                                table.ImportRow(row);
                            }
                        }

                        return true;
                    }
            }
            // Any other row state, such as Unchanged, merges nothing and reports no change.
            return false;
        }

        /// <summary>
        /// Find the corresponding DataRow according to the ID
        /// </summary>
        private DataRow findDataRow(DataTable table, UnitIDRecord id)
        {
            foreach (DataRow row in table.Rows)
            {
                // Returns the first match only; later rows with the same ID are left in place.
                if (Convert.ToInt32(row["UnitID"]) == id.UnitID)
                {
                    return row;
                }
            }
            return null;
        }
        #endregion

        #region ISerializableObject Members

        public void Serialize(BinaryWriter writer)
        {
            byte[] data = new byte[0];
            if (this.m_items != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(ms, this.m_items);
                    data = ms.ToArray();
                }
            }

            // Length prefix lets Deserialize skip reading when the table was null, written as
            // length zero.
            writer.Write(data.Length);
            writer.Write(data);
        }

        public void Deserialize(BinaryReader reader)
        {
            int length = reader.ReadInt32();
            // With length zero the current Items table is kept unchanged.
            if (length > 0)
            {
                using (MemoryStream ms = new MemoryStream(reader.ReadBytes(length)))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The binder limits which types the stored bytes may create.
                    formatter.Binder = new DataTableSerializationBinder();
                    this.m_items = (DataTable)formatter.Deserialize(ms);
                }
            }
        }

        #endregion
    }
}
