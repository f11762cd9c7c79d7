/*
 * Returns an array of Yadm items to COM clients together with a success flag, an error code, a
 * message and validation errors. Each array has a Len method that counts null as zero and a Get
 * method that throws IndexOutOfRangeException for a null array or an out-of-range index.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
       [ComVisible(true)]
       [ClassInterface(ClassInterfaceType.AutoDual)]
        [Guid("8EB77D45-4458-39E3-896F-C40ED5E369CD")]
        public class RespYadm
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

	private Yadm[] yadms;
	public Yadm[] Yadms {
		
		set {
			this.yadms = value;
		}
		get {
			return this.yadms;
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
        /// For five errors, 5 - 1 &lt; 5 rejects index 5. A negative index passes the guard, and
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
        /// Returns 0 for a null array, so a COM loop can run from 0 to the result minus 1.
        /// </summary>
        public int LenYadms()
        {
            if (this.Yadms == null)
            {
                return 0;
            }
            return this.Yadms.Length;
        }

        /// <summary>
        /// Only indices greater than the length fail the guard. Index 3 on a three-item array
        /// passes it, and the array access then throws IndexOutOfRangeException, as it does for
        /// negative indices.
        /// </summary>
        public Yadm GetYadm(int pIndex)
        {
            if (this.Yadms == null || this.Yadms.Length < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return this.Yadms[pIndex];
        }
    }
}
