/*
 * Carries a read-write list of name/value pairs that stays null until a caller assigns one; the
 * class, its property and the nested pair type are all hidden from COM.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AlsaLor.Control
{
    [ComVisible(false)]
    public class Config
    {
        private List<NameValueProperty> properties;

        [ComVisible(false)]
        public List<NameValueProperty> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        [ComVisible(false)]
        public class NameValueProperty
        {
            public string name { get; set; }
            public string value { get; set; }
        }
    }
}
