using System;

using AlsaLor.Model;

namespace AlsaLor.Model
{
    /// <summary>
    /// 해당 클래스에서는 요양기관 회신 목록조회 결과를 Entity입니다.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.Guid("A02233E2-E5DE-333F-B310-FD741ACB7926")]
    public class YadmStc
    {
        #region private field

        /// <summary>
        /// The counts are plain ints that default to 0. Nothing here keeps them non-negative or
        /// relates them to each other. The class is exposed to COM as AutoDual under a fixed Guid,
        /// so member order sets its interface layout.
        /// </summary>
        private int sndReqCnt;
        private int sndSdbkCnt;
        private int recpReqCnt;
        private int recpSdbkCnt;

        #endregion

        #region public property

        /// <summary>
        /// 요청서 발송건수(해당 병원이 발송한 총 의뢰서에 대한 건수)
        /// </summary>
        public int SndReqCnt
        {
            get { return sndReqCnt; }
            set { sndReqCnt = value; }
        }

        /// <summary>
        ///  회신서 발송건수(해당 병원이 발송한 총 회신서에 대한 건수)
        /// </summary>
        public int SndSdbkCnt
        {
            get { return sndSdbkCnt; }
            set { sndSdbkCnt = value; }
        }

        /// <summary>
        /// 요청서 접수건수(해당 병원이 회신서를 받은 총 의뢰서에 대한 건수)
        /// </summary>
        public int RecpReqCnt
        {
            get { return recpReqCnt; }
            set { recpReqCnt = value; }
        }

        /// <summary>
        /// 회신서 접수건수(해당 병원이 접수한 회신서에 대한 건수)
        /// </summary>
        public int RecpSdbkCnt
        {
            get { return recpSdbkCnt; }
            set { recpSdbkCnt = value; }
        }

        #endregion

        /// <summary>
        /// Releases nothing. The class does not implement IDisposable, so this runs only when
        /// called explicitly.
        /// </summary>
        public void Dispose()
        {
        }

    }
}
