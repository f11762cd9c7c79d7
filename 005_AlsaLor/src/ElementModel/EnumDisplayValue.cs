/*
 * Attribute that stores one string given to its constructor and returns it unchanged through the
 * read-only Value property; the type is hidden from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.ElementModel
{
    [ComVisible(false)]
    public class EnumDisplayValue : Attribute
    {
        private string _value;

        public EnumDisplayValue(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; } 
        }
        
    }
}
