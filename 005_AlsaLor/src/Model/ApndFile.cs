/*
 * Describes one attached file to COM clients, filling its details from disk through chained
 * setters. Assigning a non-empty LocalFilePth runs SetFile, which sets FileNm and FileSz. Setting
 * FileSz runs SetFileViewSize, which turns the byte count into a readable FileViewSz. Setting
 * FileSz directly runs only that second step. FileTp and FileNo are plain stored values with no
 * side effects.
 */
using System;
using AlsaLor.Enum;
using System.IO;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    /// <summary>
    /// AutoDual exposes every public member to COM through a generated dual interface, and the
    /// fixed Guid keeps the class identity stable for registered clients.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("08A1C2BB-B68E-3939-A96B-A3ADE0111B90")]
    public class ApndFile
    {

        #region Private Field
        private FileTpEnum fileTp;
        private String localFilePth;
        private String fileNm;
        private String fileViewSz;
        private String fileSz;
        private String fileNo;
        #endregion

        #region Public Property

        public FileTpEnum FileTp
        {
            set { fileTp = value; }
            get { return fileTp; }
        }
        public String LocalFilePth
        {
            set 
            { 
                // The path is stored before SetFile runs because SetFile reads it back through the
                // getter. A null or empty path is stored but leaves the name and sizes as they
                // were.
                localFilePth = value;
                if (localFilePth != null && !String.IsNullOrEmpty(localFilePth))
                {
                    SetFile();
                }
            }
            get { return localFilePth; }
        }
        public String FileNm
        {
            set { fileNm = value; }
            get { return fileNm; }
        }
        public String FileViewSz
        {
            set { fileViewSz = value; }
            get { return fileViewSz; }
        }
        public String FileSz
        {
            set 
            { 
                // Stored first because SetFileViewSize parses this field rather than taking a
                // parameter.
                fileSz = value;
                if (fileSz != null && !String.IsNullOrEmpty(fileSz))
                {
                    SetFileViewSize();
                }
            }
            get { return fileSz; }
        }
        public String FileNo
        {
            set { fileNo = value; }
            get { return fileNo; } 
        }

        #endregion

        #region Constructor

        #endregion

        #region Public Method

        #endregion

        #region Private Method

        private void SetFile()
        {
            FileNm = Path.GetFileName(LocalFilePth);
            // FileInfo.Length throws if the path names no existing file. FileNm has already been
            // set on the line above, so in that case the name is updated but FileSz and FileViewSz
            // are not.
            FileInfo fileInfo = new FileInfo(LocalFilePth);
            FileSz = Convert.ToString(fileInfo.Length);
        }

        private void SetFileViewSize()
        {
            try
            {
                // Convert.ToInt64 throws on text that is not an integer. The empty catch then
                // leaves FileViewSz at its previous value.
                FileViewSz = GetFileSize(Convert.ToInt64(fileSz));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks the largest binary unit that fits (GB = 2^30, MB = 2^20, KB = 2^10 bytes), rounds
        /// to two decimals and appends the unit, using the current culture's decimal separator. For
        /// example, 1536 gives 1.5 and "1.5 KB", and 5000000 gives 4.768… and "4.77 MB". Counts of
        /// zero or below keep the initial default text.
        /// </summary>
        private String GetFileSize(Double byteCount)
        {
            String size = "O Bytes";

            if (byteCount >= 1073741824.0)
            {
                size = String.Format("{0:##.##}", Math.Round(byteCount / 1073741824.0, 2) + " GB");
            }
            else if (byteCount >= 1048576.0)
            {
                size = String.Format("{0:##.##}", Math.Round(byteCount / 1048576.0, 2) + " MB");
            }
            else if (byteCount >= 1024.0)
            {
                size = String.Format("{0:##.##}", Math.Round(byteCount / 1024.0, 2) + " KB");
            }
            else if (byteCount > 0 && byteCount < 1024.0)
            {
                // Counts under 1024 are printed without conversion, e.g. 512 becomes "512 Bytes".
                size = String.Format("{0:##.##}", byteCount + " Bytes");
            }
            return size;
        }

        #endregion

        #region IDisposable Method
        public void Dispose()
        {

        }
        #endregion
    }
}
