/*
 * Returns an array of SdbkYadmAddrDtl items to COM clients together with a success flag, an error
 * code, a message and validation errors. Each array has a Len method that counts null as zero and
 * a Get method that throws IndexOutOfRangeException for a null array or an out-of-range index.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
       [ComVisible(true)]
       [ClassInterface(ClassInterfaceType.AutoDual)]
        [Guid("E3E7961A-E5B7-38EB-A353-7D1CD83DDF35")]
        public class RespSdbkYadmAddrDtl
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
	private SdbkYadmAddrDtl[] sdbkYadmAddrDtls;
	public SdbkYadmAddrDtl[] SdbkYadmAddrDtls {
		
		set {
			this.sdbkYadmAddrDtls = value;
		}
		get {
			return this.sdbkYadmAddrDtls;
		}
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

        public int LenValiErrs()
        {
            if (this.ValiErrs == null)
            {
                return 0;
            }
            return this.ValiErrs.Length;
        }

        /// <summary>
        /// For two errors, 2 - 1 &lt; 2 rejects index 2. A negative index passes the guard and then
        /// fails in the array access.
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
        /// Returns 0 for a null array, so a COM loop can run from 0 to the result minus 1.
        /// </summary>
        public int LenSdbkYadmAddrDtls()
        {
            if (this.SdbkYadmAddrDtls == null)
            {
                return 0;
            }
            return this.SdbkYadmAddrDtls.Length;
        }

        /// <summary>
        /// Indices greater than the length are rejected by the guard. An index equal to the length,
        /// such as 3 for three items, passes it, and the array access throws the same
        /// IndexOutOfRangeException.
        /// </summary>
        public SdbkYadmAddrDtl GetSdbkYadmAddrDtl(int pIndex)
        {
            if (this.SdbkYadmAddrDtls == null || this.SdbkYadmAddrDtls.Length < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return this.SdbkYadmAddrDtls[pIndex];
        }
    }
}
