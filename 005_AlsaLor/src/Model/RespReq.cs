/*
 * Returns one Req to COM clients together with a success flag, an error code, a message, a string
 * value and validation errors. LenReq reports 0 or 1 in place of a null test, and Dispose passes
 * disposal on to the held Req.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
       [ComVisible(true)]
       [ClassInterface(ClassInterfaceType.AutoDual)]
        [Guid("8DF6ADEB-43FE-3BB5-A7DC-AB39C96E67A5")]
        public class RespReq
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
	
	private string stringValue;
	public string StringValue { 
		set { this.stringValue = value; }
		get { return this.stringValue;  }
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
	
	private Req req;
	public Req Req {
		
		set {
			this.req = value;
		}
		get {
			return this.req;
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
        /// A null array or an index at or past the end throws IndexOutOfRangeException. Negative
        /// indices fail in the array access with the same exception.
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
        /// This reads the field directly; it matches the Req property because the property only
        /// wraps the field.
        /// </summary>
        public int LenReq()
        {
            if (this.req == null)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Calls Req.Dispose but leaves the reference in place, so the Req property still returns
        /// the disposed object afterwards.
        /// </summary>
        public void Dispose()
        {
            if (this.req != null) this.req.Dispose();            
        }

    }
}
