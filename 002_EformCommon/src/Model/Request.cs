/*
 * Holds one form submission as metadata pairs, element pairs, named grid tables and attachment
 * rows, and flattens them into a DataSet with two tables for sending. SetValueData writes one
 * ValueData row for each metadata entry except DOC_NO, each element and each table cell, tagging
 * every row with its source. Attachment rows are copied to FileData after rows marked "C" have
 * their file name and size refreshed from the local file. Clear empties all five collections,
 * including the protected Subdata, which SetValueData does not read.
 */
namespace ELMETRO.EformEntry.Model
{
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Runtime.InteropServices;

    [Guid("C93D9892-7619-4647-B99B-238EE183CCDA"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class Request
    {
        public Request()
        {
        }

        public virtual void Clear()
        {
            this.Metadata.Clear();
            this.Elements.Clear();
            this.Tables.Clear();
            this.ApndDatas.Clear();
            this.Subdata.Clear();
        }

        /// <summary>
        /// ROWINDEX and ROWCNT are "-1" for metadata and elements; table cells carry their
        /// zero-based row index and the table's row count. For example, a table with 2 rows and 3
        /// columns adds 6 rows with ROWINDEX 0,0,0,1,1,1 and ROWCNT 2. END_GB is "N" on every row.
        /// </summary>
        protected DataSet SetValueData()
        {
            DataSet set = new DataSet();
            DataTable table = new DataTable("ValueData");
            table.Columns.Add("TBL_FOM_CZITM_CD");
            table.Columns.Add("FOM_CZITM_CD");
            table.Columns.Add("VALUE");
            table.Columns.Add("ROWINDEX");
            table.Columns.Add("ROWCNT");
            table.Columns.Add("END_GB");
            DataTable table2 = new DataTable("FileData");
            table2.Columns.Add("FORM_TYPE");
            table2.Columns.Add("APND_FILE_NM");
            table2.Columns.Add("APND_FILE_SZ");
            table2.Columns.Add("LOCAL_FILE_PTH");
            table2.Columns.Add("APND_DATA_NO");
            table2.Columns.Add("FILE_NO");
            table2.Columns.Add("ROW_STAT");
            foreach (Data data in (IEnumerable) this.Metadata)
            {
                // DOC_NO is kept out of the value rows.
                if (!data.Key.Equals("DOC_NO"))
                {
                    table.Rows.Add(new object[] { "METADATA", data.Key, data.Value, "-1", "-1", "N" });
                }
            }
            foreach (Data data2 in (IEnumerable) this.Elements)
            {
                table.Rows.Add(new object[] { "ELEMENTS", data2.Key, data2.Value, "-1", "-1", "N" });
            }
            foreach (Table table3 in (IEnumerable) this.Tables)
            {
                for (int i = 0; i < table3.Rows.Count; i++)
                {
                    for (int j = 0; j < table3.Columns.Count; j++)
                    {
                        // The table's name goes in TBL_FOM_CZITM_CD and the column key goes in
                        // FOM_CZITM_CD; cells are written row by row, in column order.
                        table.Rows.Add(new object[] { table3.Key, table3.Rows[i][j].Key, table3.Rows[i][j].Value, i.ToString(), table3.Rows.Count, "N" });
                    }
                }
            }
            if (this.ApndDatas.Rows.Count > 0)
            {
                for (int k = 0; k < this.ApndDatas.Rows.Count; k++)
                {
                    // Only rows whose ROW_STAT is "C" get their file details refreshed; other rows
                    // are copied as they stand.
                    if (this.ApndDatas.Rows[k]["ROW_STAT"].Value.Equals("C"))
                    {
                        try
                        {
                            // The refreshed name and size are written back into ApndDatas itself,
                            // so building the set also changes the model.
                            FileInfo info = new FileInfo(this.ApndDatas.Rows[k]["LOCAL_FILE_PTH"].Value);
                            if (info.Exists)
                            {
                                this.ApndDatas.Rows[k]["APND_FILE_NM"].Value = info.Name;
                                this.ApndDatas.Rows[k]["APND_FILE_SZ"].Value = info.Length.ToString();
                            }
                            else
                            {
                                this.ApndDatas.Rows[k]["APND_FILE_NM"].Value = string.Empty;
                                this.ApndDatas.Rows[k]["APND_FILE_SZ"].Value = "0";
                            }
                        }
                        catch (Exception)
                        {
                            this.ApndDatas.Rows[k]["APND_FILE_NM"].Value = string.Empty;
                            this.ApndDatas.Rows[k]["APND_FILE_SZ"].Value = "0";
                        }
                    }
                    // FileData rows keep the same order as the ApndDatas rows.
                    table2.Rows.Add(new object[] { this.ApndDatas.Rows[k]["FORM_TYPE"].Value, this.ApndDatas.Rows[k]["APND_FILE_NM"].Value, this.ApndDatas.Rows[k]["APND_FILE_SZ"].Value, this.ApndDatas.Rows[k]["LOCAL_FILE_PTH"].Value, this.ApndDatas.Rows[k]["APND_DATA_NO"].Value, this.ApndDatas.Rows[k]["FILE_NO"].Value, this.ApndDatas.Rows[k]["ROW_STAT"].Value });
                }
            }
            set.Tables.Add(table);
            set.Tables.Add(table2);
            return set;
        }

        public Data Metadata { get; set; } = new Data();

        public Data Elements { get; set; } = new Data();

        public Tables Tables { get; set; } = new Tables();

        public ApndDatas ApndDatas { get; set; } = new ApndDatas();

        protected Data Subdata { get; set; } = new Data();

        /// <summary>
        /// Returns the YKIHO metadata value, or an empty string when that key is absent.
        /// </summary>
        protected string Ykiho
        {
            get
            {
                string result = string.Empty;
                if (Metadata.ContainsKey("YKIHO"))
                {
                    result = Metadata["YKIHO"].Value;
                }
                return result;
            }
        }
    }
}
