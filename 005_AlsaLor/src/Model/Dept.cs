/*
 * COM-visible holder for a Code and Name string pair with no logic of its own. Both values stay
 * null until assigned.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    /// <summary>
    /// The fixed Guid keeps this class's COM identity the same across builds.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("20D71BA1-D050-3FD5-8BA7-30EE048CCB89")]
    public class Dept
    {
        #region Private Field
        private String code;
        private String name;
        #endregion

        #region Public Property
        public String Code {set { this.code = value;} get{ return code;}}
        public String Name {set { this.name = value;} get{ return name;}}
        #endregion

        #region Constructor

        #endregion

        #region Public Method

        #endregion

        #region IDisposable Method
        public void Dispose()
        {

        }
        #endregion
    }
}
