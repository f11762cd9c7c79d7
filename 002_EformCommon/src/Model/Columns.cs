/*
 * Keeps a table's column names in insertion order, with a name-to-Column lookup, and pads existing
 * rows when a column is added later. Add ignores duplicate names and does nothing once the owning
 * table's key is APND_DATA_NO, and Table must be set before adding. foreach yields Column objects,
 * while the hand-written IEnumerator members move a separate position cursor.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.Model {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("4CD55E75-4763-4417-B4F4-BD43889FBB53")]
    public class Columns : IEnumerator,IEnumerable {
        private int index = -1;
        private int position = -1;

        private List<string>            _lstKey    = new List<string>();
        private Dictionary<string,Column> _dicColumn = new Dictionary<string, Column>();
        private Table                   _table;

        public int Count {
            get { return _lstKey.Count; }
        }

        public Table Table {
            get { return _table; }
            set { _table = value; }
        }

        public Column this[int index] {
            get {
                // An index past the last column throws IndexOutOfRangeException here; a negative
                // index fails inside the list lookup instead.
                if ( index >= _lstKey.Count ) {
                    throw new System.IndexOutOfRangeException();
                }
                return _dicColumn[_lstKey[index]];
            }
        }

        /// <summary>
        /// Table Column 추가
        /// </summary>
        /// <param name="colName"></param>
        public void Add( string colName ) {
            if ( _table.Key.Equals( "APND_DATA_NO" ) ) return;
            if ( _dicColumn.ContainsKey( colName ) ) return;

            _dicColumn.Add( colName, new Column( colName ) );
            _lstKey.Add( colName );

            // Row가 추가된 경우
            if ( _table.Rows.Count > 0 ) {
                // Rows created before this column get an empty-string entry for it, so each row
                // keeps one value per column.
                for ( int rowIndex = 0; rowIndex < _table.Rows.Count; rowIndex++ ) {
                    _table.Rows[rowIndex].Add( "" );
                }
            }
            index++;
        }

        /// <summary>
        /// Table Columns 추가
        /// </summary>
        /// <param name="colNames"></param>
        public void AddColumns( params string[] colNames ) {
            if ( _table.Key.Equals( "APND_DATA_NO" ) ) return;
            foreach ( string colName in colNames ) {
                Add( colName );
            }
        }

        /// <summary>
        /// Clears the names and the lookup together so the two stay in step; rows of the owning
        /// table are not touched.
        /// </summary>
        public void Clear() {
            _lstKey.Clear();
            _dicColumn.Clear();
            Reset();
        }

        public bool ContainsKey( string key ) {
            return _dicColumn.ContainsKey( key );
        }

        #region Enumerator
        /// <summary>
        /// Returns the column name at the cursor, not the Column object that GetEnumerator yields.
        /// </summary>
        object IEnumerator.Current {
            get {
                return _lstKey[position];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            for ( int i = 0; i < _lstKey.Count; i++ ) {
                yield return _dicColumn[_lstKey[i]];
            }
        }

        /// <summary>
        /// The cursor wraps. With two columns, successive calls return true, true, then false
        /// (cursor 2), then false again while resetting to -1, and the next call starts over at 0.
        /// </summary>
        bool IEnumerator.MoveNext() {
            if ( position >= _lstKey.Count ) {
                position = -1;
                return false;
            }
            return ++position < _lstKey.Count;
        }

        void IEnumerator.Reset() {
            position = -1;
        }

        private void Reset() {
            index = -1;
            position = -1;
        }
        #endregion
    }
}
