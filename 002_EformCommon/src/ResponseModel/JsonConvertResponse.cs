/*
 * COM-visible result objects for JSON conversion. A single response carries a success flag, the
 * JSON text, an error message and a Data object created with it, while the multi version collects
 * several responses and keeps an overall success flag.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ELMETRO.EformEntry.Model;

namespace ELMETRO.EformEntry.ResponseModel {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("4E2B51F3-D397-4127-9E92-0CBA84FD883F")]
    public class JsonConvertResponse {
        public bool Result { get; set; }

        public string Json { get; set; }

        public string ErrorMessage { get; set; }

        public Data Datas { get; } = new Data();
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("266EBAF9-C50C-476A-B13D-E3E43D08FDAD")]
    public class MultiJsonConvertResponse {
        private List<JsonConvertResponse> _lstResponse = new List<JsonConvertResponse>();

        /// <summary>
        /// Starts true, so an empty collection reports success; Add ANDs in each response's Result,
        /// and one false keeps it false from then on.
        /// </summary>
        public bool Result { get; set; } = true;

        public string ErrorMessage { get; set; }

        public int Count {
            get { return _lstResponse.Count; }
        }

        public JsonConvertResponse this[int index] {
            get { return _lstResponse[index]; }
        }

        public void Add( JsonConvertResponse jsonResponse ) {
            _lstResponse.Add( jsonResponse );
            Result = Result && jsonResponse.Result;
        }
    }
}
