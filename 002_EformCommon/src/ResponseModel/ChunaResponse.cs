using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.ResponseModel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("48823FC7-12CA-4614-BB46-7B0766605411")]
    public class ChunaResponse : DataResponse
    {
        /// <summary>
        /// Serializes inherited DataResponse public properties too, as indented JSON.
        /// </summary>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
