/*
 * Holds a flag, an error code, a message and an untyped data payload, and ToJson serializes it
 * with Newtonsoft. The payload is written under the name "data".
 */
using System.Runtime.InteropServices;
using ELMETRO.EformEntry.DataClass;
using Newtonsoft.Json;

namespace ELMETRO.EformEntry.ResponseModel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("6A9C8E5C-C05B-4C44-A26B-8F6A83B61B48")]
    public class SimpleResponse {

        private bool   _result;
        private string _errorCode;
        private string _errorMessage;
        private object _data;

        public bool Result {
            get { return _result; }
            set { _result = value; }
        }

        public string ErrorCode {
            get { return _errorCode; }
            set {
                _errorCode = value;
                if ( StdVldData.IsConnected ) {
                    // Unlike Response, the lookup gets only the code, and an empty result leaves
                    // the current message as it was.
                    string msg = StdVldData.SetErrorMessage( _errorCode );
                    _errorMessage = string.IsNullOrEmpty( msg ) ? _errorMessage : msg;
                }
            }
        }

        public string ErrorMessage {
            get { return _errorMessage; }
            // Assignments always overwrite, so a later ErrorMessage replaces one set from
            // ErrorCode.
            set { _errorMessage = value; }
        }

        [JsonProperty( PropertyName = "data" )]
        public object Data {
            get { return _data; }
            set { _data = value; }
        }

        public string ToJson() {
            return JsonConvert.SerializeObject( this, Formatting.Indented );
        }
    }
}
