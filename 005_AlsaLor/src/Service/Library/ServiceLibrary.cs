/*
 * A COM-visible facade that forwards calls to a WCF referral web service and converts the replies
 * into COM-facing models. Every public method builds a new ServiceClient from the shared Binding
 * and Url, makes one service call, and passes the result through a translator's ConvertToCom.
 * Binding is set once by the constructor through InitBinding and can be replaced along with Url at
 * any time; each call reads both when it starts. Failures inside the call become a response object
 * with Success false and the exception message, while an empty Url throws before any client is
 * made.
 */
using System;
using System.ServiceModel;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Enum;
using AlsaLor.Enum;
using AlsaLor.Extension;
using AlsaLor.EntityTranslator;
using AlsaLor.Model;
using Api = Elmetro.Di.Api;

namespace AlsaLor.Service.Library
{   
    /// <summary>
    /// AutoDual exposes the public methods and properties of this class to COM clients through a
    /// dual interface, and the fixed Guid keeps the class identity the same across builds so
    /// registered clients can still find it.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("80703E36-F48B-343A-AD82-576624E76589")]
    public class ServiceLibrary
    {
        #region constant

        /// <summary>
        /// Error code placed in ErrCd when a call fails on this side, as opposed to codes returned
        /// by the service, so callers can tell local failures from service errors.
        /// </summary>
        private const string COM_INTERNAL_ERROR = "Com_Internal_Error";

        #endregion

        #region member
        /// <summary>
        /// Shared by all calls; each method reads it when it builds its ServiceClient, so a
        /// replacement takes effect from the next call on.
        /// </summary>
        private WSHttpBinding binding;
        /// <summary>
        /// Endpoint address read by every call; most methods refuse to run while it is null or
        /// empty.
        /// </summary>
        private string url;
        #endregion

        #region ctor
        /// <summary>
        /// Sets up a ready-to-use instance with no arguments, which COM activation needs, pointing
        /// at a local endpoint until the caller assigns Url.
        /// </summary>
        public ServiceLibrary()
        {
            // Binding and Url do not depend on each other, so the order of these two steps does
            // not matter; both must be set before the first call.
            this.InitBinding();
            this.Url = "http://localhost:3333/rm";
        }
        #endregion

        #region property

        /// <summary>
        /// Can be changed between calls; no client is cached, so the next method call connects to
        /// the new address.
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        /// <summary>
        /// Lets a caller swap in a differently configured binding; the new one is used from the
        /// next call on, as nothing keeps a reference to the old one.
        /// </summary>
        public WSHttpBinding Binding
        {
            get { return binding; }
            set { binding = value; }
        }

        #endregion

        #region private

        /// <summary>
        /// Builds the one WSHttpBinding used by every call: three-minute timeouts, text UTF-8
        /// messages, very large size quotas and no security.
        /// </summary>
        private void InitBinding()
        {
            this.Binding = new WSHttpBinding();

            // Each of the four timeouts is three minutes, so a stuck open, send, receive or close
            // can hold the calling COM thread for up to that long before the call fails into the
            // catch block.
            this.Binding.OpenTimeout = new TimeSpan(0, 3, 0);
            this.Binding.CloseTimeout = new TimeSpan(0, 3, 0);
            this.Binding.ReceiveTimeout = new TimeSpan(0, 3, 0);
            this.Binding.SendTimeout = new TimeSpan(0, 3, 0);

            // Proxy settings are set twice in this method; the later assignment to
            // UseDefaultWebProxy below is the one in effect.
            this.Binding.BypassProxyOnLocal = false;
            this.Binding.UseDefaultWebProxy = true;
            this.Binding.AllowCookies = false;

            // Int32.MaxValue, about 2 GB, removes the practical limit on reply size, so large
            // lists or file results are not rejected for size.
            this.Binding.MaxBufferPoolSize = Int32.MaxValue;
            this.Binding.MaxReceivedMessageSize = Int32.MaxValue;
            // Plain text encoding in UTF-8; the service endpoint must use the same encoding or
            // messages will not be read.
            this.Binding.MessageEncoding = WSMessageEncoding.Text;
            this.Binding.TextEncoding = System.Text.Encoding.UTF8;

            // Depth limit of 32 nested XML elements; replies nested deeper are rejected while
            // being read, even though the length quotas are unlimited.
            this.Binding.ReaderQuotas.MaxDepth = 32;
            this.Binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            this.Binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            // 4096 bytes per read limits each read chunk, not the total message size.
            this.Binding.ReaderQuotas.MaxBytesPerRead = 4096;
            this.Binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;

            // These transport credential values sit alongside a security mode of None, set just
            // below.
            this.Binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            this.Binding.Security.Transport.Realm = "";
            // Mode None sends messages over HTTP with neither transport nor message security,
            // which matches an http address in Url.
            this.Binding.Security.Mode = SecurityMode.None;
            this.Binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
            // This later assignment is the value in effect, so the binding does not go through the
            // system default proxy.
            this.Binding.UseDefaultWebProxy = false;
        }

