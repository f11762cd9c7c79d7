/*
 * Holds one ranking row as a count, code, name and rank. These are the elements RespRankYadm hands
 * out through GetRankYadm. The Int32 fields default to 0 and the strings to null until assigned.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("17DB7BCA-C940-3968-9854-C1D210CEEC7C")]
    public class RankYadm
    {
        #region Private Field
        /// <summary>
        /// An unset count reads as 0, the same as an explicit count of zero.
        /// </summary>
        private Int32 cnt;
        private String code;
        private String name;
        private Int32 rk;
        #endregion

        #region Public Property
        /// <summary>
        /// 건수
        /// </summary>
        public Int32 Cnt { get { return cnt; } set { this.cnt = value; } }

        /// <summary>
        /// 기관 기호
        /// </summary>
        public String Code { get { return code; } set { this.code = value; } }

        /// <summary>
        /// 기관 명
        /// </summary>
        public String Name { get { return name; } set { this.name = value; } }

        /// <summary>
        /// 순위
        /// </summary>
        public Int32 Rk { get { return rk; } set { this.rk = value; } }
        #endregion
    }
}
