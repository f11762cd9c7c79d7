// STAND-IN: the e-form viewer assembly (Elmetro.Ef.View: FormManager, ServiceLibraryEnum), a separate product
// that shows a document and returns what the user chose (submit, save, cancel ...), can't be had here.
// This plain stand-in, compiled into Elmetro.Ef.Eform, shows nothing: FormLoad reads the document JSON and
// answers as if the user closed the viewer (알수없는오류 when the JSON is not a document).
using System.Data;
using Elmetro.Ef.View.Enum;
using Newtonsoft.Json.Linq;

namespace Elmetro.Ef.View.Enum
{
    public enum ServiceLibraryEnum { 종료, 서식최초제출, 서식임시저장, 서식임시저장수정, 임시저장수정, 제출취소, 폼개발중, 알수없는오류 }
}

namespace Elmetro.Ef.View
{
    public class FormManager
    {
        public static object FormLoadObj = new FormManager();

        public ServiceLibraryEnum FormLoad(string json, bool isModal, DataRow[] dgsbjtCd, ref string message)
        {
            try
            {
                message = (string)JObject.Parse(json)["metadata"]["SUPL_DATA_FOM_CD"];
                return ServiceLibraryEnum.종료;
            }
            catch (System.Exception ex)
            {
                message = ex.Message;
                return ServiceLibraryEnum.알수없는오류;
            }
        }
    }
}
