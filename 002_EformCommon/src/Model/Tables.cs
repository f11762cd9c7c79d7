/*
 * A collection of Table objects keyed by name that keeps the insertion order in _lstKey next to
 * the _dicTable lookup, so tables can be reached by name or by position. Most name-based methods
 * forward to the table when the name exists and otherwise do nothing or return "" or false.
 * Position-based methods check the position against index, the position of the last table. The
 * string indexer creates and registers an empty table when a name is missing, so reading through
 * it can add tables. Clear empties each table before dropping them all.
 */
namespace ELMETRO.EformEntry.Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("48E1BD3D-BDB7-4A84-B2F7-A5B6A8F76D6A"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class Tables : IEnumerator, IEnumerable
    {
        /// <summary>
        /// Each add path increases index by one, so it stays at Count - 1, or -1 when there are no
        /// tables; position is the enumerator cursor.
        /// </summary>
        private int index = -1;
        private int position = -1;
        private List<string> _lstKey = new List<string>();
        private Dictionary<string, Table> _dicTable = new Dictionary<string, Table>();

        /// <summary>
        /// A name that is already present is ignored.
        /// </summary>
        public void Add(string key)
        {
            if (!this._dicTable.ContainsKey(key))
            {
                this._dicTable.Add(key, new Table(key));
                this._lstKey.Add(key);
                this.index++;
            }
        }

        /// <summary>
        /// The first call for a name creates the table with this column; later calls add more
        /// columns to it.
        /// </summary>
        public void AddColumn(string key, string colName)
        {
            if (!this._dicTable.ContainsKey(key))
            {
                Table table = new Table(key);
                table.Columns.Add(colName);
                this._dicTable.Add(key, table);
                this._lstKey.Add(key);
                this.index++;
            }
            else
            {
                this._dicTable[key].Columns.Add(colName);
            }
        }

        public void AddRow(string key)
        {
            if (this._dicTable.ContainsKey(key))
            {
                this._dicTable[key].AddRow();
            }
        }

        public void DelRowAt(string key, int index)
        {
            if (this._dicTable.ContainsKey(key))
            {
                this._dicTable[key].DelRowAt(index);
            }
        }

        public void DelRowAll(string key)
        {
            if (this._dicTable.ContainsKey(key))
            {
                this._dicTable[key].DelRowAll();
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the name is already present; the given
        /// table's own Key is not compared with the name.
        /// </summary>
        public void AddTable(string key, Table table)
        {
            this._dicTable.Add(key, table);
            this._lstKey.Add(key);
            this.index++;
        }

        public void SetRowDataByColIndex(string tableKey, int rowIndex, int columnIndex, string value)
        {
            if (this._dicTable.ContainsKey(tableKey))
            {
                this._dicTable[tableKey].SetRowDataWithColIndex(rowIndex, columnIndex, value);
            }
        }

        public void SetRowDataByColName(string tableKey, int rowIndex, string columnKey, string value)
        {
            if (this._dicTable.ContainsKey(tableKey))
            {
                this._dicTable[tableKey].SetRowDataWithColName(rowIndex, columnKey, value);
            }
        }

        /// <summary>
        /// Returns "" for a position past the last table.
        /// </summary>
        public string GetTableKeyByIndex(int index)
        {
            if (this.index < index)
            {
                return "";
            }
            return this[index].Key;
        }

        /// <summary>
        /// This goes through the int indexer, so a position past the end throws
        /// IndexOutOfRangeException rather than returning a default.
        /// </summary>
        public int GetColCntByTblIndex(int tableIndex)
        {
            return this[tableIndex].GetColCnt();
        }

        /// <summary>
        /// An unknown name goes through the string indexer, which creates an empty table, so this
        /// returns 0 and the table stays registered.
        /// </summary>
        public int GetColCntByTblName(string tableKey)
        {
            return this[tableKey].GetColCnt();
        }

        public int GetRowCntByTblIndex(int tableIndex)
        {
            return this[tableIndex].GetRowCnt();
        }

        /// <summary>
        /// An unknown name also registers an empty table here and returns 0.
        /// </summary>
        public int GetRowCntByTblName(string tableKey)
        {
            return this[tableKey].GetRowCnt();
        }

        /// <summary>
        /// Returns false for a position past the last table before the column check runs.
        /// </summary>
        public bool ContainsColumnKeyByTblIndex(int tableIndex, string columnKey)
        {
            if (this.index < tableIndex)
            {
                return false;
            }
            return this[tableIndex].ContainsColumnKey(columnKey);
        }

        /// <summary>
        /// The name is checked first, so this read never creates a table.
        /// </summary>
        public bool ContainsColumnKeyByTblName(string tableKey, string columnKey)
        {
            if (!this._dicTable.ContainsKey(tableKey))
            {
                return false;
            }
            return this[tableKey].ContainsColumnKey(columnKey);
        }

        /// <summary>
        /// Despite the name, this returns the column's key, not cell data; "" comes back when
        /// either the table or the column is out of range.
        /// </summary>
        public string GetColDataByTblIndex(int tableIndex, int columnIndex)
        {
            if (this.index < tableIndex)
            {
                return "";
            }
            return this[tableIndex].GetColKeyWithIndex(columnIndex);
        }

        public string GetColDataByTblName(string tableKey, int columnIndex)
        {
            if (!this._dicTable.ContainsKey(tableKey))
            {
                return "";
            }
            return this[tableKey].GetColKeyWithIndex(columnIndex);
        }

        /// <summary>
        /// Two fallbacks apply: a table position past the end gives "", and then Table's own row
        /// and column checks also give "".
        /// </summary>
        public string GetRowDataByTblIndexColIndex(int tableIndex, int rowIndex, int columnIndex)
        {
            if (this.index < tableIndex)
            {
                return "";
            }
            return this[tableIndex].GetRowDataWithColIndex(rowIndex, columnIndex);
        }

        public string GetRowDataByTblIndexColName(int tableIndex, int rowIndex, string columnKey)
        {
            if (this.index < tableIndex)
            {
                return "";
            }
            return this[tableIndex].GetRowDataWithColName(rowIndex, columnKey);
        }

        /// <summary>
        /// The name check runs before the indexer, so an unknown name returns "" and adds no table.
        /// </summary>
        public string GetRowDataByTblNameColIndex(string tableKey, int rowIndex, int columnIndex)
        {
            if (!this._dicTable.ContainsKey(tableKey))
            {
                return "";
            }
            return this[tableKey].GetRowDataWithColIndex(rowIndex, columnIndex);
        }

        public string GetRowDataByTblNameColName(string tableKey, int rowIndex, string columnKey)
        {
            if (!this._dicTable.ContainsKey(tableKey))
            {
                return "";
            }
            return this[tableKey].GetRowDataWithColName(rowIndex, columnKey);
        }

        /// <summary>
        /// Each table is cleared before the lookup is dropped, so outside references to those Table
        /// objects see them emptied.
        /// </summary>
        public void Clear()
        {
            foreach (string str in this._lstKey)
            {
                this._dicTable[str].Clear();
            }
            this._lstKey.Clear();
            this._dicTable.Clear();
            this.Reset();
        }

        public bool ContainsKey(string key)
        {
            return this._dicTable.ContainsKey(key);
        }

        /// <summary>
        /// Add skips names that already exist, and Table.Copy then appends to them. For example, if
        /// both collections have a table "T" with 2 columns, "T" ends with 4 columns.
        /// </summary>
        public void Copy(Tables copyTable)
        {
            foreach (Table table in (IEnumerable) copyTable)
            {
                this.Add(table.Key);
                this[table.Key].Copy(table);
            }
        }

        /// <summary>
        /// This follows the same pattern as Row: after one false return, a second call moves the
        /// cursor back to -1.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            if (this.position >= this._lstKey.Count)
            {
                this.position = -1;
                return false;
            }
            return (++this.position < this._lstKey.Count);
        }

        void IEnumerator.Reset()
        {
            this.position = -1;
        }

        private void Reset()
        {
            this.index = -1;
        }

        public int Count =>
                this._lstKey.Count;

        /// <summary>
        /// Reading a name that is not present adds a new empty table under that name and returns
        /// it.
        /// </summary>
        public Table this[string key]
        {
            get
            {
                if (!this._dicTable.ContainsKey(key))
                {
                    this._dicTable.Add(key, new Table(key));
                    this._lstKey.Add(key);
                    this.index++;
                }
                return this._dicTable[key];
            }
        }

        /// <summary>
        /// Throws IndexOutOfRangeException when the position is past the last table.
        /// </summary>
        public Table this[int index]
        {
            get
            {
                if (this.index < index)
                {
                    throw new IndexOutOfRangeException();
                }
                return this._dicTable[this._lstKey[index]];
            }
        }

        object IEnumerator.Current =>
                this._dicTable[this._lstKey[this.position]];

        /// <summary>
        /// Tables are returned in insertion order, using a counter separate from the IEnumerator
        /// cursor.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            int num;
            for (num = 0; num < this._lstKey.Count; num++)
            {
                yield return this._dicTable[this._lstKey[num]];
            }
        }
    }
}
