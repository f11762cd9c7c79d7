/*
 * EformFixture starts the central server and copies the standard validation database from that
 * server's files folder into the data folder beside the executable. It then starts the
 * ServiceManager's services, and Dispose shuts them down. Each test runs its body through
 * OnOwnThread. The tests build documents in memory, validate them, convert them with ToJson,
 * create them on the server and read them back. They also search the document list, list business
 * forms, send and download an attachment, and take a Chuna record through create, select, update
 * and delete.
 */
using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using Elmetro.Di.Agent.Control;
using ELMETRO.EformEntry.Model;
using ELMETRO.EformEntry.ResponseModel;
using ELMETRO.EformEntry.Service.Library;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 002 Document / ChunaServiceLibrary through the agent's ServiceManager hosting 001's services, on to the stand-in
    /// central server. The standard validation data is the stand-in's std_vld_elmetro.db, put where the agent keeps it.
    /// </summary>
    public class EformFixture : IDisposable
    {
        private readonly string _db = Path.Combine(System.Windows.Forms.Application.StartupPath, "data", "std_vld_elmetro.db");
        public readonly ServiceManager Services = new ServiceManager();

        public EformFixture()
        {
            // The central server must be running first, because the database copied next comes
            // from its data folder under the test output.
            CentralServerFixture.Start();
            // as the updater downloads it
            Directory.CreateDirectory(Path.GetDirectoryName(_db));
            // Overwrites any earlier copy so every run starts from the server's current validation
            // data.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CentralServerData", "files", "std_vld_elmetro.db"), _db, true);
            // Services start only after the database is in place.
            Services.StartUpService();
        }

        public void Dispose()
        {
            Services.ShutdownService();
        }
    }

    public class EformTests : IClassFixture<EformFixture>
    {
        /// <summary>
        /// The constructor takes the fixture only so xUnit creates the EformFixture once for the
        /// class. The body has nothing to do.
        /// </summary>
        public EformTests(EformFixture fixture)
        {
        }

        /// <summary>Mono's WCF leaves a TransactionScope on the thread that calls a service: each test calls from a thread of its own.</summary>
        private static void OnOwnThread(Action body)
        {
            // Any exception thrown on the worker thread is kept here, because an exception left
            // unhandled on a plain thread would not reach the test runner.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.Start();
            thread.Join();
            // Rethrowing through ExceptionDispatchInfo keeps the original stack trace, so
            // assertion failures point into the test body.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Builds a document of form EF0001 version 001 for YKIHO 12345678. It has two elements and
        /// a TBL_SICK table with one row of two columns. A null patNm leaves out the PAT_NM
        /// metadata entirely, which the first test relies on.
        /// </summary>
        private static Document NewDocument(string patNm)
        {
            Document doc = new Document();
            doc.Metadata.Add("SUPL_DATA_FOM_CD", "EF0001");
            doc.Metadata.Add("FOM_VER", "001");
            doc.Metadata.Add("YKIHO", "12345678");
            if (patNm != null) doc.Metadata.Add("PAT_NM", patNm);
            doc.Elements.Add("DIAG_DD", "20261210");
            doc.Elements.Add("RMK_TXT", "경과 관찰");
            doc.Tables.AddColumn("TBL_SICK", "SICK_CD");
            doc.Tables.AddColumn("TBL_SICK", "SICK_NM");
            doc.Tables.AddRow("TBL_SICK");
            doc.Tables.SetRowDataByColName("TBL_SICK", 0, "SICK_CD", "J00");
            doc.Tables.SetRowDataByColName("TBL_SICK", 0, "SICK_NM", "급성 비인두염");
            doc.addDoc();
            return doc;
        }

        [Fact]
        public void CheckDocsRejectsAMissingRequiredElementAndAcceptsAFullDocument()
        {
            OnOwnThread(() =>
            {
                // With PAT_NM missing, the error message must name that field and use the
                // required-item wording.
                MultiMasterResponse missing = NewDocument(null).checkDocs();
                Assert.False(missing.Result);
                Assert.Contains("PAT_NM", missing.ErrorMessage);
                Assert.Contains("필수 기재 항목", missing.ErrorMessage);

                MultiMasterResponse full = NewDocument("홍길동").checkDocs();
                Assert.True(full.Result, full.ErrorMessage);
            });
        }

        [Fact]
        public void CreateDocThenSelectDocGivesTheDocumentBack()
        {
            OnOwnThread(() =>
            {
                Document doc = NewDocument("홍길동");
                // ToJson has to succeed before createDoc. The test with the document not passed
                // through ToJson shows that createDoc refuses such a document.
                Assert.True(doc.ToJson().Result);
                MultiMasterResponse created = doc.createDoc();
                // The message joins the overall error with the first item's error, since either
                // may hold the reason.
                Assert.True(created.Result, created.ErrorMessage + created[0].ErrorMessage);
                // The server's new document number is read from the first result, then used to
                // fetch the document again.
                string docNo = created[0].GetDataResult("DOC_NO");

                DocumentResponse back = doc.selectDoc("12345678", docNo);
                Assert.True(back.Result, back.ErrorMessage);
                // The response is turned back into a Document so metadata, elements and table
                // cells can be compared with what was sent.
                Document again = back.DataToDocument();
                Assert.Equal(docNo, again.Metadata.GetValueByKey("DOC_NO"));
                Assert.Equal("홍길동", again.Metadata.GetValueByKey("PAT_NM"));
                Assert.Equal("20261210", again.Elements.GetValueByKey("DIAG_DD"));
                Assert.Equal("급성 비인두염", again.Tables["TBL_SICK"].GetRowDataWithColName(0, "SICK_NM"));
            });
        }

        [Fact]
        public void CreateDocRefusesADocumentNotConvertedByToJson()
        {
            OnOwnThread(() =>
            {
                MultiMasterResponse created = NewDocument("홍길동").createDoc();
                Assert.False(created.Result);
                // The refusal is reported on the first item as error.agent.validation.
                Assert.Equal("error.agent.validation", created[0].ErrorCode);
            });
        }

        [Fact]
        public void SelectDocListFindsTheCreatedDocument()
        {
            OnOwnThread(() =>
            {
                // Appending the current tick count gives a patient name no other document in this
                // run shares, so a row count of one can only be this document.
                string patNm = "목록" + DateTime.Now.Ticks;
                Document doc = NewDocument(patNm);
                doc.ToJson();
                string docNo = doc.createDoc()[0].GetDataResult("DOC_NO");

                // Every filter except the patient name is passed empty.
                MasterListResponse list = doc.selectDocList("12345678", "", patNm, "", "", "", "", "", "", "", "", "", "", "", 1, 10);
                Assert.True(list.Result, list.ErrorMessage);
                Assert.Equal(1, list.GetDataRowCnt());
                Assert.Equal(docNo, list.GetDataResultByColName(0, "DOC_NO"));
            });
        }

        [Fact]
        public void SelectBizFomListListsTheFormsOfABusiness()
        {
            OnOwnThread(() =>
            {
                // An empty business code is sent, and only success is checked.
                TableListResponse all = new Document().selectBizFomList("");
                Assert.True(all.Result, all.ErrorCode);

                // Business code 01 gives exactly one form, and its name column is compared.
                TableListResponse review = new Document().selectBizFomList("01");
                Assert.Equal(1, review.Datas.Rows.Count);
                Assert.Equal("심사보완자료", review.Datas.GetRowDataWithColName(0, "SUPL_DATA_FOM_CD_NM"));
            });
        }

        [Fact]
        public void AnAttachmentIsCheckedUploadedWithTheDocumentAndDownloadedAgain()
        {
            OnOwnThread(() =>
            {
                // A temporary folder holds the files to attach, and its down subfolder receives
                // the download.
                string dir = Path.Combine(Path.GetTempPath(), "eform-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(dir, "down"));
                try
                {
                    // Writes a small text file named by the argument, then builds a minimal EF0001
                    // document. The document has a single attachment row whose LOCAL_FILE_PTH
                    // points at that file.
                    Func<string, Document> withFile = name =>
                    {
                        File.WriteAllText(Path.Combine(dir, name), "첨부 " + name);
                        Document doc = new Document();
                        doc.Metadata.Add("SUPL_DATA_FOM_CD", "EF0001");
                        doc.Metadata.Add("FOM_VER", "001");
                        doc.Metadata.Add("YKIHO", "12345678");
                        doc.Metadata.Add("PAT_NM", "첨부");
                        doc.Elements.Add("DIAG_DD", "20261210");
                        doc.ApndDatas.AddRow();
                        doc.ApndDatas.SetRowDataWithColName(0, "FORM_TYPE", "IEF");
                        doc.ApndDatas.SetRowDataWithColName(0, "ROW_STAT", "C");
                        doc.ApndDatas.SetRowDataWithColName(0, "LOCAL_FILE_PTH", Path.Combine(dir, name));
                        doc.addDoc();
                        return doc;
                    };
                    // the standard data's AGENT_ETC rows name the extensions that may not be sent
                    MultiMasterResponse refused = withFile("run.exe").checkDocs();
                    Assert.False(refused.Result);
                    Assert.Contains("(.exe)", refused.ErrorMessage);

                    Document sent = withFile("scan.png");
                    Assert.True(sent.ToJson().Result);
                    string docNo = sent.createDoc()[0].GetDataResult("DOC_NO");
                    DocumentResponse back = sent.selectDoc("12345678", docNo);
                    // The attachment row returned by selectDoc carries the file name plus the
                    // APND_DATA_NO and FILE_NO used for the download below.
                    Assert.Equal("scan.png", back.GetApndFileByColName(0, "APND_FILE_NM"));

                    SimpleResponse down = sent.downloadFile("12345678", back.GetApndFileByColName(0, "APND_DATA_NO"), back.GetApndFileByColName(0, "FILE_NO"), Path.Combine(dir, "down"));
                    Assert.True(down.Result, down.ErrorMessage);
                    // The downloaded file keeps the name scan.png and must hold exactly the text
                    // written before upload.
                    Assert.Equal("첨부 scan.png", File.ReadAllText(Path.Combine(dir, "down", "scan.png")));
                }
                finally
                {
                    // The temporary folder is removed even when an assertion fails.
                    Directory.Delete(dir, true);
                }
            });
        }

        [Fact]
        public void ChunaCreateSelectUpdateDelete()
        {
            OnOwnThread(() =>
            {
                ChunaServiceLibrary chuna = new ChunaServiceLibrary();
                // The attachment row sits in elements under APND_DATA_NO as an array of objects
                // with TYPE apnd_data. After selection, its fields are read back from ApndDatas
                // rather than from the elements.
                string json = "{\"metadata\":{\"YKIHO\":\"12345678\",\"PAT_JNO\":\"P0001\",\"PAT_HPIN\":\"H0001\",\"DIAG_DD\":\"20261210\",\"INSUP_TP_CD\":\"4\"},"
                    + "\"elements\":{\"CHUNA_TP_CD\":\"1\",\"APND_DATA_NO\":[{\"TYPE\":\"apnd_data\",\"FORM_TYPE\":\"IEF\",\"APND_DATA_NO\":\"A1\",\"FILE_NO\":\"F1\",\"APND_FILE_NM\":\"x.pdf\",\"APND_FILE_SZ\":\"3\",\"LOCAL_FILE_PTH\":\"\",\"INSUP_TP_CD\":\"4\",\"FOM_REF_BIZ_TP_CD\":\"B\",\"APND_FILE_TBL_CZITM_CD\":\"ELEMENTS\",\"APND_FILE_FOM_CZITM_CD\":\"APND_DATA_NO\"}]},"
                    + "\"tables\":{\"TBL_CHUNA\":[{\"CHUNA_CD\":\"C01\"}]}}";

                ChunaResponse created = chuna.createChunaData("12345678", json);
                Assert.True(created.Result, created.ErrorMessage);

                // Selection is keyed by YKIHO, DIAG_DD and PAT_HPIN from the JSON.
                ChunaDataResponse selected = chuna.selectChunaData("12345678", "20261210", "H0001");
                Assert.True(selected.Result, selected.ErrorMessage);
                ChunaRequest data = selected.DataToChunaData();
                Assert.Equal("1", data.Elements.GetValueByKey("CHUNA_TP_CD"));
                Assert.Equal("C01", data.Tables["TBL_CHUNA"].GetRowDataWithColName(0, "CHUNA_CD"));
                Assert.Equal("B", data.ApndDatas.GetRowDataWithColName(0, "FOM_REF_BIZ_TP_CD"));
                Assert.Equal("APND_DATA_NO", data.ApndDatas.GetRowDataWithColName(0, "APND_FILE_FOM_CZITM_CD"));

                // The update sends the same JSON with CHUNA_TP_CD changed from 1 to 2, and the
                // next select must show 2.
                ChunaResponse updated = chuna.updateChunaData("12345678", json.Replace("\"CHUNA_TP_CD\":\"1\"", "\"CHUNA_TP_CD\":\"2\""));
                Assert.True(updated.Result, updated.ErrorMessage);
                Assert.Equal("2", chuna.selectChunaData("12345678", "20261210", "H0001").DataToChunaData().Elements.GetValueByKey("CHUNA_TP_CD"));

                // Deletion is keyed by YKIHO, PAT_JNO, DIAG_DD and INSUP_TP_CD, matching the
                // values in the JSON. After it, the same select must fail.
                Assert.True(chuna.deleteChunaData("12345678", "P0001", "20261210", "4").Result);
                Assert.False(chuna.selectChunaData("12345678", "20261210", "H0001").Result);
            });
        }
    }
}
