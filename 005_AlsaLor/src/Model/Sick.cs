/*
 * COM-visible holder of four strings: Code, KorNm, EngNm and EditNm. The three-argument
 * constructor sets every field except EngNm, which stays null until assigned through its property.
 */
using System;
using System.Runtime.InteropServices;


namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("BB73F9E1-DF8F-3E9A-9021-36A7C75628DA")]
    public class Sick
    {
        #region Private Field
        private String code;
        private String korNm;
        private String engNm;
        private String editNm;
        #endregion

        #region Constructor
        public Sick()
        {
            
        }

        public Sick(String pCode, String pKorNm, String pEditNm)
        {
            this.Code = pCode;
            this.KorNm = pKorNm;
            this.EditNm = pEditNm;
        }
        #endregion

        #region Public Property
        public String Code { set { this.code = value; } get { return this.code; } }
        public String KorNm { set { this.korNm = value; } get { return this.korNm; } }
        public String EditNm { set { this.editNm = value; } get { return this.editNm; } }
        public String EngNm { set { this.engNm = value; } get { return this.engNm; } }
        #endregion

        #region IDisposable Method
        /// <summary>
        /// Holds no resources, so the body is empty.
        /// </summary>
        public void Dispose()
        {

        }
        #endregion
    }
}
