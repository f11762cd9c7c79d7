/*
 * Returns one SdbkYadmInfo object to COM clients together with a success flag, an error code, a
 * message and validation errors. LenSdbkYadmInfo gives 0 or 1 in place of a null test, and the
 * validation errors are read through LenValiErrs and GetValiErr.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
       [ComVisible(true)]
       [ClassInterface(ClassInterfaceType.AutoDual)]
        [Guid("592F7A9A-F1CD-3B47-B3D0-FE9764E8EB93")]
        public class RespSdbkYadmInfo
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

	private SdbkYadmInfo sdbkYadmInfo;
	public SdbkYadmInfo SdbkYadmInfo {
		
		set {
			this.sdbkYadmInfo = value;
		}
		get {
			return this.sdbkYadmInfo;
		}
	}


	private ValiErr[] valiErrs;
	public ValiErr[] ValiErrs
	{
		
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
	/// Throws IndexOutOfRangeException for a null array or an index at or past the end. With two
	/// errors, index 2 fails because 2 - 1 &lt; 2. A negative index passes the guard and fails in
	/// the array access.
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
        /// Returns 1 when the SdbkYadmInfo object is set and 0 when it is null.
        /// </summary>
        public int LenSdbkYadmInfo()
        {
            if (this.SdbkYadmInfo == null)
            {
                return 0;
            }
            return 1;
        }
    }
}
