/*
 * Collects MasterResponse objects in order and reports an overall Result over them. Add appends
 * under a lock and advances index, which the indexer uses as the last valid position. ErrorMessage
 * is independent of the contained responses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.ResponseModel {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("82F295C2-7340-4953-BEFA-44C2E55CDC9D")]
    public class MultiMasterResponse : IEnumerator, IEnumerable {
        private readonly object oLock = new object();
        private int index = -1;
        private int position = -1;
        private string _errorMessage;
        

        public bool Result {
            get {
                bool result = true;
                // An empty collection counts as failure. Otherwise the loop stops at the first
                // response whose Result is false, so [true, false] gives false and [true, true]
                // gives true.
                if ( _lstMasterResponse.Count < 1 ) {
                    result = false;
                } else {
                    foreach ( MasterResponse master in _lstMasterResponse ) {
                        if ( !master.Result ) {
                            result = false;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        public int Count {
            get { return _lstMasterResponse.Count; }
        }

        public string ErrorMessage {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public MasterResponse this[int index] {
            get {
                // index equals Count - 1, so with two responses this[2] throws
                // IndexOutOfRangeException; negative indexes fail inside the list.
                if ( this.index < index ) {
                    throw new IndexOutOfRangeException();
                }
                return _lstMasterResponse[index];
            }
        }

        public MasterResponse GetMasterResponse( int index ) {
            return this[ index ];
        }

        public void Add( MasterResponse masterResponse ) {
            // The append and the index increment happen together under the lock, so concurrent Add
            // calls keep index at Count - 1.
            lock ( oLock ) {
                _lstMasterResponse.Add( masterResponse );
                index++;
            }
        }

        #region Enumerator
        private List<MasterResponse> _lstMasterResponse = new List<MasterResponse>();
        object IEnumerator.Current {
            get {
                return _lstMasterResponse[ position ];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            for ( int i = 0; i < _lstMasterResponse.Count; i++ ) {
                yield return _lstMasterResponse[ i ];
            }
        }

        /// <summary>
        /// After the end, the next call returns false and resets the cursor to -1, so a further
        /// call starts again from the first response.
        /// </summary>
        bool IEnumerator.MoveNext() {
            if ( position >= _lstMasterResponse.Count ) {
                position = -1;
                return false;
            }
            return ++position < _lstMasterResponse.Count;
        }

        void IEnumerator.Reset() {
            position = -1;
        }
        #endregion
    }
}
