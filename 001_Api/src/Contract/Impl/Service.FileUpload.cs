/*
 * Part of Service that hands image attachments to a separate uploader program, plus a byte-adding
 * hex encoder. For form version 091, CheckFiles pulls image result files that have neither Id nor
 * UpFlag out of the attachment list into the static _fileUpList. UpdateFileUpload later queues
 * each of them through FileUpListUtil and starts the uploader. OpenFileUpload launches
 * Elmetro.Di.FileUpload.exe from the startup folder and waits, then SendData passes it either the
 * current public token or a reload command through a window message. The list and token are
 * static, so CheckFiles must run before UpdateFileUpload for the same request.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Hl7.Fhir.Model;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Api.Contract.Impl
{
    public partial class Service : IService, IDisposable
    {

        public string encrypt(string str, string privateKey)
        {
            Console.WriteLine("encrypt start ===================");

            // The output has two hex digits per UTF-8 byte of str; an empty str makes
            // byteArrayToHex return null and the ToUpper call throw.
            byte[] key = StringToBytes(privateKey);
            byte[] enc = StringToBytes(str);

            for (int i = 0; i < enc.Length; i++)
            {
                if (i < key.Length)
                {
                    // Each text byte gets the key byte at the same position added with byte
                    // wraparound, and bytes past the key's length stay as they are. For example,
                    // 0x41 plus 0x42 gives 0x83, written "83", and 0xF0 plus 0x20 wraps to 0x10.
                    enc[i] = (byte)(enc[i] + key[i]);
                }
            }
            //암,복호화의 문자줄수는 같아야 한다.
            String strEnc = byteArrayToHex(enc).ToUpper();
            Console.WriteLine(strEnc);

            Console.WriteLine("encrypt end ===================");

            return strEnc;

        }

        public byte[] StringToBytes(String str)
        {
            return Encoding.UTF8.GetBytes(str);
        }
        
        public String byteArrayToHex(byte[] ba)
        {
            // Null or empty input gives null rather than an empty string.
            if (ba == null || ba.Length == 0)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder(ba.Length * 2);
            string hexNumber;

            for (int x = 0; x < ba.Length; x++)
            {
                // Masking keeps the value in 0 to 255. On a little-endian machine ToHexString puts
                // the least significant byte first, so the first two digits are this byte, e.g.
                // 0x83 gives "83000000" and "83" is kept.
                hexNumber = ToHexString(0xff & ba[x]);

                sb.Append((hexNumber).Substring(0, 2));
            }

            return sb.ToString();
        }

        public string ToHexString(int nor)
        {
            // BitConverter uses the machine's byte order, so on little-endian hardware 1 gives
            // "01000000".
            byte[] bytes = BitConverter.GetBytes(nor);
            string hex = "";

            for (int i = 0; i < bytes.Length; i++)
            {
                hex += bytes[i].ToString("X2");
            }

            return hex;
        }

        /// <summary>
        /// These statics are shared by every Service instance; _fileUpList carries the files set
        /// aside by CheckFiles until UpdateFileUpload queues them.
        /// </summary>
        private static LogUtil _logUtil = System.Runtime.Serialization.FormatterServices.GetSafeUninitializedObject(typeof(LogUtil)) as LogUtil;
        private static FileUpListUtil _fileUtil = System.Runtime.Serialization.FormatterServices.GetSafeUninitializedObject(typeof(FileUpListUtil)) as FileUpListUtil;
        private static HApndFile[] _fileUpList = null;
        private static readonly string logger = "Agent";
        public static bool bExec = false;

        /// <summary>
        /// Data passed to the uploader window by SendMessage: cbData is the byte count of the text
        /// plus one for the terminator, and lpData is marshalled as a pointer to an ANSI string.
        /// </summary>
        public struct CDS
        {
            public IntPtr dwData;
            public uint cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        public HApndFile[] CheckFiles(HApndFile[] ApndFiles, string FomVer)
        {
            // Any form version other than 091 returns the input array itself and leaves any
            // _fileUpList from an earlier call in place.
            if (string.IsNullOrEmpty(FomVer) || FomVer != "091")
            {
                return ApndFiles;
            }

            // The first pass counts matching files so both arrays can be sized exactly. For
            // example, 5 files with 2 new image results give a returned array of 3 and an upload
            // list of 2, with order kept in each.
            int upCnt = 0;
            HApndFile[] backHApndFile = null;
            _fileUpList = null;

            foreach (HApndFile af in ApndFiles)
            {
                if (HFileTpEnum.ImageResultFile == af.FileTp && string.IsNullOrEmpty(af.Id) && string.IsNullOrEmpty(af.UpFlag))
                {
                    upCnt++;
                }
            }

            int n = 0;
            backHApndFile = new HApndFile[ApndFiles.Count() - upCnt ];
            int k = 0;
            _fileUpList = new HApndFile[upCnt];

            foreach (HApndFile af in ApndFiles)
            {
                if (HFileTpEnum.ImageResultFile == af.FileTp && string.IsNullOrEmpty(af.Id) && string.IsNullOrEmpty(af.UpFlag))
                {
                    _fileUpList[k] = af;
                    k++;
                }
                else
                {
                    backHApndFile[n] = af;
                    n++;
                }
            }

            return backHApndFile;
        }

        public void UpdateFileUpload(string yadmId, FileUpListUtil.BizMode bizMode, FileUpListUtil.FileUpMode fuMode, string reqSdbkNo, string reqSdbkRlyNo)
        {
            // Does nothing when CheckFiles set aside no files.
            if (_fileUpList != null && _fileUpList.Count() > 0)
            {
                string yadmidSignedDatapath = string.Empty;

                // The signed data path is passed only when tokens are in use; otherwise an empty
                // string goes to FileUpListUtil.
                if (_useToken)
                {
                    yadmidSignedDatapath = _yadmidSignedDatapath;
                }
                // Every queued file from this call gets the same total count and the same
                // yyyyMMddHHmmss timestamp.
                int totalCount = _fileUpList.Count();
                string upDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");

                foreach (HApndFile af in _fileUpList)
                {
                    if (string.IsNullOrEmpty(af.Id))
                    {
                        _fileUtil.AddFile(yadmId, bizMode, fuMode, reqSdbkNo, upDateTime, reqSdbkRlyNo, af, totalCount, yadmidSignedDatapath);
                    }
                }
                OpenFileUpload();
            }
        }
        public HResp HOpenFileUpload()
        {
            HResp backResp = new HResp();

            try
            {
                // OpenFileUpload reports failure by returning an exception, not by throwing; this
                // turns it into an error HResp, and on success the HResp carries a fixed Korean
                // notice.
                Exception openError = OpenFileUpload();

                if (openError != null)
                {
                    return ResponseError(backResp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", openError.Message, openError);
                }

                backResp.StringValue = "파일전송업로더를 실행합니다.";
                backResp.Success = true;
            }
            catch (Exception e)
            {
                return ResponseError(backResp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }
            return backResp;
        }
        public Exception OpenFileUpload()
        {
            // The uploader executable must sit in the application's startup folder.
            string strExePath = Application.StartupPath + "\\Elmetro.Di.FileUpload.exe";

            try
            {
                Thread.Sleep(200);
                Process.Start(strExePath, "");
                // The two-second wait gives the new process time to appear before SendData
                // searches for it. If it has not appeared, SendData fails and this is only logged,
                // and null is still returned.
                Thread.Sleep(2000);

                if (!SendData())
                {
                    Console.WriteLine("업로더로 데이터전달 실패");
                    _logUtil.SaveErrorLog("업로더로 데이터전달 실패", logger, "ERROR");
                }

            }
            catch (Win32Exception a)
            {
                Console.WriteLine(a.StackTrace);
                _logUtil.SaveErrorLog(a.StackTrace, logger, "ERROR");
                return a;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                _logUtil.SaveErrorLog(e.StackTrace, logger, "ERROR");
                return e;
            }
            return null;


        }

        private bool SendData()
        {
            Process[] processlist = Process.GetProcesses();

            foreach(Process proc in processlist)
            {
                // The first process whose name starts with Elmetro.Di.FileUpload is taken, but the
                // window is found by the title FileUpload, not through that process.
                if(proc.ProcessName.StartsWith("Elmetro.Di.FileUpload"))
                {
                    IntPtr intPtr = FindWindow(null, "FileUpload");

                    string _strSend = string.Empty;

                    // The message is six pipe-separated fields: TOKEN followed by key, user id,
                    // token id, verifier and MAC algorithm, or RELOAD followed by five empty
                    // fields.
                    if (_useToken)
                    {
                        // With tokens on but no public token yet, nothing is sent and false is
                        // returned.
                        if(null== PublicTokenService._publicToken)
                        {
                            return false;
                        }

                        string _strValue1 = "TOKEN";
                        string _strValue2 = PublicTokenService._publicToken.Key.ToString();
                        string _strValue3 = PublicTokenService._publicToken.UserId.ToString();
                        string _strValue4 = PublicTokenService._publicToken.ToKenId.ToString();
                        string _strValue5 = PublicTokenService._publicToken.Verifier.ToString();
                        string _strValue6 = PublicTokenService._publicToken.MacAlgorithm.ToString();

                        _strSend = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", _strValue1, _strValue2, _strValue3, _strValue4, _strValue5, _strValue6);

                    }
                    else
                    {
                        string _strValue1 = "RELOAD";
                        _strSend = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", _strValue1, "","","","","");
                    }

                    // These bytes only supply the length; the string itself is marshalled from
                    // lpData.
                    byte[] bData = Encoding.Default.GetBytes(_strSend);

                    CDS cds = new CDS();
                    cds.dwData = IntPtr.Zero;
                    cds.cbData = Convert.ToUInt32(bData.Length + 1);
                    cds.lpData = _strSend;

                    // The result of SendMessage is not read, so true means a matching process
                    // existed, not that the window took the text.
                    SendMessage(intPtr, 0x4A, IntPtr.Zero, ref cds);

                    return true;
                }
            }
            // False when no uploader process is running.
            return false;
        }

        public void HClearToken()
        {
            // Clears the static public token through TokenUtil, which also affects
            // DynamicMcService and SendData, since both read it.
            _tokenUtil.HClearToken(ref PublicTokenService._publicToken);
        }
    }
}
