/*
 * Collects one or more filled-in forms, validates each into JSON and sends them to the server, and
 * forwards many single-call queries to ServiceLibrary. A caller fills the inherited Metadata,
 * Elements, Tables and ApndDatas, then calls addDoc, which stores a copy in _documents and empties
 * those collections for the next form. ToJson runs each stored copy through the form-type and
 * free-data lookups, SetValueData and Validation, and saves the result JSON and pass flag on that
 * copy. createDoc, createTmpDoc and updateTmpDoc send the saved JSON on one thread per copy, and
 * only when every copy has passed. So the order is: fill, addDoc (repeat as needed), ToJson, then
 * send; Clear resets everything, and most other methods pass their arguments straight to
 * ServiceLibrary.
 */
using ELMETRO.EformEntry.DataClass;
using ELMETRO.EformEntry.ResponseModel;
using ELMETRO.EformEntry.Service.Library;
using ELMETRO.EformEntry.Util;
using Elmetro.Ef.View;
using Elmetro.Ef.View.Enum;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;

namespace ELMETRO.EformEntry.Model
{
    /// <summary>
    /// AutoDual exposes the public members to COM callers through a dual interface, and the fixed
    /// Guid keeps the class identifier the same each time the class is registered.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("B377BB36-6EF3-4C24-943B-74D8F3FC7FA5")]
    public class Document : Request
    {
        #region
        /// <summary>
        /// Lock shared by the worker threads in execMultiApi; they add to the same error list and
        /// the same response collection.
        /// </summary>
        private object oLock = new object();
        #endregion

        #region 속성
        /// <summary>
        /// Pass flag for one stored copy. Only ToJson sets it, so it stays false on a fresh copy
        /// and after Clear; checkDocs never changes it.
        /// </summary>
        private bool IsValid { get; set; }

        /// <summary>
        /// True only when at least one copy is stored and every copy passed. With three copies
        /// where the second failed, the loop stops at the second and returns false; with none
        /// stored it returns false. Sending, selectDocView and selectDocLink all depend on this.
        /// </summary>
        private bool IsValids
        {
            get
            {
                //2020.12.04 민족요청으로 인한 복수 개 서식 저장시스템 구현
                bool reVal = true;
                if (_documents.Count < 1)
                    return false;

                foreach (Document element in _documents)
                {
                    if (!element.IsValid)
                    {
                        reVal = false;
                        break;
                    }

                }
                return reVal;
            }
        }
        /// <summary>
        /// Copies made by addDoc. Each one is a separate Document whose own list stays empty; only
        /// the outer object's list is ever walked.
        /// </summary>
        private System.Collections.Generic.List<Document> _documents = new System.Collections.Generic.List<Document>();

        /// <summary>
        /// JSON text that ToJson saves on a stored copy. It carries "isValid" only when validation
        /// passed, and execMultiApi sends exactly this text.
        /// </summary>
        private string Json { get; set; } = string.Empty;

        /// <summary>
        /// Builds the prefix for server-error log lines in the form "DMD_NO/SP_SNO/PAT_NM/form name
        /// : ". When the form code has no common-code row, the name part is empty; for example
        /// "D1/7/X/ : ".
        /// </summary>
        private string PatInfo
        {
            get
            {
                string patInfo = string.Empty;
                
                DataRow[] rows = StdVldData.GetCommData("SUPL_DATA_FOM_CD", Metadata.GetValueByKey("SUPL_DATA_FOM_CD"));
                if(rows.Length > 0)
                 patInfo = rows[0]["COMM_CD_NM"].ToString();
                return string.Format("{0}/{1}/{2}/{3} : ", Metadata.GetValueByKey("DMD_NO"), Metadata.GetValueByKey("SP_SNO"), Metadata.GetValueByKey("PAT_NM"), patInfo);
            }
        }
        #endregion
        #region 생성자

        public Document() : base()
        {
        }
        #endregion

        #region method
        /// <summary>
        /// Clears the inherited data, the pass flag, the saved JSON and every stored copy. Use it
        /// to start a fresh batch.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            IsValid = false;
            Json = string.Empty;
            _documents.Clear();
        }

        /// <summary>
        /// Copies the current contents into the list, then clears only the base collections.
        /// Calling this class's own Clear here would also throw away the copies already stored.
        /// </summary>
        public void addDoc()
        {
            _documents.Add(DeepClone(this));
            base.Clear();
        }

        // 2020.12.04 민족요청으로 인한 복수 개 서식 저장시스템 구현
        private Document DeepClone(Document document)
        {
            // Copies only Metadata, Elements, Tables and ApndDatas, using each collection's Copy.
            // Subdata, IsValid and Json start empty on the new object.
            Document response = new Document();
            response.Metadata.Copy(document.Metadata);
            response.Elements.Copy(document.Elements);            
            response.Tables.Copy(document.Tables);
            response.ApndDatas.Copy(document.ApndDatas);            

            return response;
        }

        private void SetFormType()
        {
            // The form type starts as "IE". A common-code row for this form code adds its REF_CD;
            // for example, REF_CD "A" gives "IEA".
            string formType = "IE";

            if (StdVldData.IsConnected == true)
            {
                // Single quotes are doubled so the form code stays a valid literal in the
                // DataTable Select filter, and a null value is treated as empty.
                DataRow[] dr = StdVldData.TblCommData.Select(string.Format("COMM_TY_CD = 'SUPL_DATA_FOM_CD' and COMM_CD = '{0}'",
                    (Metadata["SUPL_DATA_FOM_CD"].Value ?? string.Empty).ToString().Replace("'", "''")));

                if(dr.Length > 0)
                {
                    // When the server data is not connected, no row matches, or REF_CD is empty,
                    // formType stays "IE". In that case the loop below keeps each row's existing
                    // FORM_TYPE.
                    formType += dr[0]["REF_CD"].ToString();
                }
            }

            // Every attachment row also gets the insurance type code and the reference business
            // code copied from Metadata, whatever the form type turned out to be.
            for (int i=0; i<ApndDatas.Rows.Count; i++)
            {
                ApndDatas.Rows[i]["FORM_TYPE"].Value = formType.Equals("IE") ? ApndDatas.Rows[i]["FORM_TYPE"].Value:formType;

                ApndDatas.Rows[i]["INSUP_TP_CD"].Value = Metadata.GetValueByKey("INSUP_TP_CD");
                ApndDatas.Rows[i]["FOM_REF_BIZ_TP_CD"].Value = Metadata.GetValueByKey("FOM_REF_BIZ_TP_CD");
            }
        }

