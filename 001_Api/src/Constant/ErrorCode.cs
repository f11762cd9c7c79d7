/*
 * Collects the user-facing Korean error messages as string constants, grouped by subject: patient,
 * care institution, practitioner, attachment, and two controller groups. Each constant's value is
 * the message text itself, with no separate lookup step. Within a group, REQ names carry messages
 * saying a required item is missing. INV names carry messages about an invalid value or state,
 * such as a symbol in the resident number, a wrong date format or a file in use.
 */
using System;
using System.Runtime.InteropServices;


namespace Elmetro.Di.Api.Constant
{
    #region 환자 정보
    /// <summary>
    /// These are compile-time const strings, so code in another assembly that uses them keeps the
    /// text it was built with until that assembly is rebuilt.
    /// </summary>
    [Guid("A2EC6202-049F-4086-8562-45BD971F59C4")]
    public class ErrorCodes
    {
        #region 환자정보(PT)
        public const string PT_INV_ERR001 = "주민등록번호는 기호를 포함 할 수 없습니다.";
        public const string PT_REQ_ERR002 = "환자번호 정보가 누락되었습니다.";
        public const string PT_REQ_ERR003 = "환자(성) 정보가 누락되었습니다.";
        public const string PT_REQ_ERR004 = "환자(명) 정보가 누락되었습니다.";
        public const string PT_REQ_ERR005 = "환자의 전화번호 정보가 누락되었습니다.";
        /// <summary>
        /// The message asks for the date in yyyyMMdd form, the same eight-digit layout that
        /// DatePattern.YYYYMMDD matches.
        /// </summary>
        public const string PT_INV_ERR006 = "생년월일을 형식(yyyyMMdd)에 맞게 입력해 주시기 바랍니다.";
        public const string PT_REQ_ERR007 = "주민등록번호 정보가 누락되었습니다.";
        #endregion
        #region 요양기관(ORG)
        public const string ORG_REQ_ERR001 = "요양기관번호 정보가 누락되었습니다.";
        public const string ORG_REQ_ERR002 = "전화번호 정보가 누락되었습니다.";
        #endregion
        #region 진료담당자(PRA)
        public const string PRA_REQ_ERR001 = "의료진의 라이센스 정보가 누락되었습니다.";
        public const string PRA_REQ_ERR002 = "의료진(성) 정보가 누락되었습니다.";
        public const string PRA_REQ_ERR003 = "의료진(명) 정보가 누락되었습니다.";
        public const string PRA_REQ_ERR004 = "의료진의 사번 정보가 누락되었습니다.";
        #endregion
        #region 첨부파일(ATT)
        public const string ATT_REQ_ERR001 = "첨부파일이 누락되었습니다.";

        public const string ATT_INV_ERR002 = "첨부파일이 사용중 입니다..";
        #endregion

        #region AgentController
        public const string ERROR_AGENT_SELECT = "조회하는데 에러가 발생하였습니다.";
        public const string ERROR_AGENT_SAVE = "저장하는데 에러가 발생하였습니다.";
        public const string ERROR_AGENT_UPDATE = "수정하는데 에러가 발생하였습니다.";
        public const string ERROR_AGENT_DELETE = "삭제하는데 에러가 발생하였습니다.";
        public const string ERROR_AGENT_DOWNLOAD = "다운로드하는데 에러가 발생하였습니다.";
        public const string ERROR_AGENT_NETWORKERROR = "서버와의 연결에 실패하였습니다.";
        /// <summary>
        /// ERROR_AGENT_AGENTUPDATE and ERROR_AGENT_AGENTAUTOUPDATE carry identical text, so the
        /// message alone does not tell which of the two cases produced it.
        /// </summary>
        public const string ERROR_AGENT_AGENTUPDATE = "Elmetro.Ef.Agent.Update 업데이트에 실패하였습니다."; 
        public const string ERROR_AGENT_AGENTAUTOUPDATE = "Elmetro.Ef.Agent.Update 업데이트에 실패하였습니다.";
        public const string ERROR_AGENT_APPCONFIGSAVE = "환경설정 저장에 실패하였습니다."; 
        public const string ERROR_AGENT_APPCONFIGLOAD = "환경설정 조회하는데 에러가 발생하였습니다.";
        public const string ERROR_AGENT_FHIRADELETE = "로그를 삭제하는데 에러가 발생하였습니다.";
        #endregion

        #region ChunaController
        /// <summary>
        /// The Chuna messages repeat the texts of the matching Agent messages word for word;
        /// changing one group does not change the other.
        /// </summary>
        public const string ERROR_CHUNA_SELECT = "조회하는데 에러가 발생하였습니다.";
        public const string ERROR_CHUNA_SAVE = "저장하는데 에러가 발생하였습니다.";
        public const string ERROR_CHUNA_UPDATE = "수정하는데 에러가 발생하였습니다.";
        public const string ERROR_CHUNA_DELETE = "삭제하는데 에러가 발생하였습니다.";
        public const string ERROR_CHUNA_DOWNLOAD = "다운로드하는데 에러가 발생하였습니다.";
        public const string ERROR_CHUNA_NETWORKERROR = "서버와의 연결에 실패하였습니다.";
        #endregion
    }
    #endregion
}
