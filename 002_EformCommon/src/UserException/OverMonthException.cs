/*
 * Exception carrying a month limit: Message puts the limit, six unless the int constructor
 * supplies another, into fixed Korean text saying that many months or more cannot be queried.
 */
using System;
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.UserException
{
    [Guid("53B6640E-4186-4FEF-83CA-4713413970D5")]
    public class OverMonthException : Exception
    {
        private int _maxMonth = 6;

        public OverMonthException()
        { }

        public OverMonthException(int maxMonth)
        {
            this._maxMonth = maxMonth;
        }

        public override string Message
        {
            get
            {
                return String.Format("{0}개월이상 조회할 수 없습니다.", this._maxMonth);
            }
        }
    }
}
