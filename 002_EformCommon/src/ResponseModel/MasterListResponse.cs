/*
 * Adds a ToJson that writes the public properties indented; Datas is excluded by its JsonIgnore,
 * so only the raw Data appears.
 */
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace ELMETRO.EformEntry.ResponseModel {

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("E055BE5B-6172-48F9-9DF8-A82117D830A8")]
    public class MasterListResponse : ListResponse {

        public string ToJson() {
            return JsonConvert.SerializeObject( this, Formatting.Indented );
        }
    }
}
