/*
 * Holds two strings, LcsNo and DrNm, as a COM-visible value object. The two-argument constructor
 * fills both through the properties, and the empty constructor leaves them null until assigned.
 */
using System;
using System.Runtime.InteropServices;


namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("48A0DDC1-401C-3838-AAE2-E5E7DB25BDA3")]
    public class ChrgDr
    {
        #region Private Field
        private String lcsNo;
        private String drNm;
        #endregion

        #region Constructor
        public ChrgDr()
        {
            
        }

        public ChrgDr(String pLcsNo, String pDrNm)
        {
            this.LcsNo = pLcsNo;
            this.DrNm = pDrNm;
        }
        #endregion

        #region Public Property
        public String LcsNo { set { this.lcsNo = value; } get { return this.lcsNo; } }
        public String DrNm { set { this.drNm = value; } get { return this.drNm; } }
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
