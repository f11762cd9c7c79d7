using System;

namespace AlsaLor.Model
{
    /// <summary>
    /// 해당 클래스에서는 개인의뢰서 조회한 결과에 대한 Entity입니다.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.Guid("A06BCFF4-EBED-3158-BF5C-F8C48C68E991")]
    public class RespSdbk
    {
        #region private field

        private System.Boolean success;
        /// <summary>
        /// The response string is held apart from the parsed Sdbk, so both can be read from the
        /// same result.
        /// </summary>
        private System.String stringValue;
        private System.String errMsg;
        private System.String errCd;
        private Sdbk sdbk;
        private ValiErr[] valiErrs;
        #endregion

        #region public property

        /// <summary>
        /// 서버에 전달한 요청에 대한 결과상태값이"True"이면 정상수행을 의미하고 "false"이면 오류가 발생하였음을 의미합니다.
        /// </summary>
        public System.Boolean Success
        {
            get { return success; }
            set { success = value; }
        }

        /// <summary>
        /// 서버에 전달한 응답문자열
        /// </summary>
        public System.String StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }

        /// <summary>
        /// 해당 필드는 Faultstring 필드에 해당하며, 확인결과 메시지를 의미합니다.
        /// </summary>
        public System.String ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }

        /// <summary>
        /// Soap 응답에 대한 결과로 받은 개인의뢰서
        /// </summary>
        public Sdbk Sdbk
        {
            get { return sdbk; }
            set { sdbk = value; }
        }

        /// <summary>
        /// Soap 요청의 검증오류항목의 코드값을 의미합니다.
        /// <br /> B180205782		필수값누락: 의료기관구분{Body.StdReq.MedInstTp} 의료기관시스템{Body.StdReq.YadmTp} 병원구분{Body.StdReq.HspTp} 요청노드제품구분{Body.StdReq.ClntProdTp} 요청노드 프로덕트ID{Body.StdReq.ClntProdId} 요청노드 제품버전{Body.StdReq.ClntProdVer} 요청XML버전{Body.StdReq.ReqXmlVer} 클라이언트IP{Body.StdReq.ClntIp} 	이상으로 클라이언트허브 시스템 오류가 발생하였습니다. 다시 시도하여 주시기 바랍니다. 그래도 해결이 되지 않는 경우 클라이언트허브사무국에 문의 바랍니다.
        /// <br /> B180206683	필수값누락: 요청기관ID{<ReqYadm><YadmId>}	입력하신 사용자ID 정보를 확인하시기 바랍니다.
        /// <br /> B180206684	필수값누락: PC식별자,공인인증서식별자{<Scrt>}, 단말기식별자,로컬IP,액세스토큰{<Vpn>}		입력하신 인증정보 또는 VPN관련 정보를 확인하시기 바랍니다.
        /// <br /> B180206686	필수값오류: 모바일 인증정보 누락 입력하신 모바일 인증정보를 확인하 시기 바랍니다.
        /// <br /> B130206002	필수값누락: PC식별자{<Scrt><PcTp3Id>}		입력하신 PC정보를 확인하시기 바랍니다.
        /// <br /> B120204117	필수값오류: PC식별자{<Scrt><PcTp3Id>}		입력하신 PC정보가 존재하지 않습니다. 확인 후 다시 시도하여 주시기 바랍니다.
        /// <br /> B210204199	서명 실패	공인인증서 서명에 실패했습니다. 인증 정보를 확인하신 후 다시 시도하여 주시기 바랍니다.
        /// <br /> B130206003	필수값누락: 공인인증서 식별자{<Scrt><Crt2Id>}, 공인인증서 서명내역 식별자{<Scrt><VrfytSmblDtlsId>},공인인증서 원본데이터{<Scrt><Crt2OirgnlCtt>}, 공인인증서 원본데이터 식별자{<Scrt><Crt2OirgnlCttId>},공인인증서 전자서명 알고리즘 식별자{<Scrt><Crt2FsignAlgrthmTpCd>},공인인증서 전자서명 값{<Scrt><Crt2FsignVal>}, 인증서 영역{<Scrt>}		입력하신 공인인증서 정보를 확인하시기 바랍니다.
        /// <br /> B130206004	필수값누락: 공인인증서 서명용 개인키{<Scrt><Crt2FsignPrvkey>}, 공인인증서 서명용 개인키 식별자{<Scrt><Crt2FsignPrvkeyId>}, 공인인증서 전자서명 해쉬 알고리즘 식별자{<Scrt><Crt2FsignHashAlgrthmTpCd>},공인인증서 서명용 공개키	입력하신 공인인증서 정보를 확인하시기 바랍니다.
        /// <br /> B210202016	자동출력 오류: OPENAPI에러코드	클라이언트허브에서 자동출력에 실패하였습니다. 해당 오류는 복구 불가능한것으로, 개발사에 문의 바랍니다.
        /// </summary>
        public System.String ErrCd
        {
            get { return errCd; }
            set { errCd = value; }
        }

        /// <summary>
        /// 검증오류항목의 목록을 의미합니다.
        /// </summary>
        public ValiErr[] ValiErrs
        {
            get { return valiErrs; }
            set { valiErrs = value; }
        }

        #endregion

        /// <summary>
        /// Returns 0 for a null list, so callers can loop up to the count without a null check.
        /// </summary>
        public int LenValiErrs()
        {
            if (ValiErrs == null)
            {
                return 0;
            }

            return ValiErrs.Length;
        }

        /// <summary>
        /// A null list or an index outside 0..Length-1 ends in IndexOutOfRangeException; with two
        /// items, index 2 already throws.
        /// </summary>
        public ValiErr GetValiErr(int pIndex)
        {
            if ((ValiErrs == null) || (ValiErrs.Length - 1 < pIndex))
            {
                throw new System.IndexOutOfRangeException();
            }

            return ValiErrs[pIndex];
        }

        /// <summary>
        /// Reports the single Sdbk as a count of 0 or 1, so it can be read with the same
        /// count-then-get pattern as the arrays.
        /// </summary>
        public int LenSdbk()
        {
            if (Sdbk == null)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Disposes the contained Sdbk but keeps the reference, so LenSdbk still returns 1
        /// afterwards. A second call disposes the same Sdbk again.
        /// </summary>
        public void Dispose()
        {
            if (sdbk != null)
            {
                sdbk.Dispose();
            }
        }
    }
}