        /// <summary>
        /// 수기 서식의 경우 TBL_FOM_CZITM(상병정보) Table의 병과코드 및 의료기관종별명 항목 공통코드 테이블 기준 재조정
        /// </summary>
        private void SetFreeFomCzitmCd()
        {
            // Runs only for form codes made of "CUS" plus exactly three digits, when free data is
            // enabled and loaded, and the TBL_FOM_CZITM table has a YADM_TRMN_ID column. "CUS012"
            // qualifies; "CUS12" and "CUSA01" do not.
            if (UtilMethods.IsMatch(@"^CUS[0-9]{3}$", Metadata.GetValueByKey("SUPL_DATA_FOM_CD")) &&
                StdVldData.UseFreeData &&
                Tables.ContainsKey("TBL_FOM_CZITM") && Tables["TBL_FOM_CZITM"].Columns.ContainsKey("YADM_TRMN_ID") && StdVldData.HasFreeData)
            {
                DataTable dt = StdVldData.TblFreeData;

                // Both target columns are added before the rows are filled, so that the per-row
                // assignments below have a column to write into.
                this.Tables["TBL_FOM_CZITM"].Columns.Add("FOM_CZITM_CD");
                this.Tables["TBL_FOM_CZITM"].Columns.Add("YADM_TRMN_NM");

                for (int i = 0; i < this.Tables["TBL_FOM_CZITM"].Rows.Count; i++)
                {
                    string fomCzitmCd = string.Empty;
                    string yadmTrmnNm = string.Empty;

                    // Looks up each row's YADM_TRMN_ID in the free-data table, escaping quotes the
                    // same way as above; only the first matching row is used.
                    DataRow[] drs = dt.Select($"YADM_TRMN_ID = '{(this.Tables["TBL_FOM_CZITM"].Rows[i]["YADM_TRMN_ID"].Value ?? string.Empty).ToString().Replace("'", "''")}'");
                    if(drs.Length > 0)
                    {
                        fomCzitmCd = drs[0]["FOM_CZITM_CD"].ToString();
                        yadmTrmnNm = drs[0]["YADM_TRMN_NM"].ToString();
                    }

                    // FOM_CZITM_CD is always overwritten and becomes blank when there is no match.
                    // YADM_TRMN_NM is replaced only when the lookup returns a non-empty name;
                    // otherwise the row keeps its current value.
                    this.Tables["TBL_FOM_CZITM"].Rows[i]["FOM_CZITM_CD"].Value = fomCzitmCd;
                    this.Tables["TBL_FOM_CZITM"].Rows[i]["YADM_TRMN_NM"].Value = string.IsNullOrEmpty(yadmTrmnNm) ? this.Tables["TBL_FOM_CZITM"].Rows[i]["YADM_TRMN_NM"].Value : yadmTrmnNm;
                }
            }
        }

        /// <summary>
        /// Validates and converts each stored copy and returns one response per copy. With no
        /// copies it sets Result false with a message, but it still runs to the end and returns the
        /// empty list. Error-log entries from every copy collect in one list and are saved in a
        /// single call.
        /// </summary>
        public MultiJsonConvertResponse ToJson()
        {
            MultiJsonConvertResponse reValJList = new MultiJsonConvertResponse();
            bool ckValid = false;
            StringBuilder json = new StringBuilder();
            List<string> lstErrMsg = new List<string>();
            if (_documents.Count < 1)
            {
                reValJList.Result = false;
                reValJList.ErrorMessage = "기재 데이터가 존재하지 않습니다, addDoc 함수를 호출하여 데이터 입력 바랍니다.";
            }

            // Takes the file name from the executing assembly's path. For "C:\lib\X.dll" the last
            // separator is at 6, so the name is "X.dll". With no separator, -1 + 1 gives 0 and the
            // whole path is kept.
            string rawLibFile = Assembly.GetExecutingAssembly().Location;
            string libFile = rawLibFile;
            int len = libFile.LastIndexOf(Path.DirectorySeparatorChar);
            string libFileName = libFile.Substring(len + Path.DirectorySeparatorChar.ToString().Length);
            // The library version is read from the assembly file's version resource.
            string LibFileVersion = FileVersionInfo.GetVersionInfo(rawLibFile).FileVersion.ToString();
            string fileVersion = "";
            try
            {
                // The maintenance format version comes from a common-code row. Any exception, such
                // as the common-code table not being loaded, leaves it empty.
                DataRow[] dr = StdVldData.TblCommData.Select("COMM_TY_CD = 'FILE_VERSION' and COMM_CD = 'STD_VLD_ELMETRO'");
                if (dr.Length > 0)
                {
                    fileVersion = dr[0]["COMM_CD_NM"].ToString();
                }
            }
            catch
            {
                fileVersion = "";
            }

            foreach (Document request in _documents)
            {
                ckValid = false;
                JsonConvertResponse jsonResponse = new JsonConvertResponse();
                // 수기 서식의 경우 폼구분코드 및 상병정보 Table 항목 재조정
                request.SetFormType();
                request.SetFreeFomCzitmCd();

                DataSet ds = request.SetValueData();
                json = new StringBuilder();
                Validation validation = new Validation();
                // Validation writes readable messages into this copy's builder and adds log
                // entries to the list shared by all copies.
                ckValid = validation.ValidationCheck(ds, json, ref lstErrMsg);

                // These three library and format values go into the copy's Subdata, which
                // SetSubdataToJson writes out as the "subdata" section.
                request.Subdata.Add("LIB_FILE_NM", libFileName);
                request.Subdata.Add("LIB_FILE_VER", LibFileVersion);
                request.Subdata.Add("MNT_FMT_VER", fileVersion);
                JObject jObj = new JObject();
                JsonUtil.SetMetadataToJson(request, jObj);
                JsonUtil.SetElementsToJson(request, jObj);
                JsonUtil.SetTablesToJson(request, jObj);
                SetSubdataToJson(request, jObj);
                // The copy is taken before "isValid" is added. The returned Json therefore never
                // contains that key, while the saved request.Json has it whenever validation
                // passed.
                JObject jObjNoValid = new JObject(jObj);
                // 2020-01-19 정기점검 및 모듈 개선 완료
                // 검증 완료시에만 validation을 추가하도록 수정
                if(!ckValid)
                    lstErrMsg.Add("Converted Json: " + jObj.ToString());
                else
                    jObj.Add("isValid", ckValid.ToString());
                // The flag and JSON saved here are what IsValids, execMultiApi, selectDocView and
                // selectDocLink read.
                request.IsValid = ckValid;
                request.Json = jObj.ToString();

                jsonResponse.Result = request.IsValid;

                jsonResponse.Json = jObjNoValid.ToString();

                // The error message is the validation text for this copy only, not for the whole
                // batch.
                jsonResponse.ErrorMessage = json.ToString();
                // The copy's metadata is returned with the response so the caller can tell which
                // form each result belongs to.
                jsonResponse.Datas.Copy(request.Metadata);
                reValJList.Add(jsonResponse);
                
            }

            if (lstErrMsg.Count > 0)
            {
                SaveErrorLog(lstErrMsg);
            }
            return reValJList;
        }

        //2020.11.20 Subdata Toss
        private void SetSubdataToJson(Document request, JObject jObject)
        {
            // When Subdata is empty, no "subdata" key is written. Otherwise each entry becomes a
            // property, with its value passed through UtilMethods.IsNull.
            if (request.Subdata.Count < 1)
                return;
            else
            {
                JObject obj = new JObject();
                foreach (Data data in request.Subdata)
                {
                    obj.Add(data.Key, UtilMethods.IsNull(data.Value));
                }
                jObject.Add("subdata", obj);
            }
        }

        /// <summary>
        /// Runs the same adjustments and validation as ToJson but returns only each copy's metadata
        /// and messages. It does not set IsValid or Json, so it never enables sending. The overall
        /// ErrorMessage joins the messages of all copies, one line per copy.
        /// </summary>
        public ELMETRO.EformEntry.ResponseModel.MultiMasterResponse checkDocs()
        {
            ELMETRO.EformEntry.ResponseModel.MultiMasterResponse multi = new ELMETRO.EformEntry.ResponseModel.MultiMasterResponse();
            var sb = new StringBuilder();
            var sbError = new StringBuilder();
            List<string> lstErrMsg = new List<string>();
            if (_documents.Count < 1)
            {
                multi.ErrorMessage = "기재 데이터가 존재하지 않습니다, addDoc 함수를 호출하여 데이터 입력 바랍니다.";
            }
            else
            {
                foreach (Document myDocument in _documents)
                {
                    ELMETRO.EformEntry.ResponseModel.MasterResponse masterResponse = new ELMETRO.EformEntry.ResponseModel.MasterResponse();
                    
                    // 수기 서식의 경우 폼구분코드 및 상병정보 Table 항목 재조정
                    myDocument.SetFormType();
                    myDocument.SetFreeFomCzitmCd();

                    DataSet ds = myDocument.SetValueData();
                    sb = new StringBuilder();
                    Validation validation = new Validation();
                    masterResponse.Result = validation.ValidationCheck(ds, sb, ref lstErrMsg);
                    masterResponse.ErrorMessage = sb.ToString();
                    JObject jObj = new JObject();

                    JsonUtil.SetMetadataToJson(myDocument, jObj);
                    // Only the "metadata" token that JsonUtil produced is returned as this
                    // response's data.
                    masterResponse.Data = jObj["metadata"];

                    multi.Add(masterResponse);
                    sbError.AppendLine(sb.ToString());
                }
                multi.ErrorMessage = sbError.ToString();
            }
            if (lstErrMsg.Count > 0)
            { //2019-01-08 전송하면서 남는 오류를 
                SaveErrorLog(lstErrMsg);
            }
            return multi;
        }

        /// <summary>
        /// Reads an appSettings-style value from a config file at a fixed path using an XPath
        /// lookup. A missing key, or any failure while loading, gives "Ope"; a load failure is also
        /// logged.
        /// </summary>
        private string GetValueBySectionNameAndKey(string sectionName, string key)
        {
            var value = "";
            try
            {
                //1.참조
                string configFileName = "C:\\Temp\\ELMETRO\\ElmetroIea.config";
                FileInfo fileInfo1 = new FileInfo(configFileName);
                //2.로드
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch any external resources the file refers
                // to.
                doc.XmlResolver = null;
                doc.Load(configFileName);
                //2-1.특정 항목 찾기
                XmlNode node = doc.SelectSingleNode($"//{sectionName}/add[@key='{key}']");

                // A missing key returns "Ope", not an empty string. Callers therefore get a
                // non-empty value even for keys that have nothing to do with the server type.
                if (node == null)
                    value = "Ope";
                else
                    value = node.Attributes["value"].Value;
            }
            catch (Exception)
            {
                List<string> lstErrMsg = new List<string>();
                lstErrMsg.Add("서버 설정 정보를 불러오는데 실패하였습니다.");
                SaveErrorLog(lstErrMsg);
                value = "Ope";
            }
            return value;
        }

        public ELMETRO.EformEntry.ResponseModel.MultiMasterResponse createDoc()
        {
            return execMultiApi(ApiType.CreateDoc);
        }

        public ELMETRO.EformEntry.ResponseModel.MultiMasterResponse createTmpDoc()
        {
            return execMultiApi(ApiType.CreateTmpDoc);
        }

        public ELMETRO.EformEntry.ResponseModel.MultiMasterResponse updateTmpDoc()
        {
            return execMultiApi(ApiType.UpdateTmpDoc);
        }
        /// <summary>
        /// Checks run in this order: an optional confirmation prompt, the all-validated check, a
        /// user token for each copy, and then parallel sending. Each check that fails returns one
        /// error response and logs it.
        /// </summary>
        private ELMETRO.EformEntry.ResponseModel.MultiMasterResponse execMultiApi(ApiType apiType)
        {
            ELMETRO.EformEntry.ResponseModel.MultiMasterResponse multiMasterResponse = new ELMETRO.EformEntry.ResponseModel.MultiMasterResponse();
            List<string> lstErrMsg = new List<string>();

            string svrTy = GetValueBySectionNameAndKey("appSettings", "Server.Type");
            string svrTyNm = string.Empty;
            // Server type codes are mapped to display names for the prompt; an unknown code leaves
            // the name empty.
            switch (svrTy)
            {
                case "Ope":
                    svrTyNm = "운영";
                    break;
                case "Dev":
                    svrTyNm = "검증";
                    break;
                case "Tst":
                    svrTyNm = "개발";
                    break;
            }

            string svrSndMsgYn = GetValueBySectionNameAndKey("appSettings", "DevMsgBox.Yn");
            
            // A missing DevMsgBox.Yn key comes back as "Ope", so the empty-string branch is
            // reached only when the value attribute is empty. Only the exact value "N" turns the
            // prompt off.
            bool isDevMsgBoxDisplay = true;
            
            if (string.IsNullOrEmpty(svrSndMsgYn))
            {
                isDevMsgBoxDisplay = true;
            }
            else if (svrSndMsgYn == "N")
            {
                isDevMsgBoxDisplay = false;
            }             

            if (isDevMsgBoxDisplay)
            {
                // Only the Dev and Tst servers ask for confirmation. Answering No returns a single
                // error.agent.userCancel response and sends nothing.
                if (svrTy.Equals("Dev") || svrTy.Equals("Tst"))
                {
                    System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show("[" + svrTyNm + "] 서버로 전송하시겠습니까?" + "\n"
                                                           + "(\"아니오\"를 선택하시면 전송이 취소됩니다.)", "ELMETRO e-Form 전송 서버 확인",
                                                           System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                    if (dr == System.Windows.Forms.DialogResult.No)
                    {
                        multiMasterResponse.ErrorMessage = "사용자가 전송을 취소하였습니다.";
                        ELMETRO.EformEntry.ResponseModel.MasterResponse masterResponse = new ELMETRO.EformEntry.ResponseModel.MasterResponse();
                        masterResponse.Result = false;
                        masterResponse.ErrorMessage = multiMasterResponse.ErrorMessage;
                        masterResponse.ErrorCode = "error.agent.userCancel";
                        multiMasterResponse.Add(masterResponse);
                        lstErrMsg.Add(masterResponse.ErrorCode + " : " + masterResponse.ErrorMessage);
                        SaveErrorLog(lstErrMsg);
                        return multiMasterResponse;
                    }
                }
            }

            //IsValids로 환자(서식) 별 검증/점검 완료 여부 확인 ( 만약 한 명이라도 점검 안했을 시 실패 )
            if (!IsValids)
            {
                // Reached when ToJson was never run, no copies are stored, or any copy failed
                // validation. One error.agent.validation response is returned and nothing is sent.
                multiMasterResponse.ErrorMessage = "기재형식 점검이 완료되지 않았습니다.";
                ELMETRO.EformEntry.ResponseModel.MasterResponse response = new ELMETRO.EformEntry.ResponseModel.MasterResponse();
                response.Result = false;
                response.ErrorMessage = multiMasterResponse.ErrorMessage;
                response.ErrorCode = "error.agent.validation";
                multiMasterResponse.Add(response);
                lstErrMsg.Add(response.ErrorCode + " : " + response.ErrorMessage);
                SaveErrorLog(lstErrMsg);
                return multiMasterResponse;
            }
            //thread 담을 그릇
            List<Thread> threadBowl = new List<Thread>();
            //환자(서식)만큼 for 반복문 (병렬 처리 시작)
            foreach (Document document in _documents)
            {
                // Each copy gets its own ServiceLibrary, and its token is requested on the calling
                // thread before that copy's send thread starts.
                ServiceLibrary library = new ServiceLibrary();
                if (!library.userToken(document.Ykiho))
                {
                    // When a token fails, threads that are already running are joined first. The
                    // returned collection then holds their results plus the token error, and later
                    // copies are never sent.
                    foreach (Thread runningThread in threadBowl)
                    {
                        runningThread.Join();
                    }
                    ELMETRO.EformEntry.ResponseModel.MasterResponse masterResponse = new ELMETRO.EformEntry.ResponseModel.MasterResponse();
                    masterResponse.Result = false;
                    masterResponse.ErrorMessage = "토큰생성에러";
                    masterResponse.ErrorCode = "error.agent.token";
                    multiMasterResponse.Add(masterResponse);
                    lstErrMsg.Add(masterResponse.ErrorCode + " : " + masterResponse.ErrorMessage);
                    SaveErrorLog(lstErrMsg);
                    return multiMasterResponse;
                }
                // 2020-11-10 send..정리
                //병렬 처리
                Thread td = new Thread(() => {
                    ELMETRO.EformEntry.ResponseModel.MasterResponse agentMasterResponse = null;
                    // The ApiType chooses the server call; any value other than the first two goes
                    // to updateTmpDoc.
                    if (apiType.Equals(ApiType.CreateDoc))
                    {
                        agentMasterResponse = library.createDoc(document.Ykiho, document.Json);
                    }
                    else if (apiType.Equals(ApiType.CreateTmpDoc))
                    {
                        agentMasterResponse = library.createTmpDoc(document.Ykiho, document.Json);
                    }
                    else
                    {
                        agentMasterResponse = library.updateTmpDoc(document.Ykiho, document.Json);
                    }

                    // A response with a non-empty error code is logged together with the patient
                    // prefix from PatInfo, so the log shows which form failed.
                    if (!agentMasterResponse.ErrorCode.Equals(string.Empty))
                    {
                        lock (oLock)
                        {
                            lstErrMsg.Add(agentMasterResponse.ErrorCode + " : " + document.PatInfo + agentMasterResponse.ErrorMessage);
                        }
                    }

                    // Responses are added in the order the threads finish, not in the order of the
                    // copies, so callers should match them by content rather than by position.
                    lock (oLock)
                    {
                        multiMasterResponse.Add(agentMasterResponse);
                    }
                });

                threadBowl.Add(td);
                td.Start();
            }
            //ok 결과값 리턴을 위한 join
            foreach (Thread thread in threadBowl)
            {
                // Every thread is joined before the log is saved and the result is returned, so
                // all responses and log entries are complete by then.
                thread.Join();
            }

            if (lstErrMsg.Count > 0)
            {
                SaveErrorLog(lstErrMsg);
            }
            return multiMasterResponse;
        }

        public ELMETRO.EformEntry.ResponseModel.MasterResponse updateTmpDocStat(string ykiho, string docNo)
        {
            // This and the following query and update methods each create a new ServiceLibrary and
            // pass their arguments through unchanged, with no local checks.
            ServiceLibrary library = new ServiceLibrary();
            return library.updateTmpDocStat(ykiho, docNo);
        }

        public ELMETRO.EformEntry.ResponseModel.MasterResponse updateSmitDocCncl(string ykiho, string docNo)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.updateSmitDocCncl(ykiho, docNo);
        }

        public ELMETRO.EformEntry.ResponseModel.MasterResponse deleteTmpDoc(string ykiho, string docNo)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.deleteTmpDoc(ykiho, docNo);
        }

        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectDocList(string ykiho, string rcvYr, string patNm, string patAge, string smitYn, string delYn, string suplDataFomCd,
            string connYn, string rcvNo, string spSnoFrom, string spSnoTo, string hospRno,
            string smitDtFrom, string smitDtTo, int currentPage, int recordCountPerPage)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectDocList(ykiho, rcvYr, patNm, patAge, smitYn, delYn, suplDataFomCd,
                connYn, rcvNo, spSnoFrom, spSnoTo, hospRno,
                smitDtFrom, smitDtTo, currentPage, recordCountPerPage);
        }

        public ELMETRO.EformEntry.ResponseModel.DocumentResponse selectDoc(string ykiho, string docNo)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectDoc(ykiho, docNo);
        }

        /// <summary>
        /// 심사현장조사서식정보 조회
        /// </summary>
        /// <param name="reqGb"></param>
        /// <param name="insupTpCd"></param>
        /// <param name="ykiho"></param>
        /// <param name="rcvNo"></param>
        /// <param name="rcvYr"></param>
        /// <param name="ipatOpatTpCd"></param>
        /// <param name="spSnoFrom"></param>
        /// <param name="spSnoTo"></param>
        /// <param name="reRvRcvId"></param>
        /// <param name="reRvMgmtId"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectRevReqDocList(string reqGb, string insupTpCd, string ykiho, string rcvNo, string rcvYr, string ipatOpatTpCd, string spSnoFrom, string spSnoTo, string reRvRcvId, string reRvMgmtId, string currentPage, string recordCountPerPage)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectRevReqDocList(reqGb, insupTpCd, ykiho, rcvNo, rcvYr, ipatOpatTpCd, spSnoFrom, spSnoTo, reRvRcvId, reRvMgmtId, currentPage, recordCountPerPage);
        }

        /// <summary>
        /// 평가방문 현지조사평가 조회
        /// </summary>
        /// <param name="reqGb"></param>
        /// <param name="ykiho"></param>
        /// <param name="asmCzitmCd"></param>
        /// <param name="asmTgtYr"></param>
        /// <param name="exttOno"></param>
        /// <param name="patNm"></param>
        /// <param name="patBth"></param>
        /// <param name="quesID"></param>
        /// <param name="invtSno"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectAsmReqDocList(string reqGb, string ykiho, string asmCzitmCd, string asmTgtYr, string exttOno, string patNm, string patBth, string quesID, string invtSno, string currentPage, string recordCountPerPage)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectAsmReqDocList(reqGb, ykiho, asmCzitmCd, asmTgtYr, exttOno, patNm, patBth, quesID, invtSno, currentPage, recordCountPerPage);
        }


        /// <summary>
        /// 치매환자의료비 지워선청정보조회
        /// </summary>
        /// <param name="reqGb"></param>
        /// <param name="ykiho"></param>
        /// <param name="patNm"></param>
        /// <param name="patJno"></param>
        /// <param name="patBth"></param>
        /// <param name="hospRno"></param>
        /// <param name="diagTpCd"></param>
        /// <param name="diagFrDd"></param>
        /// <param name="diagEndDd"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectDmtReqDocList(string reqGb, string ykiho, string patNm, string patJno, string patBth, string hospRno, string diagTpCd, string diagFrDd, string diagEndDd, string currentPage, string recordCountPerPage)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectDmtReqDocList(reqGb, ykiho, patNm, patJno, patBth, hospRno, diagTpCd, diagFrDd, diagEndDd, currentPage, recordCountPerPage);
        }

        /// <summary>
        /// 포괄수가이탈사유서(자료제출요청) 조회
        /// </summary>
        /// <param name="reqGb"></param>
        /// <param name="ykiho"></param>
        /// <param name="ddType"></param>
        /// <param name="ddTypeFrom"></param>
        /// <param name="ddTypeTo"></param>
        /// <param name="rcvNo"></param>
        /// <param name="drgReqDataTpCd"></param>
        /// <param name="prsStat"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectDrgReqDocList(string reqGb, string ykiho, string ddType, string ddTypeFrom, string ddTypeTo, string rcvNo, string drgReqDataTpCd, string prsStat, string currentPage, string recordCountPerPage)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectDrgReqDocList(reqGb, ykiho, ddType, ddTypeFrom, ddTypeTo, rcvNo, drgReqDataTpCd, prsStat, currentPage, recordCountPerPage);
        }

        /// <summary>
        /// 비급여현지조사 조회
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="asmYm"></param>
        /// <param name="rcvNo"></param>
        /// <param name="dmdNo"></param>
        /// <param name="spSno"></param>
        /// <param name="insupTpCd"></param>
        /// <param name="patNm"></param>
        /// <param name="hospRno"></param>
        /// <param name="smitYn"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectNdrgAsmReqList(string ykiho, string asmYm, string rcvNo, string dmdNo, string spSno, string insupTpCd, string patNm, string hospRno, string smitYn, string currentPage, string recordCountPerPage)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectNdrgAsmReqList(ykiho, asmYm, rcvNo, dmdNo, spSno, insupTpCd, patNm, hospRno, smitYn, currentPage, recordCountPerPage);
        }

        /// <summary>
        /// 행위모니터링 비급여의료서비스 전산처리결과 적정성평가 조회
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="trmTpCd"></param>
        /// <param name="ymFrom"></param>
        /// <param name="ymTo"></param>
        /// <param name="drgReqDataTpCd"></param>
        /// <param name="rcvNo"></param>
        /// <param name="smitYn"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectNdrgMntrReqList(string ykiho, string trmTpCd, string ymFrom, string ymTo, string drgReqDataTpCd, string rcvNo, string smitYn, string currentPage, string recordCountPerPage)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectNdrgMntrReqList(ykiho, trmTpCd, ymFrom, ymTo, drgReqDataTpCd, rcvNo, smitYn, currentPage, recordCountPerPage);
        }

        public ELMETRO.EformEntry.ResponseModel.MasterListResponse efomNtfcList(string reqDataNo, string ykiho, string ntfcTySym)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.efomNtfcList(reqDataNo, ykiho, ntfcTySym);
        }

        public ELMETRO.EformEntry.ResponseModel.MasterResponse updateReqDocStat(string ykiho, string reqDataNo)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.updateReqDocStat(ykiho, reqDataNo);
        }
        public ELMETRO.EformEntry.ResponseModel.SimpleResponse downloadFile(string ykiho, string apndDataNo, string fileNo, string downloadPath)
        {
            ServiceLibrary library = new ServiceLibrary();
            // The download target path is passed to the library as given; no local path handling
            // is done here.
            return library.downloadFile(ykiho, apndDataNo, fileNo, downloadPath);
        }
        
        /// <summary>
        /// 2021.09.07 추가 청구심사 실시간 검증의뢰서 첨부파일 다운로드 기능 (1.0.0.5)
        /// </summary>
        /// <param name="apndGrpDocNo"></param>
        /// <param name="apndFileId"></param>
        /// <param name="downloadPath"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterResponse downRvStdInqFile(string apndGrpDocNo, string apndFileId, string downloadPath)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.downRvStdInqFile(apndGrpDocNo, apndFileId, downloadPath);
        }

        private void SaveErrorLog(List<string> lstErrMsg)
        {
            // All error logging in this class goes through here, each time with a new
            // ServiceLibrary.
            ServiceLibrary library = new ServiceLibrary();
            library.SaveErrorLog(lstErrMsg);
        }
        //2019.11.20
        public ELMETRO.EformEntry.ResponseModel.MasterResponse getServerType()
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.getServerType();
        }

        public void WebViewer(string callpage)
        {

            ServiceLibrary library = new ServiceLibrary();
            // The page name is forwarded to the library's viewer without being checked.
            library.WebViewer(callpage);
        }

        /// <summary>
        /// 청구심사실시간검증자료 조회
        /// </summary>
        /// <param name="openStDt"></param>
        /// <param name="openEdDt"></param>
        /// <param name="subject"></param>
        /// <param name="gubun1"></param>
        /// <param name="gubun2"></param>
        /// <param name="sysTpCd"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectRvStdInqList(string openStDt, string openEdDt, string subject, string gubun1, string gubun2, string sysTpCd, string currentPage, string recordCountPerPage)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectRvStdInqList(openStDt, openEdDt, subject, gubun1, gubun2, sysTpCd, currentPage, recordCountPerPage);
        }

        /// <summary>
        /// 청구심사실시간검증자료 상세조회
        /// </summary>
        /// <param name="openDt"></param>
        /// <param name="seqNo"></param>
        /// <param name="matrSeqNo"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectRvStdInqDetail(string openDt, string seqNo, string matrSeqNo)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectRvStdInqDetail(openDt, seqNo, matrSeqNo);
        }
        
        /// <summary>
        /// 청구심사실시간검증자료 첨부파일 조회
        /// </summary>
        /// <param name="apndGrpDocNo"></param>
        /// <returns></returns>
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectRvStdInqFileList(string apndGrpDocNo)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectRvStdInqFileList(apndGrpDocNo);
        }

        /// <summary>
        /// Gets JSON either from the server (when docNo is given) or from the single validated
        /// copy, shows it in the form viewer, and then acts on the status the viewer returns.
        /// </summary>
        public ELMETRO.EformEntry.ResponseModel.MasterResponse selectDocView(string ykiho, string docNo, bool isModal)
        {
            string json = string.Empty;
            string message = string.Empty;

            ELMETRO.EformEntry.ResponseModel.MasterResponse response = new ELMETRO.EformEntry.ResponseModel.MasterResponse();

            if (!string.IsNullOrEmpty(docNo))
            {
                ELMETRO.EformEntry.ResponseModel.DocumentResponse request = selectDoc(ykiho, docNo);
                // When the server lookup fails, its result, code and message are returned right
                // away and the viewer is not opened.
                if (request.Result)
                    json = request.GetJsonResult();
                else
                    return GetResultMasterResponse(request.Result, request.ErrorCode, request.ErrorMessage);
            }
            else
            {
                // A preview needs exactly one stored copy that has passed. For example, two valid
                // copies, or one copy that was never converted, give error.agent.viewOverCnt.
                if (_documents.Count != 1 || !IsValids)
                    return GetResultMasterResponse(false, "error.agent.viewOverCnt", $"미리보기는 기재형식 점검이 완료된 하나의 서식만 조회 가능합니다.");

                json = _documents[0].Json;
            }

            // The viewer instance is the form manager's shared load object; the department common
            // codes are passed to it along with the JSON.
            FormManager fm = (FormManager)Elmetro.Ef.View.FormManager.FormLoadObj;

            DataRow[] dgsbjtCd = ELMETRO.EformEntry.DataClass.StdVldData.GetCommData("DGSBJT_CD");
            ServiceLibraryEnum status = fm.FormLoad(json, isModal, dgsbjtCd, ref message);


            // The submit and temp-save statuses call execMultiApi again on the stored copies, so
            // the prompt and validation checks apply again; only the first response is returned.
            if (status.Equals(ServiceLibraryEnum.서식최초제출))
            {
                return createDoc()[0];
            }
            else if (status.Equals(ServiceLibraryEnum.서식임시저장))
            {
                return createTmpDoc()[0];
            }
            else if (status.Equals(ServiceLibraryEnum.서식임시저장수정))
            {
                return updateTmpDoc()[0];
            }
            else if (status.Equals(ServiceLibraryEnum.임시저장수정))
            {
                // These status-only updates act on the ykiho and docNo arguments, not on the
                // stored copies.
                response = updateTmpDocStat(ykiho, docNo);
            }
            else if (status.Equals(ServiceLibraryEnum.제출취소))
            {
                response = updateSmitDocCncl(ykiho, docNo);
            }
            else if (status.Equals(ServiceLibraryEnum.폼개발중))
            {
                response = GetResultMasterResponse(false, "error.agent.formDeveloping", message);
            }
            else if (status.Equals(ServiceLibraryEnum.알수없는오류))
            {
                response = GetResultMasterResponse(false, "error.agent.unknown", message);
            }
            else
            {
                // Any other status means the viewer was closed. A success response is returned
                // with a small JSON message as its data.
                json = $"{{" +
                            $"\"MESSAGE\": \"View를 종료하였습니다.\"" +
                       $"}}";

                response = GetResultMasterResponse(true, string.Empty, string.Empty, json);
            }
            return response;
        }
        private ELMETRO.EformEntry.ResponseModel.MasterResponse GetResultMasterResponse(bool result, string errorCode, string errorMessage, object obj = null)
        {
            // Wraps a result, code, message and optional data in a single response object.
            return new ELMETRO.EformEntry.ResponseModel.MasterResponse() { Data = obj, Result = result, ErrorMessage = errorMessage, ErrorCode = errorCode };
        }

        //2020.04.15 청구서식실시간검증관련함수
        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectRSDocList(string ykiho, string sndRcvTp, string inqYkiho,
            string inqYadmNm, string reqSdbkTp, string reqDataNo, string reqSdbkStat, string patNm, string patBirth,
            string patSex, string smitYn, string delYn, string suplDataFomCd,
            string creDtFrom, string creDtTo, int currentPage, int recordCountPerPage)
        {
            // The query arguments are forwarded in the same order to the library call.
            ServiceLibrary library = new ServiceLibrary();
            return library.selectRSDocList(ykiho, sndRcvTp, inqYkiho, inqYadmNm, reqSdbkTp, reqDataNo, reqSdbkStat,
                patNm, patBirth, patSex, smitYn, delYn, suplDataFomCd,
                creDtFrom, creDtTo, currentPage, recordCountPerPage);
        }

        public ELMETRO.EformEntry.ResponseModel.MasterResponse updateTmpDocReqSdbkNo(string ykiho, string docNo, string reqDataNo)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.updateTmpDocReqSdbkNo(ykiho, docNo, reqDataNo);
        }

        /// <summary>
        /// Builds a table of business types and their form codes. An empty bizTpCd lists every
        /// business type. Each row's REF_CD is split on '|', and each part becomes its own output
        /// row; for example, "A|B" gives two rows with the same business type.
        /// </summary>
        public ELMETRO.EformEntry.ResponseModel.TableListResponse selectBizFomList(string bizTpCd)
        {
            ELMETRO.EformEntry.ResponseModel.TableListResponse tableListResponse = new ELMETRO.EformEntry.ResponseModel.TableListResponse();

            DataRow[] drSuplCdList;
            if (bizTpCd == "")
            {
                drSuplCdList = ELMETRO.EformEntry.DataClass.StdVldData.GetCommData("BIZ_REQR_FOM_LIST");
            }
            else
            {
                drSuplCdList = ELMETRO.EformEntry.DataClass.StdVldData.GetCommData("BIZ_REQR_FOM_LIST", bizTpCd);
            }
            DataRow[] drFomList = ELMETRO.EformEntry.DataClass.StdVldData.GetCommData("SUPL_DATA_FOM_CD");
            string strSuplNm = "";

            Table suplCdTable = new Table();
            // When no business rows are found, an empty table is returned with Result false and
            // msg.common.noselectdata.
            if (drSuplCdList.Length > 0)
            {
                suplCdTable.Columns.AddColumns(new string[] { "BIZ_TP_CD", "BIZ_TP_CD_NM", "SUPL_DATA_FOM_CD", "SUPL_DATA_FOM_CD_NM" });
                int rowCnt = 0;
                for (int i = 0; i < drSuplCdList.Length; i++)
                {
                    string[] strSuplCdList = drSuplCdList[i]["REF_CD"].ToString().Split(new char[] { '|' });
                    foreach (string strSuplCd in strSuplCdList)
                    {
                        // rowCnt is the index of the row just added, because rows are only ever
                        // added at the end.
                        suplCdTable.AddRow();
                        suplCdTable.SetRowDataWithColName(rowCnt, "BIZ_TP_CD", drSuplCdList[i]["COMM_CD"].ToString());
                        suplCdTable.SetRowDataWithColName(rowCnt, "BIZ_TP_CD_NM", drSuplCdList[i]["COMM_CD_NM"].ToString());
                        suplCdTable.SetRowDataWithColName(rowCnt, "SUPL_DATA_FOM_CD", strSuplCd);
                        // The form name is found by scanning every form code row without stopping
                        // early, so when codes repeat, the last match wins.
                        for (int j = 0; j < drFomList.Length; j++)
                        {
                            if (drFomList[j]["COMM_CD"].ToString() == strSuplCd)
                                strSuplNm = drFomList[j]["COMM_CD_NM"].ToString();
                        }
                        suplCdTable.SetRowDataWithColName(rowCnt, "SUPL_DATA_FOM_CD_NM", strSuplNm);
                        rowCnt++;
                    }
                }

                tableListResponse.Datas = suplCdTable;
                tableListResponse.Result = true;
                tableListResponse.ErrorMessage = string.Empty;
                tableListResponse.ErrorCode = string.Empty;
            }
            else
            {
                tableListResponse.Datas = suplCdTable;
                tableListResponse.Result = false;
                tableListResponse.ErrorMessage = "";
                tableListResponse.ErrorCode = "msg.common.noselectdata";
            }

            return tableListResponse;
        }

        public ELMETRO.EformEntry.ResponseModel.MasterResponse selectLink()
        {
            ELMETRO.EformEntry.ResponseModel.MultiMasterResponse multi = new ELMETRO.EformEntry.ResponseModel.MultiMasterResponse();

            string outJson = string.Empty;
            string ykiho = string.Empty;

            bool isbMenuId = false;
            bool isbYkiho = false;
            ServiceLibrary library = new ServiceLibrary();
            List<string> lstErrMsg = new List<string>();
            JObject dataJson = new JObject();
            // Elements are turned into JSON, and the whole elements object is later sent as the
            // request body.
            JsonUtil.SetElementsToJson(this, dataJson);

            outJson = dataJson.ToString();
            //{"elements":{"YKIHO":"33552828","MENUID":"TEST_ASDTEST"}}
            JObject dataObj = JObject.Parse(outJson);
            // A missing or empty elements section leaves both flags false, which leads to the
            // required-key error below.
            if (dataObj["elements"] != null)
            {
                if (dataObj.GetValue("elements").HasValues == true)
                {
                    foreach (KeyValuePair<string, JToken> element in (JObject)dataObj.GetValue("elements"))
                    {
                        if (element.Key == "YKIHO" && !string.IsNullOrEmpty((element.Value).ToString()))
                        {
                            ykiho = (element.Value).ToString();
                            isbYkiho = true;
                        }
                        else if (element.Key == "MENUID" && !string.IsNullOrEmpty((element.Value).ToString()))
                        {
                            isbMenuId = true;
                        }

                    }
                }
            }
            // Both YKIHO and MENUID must be present and non-empty. For example, a YKIHO with a
            // blank MENUID returns error.agent.keyRequiredEGb.
            if (!isbMenuId || !isbYkiho)
            {
                return GetResultMasterResponse(false, "error.agent.keyRequiredEGb", $"요양기관기호(YKIHO)와 메뉴아이디(MENUID)는 필수기재사항입니다.");
            }
            return library.selectLink(ykiho, outJson);
        }

        public ELMETRO.EformEntry.ResponseModel.MasterResponse selectDocLink()
        {
            ELMETRO.EformEntry.ResponseModel.MultiMasterResponse multi = new ELMETRO.EformEntry.ResponseModel.MultiMasterResponse();

            string outJson = string.Empty;
            string ykiho = string.Empty;

            bool isbDocNo = false;
            bool isbYkiho = false;
            ServiceLibrary library = new ServiceLibrary();
            List<string> lstErrMsg = new List<string>();
            // When every stored copy has passed, the preview uses the saved JSON of the one stored
            // copy, and the elements path below is skipped.
            if (IsValids)
            {
                // Two or more validated copies cannot be previewed at once, so
                // error.agent.viewOverCnt is returned.
                if (_documents.Count != 1)
                    return GetResultMasterResponse(false, "error.agent.viewOverCnt", $"제출 전 미리보기는 기재형식 점검이 완료된 하나의 서식만 조회 가능합니다.");

                // YKIHO is read from the metadata section of the saved JSON, not from Elements.
                JObject metadata = ((JObject)JObject.Parse(_documents[0].Json).GetValue("metadata"));
                return library.selectDocLink(metadata["YKIHO"].ToString(), _documents[0].Json);
            }

            JObject dataJson = new JObject();
            JsonUtil.SetElementsToJson(this, dataJson);

            // Without validated copies, the link request falls back to Elements, which must
            // contain both YKIHO and DOCNO.
            outJson = dataJson.ToString();
            //{"elements":{"YKIHO":"33552828","MENUID":"TEST_ASDTEST"}}
            JObject dataObj = JObject.Parse(outJson);
            if (dataObj["elements"] != null)
            {
                if (dataObj.GetValue("elements").HasValues == true)
                {
                    foreach (KeyValuePair<string, JToken> element in (JObject)dataObj.GetValue("elements"))
                    {
                        if (element.Key == "YKIHO" && !string.IsNullOrEmpty((element.Value).ToString()))
                        {
                            ykiho = (element.Value).ToString();
                            isbYkiho = true;
                        }
                        else if (element.Key == "DOCNO" && !string.IsNullOrEmpty((element.Value).ToString()))
                        {
                            isbDocNo = true;
                        }

                    }
                }
            }
            // A missing or blank YKIHO or DOCNO returns error.agent.keyRequiredEGb and makes no
            // server call.
            if (!isbDocNo || !isbYkiho)
            {
                return GetResultMasterResponse(false, "error.agent.keyRequiredEGb", $"요양기관기호(YKIHO)와 문서번호(DOCNO)는 필수기재사항입니다.");
            }
            return library.selectDocLink(ykiho, outJson);
        }

        public ELMETRO.EformEntry.ResponseModel.MasterListResponse selectLinkList(string biztxt)
        {
            ServiceLibrary library = new ServiceLibrary();
            return library.selectLinkList(biztxt);
        }
        #endregion

        /// <summary>
        /// Chooses which server call each send thread makes in execMultiApi.
        /// </summary>
        private enum ApiType
        {
            CreateDoc = 0,
            CreateTmpDoc = 1,
            UpdateTmpDoc = 2,
        }
    }
}
