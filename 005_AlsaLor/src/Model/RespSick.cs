/*
 * Returns an array of Sick items to COM clients together with a success flag, an error code, a
 * message and validation errors. Each array has a Len method that counts null as zero and a Get
 * method that throws IndexOutOfRangeException for a null array or an out-of-range index.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
       [ComVisible(true)]
       [ClassInterface(ClassInterfaceType.AutoDual)]
        [Guid("59310E25-FC54-31E2-A6CC-062E31FA7C4A")]
        public class RespSick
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
	private Sick[] sicks;
	public Sick[] Sicks {
		
		set {
			this.sicks = value;
		}
		get {
			return this.sicks;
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
        /// For three errors, 3 - 1 &lt; 3 rejects index 3. A negative index passes the guard and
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
        /// Returns 0 for a null array, so callers can loop from 0 to the result minus 1 without a
        /// null test.
        /// </summary>
        public int LenSicks()
        {
            if (this.Sicks == null)
            {
                return 0;
            }
            return this.Sicks.Length;
        }

        /// <summary>
        /// The guard rejects indices greater than the length. Index 2 on a two-item array passes
        /// it, but the array access throws IndexOutOfRangeException, as it does for a negative
        /// index.
        /// </summary>
        public Sick GetSick(int pIndex)
        {
            if (this.Sicks == null || this.Sicks.Length < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return this.Sicks[pIndex];
        }
    }
}
