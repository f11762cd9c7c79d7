/*
 * Moves attachment files over HTTP, using HttpUtil's Url, Timeout and token headers. Upload
 * methods gather form fields, and PostFile sends them together with the file as one multipart
 * body; the reply is then deserialized into the caller's type. Download methods append a query to
 * Url, and GetFile streams the reply into a file. DocFileUpDownloader reuses both paths with the
 * document server's field and query names. Url must be set before any call, since every request is
 * built from it.
 */
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.File;
using Elmetro.Di.Api.Model.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// 의뢰/회송 첨부파일 업로드(multipart/form-data)와 다운로드 (GET, 받은 내용을 파일로 저장)
    /// </summary>
    public class FileUpDownloader : HttpUtil
    {
        /// <summary>
        /// T is the reply type the caller expects. The server's JSON is deserialized straight into
        /// it, with no result check here.
        /// </summary>
        public T Upload<T>(HFileInfo info)
        {
            // Enum members are sent as their EnumStringValue codes. A member without that
            // attribute yields null, which string.Format in PostFile writes as an empty value.
            Dictionary<string, string> fields = new Dictionary<string, string>
            {
                { "referralType", info.ReferralType.ToStringValue() },
                { "fileName", info.FileName },
                { "reqSdbkNo", info.RequestSendBackNumber },
                { "fileType", info.FileType.ToStringValue() },
                { "size", info.Size },
                { "ykiho", info.OrganizationNumber }
            };
            return JsonConvert.DeserializeObject<T>(PostFile(fields, info.FilePath));
        }

        public HResp DownloadbyId(string fileNo, string path)
        {
            // The id is URL-escaped before joining, so fileNo "a b" gives the query fileNo=a%20b.
            return SaveTo(string.Format("fileNo={0}", Uri.EscapeDataString(fileNo)), path);
        }

        public HResp Download(string serverPath, string localPath)
        {
            return SaveTo(string.Format("filePath={0}", Uri.EscapeDataString(serverPath)), localPath);
        }

        /// <summary>
        /// Success is set only after GetFile returns. A failed request throws out of here rather
        /// than returning Success false.
        /// </summary>
        private HResp SaveTo(string query, string path)
        {
            HResp resp = new HResp();
            resp.StringValue = GetFile(query, path);
            resp.Success = true;
            return resp;
        }

        /// <summary>
        /// 파일 part 와 필드를 multipart/form-data 로 POST 하고 응답 본문을 돌려준다
        /// </summary>
        internal string PostFile(Dictionary<string, string> fields, string filePath)
        {
            // Each request gets a fresh boundary of "----" plus 32 hex digits from a new GUID.
            string boundary = "----" + Guid.NewGuid().ToString("N");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.Timeout = Timeout;
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // Token headers come from HttpUtil, so uploads carry the same authentication as other
            // requests.
            SetTokenHeaders(request);

            using (MemoryStream body = new MemoryStream())
            {
                foreach (KeyValuePair<string, string> field in fields)
                {
                    // Each field part is the boundary line, a Content-Disposition line with the
                    // field name, a blank line, the value, and CRLF.
                    Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", boundary, field.Key, field.Value));
                }
                Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, Path.GetFileName(filePath)));
                // The whole file is read into memory and copied into the buffered body before
                // anything is sent.
                byte[] data = System.IO.File.ReadAllBytes(filePath);
                body.Write(data, 0, data.Length);
                // The closing boundary ends with two extra dashes, which marks the end of the
                // multipart body.
                Write(body, string.Format("\r\n--{0}--\r\n", boundary));

                // Building the body in memory first lets ContentLength be set exactly before the
                // request stream opens.
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    body.WriteTo(stream);
                }
            }

            // Non-success HTTP statuses make GetResponse throw WebException, so server errors
            // surface as exceptions.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Url?query 를 받아 path 에 저장한다 (path 가 폴더면 서버가 준 파일 이름으로). 저장한 경로를 돌려준다
        /// </summary>
        internal string GetFile(string query, string path)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.Format("{0}?{1}", Url, query));
            request.Method = "GET";
            request.Timeout = Timeout;
            SetTokenHeaders(request);

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                // When path is an existing folder, the file name comes from Content-Disposition,
                // or else from the last segment of the final response URL.
                if (Directory.Exists(path))
                {
                    string disposition = response.Headers["Content-Disposition"] ?? string.Empty;
                    int i = disposition.IndexOf("filename=", StringComparison.OrdinalIgnoreCase);
                    // For example, the header attachment; filename="a.pdf" yields the text after
                    // the 9-character "filename=". Quotes, spaces and semicolons are then trimmed
                    // from both ends, giving a.pdf.
                    path = Path.Combine(path, i < 0 ? Path.GetFileName(response.ResponseUri.AbsolutePath) : disposition.Substring(i + 9).Trim('"', ' ', ';'));
                }
                using (Stream input = response.GetResponseStream())
                using (FileStream output = System.IO.File.Create(path))
                {
                    input.CopyTo(output);
                }
            }
            // Returns the final file path, including the chosen name when a folder was given.
            return path;
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>
    /// e-form 첨부파일 업로드/다운로드 (DocServer.File)
    /// </summary>
    public class DocFileUpDownloader : FileUpDownloader
    {
        public T Upload<T>(DocFileInfo info)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>
            {
                { "apndDataNo", info.ApndDataNo },
                { "apndFileNm", info.ApndFileNm },
                { "formtype", info.formtype },
                { "docType", info.DocType },
                { "insupTpCd", info.InsupTpCd },
                { "fomRefBizTpCd", info.FomRefBizTpCd }
            };
            // Uses the same multipart sender with the document server's field names, taking the
            // file from LocalFilePth.
            return JsonConvert.DeserializeObject<T>(PostFile(fields, info.LocalFilePth));
        }

        public DocSingleResponse<DBNull> Download(string apndDataNo, string fileNo, string downloadPath)
        {
            // The ids go into the query as given. The path GetFile returns is discarded, and a
            // fixed success reply with message key msg.common.download is returned.
            GetFile(string.Format("apndDataNo={0}&fileNo={1}", apndDataNo, fileNo), downloadPath);
            return new DocSingleResponse<DBNull> { Result = true, ErrorCode = "msg.common.download" };
        }

        public DocSingleResponse<DBNull> downRvStdInqFile(string apndGrpDocNo, string apndFileId, string downloadPath)
        {
            // Same pattern, with apndGrpDocNo and apndFileId as the query keys.
            GetFile(string.Format("apndGrpDocNo={0}&apndFileId={1}", apndGrpDocNo, apndFileId), downloadPath);
            return new DocSingleResponse<DBNull> { Result = true, ErrorCode = "msg.common.download" };
        }
    }
}
