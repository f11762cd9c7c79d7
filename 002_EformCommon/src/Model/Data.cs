/*
 * Stores ordered string key/value pairs in which each entry is itself a Data node, using a list
 * for insertion order and a dictionary for lookup. Reading through the string indexer adds a
 * missing key, whereas GetValueByKey and ContainsKey leave the collection unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.Model {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("DA778609-984C-49E9-A04D-FFB368097F83")]      
    public class Data : IEnumerator, IEnumerable {

        private string _key   = string.Empty;
        private string _value = string.Empty;
        /// <summary>
        /// Position of the last entry, or -1 when empty. Each new key raises it, Clear resets it,
        /// and the integer lookups use it as their bound.
        /// </summary>
        private int index = -1;
        private int position = -1;

        private List<string>         _lstKey  = new List<string>();
        private Dictionary<string,Data> _dicData = new Dictionary<string, Data>();

        

        public Data() { }

        public Data( string key ) {
            _key = key;
        }

        public string Key {
            get { return _key; }
        }

        public string Value {
            get { return _value; }
            set { _value = value; }
        }

        public int Count {
            get { return _lstKey.Count; }
        }

        /// <summary>
        /// A new key is appended at the end, while an existing key keeps its position and only its
        /// value changes. Example: Add("A","1"), Add("B","2"), Add("A","3") leaves A=3, B=2 with
        /// Count 2.
        /// </summary>
        public void Add( string key, string value ) {
            if ( !_dicData.ContainsKey( key ) ) {
                var data = new Data( key ) { Value = value };
                _lstKey.Add( key );
                index++;
                _dicData.Add( key, data );
            } else {
                this[key].Value = value;
            }
        }

        public string GetKeyByIndex( int index ) {
            // Past the last entry this returns an empty string instead of throwing; with 2
            // entries, index 2 gives "".
            if ( this.index < index ) {
                return "";
            }
            return this[ index ].Key;
        }

        public string GetValueByKey( string key ) {
            if ( !_dicData.ContainsKey( key ) ) {
                return "";
            }
            return this[ key ].Value;
        }

        public string GetValueByIndex( int index ) {
            if ( this.index < index ) {
                return "";
            }
            return this[ index ].Value;
        }

        public bool ContainsKey( string key ) {
            return _dicData.ContainsKey( key );
        }

        /// <summary>
        /// Also blanks this node's own key and value, not only its children.
        /// </summary>
        public void Clear() {
            _key   = string.Empty;
            _value = string.Empty;
            _dicData.Clear();
            _lstKey.Clear();
            Reset();
        }

        public Data this[ string key ] {
            get {
                // A missing key is created with an empty value and appended, so a read here grows
                // the collection. Use ContainsKey or GetValueByKey to test a key without that side
                // effect.
                if ( !_dicData.ContainsKey( key ) ) {
                    var data = new Data( key );
                    _lstKey.Add( key );
                    index++;
                    _dicData.Add( key, data );
                }
                return _dicData[ key ];
            }
        }

        public Data this[ int index ] {
            get {
                // Indexes past the last entry throw IndexOutOfRangeException; negative ones fail
                // in the list lookup.
                if ( this.index < index ) {
                    throw new System.IndexOutOfRangeException();
                }
                return _dicData[ _lstKey[ index ] ];
            }
        }

        /// <summary>
        /// Copies only the top-level key/value pairs of the source, in its order, and overwrites
        /// matching keys. Child entries of those nodes are not carried over.
        /// </summary>
        public void Copy( Data copyData ) {
            foreach ( Data data in copyData ) {
                Add( data.Key, data.Value );
            }
        }


        #region Enumerator
        object IEnumerator.Current {
            get {
                return _dicData[ _lstKey[ position ] ];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            for ( int i = 0; i < _lstKey.Count; i++ ) {
                yield return _dicData[ _lstKey[ i ] ];
            }
        }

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
