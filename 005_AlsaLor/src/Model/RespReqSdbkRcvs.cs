/*
 * Returns an array of ReqSdbkRcv rows to COM clients together with a success flag, an error code,
 * a message and validation errors. Both arrays are read through Len and Get pairs that count null
 * as zero and throw IndexOutOfRangeException for indices past the end. Dispose does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
       [ComVisible(true)]
       [ClassInterface(ClassInterfaceType.AutoDual)]
        [Guid("7B4636F9-6C25-3C46-97EE-0547083B7025")]
        public class RespReqSdbkRcvs
    {
	private bool success;
	public bool Success { 
		set { this.success = value; }
		get { return this.success;  }
	}
	
	private string errCd;
	public string ErrCd { 
		set { this.errCd = value; }
		get { return this.errCd;  }
	}

	
	private string errMsg;
	public string ErrMsg { 
		set { this.errMsg = value; }
		get { return this.errMsg;  }
	}
	private ValiErr[] valiErrs;
	public ValiErr[] ValiErrs {
		
		set {
			this.valiErrs = value;
		}
		get {
			return this.valiErrs;
		}
	}

	private ReqSdbkRcv[] reqSdbkRcvs;
	public ReqSdbkRcv[] ReqSdbkRcvs {
		
		set {
			this.reqSdbkRcvs = value;
		}
		get {
			return this.reqSdbkRcvs;
		}
	}



        public int LenValiErrs()
        {
            if (this.ValiErrs == null)
            {
                return 0;
            }
            return this.ValiErrs.Length;
        }

        /// <summary>
        /// For four errors, 4 - 1 &lt; 4 rejects index 4. A negative index passes the guard and
        /// then fails in the array access.
        /// </summary>
        public ValiErr GetValiErr(int pIndex)
        {
            if (this.ValiErrs == null || this.ValiErrs.Length - 1 < pIndex)
            {
                throw new IndexOutOfRangeException();
            }
            return this.ValiErrs[pIndex];
        }   

        /// <summary>
        /// Lets a COM loop run from 0 to this count minus 1 without testing the array for null.
        /// </summary>
        public int LenReqSdbkRcvs()
        {
            if (this.ReqSdbkRcvs == null)
            {
                return 0;
            }
            return this.ReqSdbkRcvs.Length;
        }

        /// <summary>
        /// The guard tests the property for null and reads the length from the field; both are the
        /// same array. For five rows, 5 - 1 &lt; 5 rejects index 5, and a negative index throws
        /// from the array access.
        /// </summary>
        public ReqSdbkRcv GetReqSdbkRcv(int pIndex)
        {
            if (this.ReqSdbkRcvs == null || reqSdbkRcvs.Length - 1 < pIndex)
            {
                throw new IndexOutOfRangeException();
            }
            return this.ReqSdbkRcvs[pIndex];
        }

        public void Dispose()
        {

        }
    }
}
