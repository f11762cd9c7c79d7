/*
 * Returns an array of SdbkYadmAddrCity items to COM clients together with a success flag, an error
 * code, a message and validation errors. Each array has a Len method that counts null as zero and
 * a Get method that throws IndexOutOfRangeException for a null array or an out-of-range index.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
       [ComVisible(true)]
       [ClassInterface(ClassInterfaceType.AutoDual)]
        [Guid("5A97897B-2298-3B97-AE93-F1A71D7000D7")]
        public class RespSdbkYadmAddrCity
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

	private SdbkYadmAddrCity[] sdbkYadmAddrCitys;
	public SdbkYadmAddrCity[] SdbkYadmAddrCitys {
		
		set {
			this.sdbkYadmAddrCitys = value;
		}
		get {
			return this.sdbkYadmAddrCitys;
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
        /// For three errors, 3 - 1 &lt; 3 rejects index 3. A negative index passes the guard, and
        /// the array access throws the same exception.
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
        /// Returns 0 for a null array, so callers can loop without a null test.
        /// </summary>
        public int LenSdbkYadmAddrCitys()
        {
            if (this.SdbkYadmAddrCitys == null)
            {
                return 0;
            }
            return this.SdbkYadmAddrCitys.Length;
        }

        /// <summary>
        /// The guard rejects only indices greater than the length. With four items, index 4 passes
        /// the guard, but the array access throws IndexOutOfRangeException, so callers still get
        /// that one exception type.
        /// </summary>
        public SdbkYadmAddrCity GetSdbkYadmAddrCity(int index)
        {
            if (this.SdbkYadmAddrCitys == null || this.SdbkYadmAddrCitys.Length < index)
            {
                throw new IndexOutOfRangeException();
            }

            return this.SdbkYadmAddrCitys[index];
        }

    }
}
