/*
 * Attribute that keeps the string passed to its constructor and exposes it, unchanged and
 * read-only, through Value; the type is hidden from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.ElementModel
{
    [ComVisible(false)]
    public class EnumStringValue : Attribute
    {
        private string _value;

        public EnumStringValue(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }
            
    }
}
