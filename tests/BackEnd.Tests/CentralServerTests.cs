using System.IO;
using System.Linq;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.File;
using Elmetro.Di.Api.Model.HElement;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Util;
using Elmetro.Token.Model;
using Elmetro.Token.Service;
using Hl7.Fhir.Model;
using Newtonsoft.Json;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>The project's client code against the stand-in central server, one call of each family.</summary>
    public class CentralServerTests : IClassFixture<CentralServerFixture>
    {
        private static readonly string Rest = CentralServerFixture.BaseUrl + "rm/rest/";

        [Fact]
        public void TokenIsIssuedUpdatedWithItsMacAndRevoked()
        {
            TokenService service = new TokenService(Rest + "auth");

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
            HttpUtil http = new HttpUtil { Url = Rest + "rv/sick?sickSym=M" };

            Response<HSick> found = JsonUtil.DeserializeJS<Response<HSick>>(http.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText));

            Assert.Equal(HResultEnum.SUCCESS, found.Result);
            Assert.Equal(new[] { "M17", "M51" }, found.Data.Select(s => s.Code).ToArray());
        }

        [Fact]
        public void UploadedFileDownloadsAgainByItsServerPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), "CentralServerTests");
            Directory.CreateDirectory(dir);
            string local = Path.Combine(dir, "소견서.txt"), back = Path.Combine(dir, "back.txt");
            File.WriteAllText(local, "소견서 내용");
            FileUpDownloader uploader = new FileUpDownloader { Url = CentralServerFixture.BaseUrl + "rm/file/upload" };

            Response<HFileInfo> up = uploader.Upload<Response<HFileInfo>>(new HFileInfo
            {
                ReferralType = HReqSdbkTpEnum.Request, FileType = HFileTpEnum.MedicalRecordFile, FileName = "소견서.txt", FilePath = local,
                RequestSendBackNumber = "1110000120261210001", OrganizationNumber = "11100001", Size = new FileInfo(local).Length.ToString()
            });
            Assert.Equal(HResultEnum.SUCCESS, up.Result);
            new FileUpDownloader { Url = CentralServerFixture.BaseUrl + "rm/file/download" }.Download(up.Data[0].FilePath, back);

            Assert.Equal("소견서 내용", File.ReadAllText(back));
        }

        [Fact]
        public void ReferralBundlePostedIsFoundAndReadBack()
        {
            HttpUtil patient = new HttpUtil { Url = Rest + "rv/patient/insured" };
            Response<string> patientRef = JsonUtil.DeserializeJS<Response<string>>(patient.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson,
                JsonConvert.SerializeObject(new { ssn = "8001011234567", insuredTp = "1" })));
            HReq req = new HReq
            {
                YadmId = "11100001",
                ReqSdbkNo = "1110000120261210001",
                ReqSdbkStat = HReqSdbkStatEnum.Active,
                Ptnt = new HPtnt
                {
                    Ssn = "8001011234567", Name = new HHumanName("홍", "길동"), Gender = HGenderEnum.Male, Bth = "1980-01-01", Referenced = patientRef.Data[0],
                    TelNo = new HTelecom(HContactPointSystemEnum.Phone, HContactPointUseEnum.Home, "010-1234-5678")
                },
                ChrgDr = new HChrgDr { License = "12345", Name = new HHumanName("김", "의사") },
                SndYadm = new HYadm { Code = "11100001", Name = "가온내과의원" },
                RcvYadm = new HYadm { Code = "11100003", Name = "다온종합병원" },
                SndDept = new HDept { Code = "01", Name = "내과" },
                SndDeptDtl = new HDept { Code = "0101", Name = "소화기내과" },
                Sick = new HSick { Code = "M17", KorName = "무릎관절증" },
                DiagReqCliRs = HDiagReqCliRsEnum.Diagnosis,
                ReqRsTxt = "정밀 검사 의뢰"
            };

            Bundle sent = new FhirUtil { Url = Rest + "baseDstu3" }.Transaction("11100001", ResourceUtil.CreateRequest(req));
            string id = sent.Entry.Select(e => e.Response.Location).First(l => l.StartsWith("ReferralRequest")).Split('/')[1];

            Response<HReqSdbkSnd> rows = JsonUtil.DeserializeJS<Response<HReqSdbkSnd>>(new HttpUtil { Url = Rest + "referral/search?resrId=" + id }
                .Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText));
            Assert.Equal("1110000120261210001", rows.Data[0].ReqSdbkNo);

            Bundle stored = new FhirUtil { Url = Rest + "referral/search/document/" }.Search("11100003", rows.Data[0].ReqSdbkRlyNo, null);
            HReq back = new HReq(stored, HReqSdbkStatEnum.Active, "11100003");
            Assert.Equal("1110000120261210001", back.ReqSdbkNo);
            Assert.Equal("8001011234567", back.Ptnt.Ssn);
            Assert.Equal("11100003", back.RcvYadm.Code);
            Assert.Equal("M17", back.Sick.Code);
        }
    }
}
