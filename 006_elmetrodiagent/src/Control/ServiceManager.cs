using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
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

        /// <summary>
        /// A host is added before Open is called. A host whose Open threw is therefore still in the
        /// list, and ShutdownService can close or abort it.
        /// </summary>
        private readonly List<ServiceHost> hosts = new List<ServiceHost>();

        /// <summary>
        /// 열린 서비스 호스트 (주소, 상태)
        /// </summary>
        public IList<ServiceHost> Hosts
        {
            // This is a read-only wrapper over the live list, so it also shows hosts added or
            // cleared later.
            get { return hosts.AsReadOnly(); }
        }

        /// <summary>
        /// 서비스 기동: 실패하면 예외가 호출자에게 전달된다.
        /// Mono 의 ServiceHost.Open 은 여는 스레드에 끝나지 않은 TransactionScope 를 남긴다 (그 스레드의 SQLite 연결이
        /// 그 트랜잭션에 참여해 기록이 커밋되지 않음): 호스트는 별도 스레드에서, 서비스(싱글톤)는 모두 첫 Open 전에 만든다.
        /// </summary>
        public void StartUpService()
        {
            // An exception thrown inside the thread would not reach the caller. It is kept here
            // and rethrown on the caller's thread after Join.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    object[] services = { new Service(), new ChunaService(), new DocService(), new DynamicService() };
                    // Hosts are opened in this order. If one fails, the later ones are never
                    // opened, and the earlier ones stay open until ShutdownService.
                    Open(services[0], typeof(IService), "rm");
                    Open(services[1], typeof(IChunaService), "rtsmgr");
                    Open(services[2], typeof(Elmetro.Di.Api.Contract.IDocService), "emrmgr"); // 002 has a global IDocService
                    Open(services[3], typeof(IDynamicService), "dymgr");
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.Start();
            thread.Join();
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// 서비스 종료
        /// </summary>
        public void ShutdownService()
        {
            // Close throws for a faulted host; Abort then releases it without a graceful close.
            // Clearing the list afterwards makes a second call do nothing.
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

        private void Open(object service, Type contractType, string path)
        {
            // Passing an instance makes the host serve every call with that same object.
            ServiceHost host = new ServiceHost(service, new Uri(BaseUrl + path));
            // An empty relative address puts the endpoint on the base address itself.
            host.AddServiceEndpoint(contractType, CreateBinding(), "");
            hosts.Add(host);
            host.Open();
        }

        /// <summary>
        /// 클라이언트(005 ServiceLibrary, 002 ChunaServiceLibrary)와 같은 바인딩
        /// </summary>
        public static WSHttpBinding CreateBinding()
        {
            // Every value here must match the clients, or calls fail. All timeouts are 3 minutes.
            // Quotas at Int32.MaxValue lift the size limits. SecurityMode.None means plain HTTP
            // with no message security.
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
