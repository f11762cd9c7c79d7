/*
 * A Row plays two roles. It can be a single cell, a key and value made by the two-string
 * constructor. It can also be a row of such cells, built against a shared Columns list. Add pairs
 * each value with the next column in order, storing the cell in a dictionary by column key and the
 * key in a list that keeps the order, so cells can be read by position or by name. Enumeration
 * returns the cells in column order.
 */
namespace ELMETRO.EformEntry.Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("D4B2C12F-DDA0-46C7-94F6-55874668A544"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class Row : IEnumerator, IEnumerable
    {
        private Columns _columns;
        private string _key = string.Empty;
        private List<string> _lstKey = new List<string>();
        private Dictionary<string, Row> _dicRow = new Dictionary<string, Row>();
        private string _value = string.Empty;
        /// <summary>
        /// index is the position of the last added cell, -1 when the row is empty; position is the
        /// cursor used by the explicit IEnumerator members.
        /// </summary>
        private int index = -1;
        private int position = -1;

        public Row()
        {
        }

        public Row(string key, string value)
        {
            this._key = key;
            this._value = value;
        }

        public Row(Columns columns)
        {
            this._columns = columns;
        }

        /// <summary>
        /// index is increased before it is used, so the first call fills column 0. A second cell
        /// with the same column key makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public void Add(string value)
        {
            this._dicRow.Add(this._columns[++this.index].Key, new Row(this._columns[this.index].Key, value));
            this._lstKey.Add(this._columns[this.index].Key);
        }

        /// <summary>
        /// Once the cursor has passed the end, the first call returns false; the next call sets the
        /// cursor back to -1 and returns false again, so a later pass starts over.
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

        /// <summary>
        /// Throws IndexOutOfRangeException when the position is past the last added cell.
        /// </summary>
        public Row this[int index]
        {
            get
            {
                if (this.index < index)
                {
                    throw new IndexOutOfRangeException();
                }
                return this._dicRow[this._lstKey[index]];
            }
        }

        /// <summary>
        /// Throws ArgumentException for a column name that has no cell in this row.
        /// </summary>
        public Row this[string colName]
        {
            get
            {
                if (!this._dicRow.ContainsKey(colName))
                {
                    throw new ArgumentException();
                }
                return this._dicRow[colName];
            }
        }

        public string Key =>
                this._key;

        public string Value
        {
            get => 
                this._value;
            set => 
                this._value = value;
        }

        object IEnumerator.Current =>
                this._dicRow[this._lstKey[this.position]];

        /// <summary>
        /// Uses its own counter rather than position, so foreach does not disturb the IEnumerator
        /// cursor.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            int num;
            for (num = 0; num < this._lstKey.Count; num++)
            {
                yield return this._dicRow[this._lstKey[num]];
            }
        }
    }
}