        #endregion

        #region public

        #region 기초코드

        /// <summary>
        /// Calls the service token-clearing operation and returns nothing; unlike the other methods
        /// it does not check Url first, and any failure is caught and the channel aborted without
        /// telling the caller.
        /// </summary>
        public void ClearToken()
        {
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                RespYadm result = new RespYadm();
                try
                {
                    // A failure here, including an empty Url reaching the EndpointAddress, ends up
                    // in the catch or escapes from the client constructor before the try.
                    client.HClearToken();
                }
                catch (Exception)
                {
                    // Abort closes the channel at once, so the using block's Dispose finds it
                    // already closed and does not try a graceful close on a faulted channel.
                    client.Abort();
                }
            }
        }

        /// <summary>
        /// Looks up a list for the given id; the service name filter is always sent empty, so this
        /// method cannot narrow by name.
        /// </summary>
        public RespYadm SrchReqRcvYadmList(string pYadmId)
        {
            #region 파라메터 유무 검사
            // Checked before any client is made; an empty Url throws a plain Exception to the
            // caller instead of returning a failed response.
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            // A new client per call, disposed at the end of the using block, so no connection or
            // session state is kept between calls.
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    // An empty name is passed to the name filter of the service call.
                    String yadmNm = String.Empty;
                    // Exceptions from the translator are caught too, so a reply that cannot be
                    // converted also comes back as COM_INTERNAL_ERROR.
                    return RespYadmTrns.ConvertToCom(client.HSrchReqRcvYadmList(pYadmId, yadmNm));
                }
                catch (Exception ex)
                {
                    // Aborts before building the error response so Dispose on leaving the using
                    // block does not throw a second exception over this one.
                    client.Abort();
                    // Callers check Success first; ErrCd COM_INTERNAL_ERROR marks a failure on
                    // this side, and ErrMsg carries the exception message.
                    return new RespYadm()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Fetches info for one id and converts it with RespSrchYadmInfoTrns; same Url check,
        /// per-call client and error mapping as the other lookups.
        /// </summary>
        public RespSdbkYadmInfo SrchSdbkYadmInfoList(string pYadmId)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespSrchYadmInfoTrns.ConvertToCom(client.HSrchSdbkYadmInfoList(pYadmId));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespSdbkYadmInfo()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Passes both the id and the province-level code pSidoCd straight to the service; either
        /// may be null or empty, and the method adds no check of its own.
        /// </summary>
        public RespSdbkYadmAddrCity SrchSdbkYadmAddrCityList(string pYadmId, string pSidoCd)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespSrchYadmAddrCityTrns.ConvertToCom(client.HSrchSdbkYadmAddrCityList(pYadmId, pSidoCd));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespSdbkYadmAddrCity()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Same pattern as the city lookup, with a city name in place of a code as the second
        /// filter.
        /// </summary>
        public RespSdbkYadmAddrDtl SrchSdbkYadmAddrDtlList(string pYadmId, string pCityNm)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespSrchYadmAddrDtlTrns.ConvertToCom(client.HSrchSdbkYadmAddrDtlList(pYadmId, pCityNm));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespSdbkYadmAddrDtl()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Turns the optional filter object into the flat argument list of HSrchSdbkYadmList; with
        /// a null filter every string goes as empty, clbtYn as false and both code arrays as null.
        /// </summary>
        public RespSdbkYadm SrchSdbkYadmList(string pYadmId, ParamSdbkYadm pParamSdbkYadm)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    // Defaults used when pParamSdbkYadm is null; they are replaced as a group when
                    // it is given.
                    String reqYn = String.Empty;
                    String yadmNm = String.Empty;
                    String sidoCd = String.Empty;
                    String sgguCd = String.Empty;
                    String emdongNm = String.Empty;
                    String emdongTp = String.Empty;
                    bool clbtYn = false;
                    String curPageNo = String.Empty;
                    String[] dgsbjtCds = null;
                    String[] spcDivCds = null;
                    // With a filter present, each property is copied as-is, so a null property
                    // inside the filter is sent as null, not as empty.
                    if (pParamSdbkYadm != null)
                    {
                        // RcvYadmId from the filter fills the argument slot held by reqYn.
                        reqYn = pParamSdbkYadm.RcvYadmId;
                        yadmNm = pParamSdbkYadm.RcvYadmNm;
                        sidoCd = pParamSdbkYadm.SidoCd;
                        sgguCd = pParamSdbkYadm.SgguCd;
                        emdongNm = pParamSdbkYadm.EmdongNm;
                        emdongTp = pParamSdbkYadm.EmdongTp;
                        clbtYn = pParamSdbkYadm.ClbtYn;
                        curPageNo = pParamSdbkYadm.CurPage;

                        // Lists collect the codes so they can be sent as arrays; when a filter is
                        // present the arrays are never null, only possibly empty.
                        System.Collections.Generic.List<String> dgsbjtCdList = new System.Collections.Generic.List<String>();
                        System.Collections.Generic.List<String> spcDivCdList = new System.Collections.Generic.List<String>();
                        // A null list of department infos leaves the department code array empty
                        // rather than null; for example, two entries give an array of their two
                        // DgsbjtCd values in the same order.
                        if (pParamSdbkYadm.SdbkYadmDeptInfos != null)
                        {
                            foreach (var dsi in pParamSdbkYadm.SdbkYadmDeptInfos)
                            {
                                dgsbjtCdList.Add(dsi.DgsbjtCd);
                            }
                        }
                        // Same for the division infos, collecting OftDivCd values; duplicates are
                        // kept as given.
                        if (pParamSdbkYadm.SdbkYadmDivInfos != null)
                        {
                            foreach (var dsi in pParamSdbkYadm.SdbkYadmDivInfos)
                            {
                                spcDivCdList.Add(dsi.OftDivCd);
                            }
                        }
                        dgsbjtCds = dgsbjtCdList.ToArray();
                        spcDivCds = spcDivCdList.ToArray();
                    }
                    // HInsuredTpEnum.None is always sent, so callers cannot filter on that value
                    // through this method.
                    return RespSrchYadmListTrns.ConvertToCom(client.HSrchSdbkYadmList(pYadmId, reqYn, yadmNm, sidoCd, sgguCd, emdongNm, emdongTp, dgsbjtCds, spcDivCds, HInsuredTpEnum.None, clbtYn, curPageNo));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespSdbkYadm()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Searches the sick list by pCode and the Korean name pKorNm; the first code slot, the
        /// English name and the page number are always sent empty.
        /// </summary>
        public RespSick SrchSickList(string pYadmId, string pCode, string pKorNm)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    String code = String.Empty;
                    String engNm = String.Empty;
                    String pageNo = String.Empty;
                    // pCode goes into the third argument, after the empty code value, not into the
                    // second slot.
                    return RespSickTrns.ConvertToCom(client.HSrchSickList(pYadmId, code, pCode, engNm, pKorNm, pageNo));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespSick()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        #endregion

        #region 의뢰서송신대장
        /// <summary>
        /// Searches the sent list; fixed values are sent in several slots, including "1" in the
        /// fifth, and the three enums go through ReqSdbkSndTrns.ConvertToApi to become their API
        /// types.
        /// </summary>
        public RespReqSdbkSnds SrchReqSdbkSndList(string pYadmId, string pRcvYadmNm, string pPtntNm, DateTime pStaDd, DateTime pEndDd, ReqSdbkStatEnum pReqSdbkStat, ReqSdbkTpEnum pReqSdbkTp, string pReqSdbkNo, SortStdEnum pSortStd, string pCurPageNo)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    // The date range goes through unchanged; pStaDd after pEndDd is not checked
                    // here and is left for the service to handle.
                    return RespReqSdbkSndsTrns.ConvertToCom(client.HSrchReqSdbkSndList(pYadmId, "", "", pRcvYadmNm, "1", pPtntNm, "", "", pStaDd, pEndDd, ReqSdbkSndTrns.ConvertToApi(pReqSdbkStat), ReqSdbkSndTrns.ConvertToApi(pReqSdbkTp), "", pReqSdbkNo, ReqSdbkSndTrns.ConvertToApi(pSortStd), pCurPageNo));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReqSdbkSnds()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }
        #endregion

