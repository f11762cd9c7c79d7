/*
 * Exception carrying a record-count limit: Message puts the limit, 300 unless the int constructor
 * supplies another, into fixed Korean text saying that many records or more cannot be queried.
 */
using System;
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.UserException
{
    [Guid("2479465F-9AF1-4192-A7E7-2A0BC476C55E")]
    public class OverRecordException : Exception
    {
        private int _maxRecordCnt = 300;

        public OverRecordException()
        {

        }

        public OverRecordException(int maxRecordCnt)
        {
            this._maxRecordCnt = maxRecordCnt;
        }

        public override string Message
        {
            get
            {
                return String.Format("{0}건 이상 조회할 수 없습니다.", this._maxRecordCnt);
            }
        }
    }
}
