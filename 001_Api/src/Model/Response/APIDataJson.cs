/*
 * Menu entry record bound to JSON keys through JsonProperty and exposed to COM clients. Every
 * backing field starts as an empty string, so a key missing from the JSON reads as "" rather than
 * null, while an explicit JSON null still stores null. All values, including level and sort order,
 * are kept as strings.
 */
using Elmetro.Di.Api.Model.OAuth2;
using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Api.Model.Response
{
    /// <summary>
    /// AutoDual generates a class interface from these public members for both early-bound and
    /// late-bound COM callers, so renaming or reordering the members changes that interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class APIDataJson
    {
        private string _menuId = "";
        [JsonProperty("menuId")]
        public string menuId
        {
            get
            {
                return _menuId;
            }
            set
            {
                _menuId = value;
            }
        }

        private string _menuNm = "";
        [JsonProperty("menuNm")]
        public string menuNm
        {
            get
            {
                return _menuNm;
            }
            set
            {
                _menuNm = value;
            }
        }

        private string _menuUrlAddr = "" ;

        [Newtonsoft.Json.JsonProperty("menuUrlAddr")]
        public string menuUrlAddr
        {
            get
            {
                return _menuUrlAddr ;
            }
            set
            {
                _menuUrlAddr = value;
            }
        }

        private string _menuLvl = "";
        [JsonProperty("menuLvl")]
        public string menuLvl
        {
            get
            {
                return _menuLvl;
            }
            set
            {
                _menuLvl = value;
            }
        }

        private string _hiMenuId = "";
        [JsonProperty("hiMenuId")]
        public string hiMenuId
        {
            get
            {
                return _hiMenuId;
            }
            set
            {
                _hiMenuId = value;
            }
        }

        private string _sortOrd = "";
        [JsonProperty("sortOrd")]
        public string sortOrd
        {
            get
            {
                return _sortOrd;
            }
            set
            {
                _sortOrd = value;
            }
        }

        private string _menuLnkYn = "";
        /// <summary>
        /// The C# name differs from the JSON key menuLnkYn: JSON binding uses the key, and COM
        /// callers see mnuLnkyn.
        /// </summary>
        [JsonProperty("menuLnkYn")]
        public string mnuLnkyn
        {
            get
            {
                return _menuLnkYn;
            }
            set
            {
                _menuLnkYn = value;
            }
        }

        private string _biz_txt = "";
        /// <summary>
        /// The same split applies here: the JSON key is bizTxt, and the property name is biztxt.
        /// </summary>
        [JsonProperty("bizTxt")]
        public string biztxt
        {
            get
            {
                return _biz_txt;
            }
            set
            {
                _biz_txt = value;
            }
        }
    }
}
