namespace Elmetro.Ef.Agent.Update.Control
{
    /// <summary>
    /// 서비스 주소 (config 의 Service.Url, DocServer.Url)
    /// </summary>
    public class ServiceManager
    {
        /// <summary>
        /// Plain holder for the two addresses; nothing here reads or checks them.
        /// </summary>
        public string ServiceUrl { get; set; }

        public string DocServiceUrl { get; set; }
    }
}
