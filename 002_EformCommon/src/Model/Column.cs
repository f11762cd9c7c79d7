/*
 * Immutable, COM-visible holder of a single key string, set once through the constructor and
 * exposed read-only through Key.
 */
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.Model {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("8E87C678-8E88-4962-BFC6-C7EF345C314C")]
    public class Column {
        private string _key;

        public Column( string key ) {
            _key = key;
        }

        public string Key {
            get { return _key; }
        }
    }
}
