/*
 * Holds one validation error as a Code and Message string pair. The response classes hand these
 * out through their GetValiErr methods.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [Guid("2DE115ED-A7D1-3285-B092-8B215593F717")]
    public class ValiErr
    {

        #region Private Field
        private String code;
        private String message;
        #endregion

        #region Public Property
        public String Code { set { this.code = value; } get { return code; } }
        public String Message { set { this.message = value; } get { return message; } }
        #endregion
    }
}
