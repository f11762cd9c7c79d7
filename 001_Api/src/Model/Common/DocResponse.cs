/*
 * Plain JSON shapes for document-server replies: a list envelope, a single-item envelope, an
 * attachment upload description and a menu/form list. Unlike Response<T>, Result here is a bool
 * and no JSON property attributes are set.
 */
using System.Collections.Generic;

namespace Elmetro.Di.Api.Model.Common
{
    /// <summary>
    /// e-form 서버(DocServer) 응답: 목록
    /// </summary>
    public class DocResponse<T>
    {
        /// <summary>
        /// DocFileUpDownloader fills ErrorCode with a message key even on success, so a non-empty
        /// ErrorCode does not by itself mean failure.
        /// </summary>
        public bool Result { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public List<T> Data { get; set; }
    }

    /// <summary>
    /// e-form 서버(DocServer) 응답: 한 건
    /// </summary>
    public class DocSingleResponse<T>
    {
        public bool Result { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public T Data { get; set; }
    }

    /// <summary>
    /// e-form 첨부파일 ({DocServer.File}/upload)
    /// </summary>
    public class DocFileInfo
    {
        public string ApndDataNo { get; set; }
        public string FileNo { get; set; }
        public string LocalFilePth { get; set; }
        public string ApndFileNm { get; set; }
        /// <summary>
        /// The lower-case name is kept as it stands; its value goes out as the formtype upload
        /// field.
        /// </summary>
        public string formtype { get; set; }
        public string DocType { get; set; }
        public string InsupTpCd { get; set; }
        public string FomRefBizTpCd { get; set; }
    }

    /// <summary>
    /// 메뉴/서식 목록 응답 (selectLinkUrl, selectStdFomList): data[] 의 각 행
    /// </summary>
    public class JsonResponse
    {
        public bool Result { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public Elmetro.Di.Api.Model.Response.APIDataJson[] Data { get; set; }

        /// <summary>
        /// Null Data counts as zero rows, so callers can test the count without a null check.
        /// </summary>
        public int LenOfData()
        {
            return Data == null ? 0 : Data.Length;
        }
    }
}
