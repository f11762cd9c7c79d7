/*
 * Describes one institution as six strings plus a YadmTpEnum value, and offers a helper for
 * growing Yadm arrays one element at a time. COM clients get a way to build arrays without
 * managing collections themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using AlsaLor.Enum;
namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("EFA02D6D-ABF2-3694-B0D2-6456F4CA047E")]
    public class Yadm
    {
        #region Private Field
        private String code;
        private String name;
        private String state;
        private String city;
        private String telNo;
        private String addr;
        private YadmTpEnum sndRcvYadmTp;
        #endregion

        #region Constructor
        public Yadm()
        {
           
        }
        #endregion

        #region Public Property
        public String Code { set { this.code = value; } get { return this.code; } }
        public String Name { set { this.name = value; } get { return this.name; } }
        public String State { set { this.state = value; } get { return this.state; } }
        public String City { set { this.city = value; } get { return this.city; } }
        public String TelNo { set { this.telNo = value; } get { return this.telNo; } }
        public String Addr { set { this.addr = value; } get { return this.addr; } }
        /// <summary>
        /// An unset value holds the enum's zero value.
        /// </summary>
        public YadmTpEnum SndRcvYadmTp { set { this.sndRcvYadmTp = value; } get { return this.sndRcvYadmTp; } }
        #endregion

        #region Public Method
        /// <summary>
        /// 의료기관 정보 배열 추가
        /// </summary>
        /// <param name="pYadms">추가할 대상 배열</param>
        /// <param name="pYadm">추가할 정보</param>
        /// <returns>pYadm이 추가된 배열</returns>
        public Yadm[] AddYadm(Yadm[] pYadms, Yadm pYadm)
        {
            // Uses only its arguments, never this instance's fields, so any Yadm can serve as the
            // receiver. The input array is not modified; the result is a new array one element
            // longer, e.g. two elements in gives three out with pYadm last. A null pYadms is
            // treated as empty, and a null pYadm is appended as a null element.
            List<Yadm> newYadms = new List<Yadm>();

            if (pYadms != null)
            {
                newYadms.AddRange(pYadms);
            }

            newYadms.Add(pYadm);

            return newYadms.ToArray();
        }

        #endregion
        #region IDisposable Method
        public void Dispose()
        {

        }
        #endregion
    }
}