        #region 의뢰서수신대장
        /// <summary>
        /// Mirror of the sent-list search using ReqSdbkRcvTrns converters; it differs in the fixed
        /// fifth argument, which is "2" here rather than "1".
        /// </summary>
        public RespReqSdbkRcvs SrchReqSdbkRcvList(String pYadmId, string pSndYadmNm, string pPtntNm, DateTime pStaDd, DateTime pEndDd, ReqSdbkStatEnum pReqSdbkStat, ReqSdbkTpEnum pReqSdbkTp, string pReqSdbkNo, SortStdEnum pSortStd, string pCurPageNo)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    // The sender name goes where the sent-list search passes the receiver name;
                    // the other empty slots match that method.
                    return RespReqSdbkRcvsTrns.ConvertToCom(client.HSrchReqSdbkRcvList(pYadmId, "", "", pSndYadmNm, "2", pPtntNm, "", "", pStaDd, pEndDd, ReqSdbkRcvTrns.ConvertToApi(pReqSdbkStat), ReqSdbkRcvTrns.ConvertToApi(pReqSdbkTp), "", pReqSdbkNo, ReqSdbkRcvTrns.ConvertToApi(pSortStd), pCurPageNo));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReqSdbkRcvs()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Looks up received items by the person number pSsn, with "1" always sent as the third
        /// argument; the reply is converted with the same translator as the receive-list search.
        /// </summary>
        public RespReqSdbkRcvs SrchReqSdbkRcvListBySSN(string pYadmId, string pSsn)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespReqSdbkRcvsTrns.ConvertToCom(client.HSrchReqSdbkRcvListBySSN(pYadmId, pSsn, "1"));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReqSdbkRcvs()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        #endregion

