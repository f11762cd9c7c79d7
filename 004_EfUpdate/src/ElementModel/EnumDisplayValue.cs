/*
 * An attribute that carries one string, set once through the constructor and exposed read-only
 * through Value.
 */
using System;
using System.Runtime.InteropServices;
namespace Elmetro.Ef.Agent.Update.ElementModel
{
    [GuidAttribute("4A204EB3-9853-4423-ABB8-207A43A4FA69")]
    public class EnumDisplayValue : Attribute
    {
        private string _value;

        public EnumDisplayValue(string value)
            : base()
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }

    }
}
