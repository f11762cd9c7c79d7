/*
 * Returns the outcome of a service call to COM clients: a success flag, an error code and message,
 * one string, int or bool result, and an optional array of validation errors read through
 * LenValiErrs and GetValiErr.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("0544972B-8CD6-3792-9DD3-7D79241ECCAF")]
    public class Resp
    {
	private bool success;
	public bool Success { 
		set { this.success = value; }
		get { return this.success;  }
	}
	
	private string stringValue;
	public string StringValue { 
		set { this.stringValue = value; }
		get { return this.stringValue;  }
	}
	
	private int intValue;
	public int IntValue { 
		set { this.intValue = value; }
		get { return this.intValue;  }
	}
	
	private bool boolValue;
	public bool BoolValue { 
		set { this.boolValue = value; }
		get { return this.boolValue;  }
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


        public void Dispose()
        {

        }

        /// <summary>
        /// Returns 0 when no errors were set, so callers can loop without testing for null.
        /// </summary>
        public int LenValiErrs()
        {
            if (this.ValiErrs == null)
            {
                return 0;
            }
            return this.ValiErrs.Length;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException for a null array or an index at or past the end. With
        /// three errors, 3 - 1 &lt; 3 rejects index 3. A negative index passes the guard, and the
        /// array access then throws the same exception.
        /// </summary>
        public ValiErr GetValiErr(int pIndex)
        {
            if (this.ValiErrs == null || this.ValiErrs.Length - 1 < pIndex)
            {
                throw new IndexOutOfRangeException();
            }
            return this.ValiErrs[pIndex];
        }
    }
}
