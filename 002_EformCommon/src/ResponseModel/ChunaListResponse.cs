/*
 * Adds only ToJson to the inherited list reply; it writes this object as indented JSON through
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.ResponseModel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("DF537CA4-5968-429D-B7E1-FFC1F1B45CF1")]
    public class ChunaListResponse : ListResponse
	{
		public string ToJson()
		{
			return JsonConvert.SerializeObject(this, Formatting.Indented);
		}
	}
}
