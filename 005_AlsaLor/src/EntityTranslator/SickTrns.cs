/*
 * Converts a Sick record between the local model and the API's HSick in both directions, copying
 * the code and three name variants; a null input gives null.
 */
using HSick = Elmetro.Di.Api.Model.Referral.HSick;
using Sick = AlsaLor.Model.Sick;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class SickTrns
    {
        /// <summary>
        /// Only the property names differ: EditNm pairs with EditName, KorNm with KorName and EngNm
        /// with EngName. Because every value is copied unchanged, a round trip returns the same
        /// values.
        /// </summary>
        public static HSick ConvertToApi(Sick value)
        {
            if (value == null) { return null; }
            else
            {
                return new HSick
                {
                    EditName = value.EditNm,
                    Code = value.Code,
                    KorName = value.KorNm,
                    EngName = value.EngNm
                };
            }
        }
        public static Sick ConvertToCom(HSick value)
        {
            if (value == null) { return null; }
            else
            {
                return new Sick
                {
                    EditNm  = value.EditName,
                    Code = value.Code,
                    KorNm = value.KorName,
                    EngNm = value.EngName
                };
            }
        }
    }
}
