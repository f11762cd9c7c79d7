using System;
using System.IO;
using Elmetro.Di.Api.Contract.Impl;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.HElement;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Token.Model;
using Elmetro.Token.Service;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>The project's client code (003 TokenService, 001 Service, DocService, ChunaService) against the
    /// stand-in central server, one call of each family.</summary>
    public class CentralServerTests : IClassFixture<CentralServerFixture>
    {
        [Fact]
        public void TokenIsIssuedUpdatedWithItsMacAndRevoked()
        {
            TokenService service = new TokenService(CentralServerFixture.BaseUrl + "rm/rest/auth");

            AuthToken token = service.RequestToken("IE", "11100001", new byte[] { 1, 2, 3 });
            Assert.True(token.Success, token.ErrorMessage);
            Assert.Equal(17, token.ExpiredDate.Length);
            Assert.Equal("11100001", token.UserId);

            AuthToken updated = service.UpdateToken(token);
            Assert.True(updated.Success, updated.ErrorMessage);
            Assert.NotEqual(token.ToKenId, updated.ToKenId);

            service.RevokeToken(updated);
            Assert.False(service.UpdateToken(updated).Success);
        }

        [Fact]
        public void DiseaseCodesAreSearchedByCodePrefix()
        {
            HRespSick found = new Service().HSrchSickList("11100001", "M1", null, null, null, null);

            Assert.True(found.Success, found.ErrorMessage);
            Assert.Equal(new[] { "M17" }, Array.ConvertAll(found.HDiagnosis, s => s.Code));
        }

        [Fact]
        public void ReferralSentIsReadBackByTheRecipient()
        {
            string reqSdbkNo = "11100001" + DateTime.Now.ToString("yyMMdd") + "00001";
            HReq req = new HReq
            {
                ReqSdbkNo = reqSdbkNo,
                ReqSdbkStat = HReqSdbkStatEnum.Active,
                Ptnt = new HPtnt
                {
                    Ssn = "8001011234567", Name = new HHumanName("홍", "길동"), Gender = HGenderEnum.Male, Bth = "1980-01-01",
                    TelNo = new HTelecom(HContactPointSystemEnum.Phone, HContactPointUseEnum.Home, "01012345678")
                },
                ChrgDr = new HChrgDr { License = "12345", Name = new HHumanName("김", "의사") },
                SndYadm = new HYadm { Code = "11100001", Name = "가온내과의원" },
                RcvYadm = new HYadm { Code = "11100003", Name = "다온종합병원" },
                SndDept = new HDept { Code = "01", Name = "내과" },
                SndDeptDtl = new HDept { Code = "0101", Name = "소화기내과" },
                Sick = new HSick { Code = "M17", KorName = "무릎관절증", EditName = "무릎관절증" },
                DiagReqCliRs = HDiagReqCliRsEnum.Diagnosis,
                DiagReqNonCliRs = HDiagReqNonCliRsEnum.Request,
                PtntCurStat = HPtntCurStatEnum.Fit,
                ReqRsTxt = "정밀 검사 의뢰"
            };

            HRespReqSdbkSnd sent = new Service().HCreReq("11100001", req);
            Assert.True(sent.Success, sent.ErrorCode + " " + sent.ErrorMessage);
            HRespReq back = new Service().HSrchReqMngrId("11100003", sent.Referral.ReqSdbkRlyNo);

            Assert.True(back.Success, back.ErrorMessage);
            Assert.Equal(reqSdbkNo, back.HRequest.ReqSdbkNo);
            Assert.Equal("11100003", back.HRequest.RcvYadm.Code);
            Assert.Equal("M17", back.HRequest.Sick.Code);
        }

        [Fact]
        public void FileUploadedWithADocumentDownloadsAgain()
        {
            string dir = Path.Combine(Path.GetTempPath(), "CentralServerTests");
            Directory.CreateDirectory(dir);
            string local = Path.Combine(dir, "opinion.txt"), back = Path.Combine(dir, "back.txt");
            File.WriteAllText(local, "소견서 내용");
            JObject doc = new JObject
            {
                ["isValid"] = "True",
                ["metadata"] = new JObject { ["SUPL_DATA_FOM_CD"] = "EF0001", ["FOM_VER"] = "001", ["YKIHO"] = "11100001", ["PAT_NM"] = "홍길동" },
                ["elements"] = new JObject
                {
                    ["DIAG_DD"] = "20261210",
                    ["APND_DATA_NO"] = new JArray(new JObject
                    {
                        ["TYPE"] = "apnd_data", ["FORM_TYPE"] = "1", ["APND_DATA_NO"] = "", ["FILE_NO"] = "", ["APND_FILE_NM"] = "opinion.txt",
                        ["LOCAL_FILE_PTH"] = local, ["ROW_STAT"] = "C", ["INSUP_TP_CD"] = "4", ["FOM_REF_BIZ_TP_CD"] = "01"
                    })
                }
            };
            DocService service = new DocService();

            JObject saved = JObject.Parse(service.createTmpDoc("11100001", doc.ToString()));
            Assert.True((bool)saved["result"], (string)saved["errorMessage"]);
            JObject stored = JObject.Parse(service.selectDoc("11100001", (string)saved["data"]["DOC_NO"]));
            JToken file = stored["data"]["elements"]["APND_DATA_NO"][0];
            service.downloadFile("11100001", (string)file["APND_DATA_NO"], (string)file["FILE_NO"], back);

            Assert.Equal("홍길동", (string)stored["data"]["metadata"]["PAT_NM"]);
            Assert.Equal("소견서 내용", File.ReadAllText(back));
        }

        [Fact]
        public void ChunaDataRegisteredIsCountedAndRead()
        {
            JObject chuna = new JObject
            {
                ["metadata"] = new JObject { ["YKIHO"] = "11100001", ["PAT_JNO"] = "J0001", ["PAT_HPIN"] = "H0001", ["DIAG_DD"] = "20261201", ["INSUP_TP_CD"] = "4" },
                ["elements"] = new JObject { ["CHUNA_CD"] = "MX121" }
            };
            ChunaService service = new ChunaService();

            JObject created = JObject.Parse(service.createChunaData("11100001", chuna.ToString()));
            JObject count = JObject.Parse(service.selectPatChunaCnt("J0001", "11100001", "2026", "4", ""));
            JObject read = JObject.Parse(service.selectChunaData("11100001", "20261201", "H0001"));

            Assert.True((bool)created["result"], (string)created["errorMessage"]);
            Assert.Equal(1, (int)count["data"]["CNT"]);
            Assert.Equal("MX121", (string)read["data"]["elements"]["CHUNA_CD"]);
        }
    }
}
