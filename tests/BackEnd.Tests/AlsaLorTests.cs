/*
 * Integration tests that drive the agent the way an EMR program does, mostly through
 * ServiceLibrary and, in two tests, through a ServiceClient calling the agent's IService directly.
 * AlsaLorHost is an xUnit class fixture, so the central server fixture and the agent services
 * start once before the tests of AlsaLorTests and are shut down after them. Each test runs its
 * calls on a new thread through OnOwnThread. It builds documents with unique numbers, then checks
 * what the list, by-id, statistics and update calls return.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using AlsaLor.Enum;
using AlsaLor.EntityTranslator;
using AlsaLor.Model;
using AlsaLor.Service.Library;
using Elmetro.Di.Agent.Control;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>The stand-in central server and the agent's four services, hosted once for the AlsaLor tests.</summary>
    public class AlsaLorHost : IDisposable
    {
        /// <summary>
        /// One ServiceManager is shared by all tests in the class, and disposing the fixture stops
        /// its services.
        /// </summary>
        public readonly ServiceManager Manager = new ServiceManager();

        public AlsaLorHost()
        {
            // CentralServerFixture is started through a static call; Dispose stops only the agent
            // services, not the server.
            CentralServerFixture.Start();
            Manager.StartUpService();
        }

        public void Dispose()
        {
            Manager.ShutdownService();
        }
    }

    /// <summary>
    /// AlsaLor (005), as an EMR program calls it: ServiceLibrary -> ServiceClient -> the agent's Service
    /// (http://localhost:3333/rm) -> the stand-in central server, and back through the translators.
    /// </summary>
    public class AlsaLorTests : IClassFixture<AlsaLorHost>
    {
        private const string Snd = "11100001";   // 가온내과의원 (stubs/CentralServer/data/yadm.tsv)
        private const string Rcv = "11100003";   // 다온종합병원
        private const string Ssn = "0101013234567";   // yymmdd read the same in every culture
        /// <summary>
        /// This counter is shared by every number built in the class; Interlocked.Increment keeps
        /// each increment atomic across the threads that OnOwnThread starts.
        /// </summary>
        private static int _no;

        private readonly ServiceLibrary lib = new ServiceLibrary { Url = "http://localhost:3333/rm" };

        /// <summary>A referral from Snd to Rcv, as an EMR program fills it.</summary>
        private static Req NewReq()
        {
            // ReqSdbkNo is Snd, the current time as yyMMddHHmm, and the counter's last digit. A
            // counter of 12 gives the digit 2, for 8 + 10 + 1 = 19 characters, so at most ten
            // distinct numbers fit in one minute.
            Req req = new Req
            {
                ReqSdbkNo = Snd + DateTime.Now.ToString("yyMMddHHmm") + Interlocked.Increment(ref _no) % 10,   // yadmId, date, number
                ReqSdbkStat = ReqSdbkStatEnum.Active,
                DiagReqCliRs = DiagReqCliRsEnum.Diagnosis,
                DiagReqNonCliRs = DiagReqNonCliRsEnum.Request,
                PtntCurStat = PtntCurStatEnum.Fit,
                RpyReq = RpyReqEnum.Yes,
                ReqRsTxt = "흉통 정밀검사 의뢰",
            };
            // Every referral uses the same patient, doctor and institutions, so tests find their
            // own document by ReqSdbkNo rather than by patient.
            req.AddPtnt(new Ptnt(Ssn, "홍길동", "0101234567") { Gender = GenderEnum.Male, Bth = "20010101" });
            req.AddChrgDr(new ChrgDr("12345", "김의사"));
            req.AddSndYadm(new Yadm { Code = Snd, Name = "가온내과의원" });
            req.AddRcvYadm(new Yadm { Code = Rcv, Name = "다온종합병원" });
            req.AddDept(new Dept { Code = "05", Name = "정형외과" });
            req.AddSick(new Sick { Code = "I10", EditNm = "고혈압", KorNm = "본태성(일차성) 고혈압" });
            return req;
        }

        /// <summary>Mono's WCF client leaves a TransactionScope on the thread that opens a channel (SQLite connections
        /// opened later on it join that transaction): the calls run on a thread of their own.</summary>
        private static void OnOwnThread(Action body)
        {
            Exception error = null;
            // Any exception from body is caught on the new thread and, after Join, rethrown on the
            // test thread wrapped in AggregateException, so assertion failures still fail the
            // test.
            Thread thread = new Thread(() => { try { body(); } catch (Exception ex) { error = ex; } });
            thread.Start();
            thread.Join();
            if (error != null) throw new AggregateException(error);
        }

        private RespReqSdbkSnd Create()
        {
            RespReqSdbkSnd sent = lib.CreReq(Snd, NewReq());
            // The failure text joins the error code and message so a rejected create shows why it
            // failed.
            Assert.True(sent.Success, sent.ErrCd + " " + sent.ErrMsg);
            return sent;
        }

        [Fact]
        public void Institution_search_lists_the_other_institutions()
        {
            OnOwnThread(() =>
            {
                RespYadm resp = lib.SrchReqRcvYadmList(Snd);

                Assert.True(resp.Success, resp.ErrMsg);
                // The institution list for Snd must include Rcv with its name and must leave out
                // Snd itself.
                Assert.Contains(resp.Yadms, y => y.Code == Rcv && y.Name == "다온종합병원");
                Assert.DoesNotContain(resp.Yadms, y => y.Code == Snd);
            });
        }

        [Fact]
        public void Disease_search_finds_the_code()
        {
            OnOwnThread(() =>
            {
                RespSick resp = lib.SrchSickList(Snd, "", "2형 당뇨");

                Assert.True(resp.Success, resp.ErrMsg);
                // Assert.Single fails on zero or several matches, so the name search must yield
                // exactly one disease, with code E11.
                Sick sick = Assert.Single(resp.Sicks);
                Assert.Equal("E11", sick.Code);
            });
        }

        [Fact]
        public void Created_referral_is_in_the_sent_list_and_found_by_id()
        {
            OnOwnThread(() =>
            {
                Req req = NewReq();
                RespReqSdbkSnd sent = lib.CreReq(Snd, req);
                Assert.True(sent.Success, sent.ErrCd + " " + sent.ErrMsg);

                // Requests today's sent list over all states, of type Request, with default sort
                // and page "1". Assert.Single both finds the new row by ReqSdbkNo and fails if
                // that number appears twice.
                RespReqSdbkSnds list = lib.SrchReqSdbkSndList(Snd, "", "", DateTime.Today, DateTime.Today, ReqSdbkStatEnum.All, ReqSdbkTpEnum.Request, "", SortStdEnum.Default, "1");
                Assert.True(list.Success, list.ErrMsg);
                ReqSdbkSnd row = Assert.Single(list.ReqSdbkSnds, x => x.ReqSdbkNo == req.ReqSdbkNo);
                Assert.Equal(Rcv, row.RcvYadmId1);

                // The relay number from the list row is the key for the by-id lookup, which must
                // return the same ReqSdbkNo and patient name.
                RespReqSdbkSnd byId = lib.SrchReqSdbkSndById(Snd, row.ReqSdbkRlyNo);
                Assert.True(byId.Success, byId.ErrMsg);
                Assert.Equal(req.ReqSdbkNo, byId.ReqSdbkSnd.ReqSdbkNo);
                Assert.Equal("홍길동", byId.ReqSdbkSnd.PatNm);
            });
        }

        [Fact]
        public void Form_090_referral_keeps_its_detail_department_and_updates()
        {
            OnOwnThread(() =>
            {
                // an EMR on the 090 form calls the agent's IService itself: AlsaLor's Req carries no form version
                HReq req = ReqTrns.ConvertToApi(NewReq());
                req.FomVer = "090";
                // The detail department must survive the round trip through HCreReq and
                // HSrchReqMngrId.
                req.SndDeptDtl = new HDept { Code = "0101", Name = "소화기내과" };
                // The client reuses the library's binding and address and is disposed when the
                // using block ends.
                using (ServiceClient client = new ServiceClient(lib.Binding, new EndpointAddress(lib.Url)))
                {
                    HRespReqSdbkSnd sent = client.HCreReq(Snd, req);
                    Assert.True(sent.Success, sent.ErrorCode + " " + sent.ErrorMessage);
                    HReq back = client.HSrchReqMngrId(Snd, sent.Referral.ReqSdbkRlyNo).HRequest;
                    Assert.Equal("0101", back.SndDeptDtl?.Code);

                    // The document read back is sent as an update without changes and must
                    // succeed.
                    HRespReqSdbkSnd updated = client.HUpdReq(Snd, back);

                    Assert.True(updated.Success, updated.ErrorCode + " " + updated.ErrorMessage);

                    back.Ptnt = null;   // an update that leaves the patient as it is
                    HRespReqSdbkSnd kept = client.HUpdReq(Snd, back);

                    Assert.True(kept.Success, kept.ErrorCode + " " + kept.ErrorMessage);
                    // With Ptnt null, the stored patient's name must still appear in the update
                    // response.
                    Assert.Equal("홍길동", kept.Referral.PatNm);
                }
            });
        }

        [Fact]
        public void Attachment_downloads_by_its_file_number()
        {
            OnOwnThread(() =>
            {
                // A fresh directory under the temp path keeps this test's files apart from other
                // runs.
                string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(dir);
                string local = System.IO.Path.Combine(dir, "소견서.pdf"), back = System.IO.Path.Combine(dir, "back.pdf");
                // Sixteen random bytes from a Guid make the file content unique, so the downloaded
                // copy can be compared byte for byte.
                byte[] bytes = Guid.NewGuid().ToByteArray();
                System.IO.File.WriteAllBytes(local, bytes);
                Req req = NewReq();
                req.AddNewFile(FileTpEnum.Assessment, local);
                RespReqSdbkSnd sent = lib.CreReq(Snd, req);
                Assert.True(sent.Success, sent.ErrCd + " " + sent.ErrMsg);
                string rlyNo = sent.ReqSdbkSnd.ReqSdbkRlyNo;
                Assert.True(lib.SrchReqSdbkSndById(Snd, rlyNo).Success);
                // The request lookup must list exactly one attachment, and its FileNo is the key
                // for the download.
                ApndFile file = Assert.Single(lib.SrchReqMngrId(Snd, rlyNo).Req.ApndFiles);

                Resp resp = lib.DwnApndFileById(Snd, file.FileNo, back);

                Assert.True(resp.Success, resp.ErrCd + " " + resp.ErrMsg);
                // The downloaded file must match the uploaded bytes exactly.
                Assert.Equal(bytes, System.IO.File.ReadAllBytes(back));
                System.IO.Directory.Delete(dir, true);
            });
        }

        [Fact]
        public void Receiver_updates_the_state()
        {
            OnOwnThread(() =>
            {
                Req req = NewReq();
                Assert.True(lib.CreReq(Snd, req).Success);
                // The receiver finds the new referral in its own received list by ReqSdbkNo and
                // takes the relay number from that row.
                string rlyNo = lib.SrchReqSdbkRcvList(Rcv, "", "", DateTime.Today, DateTime.Today, ReqSdbkStatEnum.All, ReqSdbkTpEnum.Request, "", SortStdEnum.Default, "1")
                    .ReqSdbkRcvs.Single(x => x.ReqSdbkNo == req.ReqSdbkNo).ReqSdbkRlyNo;

                // The receiving side sets the state to Completed, passing the patient Ssn, and
                // then reads the state back by id.
                Resp upd = lib.UpdReqSdbkStat(Rcv, ReqSdbkStatEnum.Completed, rlyNo, Ssn, SndRcvTpEnum.Receiving);

                Assert.True(upd.Success, upd.ErrCd + " " + upd.ErrMsg);
                Assert.Equal(ReqSdbkStatEnum.Completed, lib.SrchReqSdbkRcvById(Rcv, rlyNo).ReqSdbkRcv.ReqSdbkStat);
            });
        }

        [Fact]
        public void Statistics_count_the_sent_referrals()
        {
            OnOwnThread(() =>
            {
                // A null YadmStc counts as 0. The test compares with the earlier count rather than
                // an absolute number, so documents created by other tests on the same day do not
                // matter; for example, 3 before must become 4.
                int before = lib.SrchYadmStc(Snd, DateTime.Today, DateTime.Today).YadmStc?.SndReqCnt ?? 0;
                Create();

                RespYadmStc stc = lib.SrchYadmStc(Snd, DateTime.Today, DateTime.Today);

                Assert.True(stc.Success, stc.ErrMsg);
                Assert.Equal(before + 1, stc.YadmStc.SndReqCnt);

                RespRankYadm rank = lib.SrchRankYadmReqSnd(Snd, DateTime.Today, DateTime.Today);   // institutions referred to most
                Assert.True(rank.Success, rank.ErrMsg);
                // The rank list for Snd must include Rcv with a positive count.
                Assert.Contains(rank.RankYadms, r => r.Code == Rcv && r.Cnt > 0);
            });
        }

        [Fact]
        public void Sendback_to_two_institutions_reaches_the_second()
        {
            OnOwnThread(() =>
            {
                const string Second = "11100002";   // 나래정형외과의원
                // The sendback is numbered from Rcv with the same time-and-counter scheme as
                // NewReq.
                Sdbk sdbk = new Sdbk
                {
                    ReqSdbkNo = Rcv + DateTime.Now.ToString("yyMMddHHmm") + Interlocked.Increment(ref _no) % 10,
                    ReqSdbkStat = ReqSdbkStatEnum.Active,
                    VstTp = VstTpEnum.Outpatient,
                    SdbkTp = SdbkTpEnum.ReturnOutPatient,
                    DiagSdbkCliRs = DiagSdbkCliRsEnum.GeneralManagement,
                    DiagSdbkNonCliRs = DiagSdbkNonCliRsEnum.Request,
                    PatStatDiagOpinTxt = "경과 관찰",
                };
                sdbk.AddPtnt(new Ptnt(Ssn, "홍길동", "0101234567") { Gender = GenderEnum.Male, Bth = "20010101" });
                sdbk.AddChrgDr(new ChrgDr("12345", "김의사"));
                sdbk.AddSndYadm(new Yadm { Code = Rcv, Name = "다온종합병원" });
                sdbk.AddRcvYadm(new Yadm { Code = Snd, Name = "가온내과의원" });
                // Two receiving institutions are given, so the HUpdSdbk check later looks up both
                // codes.
                sdbk.AddRcvYadm(new Yadm { Code = Second, Name = "나래정형외과의원" });
                sdbk.AddDept(new Dept { Code = "01", Name = "내과" });
                sdbk.AddSick(new Sick { Code = "I10", EditNm = "고혈압", KorNm = "본태성(일차성) 고혈압" });

                RespReqSdbkSnd sent = lib.CreSdbk(Rcv, sdbk);

                Assert.True(sent.Success, sent.ErrCd + " " + sent.ErrMsg);
                // The second receiver must find the sendback in its own received list of type
                // Sendback, and by-id lookup, statistics and rank must reflect it.
                ReqSdbkRcv row = lib.SrchReqSdbkRcvList(Second, "", "", DateTime.Today, DateTime.Today, ReqSdbkStatEnum.All, ReqSdbkTpEnum.Sendback, "", SortStdEnum.Default, "1")
                    .ReqSdbkRcvs.Single(x => x.ReqSdbkNo == sdbk.ReqSdbkNo);
                Assert.Equal(sdbk.ReqSdbkNo, lib.SrchReqSdbkRcvById(Second, row.ReqSdbkRlyNo).ReqSdbkRcv.ReqSdbkNo);
                Assert.True(lib.SrchYadmStc(Second, DateTime.Today, DateTime.Today).YadmStc.RecpSdbkCnt > 0);
                Assert.Contains(lib.SrchRankYadmSdbkRcv(Second, DateTime.Today, DateTime.Today).RankYadms, r => r.Code == Rcv);

                using (ServiceClient client = new ServiceClient(lib.Binding, new EndpointAddress(lib.Url)))
                {
                    // Ptnt is cleared on the document read back. HUpdSdbk then takes the patient
                    // reference from the stored Bundle and reuses the stored patient, so the
                    // response must still carry the original name.
                    HSdbk back = client.HSrchSdbkMngrId(Rcv, sent.ReqSdbkSnd.ReqSdbkRlyNo).HSendback;
                    back.Ptnt = null;   // an update that leaves the patient as it is
                    HRespReqSdbkSnd kept = client.HUpdSdbk(Rcv, back);

                    Assert.True(kept.Success, kept.ErrorCode + " " + kept.ErrorMessage);
                    Assert.Equal("홍길동", kept.Referral.PatNm);
                }
            });
        }

        [Fact]
        public void Department_list_comes_from_the_server()
        {
            OnOwnThread(() =>
            {
                RespDept resp = lib.SrchDeptList(Snd);

                Assert.True(resp.Success, resp.ErrMsg);
                // The department list must contain the code "05" with its name.
                Assert.Contains(resp.Depts, d => d.Code == "05" && d.Name == "정형외과");
            });
        }

        [Fact]
        public void Insurance_check_of_a_patient()
        {
            OnOwnThread(() =>
            {
                Resp resp = lib.ChcInsu(Snd, Ssn);

                // The failure text shows the error code and message if the insurance check fails.
                Assert.True(resp.Success, resp.ErrCd + " " + resp.ErrMsg);
            });
        }

        [Fact]
        public void Referral_without_reason_is_rejected()
        {
            OnOwnThread(() =>
            {
                Req req = NewReq();
                // An empty reason must be rejected as Validate_Error, with that reason's message
                // among ValiErrs.
                req.ReqRsTxt = "";

                RespReqSdbkSnd sent = lib.CreReq(Snd, req);

                Assert.False(sent.Success);
                Assert.Equal("Validate_Error", sent.ErrCd);
                Assert.Contains(sent.ValiErrs, v => v.Message == "진료 소견 누락");
            });
        }
    }
}
