/*
 * Holds a success flag plus an error code and message. When StdVldData is connected, assigning
 * ErrorCode looks up a message for that code.
 */
using System.Runtime.InteropServices;
using ELMETRO.EformEntry.DataClass;

namespace ELMETRO.EformEntry.ResponseModel {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("B52FFEDD-5458-4519-A52F-98AB5DFE94F2")]
    public class Response {
        private bool   _result;
        private string _errorCode;
        private string _errorMessage;



        public bool Result {
            get { return _result; }
            set { _result = value; }
        }

        public string ErrorCode {
            get { return _errorCode; }
            set {
                _errorCode = value;
                if ( StdVldData.IsConnected ) {
                    // The current message goes into the lookup as well, so setting ErrorMessage
                    // first makes it available there.
                    string msg = StdVldData.SetErrorMessage( _errorCode, _errorMessage );
                    if ( !string.IsNullOrEmpty( msg ) ) {
                        _errorMessage = msg;
                    }
                }
            }
        }

        public string ErrorMessage {
            get { return _errorMessage; }
            set { 
                // Only the first non-empty message is kept. After ErrorMessage = "A", later
                // assignments are ignored, though ErrorCode can still replace it with a looked-up
                // message.
                if ( string.IsNullOrEmpty(_errorMessage) ) {
                    _errorMessage = value;
                }
            }
        }
    }
}
