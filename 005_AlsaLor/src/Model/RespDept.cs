/*
 * Returns a department lookup result to COM clients: a success flag, an error code and message,
 * validation errors and a Dept array. Each array is read through a Len and Get pair that counts
 * null as zero and throws IndexOutOfRangeException for out-of-range indices.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
       [ComVisible(true)]
       [ClassInterface(ClassInterfaceType.AutoDual)]
        [Guid("1EC5B148-7DA1-374F-B31D-8122852AC694")]
        public class RespDept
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
	private Dept[] depts;
	public Dept[] Depts {
		
		set {
			this.depts = value;
		}
		get {
			return this.depts;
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
        /// For two errors, 2 - 1 &lt; 2 rejects index 2, and null is rejected before the length is
        /// read.
        /// </summary>
        public ValiErr GetValiErr(int pIndex)
        {
            if (this.ValiErrs == null || this.ValiErrs.Length - 1 < pIndex)
            {
                throw new IndexOutOfRangeException();
            }
            return this.ValiErrs[pIndex];
        }

        public int LenDepts()
        {
            if (this.Depts == null)
            {
                return 0;
            }
            return this.Depts.Length;
        }

        /// <summary>
        /// The guard rejects null and indices greater than the length. An index equal to the
        /// length, such as 2 for two departments, passes the guard, but the array access throws
        /// IndexOutOfRangeException, as it does for a negative index.
        /// </summary>
        public Dept GetDept(int pIndex)
        {
            if (this.Depts == null || this.Depts.Length < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return this.Depts[pIndex];
        }
    }
}
