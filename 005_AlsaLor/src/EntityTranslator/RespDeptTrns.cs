/*
 * Turns an API department response HRespDept into the model RespDept; a null input gives null.
 * Success, ErrorCode and ErrorMessage are copied to Success, ErrCd and ErrMsg. Validation results
 * go through ValiErrsTrns and the HDepartments list through DeptsTrns, and conversion runs only
 * toward the model.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Response;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespDeptTrns
    {
        public static RespDept ConvertToCom(HRespDept value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespDept
                           {
                               Success = value.Success,
                               ErrCd = value.ErrorCode,
                               ErrMsg = value.ErrorMessage,
                               ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults),
                               Depts = DeptsTrns.ConvertToCom(value.HDepartments)                               
                           };
            }
        }
    }
}
