/*
 * Copies a department's Code and Name between the local Dept and the API's HDept in either
 * direction, returning null for null input; neither value is checked or transformed.
 */
using AlsaLor.Model;
using HDept = Elmetro.Di.Api.Model.Referral.HDept;
using Dept = AlsaLor.Model.Dept;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class DeptTrns
    {
        /// <summary>
        /// Both fields are copied as they are, so null or empty codes pass straight through.
        /// </summary>
        public static HDept ConvertToApi(Dept value)
        {
            if (value == null) { return null; }
            else
            {
                return new HDept
                {
                    Code = value.Code,
                    Name = value.Name
                };
            }
        }
        public static Dept ConvertToCom(HDept value)
        {
            if (value == null) { return null; }
            else
            {
                return new Dept
                {
                    Code = value.Code,
                    Name = value.Name
                };
            }
        }
    }
}
