/*
 * Converts one API ValidationResult into a local ValiErr by copying ErrorCode to Code and Message
 * unchanged; null input gives null.
 */
using AlsaLor.Model;
using HValidationResult = Elmetro.Di.Api.Model.Validation.ValidationResult;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class ValiErrTrns
    {
        public static ValiErr ConvertToCom(HValidationResult value)
        {
            if (value == null) { return null; }
            else
            {
                return new ValiErr
                {
                    Code = value.ErrorCode,
                    Message = value.Message
                };
            }
        }
    }
}
