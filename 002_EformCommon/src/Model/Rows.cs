/*
 * An ordered list of Row objects that share one Columns set, which the owning Table supplies
 * through the write-only Columns property. Add and AddRow each build a Row with one cell per
 * column. The index field holds the position of the last row and is the upper bound checked by the
 * indexer and by DelRowAt.
 */
namespace ELMETRO.EformEntry.Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("CD215D00-B417-46E4-B30C-69F1D50F672E"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class Rows : IEnumerator, IEnumerable
    {
        private Columns _columns;
        private int index = -1;
        private int position = -1;
        private List<Row> _lstRow = new List<Row>();

        /// <summary>
        /// Missing values are padded with "" and extra values are ignored; for example, 3 columns
        /// with values ("a") give "a", "", "".
        /// </summary>
        public void Add(params string[] values)
        {
            Row row = new Row(this._columns);
            for (int i = 0; i < this._columns.Count; i++)
            {
                row.Add((i >= values.Length) ? "" : values[i]);
            }
            this._lstRow.Add(row);
            this.index++;
        }

        /// <summary>
        /// In a table keyed APND_DATA_NO, a column named TYPE starts as "apnd_data" and every other
        /// cell starts empty; in any other table every cell starts empty.
        /// </summary>
        public void AddRow()
        {
            Row row = new Row(this._columns);
            if (this._columns.Table.Key.Equals("APND_DATA_NO"))
            {
                foreach (Column column in (IEnumerable) this._columns)
                {
                    row.Add(column.Key.Equals("TYPE") ? "apnd_data" : string.Empty);
                }
            }
            else
            {
                for (int i = 0; i < this._columns.Count; i++)
                {
                    row.Add(string.Empty);
                }
            }
            this._lstRow.Add(row);
            this.index++;
        }

        /// <summary>
        /// A position past the last row is ignored without an error; otherwise the row is removed
        /// and later rows move down one place.
        /// </summary>
        public void DelRowAt(int index)
        {
            if (this.index < index)
            {
                return;
            }
            this._lstRow.RemoveAt(index);
            this.index--;
        }

        /// <summary>
        /// Clear also resets index through the private Reset, not the enumerator cursor.
        /// </summary>
        public void Clear()
        {
            this._lstRow.Clear();
            this.Reset();
        }

        bool IEnumerator.MoveNext()
        {
            if (this.position >= this._lstRow.Count)
            {
                this.position = -1;
                return false;
            }
            return (++this.position < this._lstRow.Count);
        }

        void IEnumerator.Reset()
        {
            this.position = -1;
        }

        /// <summary>
        /// The explicit IEnumerator.Reset only moves the cursor; this private method resets the
        /// last-row position.
        /// </summary>
        private void Reset()
        {
            this.index = -1;
        }

        public Columns Columns
        {
            set => 
                this._columns = value;
        }

        public int Count =>
                this._lstRow.Count;

        /// <summary>
        /// Throws IndexOutOfRangeException when the position is past the last row.
        /// </summary>
        public Row this[int index]
        {
            get
            {
                if (this.index < index)
                {
                    throw new IndexOutOfRangeException();
                }
                return this._lstRow[index];
            }
        }

        object IEnumerator.Current =>
                this._lstRow[this.position];

        IEnumerator IEnumerable.GetEnumerator()
        {
            int num;
            for (num = 0; num < this._lstRow.Count; num++)
            {
                yield return this._lstRow[num];
            }
        }
    }
}
