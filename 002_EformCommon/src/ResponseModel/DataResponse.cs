/*
 * When the raw Data value is assigned, it is parsed through JsonUtil into a key/value Model.Data.
 * Null or empty input yields an empty Data, so Datas is not null after any assignment.
 */
using System.Runtime.InteropServices;
using ELMETRO.EformEntry.Util;
using Newtonsoft.Json;

namespace ELMETRO.EformEntry.ResponseModel {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("31D9DBEE-4309-4450-B657-026866CF51CD")]
    public class DataResponse : Response {

        private object _data;
        private Model.Data _datas;
        public object Data {
            get { return _data; }
            set {
                _data = value;
                if ( _data != null && !_data.ToString().Equals( string.Empty ) ) {
                    _datas = JsonUtil.GetKeyDatas( _data.ToString() );
                } else {
                    _datas = new Model.Data();
                }
            }
        }

        /// <summary>
        /// Left out of JSON serialization, so only the raw Data is written.
        /// </summary>
        [JsonIgnore]
        public Model.Data Datas { get { return _datas; } }

        /// <summary>
        /// Data 결과중 키에 해당하는 값을 반환
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetDataResult( string key ) {
            // Looks the key up in the raw text on each call rather than reading it from Datas.
            if ( _data == null || _data.ToString().Equals( string.Empty ) ) {
                return string.Empty;
            }
            return JsonUtil.GetKeyData( _data.ToString(), key );
        }
    }
}
