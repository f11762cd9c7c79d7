using System;
using System.Collections.Generic;
using System.ServiceModel;
using Elmetro.Di.Api.Contract;
using Elmetro.Di.Api.Contract.Impl;

namespace Elmetro.Di.Agent.Control
{
    /// <summary>
    /// 에이전트가 제공하는 WCF 서비스(001)의 기동/종료
    /// </summary>
    public class ServiceManager
    {
        private const string BaseUrl = "http://localhost:3333/";

        private readonly List<ServiceHost> hosts = new List<ServiceHost>();

        /// <summary>
        /// 열린 서비스 호스트 (주소, 상태)
        /// </summary>
        public IList<ServiceHost> Hosts
        {
            get { return hosts.AsReadOnly(); }
        }

        /// <summary>
        /// 서비스 기동: 실패하면 예외가 호출자에게 전달된다
        /// </summary>
        public void StartUpService()
        {
            Open(typeof(Service), typeof(IService), "rm");
            Open(typeof(ChunaService), typeof(IChunaService), "rtsmgr");
            Open(typeof(DocService), typeof(IDocService), "emrmgr");
            Open(typeof(DynamicService), typeof(IDynamicService), "dymgr");
        }

        /// <summary>
        /// 서비스 종료
        /// </summary>
        public void ShutdownService()
        {
            foreach (ServiceHost host in hosts)
            {
                try
                {
                    host.Close();
                }
                catch (Exception)
                {
                    host.Abort();
                }
            }
            hosts.Clear();
        }

        private void Open(Type serviceType, Type contractType, string path)
        {
            ServiceHost host = new ServiceHost(serviceType, new Uri(BaseUrl + path));
            host.AddServiceEndpoint(contractType, CreateBinding(), "");
            hosts.Add(host);
            host.Open();
        }

        /// <summary>
        /// 클라이언트(005 ServiceLibrary, 002 ChunaServiceLibrary)와 같은 바인딩
        /// </summary>
        public static WSHttpBinding CreateBinding()
        {
            WSHttpBinding binding = new WSHttpBinding();
            binding.OpenTimeout = new TimeSpan(0, 3, 0);
            binding.CloseTimeout = new TimeSpan(0, 3, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 3, 0);
            binding.SendTimeout = new TimeSpan(0, 3, 0);
            binding.MaxBufferPoolSize = Int32.MaxValue;
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.MessageEncoding = WSMessageEncoding.Text;
            binding.TextEncoding = System.Text.Encoding.UTF8;
            binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
            binding.Security.Mode = SecurityMode.None;
            return binding;
        }
    }
}
