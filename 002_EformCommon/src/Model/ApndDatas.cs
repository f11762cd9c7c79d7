/*
 * Holds attachment records as a Table with a fixed twelve-column layout keyed on APND_DATA_NO.
 * Copy appends another instance's rows to this one, cell by cell.
 */
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.Model {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("6417F4FC-F6F4-4C02-A351-50E922764DE9")]
    public class ApndDatas : Table {

        public ApndDatas() {
            this.Columns.AddColumns( new string[]{ "TYPE", "FORM_TYPE", "APND_DATA_NO", "FILE_NO",
                                              "APND_FILE_NM", "APND_FILE_SZ", "LOCAL_FILE_PTH", "INSUP_TP_CD", "FOM_REF_BIZ_TP_CD",
                                              "APND_FILE_TBL_CZITM_CD", "APND_FILE_FOM_CZITM_CD", "ROW_STAT"} );
            // The key is assigned only after the columns exist, because Columns.Add and AddColumns
            // return without adding anything once the table key is APND_DATA_NO.
            _key = "APND_DATA_NO";
        }
            
        /// <summary>
        /// Removes rows only; the column layout stays, so the table can be refilled.
        /// </summary>
        public override void Clear() {
            _rows.Clear();
        }

        /// <summary>
        /// Appends rather than replaces. Each source row gets a new row here, filled by column
        /// position up to the source's column count.
        /// </summary>
        public void Copy(ApndDatas copyApndData) {
            for ( int rowIndex = 0; rowIndex < copyApndData.Rows.Count; rowIndex++ ) {
                AddRow();
                for ( int colIndex = 0; colIndex < copyApndData.Columns.Count; colIndex++ ) {
                    this.Rows[ this.Rows.Count - 1 ][ colIndex ].Value = copyApndData.Rows[ rowIndex ][ colIndex ].Value;
                }
            }
        }
    }
}
