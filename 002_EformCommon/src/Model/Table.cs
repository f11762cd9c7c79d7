/*
 * A named grid that joins a Columns definition to Rows of cell data. The constructor links the two
 * in both directions: rows can reach their columns, and columns can reach their table, whose key
 * Rows.AddRow reads. The Get methods return "" for a column or row past the end instead of
 * throwing. The Set methods pass straight to the Row indexers and so throw on a bad position or
 * name.
 */
namespace ELMETRO.EformEntry.Model
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("EC4A89B2-1562-4517-913C-14CB0BE25C21"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class Table
    {
        internal string _key = string.Empty;
        internal Columns _columns = new Columns();
        internal Rows _rows = new Rows();

        public Table()
        {
            // These links must exist before any row is added, because Rows.Add and Rows.AddRow
            // read the column list.
            this._rows.Columns = this._columns;
            this._columns.Table = this;
        }

        public Table(string key) : this()
        {
            this._key = key;
        }

        /// <summary>
        /// Clear also empties the key.
        /// </summary>
        public virtual void Clear()
        {
            this._key = string.Empty;
            this._columns.Clear();
            this._rows.Clear();
        }

        public void AddRow()
        {
            this._rows.AddRow();
        }

        public void DelRowAt(int index)
        {
            this._rows.DelRowAt(index);
        }

        public void DelRowAll()
        {
            this._rows.Clear();
        }

        public void SetRowDataWithColIndex(int rowIndex, int columnIndex, string value)
        {
            this._rows[rowIndex][columnIndex].Value = value;
        }

        public void SetRowDataWithColName(int rowIndex, string columnName, string value)
        {
            this._rows[rowIndex][columnName].Value = value;
        }

        public bool ContainsColumnKey(string columnKey)
        {
            return this._columns.ContainsKey(columnKey);
        }

        public string GetColKeyWithIndex(int columnIndex)
        {
            // Only the upper bound is checked: with 3 columns, index 3 gives "".
            if ((this._columns.Count - 1) < columnIndex)
            {
                return "";
            }
            return this._columns[columnIndex].Key;
        }

        public string GetRowDataWithColIndex(int rowIndex, int columnIndex)
        {
            // An empty string is returned when either position is past the end; otherwise the
            // cell's value is returned.
            if (((this._columns.Count - 1) < columnIndex) || ((this._rows.Count - 1) < rowIndex))
            {
                return "";
            }
            return this._rows[rowIndex][columnIndex].Value;
        }

        public string GetRowDataWithColName(int rowIndex, string columnName)
        {
            if (!this._columns.ContainsKey(columnName) || ((this._rows.Count - 1) < rowIndex))
            {
                return "";
            }
            return this._rows[rowIndex][columnName].Value;
        }

        public int GetColCnt()
        {
            return this._columns.Count;
        }

        public int GetRowCnt()
        {
            return this._rows.Count;
        }

        /// <summary>
        /// Column keys and rows from copyTable are added to this table; nothing already here is
        /// removed. Values are written by column position k, counted from the start of this table's
        /// columns.
        /// </summary>
        public void Copy(Table copyTable)
        {
            for (int i = 0; i < copyTable.Columns.Count; i++)
            {
                this.Columns.Add(copyTable.Columns[i].Key);
            }
            for (int j = 0; j < copyTable.Rows.Count; j++)
            {
                // AddRow first makes a row of empty cells, one for each column, which the loop
                // then overwrites by position.
                this.Rows.AddRow();
                for (int k = 0; k < copyTable.Columns.Count; k++)
                {
                    this.Rows[this.Rows.Count - 1][k].Value = copyTable.Rows[j][k].Value;
                }
            }
        }

        /// <summary>
        /// The setter only replaces the field; it does not repeat the links made in the
        /// constructor.
        /// </summary>
        public Columns Columns
        {
            get => 
                this._columns;
            set => 
                this._columns = value;
        }

        public Rows Rows
        {
            get => 
                this._rows;
            set => 
                this._rows = value;
        }

        public string Key =>
                this._key;
    }
}
