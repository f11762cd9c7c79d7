/*
 * Adds an indented ToJson; the parsed Datas is skipped by its JsonIgnore, leaving the raw Data in
 * the output.
 */
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace ELMETRO.EformEntry.ResponseModel {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("6EE5F249-E68B-477A-A457-34395CFC4E8A")]
    public class MasterResponse : DataResponse {

        public string ToJson() {
            return JsonConvert.SerializeObject( this, Formatting.Indented );
        }
    }
}