        #region 의뢰서현황
        /// <summary>
        /// Fetches one sent item by its relay number and converts it with RespReqSdbkSndTrns.
        /// </summary>
        public RespReqSdbkSnd SrchReqSdbkSndById(string pYadmId, string pReqSdbkRlyNo)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespReqSdbkSndTrns.ConvertToCom(client.HSrchReqSdbkSndById(pYadmId, pReqSdbkRlyNo));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReqSdbkSnd()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Receiving-side counterpart of SrchReqSdbkSndById, converting with RespReqSdbkRcvTrns.
        /// </summary>
        public RespReqSdbkRcv SrchReqSdbkRcvById(string pYadmId, string pReqSdbkRlyNo)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespReqSdbkRcvTrns.ConvertToCom(client.HSrchReqSdbkRcvById(pYadmId, pReqSdbkRlyNo));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReqSdbkRcv()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        #endregion

        #region 상태변경
        /// <summary>
        /// Changes the status of one item; both COM enums are mapped to their API enums by
        /// EnumExtension.Convert before the call, with empty strings in two fixed slots.
        /// </summary>
        public Resp UpdReqSdbkStat(string pYadmId, ReqSdbkStatEnum pReqSdbkStat, string pReqSdbkRlyNo, string pSsn, SndRcvTpEnum pSndRcvTp)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                // Created before the try so the catch can fill it in; on success it is unused and
                // the converted reply is returned instead.
                var result = new Resp();
                try
                {
                    // An enum value that the conversion cannot map would throw here and come back
                    // as COM_INTERNAL_ERROR.
                    HReqSdbkStatEnum hReqSdbkStat = EnumExtension.Convert(pReqSdbkStat);
                    HSndRcvTpEnum hSndRcvTp = EnumExtension.Convert(pSndRcvTp);
                    return RespTrns.ConvertToCom(client.HUpdReqSdbkStat(pYadmId, hReqSdbkStat, "", pReqSdbkRlyNo, pSsn, hSndRcvTp, ""));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    result.Success = false;
                    result.ErrCd = COM_INTERNAL_ERROR;
                    result.ErrMsg = ex.Message;
                    return result;
                }
            }
            #endregion
        }

        /// <summary>
        /// Updates the remark of one item; the send/receive kind and the status are always sent as
        /// Receiving and Completed, whatever the item's state.
        /// </summary>
        public Resp UpdReqSdbkRmk(string pYadmId, string pReqSdbkRlyNo, string pRmk)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                // Built only in the catch, so a successful call never allocates it.
                Resp result = null;
                try
                {
                    HSndRcvTpEnum pSndRcvTp = HSndRcvTpEnum.Receiving;
                    HReqSdbkStatEnum pReqSdbkStat = HReqSdbkStatEnum.Completed;
                    return RespTrns.ConvertToCom(client.HUpdReqSdbkRmk(pYadmId, pReqSdbkRlyNo, pRmk, pSndRcvTp, pReqSdbkStat));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    result = new Resp();
                    result.Success = false;
                    result.ErrCd = COM_INTERNAL_ERROR;
                    result.ErrMsg = ex.Message;
                    return result;
                }
            }
            #endregion
        }

        /// <summary>
        /// Sends the id and person number to the insurance check operation and returns the
        /// converted result.
        /// </summary>
        public Resp ChcInsu(string pYadmId, string pSsn)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                Resp result = null;
                try
                {
                    return RespTrns.ConvertToCom(client.HChcInsu(pYadmId, pSsn));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    result = new Resp();
                    result.Success = false;
                    result.ErrCd = COM_INTERNAL_ERROR;
                    result.ErrMsg = ex.Message;
                    return result;
                }
            }
            #endregion
        }

        #endregion

        #region 상병

        /// <summary>
        /// Department list with "N" as the second argument; SrchDtlDeptList makes the same call
        /// with "Y", and the translator is the same.
        /// </summary>
        public RespDept SrchDeptList(string pYadmId)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespDeptTrns.ConvertToCom(client.HSrchDeptList(pYadmId, "N"));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespDept()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Same operation as SrchDeptList with the flag set to "Y".
        /// </summary>
        public RespDept SrchDtlDeptList(string pYadmId)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespDeptTrns.ConvertToCom(client.HSrchDeptList(pYadmId, "Y"));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespDept()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        #endregion

        #region 통계

        /// <summary>
        /// Statistics for a date range, always asking for HReqSdbkStatEnum.All, so no status filter
        /// is available here.
        /// </summary>
        public RespYadmStc SrchYadmStc(string pYadmId, DateTime pStaDd, DateTime pEndDd)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespYadmStcTrns.ConvertToCom(client.HSrchYadmStc(pYadmId, pStaDd, pEndDd, HReqSdbkStatEnum.All));
                }
                catch (Exception ex)
                {
                    // The failure response here carries no ErrCd, so callers must use Success and
                    // ErrMsg to detect a failure.
                    client.Abort();
                    return new RespYadmStc()
                    {
                        Success = false,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// One of four ranking queries on the same operation, differing only in two fixed strings:
        /// "REQUEST" with "SEND" here, "SENDBACK" with "SEND", "REQUEST" with "RECEPTION", and
        /// "SENDBACK" with "RECEPTION".
        /// </summary>
        public RespRankYadm SrchRankYadmReqSnd(string pYadmId, DateTime pStaDd, DateTime pEndDd)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespRankYadmTrns.ConvertToCom(client.HSrchRankYadm(pYadmId, "REQUEST", "SEND", pStaDd, pEndDd));
                }
                catch (Exception ex)
                {
                    // Like the statistics method, the ranking failures leave ErrCd unset.
                    client.Abort();
                    return new RespRankYadm()
                    {
                        Success = false,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Uses "SENDBACK" and "SEND" as the two fixed ranking arguments.
        /// </summary>
        public RespRankYadm SrchRankYadmSdbkSnd(string pYadmId, DateTime pStaDd, DateTime pEndDd)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespRankYadmTrns.ConvertToCom(client.HSrchRankYadm(pYadmId, "SENDBACK", "SEND", pStaDd, pEndDd));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespRankYadm()
                    {
                        Success = false,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Uses "REQUEST" and "RECEPTION" as the two fixed ranking arguments.
        /// </summary>
        public RespRankYadm SrchRankYoyangReqRcv(string pYadmId, DateTime pStaDd, DateTime pEndDd)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespRankYadmTrns.ConvertToCom(client.HSrchRankYadm(pYadmId, "REQUEST", "RECEPTION", pStaDd, pEndDd));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespRankYadm()
                    {
                        Success = false,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Uses "SENDBACK" and "RECEPTION", the last of the four combinations.
        /// </summary>
        public RespRankYadm SrchRankYadmSdbkRcv(string pYadmId, DateTime pStaDd, DateTime pEndDd)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespRankYadmTrns.ConvertToCom(client.HSrchRankYadm(pYadmId, "SENDBACK", "RECEPTION", pStaDd, pEndDd));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespRankYadm()
                    {
                        Success = false,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        #endregion

        #region 의뢰서 작성

        /// <summary>
        /// Asks the service to check the inquired id pInqYadmId on behalf of pYadmId and returns
        /// the plain response.
        /// </summary>
        public Resp VerifyYadm(string pYadmId, String pInqYadmId)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespTrns.ConvertToCom(client.HVerifyYadm(pYadmId, pInqYadmId));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new Resp()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Asks the service how many items already exist for this date and person number; the
        /// answer is in the converted Resp.
        /// </summary>
        public Resp CntDupByDateAndSSN(string pYadmId, DateTime pDd, String pSsn)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    return RespTrns.ConvertToCom(client.HCntDupByDateAndSSN(pYadmId, pDd, pSsn));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new Resp()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Creates a new item from the COM model; unlike the other write methods, the model is
        /// converted to HReq before the try.
        /// </summary>
        public RespReqSdbkSnd CreReq(string pYadmId, Req pReq)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                // Outside the try, a failure in ReqTrns.ConvertToApi, such as on bad input,
                // escapes as an exception instead of a failed response, and the client is then
                // only disposed, not aborted.
                Api.Model.Referral.HReq hReq = ReqTrns.ConvertToApi(pReq);
                try
                {
                    // The create reply is converted with the same translator used for the
                    // sent-item lookup.
                    return RespReqSdbkSndTrns.ConvertToCom(client.HCreReq(pYadmId, hReq));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReqSdbkSnd()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Updates an existing item; the conversion is inside the try here, so a bad model comes
        /// back as COM_INTERNAL_ERROR.
        /// </summary>
        public RespReqSdbkSnd UpdReq(string pYadmId, Req pReq)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    Api.Model.Referral.HReq hReq = ReqTrns.ConvertToApi(pReq);
                    return RespReqSdbkSndTrns.ConvertToCom(client.HUpdReq(pYadmId, hReq));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReqSdbkSnd()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Creates the return-side document; SdbkTrns.ConvertToApi runs inside the try, so
        /// conversion errors are reported in the response.
        /// </summary>
        public RespReqSdbkSnd CreSdbk(string pYadmId, Sdbk pSdbk)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    Api.Model.Referral.HSdbk hSdbk = SdbkTrns.ConvertToApi(pSdbk);
                    return RespReqSdbkSndTrns.ConvertToCom(client.HCreSdbk(pYadmId, hSdbk));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReqSdbkSnd()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Update counterpart of CreSdbk with the same conversion and error handling.
        /// </summary>
        public RespReqSdbkSnd UpdSdbk(string pYadmId, Sdbk pSdbk)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    Api.Model.Referral.HSdbk hSdbk = SdbkTrns.ConvertToApi(pSdbk);
                    return RespReqSdbkSndTrns.ConvertToCom(client.HUpdSdbk(pYadmId, hSdbk));
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReqSdbkSnd()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Fetches a request record by relay number and, on success, stamps that number into the
        /// record's Id before converting it.
        /// </summary>
        public RespReq SrchReqMngrId(String pYadmId, string pReqSdbkRlyNo)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    var resp = client.HSrchReqMngrId(pYadmId, pReqSdbkRlyNo);
                    // The Id is set only when the service reports success; if Success is true but
                    // HRequest is null, the assignment throws and the caller gets
                    // COM_INTERNAL_ERROR.
                    if (resp.Success)
                    {
                        // Overwrites whatever Id the service returned, so the converted record
                        // always carries the number the caller asked for.
                        resp.HRequest.Id = pReqSdbkRlyNo;
                    }
                    return RespReqTrns.ConvertToCom(resp);
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespReq()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Same flow as SrchReqMngrId for the return-side record, stamping pReqSdbkRlyNo into
        /// HSendback.Id on success.
        /// </summary>
        public RespSdbk SrchSdbkMngrId(String pYadmId, string pReqSdbkRlyNo)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    var resp = client.HSrchSdbkMngrId(pYadmId, pReqSdbkRlyNo);
                    if (resp.Success)
                    {
                        resp.HSendback.Id = pReqSdbkRlyNo;
                    }
                    return RespSdbkTrns.ConvertToCom(resp);
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new RespSdbk()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        /// <summary>
        /// Passes the file number and the full path straight to the service client and returns its
        /// converted result; this method does no file work of its own.
        /// </summary>
        public Resp DwnApndFileById(string pYadmId, string pFileNo, string pDwnFullPth)
        {
            #region 파라메터 유무 검사
            if (String.IsNullOrEmpty(this.Url))
            {
                throw new Exception("요청하려는 URL 주소를 알 수 없습니다.");
            }
            #endregion

            #region 업무 처리
            using (ServiceClient client = new ServiceClient(this.Binding, new EndpointAddress(Url)))
            {
                try
                {
                    // Any file handling happens inside the client call, so a failure there comes
                    // back through the same catch as a network error.
                    Api.Model.Response.HResp hResult = client.HDwnApndFileById(pYadmId, pFileNo, pDwnFullPth);
                    return RespTrns.ConvertToCom(hResult);
                }
                catch (Exception ex)
                {
                    client.Abort();
                    return new Resp()
                    {
                        Success = false,
                        ErrCd = COM_INTERNAL_ERROR,
                        ErrMsg = ex.Message
                    };
                }
            }
            #endregion
        }

        #endregion

        #endregion
    }
}
