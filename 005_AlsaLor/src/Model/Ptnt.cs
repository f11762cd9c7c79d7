/*
 * COM-visible holder of one record: Ssn, Name, Gender, Bth and TelNo. The three-argument
 * constructor fills only Ssn, Name and TelNo. Gender keeps the enum's zero value and Bth stays
 * null until set separately.
 */
using System;
using System.Runtime.InteropServices;
using AlsaLor.Enum;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("4A98C209-C540-364C-B44B-7751DDFD58D7")]
    public class Ptnt
    {
        #region Private Field
        private String ssn;
        private String name;
        private GenderEnum gender;
        private String bth;
        private String telNo;
        #endregion

        #region Constructor
        public Ptnt()
        {
           
        }

        public Ptnt(String pSsn, String pName, String pTelecom)
        {
            this.Ssn = pSsn;
            this.Name = pName;
            // The pTelecom argument is stored in TelNo.
            this.TelNo = pTelecom;          
        }
        #endregion

        #region Public Property
        public String Ssn { set { this.ssn = value; } get { return this.ssn; } }
        public String Name { set { this.name = value; } get { return this.name; } }
        public GenderEnum Gender { set { this.gender = value; } get { return this.gender; } }
        public String Bth { set { this.bth = value; } get { return this.bth; } }
        public String TelNo { set { this.telNo = value; } get { return this.telNo; } }
        #endregion

        #region IDisposable Method
        public void Dispose()
        {

        }
        #endregion

    }
}
