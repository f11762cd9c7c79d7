/*
 * Wraps each remote chuna operation in a new WCF client built from the shared Binding and Url, and
 * turns the service's JSON string replies into typed response objects. The constructor fills
 * Binding and a default Url. Either can be replaced afterwards, and the next call uses the new
 * value because no client outlives a single method. Each method that returns a response catches
 * failures, aborts the channel and returns an object with Result false, the exception text and an
 * error code instead of throwing. SaveErrorLog instead swallows failures silently.
 */
namespace ELMETRO.EformEntry.Service.Library
{
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    using ELMETRO.EformEntry.Model;
    using ELMETRO.EformEntry.ResponseModel;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("7F27AD95-1BB9-4382-8669-FFF88CF79B6C")]
    public class ChunaServiceLibrary
    {

		#region Properties
		private string url;
		public string Url
		{
			get { return url; }
			set { url = value; }
		}
		/// <summary>
		/// Every call reads this same binding, so a change made to it affects all later calls.
		/// </summary>
		private WSHttpBinding binding;
		public WSHttpBinding Binding
		{
			get { return binding; }
			set { binding = value; }
		}
		#endregion

        /// <summary>
        /// InitBinding has to run before any call, because each method passes Binding straight to
        /// the client constructor.
        /// </summary>
        public ChunaServiceLibrary()
        {
			InitBinding();
			this.Url = "http://localhost:3333/rtsmgr";
		}

		private void InitBinding()
		{
			// Plain-text UTF-8 HTTP with three-minute open, close, send and receive timeouts.
			// Message, string, array and name-table limits are raised to Int32.MaxValue so large
			// JSON payloads are not rejected, while nesting depth stays at 32 and each read at
			// 4096 bytes.
			this.Binding = new WSHttpBinding();
			this.Binding.OpenTimeout = new TimeSpan(0, 3, 0);
			this.Binding.CloseTimeout = new TimeSpan(0, 3, 0);
			this.Binding.ReceiveTimeout = new TimeSpan(0, 3, 0);
			this.Binding.SendTimeout = new TimeSpan(0, 3, 0);
			this.Binding.BypassProxyOnLocal = false;
			this.Binding.UseDefaultWebProxy = true;
			this.Binding.AllowCookies = false;
			this.Binding.MaxBufferPoolSize = System.Int32.MaxValue;
			this.Binding.MaxReceivedMessageSize = System.Int32.MaxValue;
			this.Binding.MessageEncoding = WSMessageEncoding.Text;
			this.Binding.TextEncoding = System.Text.Encoding.UTF8;
			this.Binding.ReaderQuotas.MaxDepth = 32;
			this.Binding.ReaderQuotas.MaxStringContentLength = System.Int32.MaxValue;
			this.Binding.ReaderQuotas.MaxArrayLength = System.Int32.MaxValue;
			this.Binding.ReaderQuotas.MaxBytesPerRead = 4096;
			this.Binding.ReaderQuotas.MaxNameTableCharCount = System.Int32.MaxValue;
			this.Binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
			this.Binding.Security.Transport.Realm = "";
			this.Binding.Security.Mode = SecurityMode.None;
			this.Binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
			// This later assignment overrides the true set above, so the default web proxy ends up
			// unused.
			this.Binding.UseDefaultWebProxy = false;
		}

		#region createChunaData
		public ChunaResponse createChunaData(string ykiho, string json)
		{
			// The client exists only for this call and is disposed by the using block; it is built
			// from the current Binding and Url values.
			using (ChunaServiceClient service = new ChunaServiceClient(this.Binding, new EndpointAddress(this.Url)))
			{
				try
				{
					// Deserialization sits inside the try, so a malformed reply is reported
					// through the unknown-error branch rather than thrown to the caller.
					return Newtonsoft.Json.JsonConvert.DeserializeObject<ChunaResponse>(service.createChunaData(ykiho, json));
				}
				catch (EndpointNotFoundException ex)
				{
					// Abort comes before the using block ends. Disposing a faulted WCF client
					// tries a graceful close and can throw again; Abort tears the channel down so
					// Dispose does not throw.
					service.Abort();
					var response = new ChunaResponse();
					response.Result = false;
					response.ErrorMessage = ex.Message;
					// This catch must stay ahead of the general one. It gives callers a distinct
					// code when nothing is reachable at Url.
					response.ErrorCode = "error.agent.endpoint";
					return response;
				}
				catch (Exception ex)
				{
					service.Abort();
					var response = new ChunaResponse();
					response.Result = false;
					response.ErrorMessage = ex.Message;
					// Any other failure gets this generic code, for example a timeout after three
					// minutes, a server fault or unreadable reply JSON.
					response.ErrorCode = "error.agent.unknown";
					return response;
				}
			}
		}
		#endregion

        #region deleteChunaData
        public ChunaResponse deleteChunaData(string ykiho, string patJno, string diagDd, string insupTpCd)
        {
            using (ChunaServiceClient service = new ChunaServiceClient(this.Binding, new EndpointAddress(this.Url)))
            {
                try
                {
                    // Same pattern as createChunaData: the four keys go to the service unchanged,
                    // and the JSON reply becomes a ChunaResponse.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<ChunaResponse>(service.deleteChunaData(ykiho, patJno, diagDd, insupTpCd));
                }
                catch (EndpointNotFoundException ex)
                {
                    service.Abort();
                    var response = new ChunaResponse();
                    response.Result = false;
                    response.ErrorMessage = ex.Message;
                    response.ErrorCode = "error.agent.endpoint";
                    return response;
                }
                catch (Exception ex)
                {
                    service.Abort();
                    var response = new ChunaResponse();
                    response.Result = false;
                    response.ErrorMessage = ex.Message;
                    response.ErrorCode = "error.agent.unknown";
                    return response;
                }
            }
        }
        #endregion

        #region updateChunaData
        public ChunaResponse updateChunaData(string ykiho, string json)
        {
            using (ChunaServiceClient service = new ChunaServiceClient(this.Binding, new EndpointAddress(this.Url)))
            {
                try
                {
                    // The json argument is forwarded as is; it is not validated before sending.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<ChunaResponse>(service.updateChunaData(ykiho, json));
                }
                catch (EndpointNotFoundException ex)
                {
                    service.Abort();
                    var response = new ChunaResponse();
                    response.Result = false;
                    response.ErrorMessage = ex.Message;
                    response.ErrorCode = "error.agent.endpoint";
                    return response;
                }
                catch (Exception ex)
                {
                    service.Abort();
                    var response = new ChunaResponse();
                    response.Result = false;
                    response.ErrorMessage = ex.Message;
                    response.ErrorCode = "error.agent.unknown";
                    return response;
                }
            }
        }
        #endregion

        #region selectPatChunaCnt
        public ChunaResponse selectPatChunaCnt(string patJno, string ykiho, string diagYr, string insupTpCd)
		{
			using (ChunaServiceClient service = new ChunaServiceClient(this.Binding, new EndpointAddress(this.Url)))
			{
				try
				{
					// The argument order here puts patJno before ykiho, matching the client
					// method; swapping them would query the wrong record.
					return Newtonsoft.Json.JsonConvert.DeserializeObject<ChunaResponse>(service.selectPatChunaCnt(patJno, ykiho, diagYr, insupTpCd));
				}
				catch (EndpointNotFoundException ex)
				{
					service.Abort();
					var response = new ChunaResponse();
					response.Result = false;
					response.ErrorMessage = ex.Message;
					response.ErrorCode = "error.agent.endpoint";
					return response;
				}
				catch (Exception ex)
				{
					service.Abort();
					var response = new ChunaResponse();
					response.Result = false;
					response.ErrorMessage = ex.Message;
					response.ErrorCode = "error.agent.unknown";
					return response;
				}
			}
		}
        #endregion

        #region selectYadmChunaList
        public ChunaListResponse selectYadmChunaList(string ykiho, string patJno, string patNm, string diagYr, string patBth, string searchGubun, string insupTpCd, string diagDdFrom, string diagDdTo, string currentPage, string recordCountPerPage)
		{
			using (ChunaServiceClient service = new ChunaServiceClient(this.Binding, new EndpointAddress(this.Url)))
			{
				try
				{
					// The paging values currentPage and recordCountPerPage travel as strings and
					// are not checked here; the reply is read as a ChunaListResponse.
					return Newtonsoft.Json.JsonConvert.DeserializeObject<ChunaListResponse>(service.selectYadmChunaList(ykiho, patJno, patNm, diagYr, patBth, searchGubun, insupTpCd, diagDdFrom, diagDdTo, currentPage, recordCountPerPage));
				}
				catch (EndpointNotFoundException ex)
				{
					service.Abort();
					// The failure object matches the method's return type, so callers can test
					// Result the same way on success and on failure.
					var response = new ChunaListResponse();
					response.Result = false;
					response.ErrorMessage = ex.Message;
					response.ErrorCode = "error.agent.endpoint";
					return response;
				}
				catch (Exception ex)
				{
					service.Abort();
					var response = new ChunaListResponse();
					response.Result = false;
					response.ErrorMessage = ex.Message;
					response.ErrorCode = "error.agent.unknown";
					return response;
				}
			}
		}
        #endregion

        #region selectChunaData
        public ChunaDataResponse selectChunaData(string ykiho, string diagDd, string patHpin)
		{
			using (ChunaServiceClient service = new ChunaServiceClient(this.Binding, new EndpointAddress(this.Url)))
			{
				try
				{
					// A ChunaDataResponse is returned, so its DataToChunaData can then turn the
					// payload into a ChunaRequest.
					return Newtonsoft.Json.JsonConvert.DeserializeObject<ChunaDataResponse>(service.selectChunaData(ykiho, diagDd, patHpin));
				}
				catch (EndpointNotFoundException ex)
				{
					service.Abort();
					var response = new ChunaDataResponse();
					response.Result = false;
					response.ErrorMessage = ex.Message;
					response.ErrorCode = "error.agent.endpoint";
					return response;
				}
				catch (Exception ex)
				{
					service.Abort();
					var response = new ChunaDataResponse();
					response.Result = false;
					response.ErrorMessage = ex.Message;
					response.ErrorCode = "error.agent.unknown";
					return response;
				}
			}
		}
        #endregion

        #region SaveErrorLog
        public void SaveErrorLog(List<string> lstErrMsg)
		{
			using (ChunaServiceClient service = new ChunaServiceClient(this.Binding, new EndpointAddress(this.Url)))
			{
				try
				{
					// Nothing is returned. Any failure, including an unreachable endpoint, is
					// swallowed after Abort, so callers cannot tell whether the log was stored.
					service.SaveErrorLog(lstErrMsg);
				}
				catch (Exception)
				{
					service.Abort();
				}
			}
		}
        #endregion
    }
}
