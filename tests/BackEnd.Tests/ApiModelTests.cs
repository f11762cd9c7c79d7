/*
 * Tests three API helpers: the date check inside the duplicate-count validation, encryption
 * round-trips through a PKCS#12 file made on the spot by the openssl tool, and message formatting
 * from a validation SQLite database written into the executable's data folder. The tests that
 * change shared state restore it afterwards: the thread culture, or a database file and folder
 * that were already there.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Xunit;

namespace BackEnd.Tests
{
    public class ApiModelTests
    {
        [Fact]
        public void DuplicateCountValidationRejectsSsnWithImpossibleDate()
        {
            // 주민번호 앞 6자리(yy-MM-dd)를 날짜로 읽는 규칙: 한국어 Windows 의 문화권에서 읽힌다
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is swapped before both calls so both dates are read under ko-KR. The
            // finally block restores the original so later code on this thread keeps its own
            // culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
            try
            {
                Assert.Empty(ValidateUtil.HCntDupByDateAndSSNValidation("12345678", DateTime.Today, "8001011234567"));

                // Here the front part is 801340, which is month 13 and day 40, so it cannot parse
                // as a date.
                List<ValidationResult> results = ValidateUtil.HCntDupByDateAndSSNValidation("12345678", DateTime.Today, "8013401234567");

                ValidationResult result = Assert.Single(results);
                // Exactly one result comes back, and it is classed as a Type failure.
                Assert.Equal(HValidationTypeEnum.Type, result.ValidationType);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CryptographyUtilRoundTripsThroughTestCertificate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "apitest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string key = Path.Combine(dir, "key.pem"), crt = Path.Combine(dir, "crt.pem"), pfx = Path.Combine(dir, "test.pfx");
            // Makes a self-signed RSA 2048 certificate valid for one day, with its key written
            // unencrypted (-nodes) so the next step needs no passphrase.
            Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -keyout {key} -out {crt} -days 1 -subj /CN=test");
            // Packs key and certificate into a PFX guarded by the password secret, using SHA1 and
            // 3DES encryption and a SHA1 MAC.
            Run("openssl", $"pkcs12 -export -in {crt} -inkey {key} -out {pfx} -passout pass:secret -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");

            CryptographyUtil util = new CryptographyUtil(pfx, "secret");
            string cipher = util.Encrypt("의뢰서 본문");

            Assert.NotEqual("의뢰서 본문", cipher);
            Assert.Equal("의뢰서 본문", util.Decrypt(cipher));
        }

        [Fact]
        public void SetMessageFormatsTheStdVldMessage()
        {
            // MessageUtil 은 실행 파일 폴더(Application.StartupPath, 여기서는 testhost 의 폴더)의 data\ 를 읽는다
            string data = Path.Combine(System.Windows.Forms.Application.StartupPath, "data");
            // This is recorded before the folder is created, so the finally block deletes the data
            // folder only if this test made it.
            bool made = !Directory.Exists(data);
            Directory.CreateDirectory(data);
            string db = Path.Combine(data, "std_vld_elmetro.db"), saved = db + ".saved";
            if (File.Exists(db)) File.Move(db, saved);
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + db))
                {
                    conn.Open();
                    string columns = "SUPL_DATA_FOM_CD, FOM_VER, TBL_FOM_CZITM_CD, FOM_CZITM_CD, TBL_FOM_CZITM_NM, FOM_CZITM_NM, SORT_ORD, ESS_YN_TP_CD, DATA_TY_NM, DATA_SZ, VLD_VAL_TXT, USE_YN, HI_TBL_FOM_CZITM_CD, HI_FOM_CZITM_CD, LWRN_CZITM_RSTRC_TXT, DTL_TXT, USE_STA_DD, USE_END_DD, CHG_NTFC_DD, CRE_DT, HI_TBL_FOM_CZITM_NM, HI_FOM_CZITM_NM, MAX_ROW_CNT";
                    new SQLiteCommand($"CREATE TABLE STD_VLD_ELMETRO ({columns});" +
                        "CREATE TABLE TBL_COMM_ELMETRO (COMM_TY_CD, COMM_CD, COMM_CD_NM);" +
                        "INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD', 'error.agent.ykiho', '요양기관기호 {0} 오류');" +
                        "INSERT INTO TBL_COMM_ELMETRO VALUES ('ETC_CD', 'error.agent.ykiho', '다른 분류');", conn).ExecuteNonQuery();
                }

                MessageUtil messageUtil = new MessageUtil();
                messageUtil.GetStdVldData();

                Assert.True(messageUtil.IsConnected, messageUtil.StrErrMsg);
                // The result is the code, a colon, and the MSG_CD text with its {0} filled by the
                // argument.
                Assert.Equal("error.agent.ykiho : 요양기관기호 99999999 오류", messageUtil.SetMessage("error.agent.ykiho", "99999999"));
                Assert.Equal("error.agent.none", messageUtil.SetMessage("error.agent.none"));
            }
            finally
            {
                // Pooled SQLite connections can keep the file open, so the pools are cleared
                // before the file is deleted.
                SQLiteConnection.ClearAllPools();
                File.Delete(db);
                if (File.Exists(saved)) File.Move(saved, db);
                if (made) Directory.Delete(data, true);
            }
        }

        /// <summary>
        /// Runs a tool and fails the test with its standard error text when the exit code is not
        /// zero. Standard error is read to the end before WaitForExit, so a full pipe cannot leave
        /// the two processes waiting on each other.
        /// </summary>
        private static void Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true }))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, err);
            }
        }
    }
}
