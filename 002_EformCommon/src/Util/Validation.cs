/*
 * Turns a submitted JSON form into a DataSet and checks it against reference rules held by
 * StdVldData, counting every failure and collecting its message. SetValueData runs first: it
 * flattens metadata, elements and tables into a ValueData table of string cells keyed by table
 * code, item code and row index, and puts attachment entries into FileData. ValidationCheck then
 * selects the rule rows for the form code and version found in metadata and walks them in
 * SORT_ORD, looking up each item once per table row and applying required, optional or
 * parent-dependent rules. Each successful lookup marks its cell END_GB = 'Y', so any cell still
 * 'N' afterwards is reported as an unregistered key, and attachment checks follow. The instance
 * fields hold per-run state that ValidationCheck resets at its start and that the message builder
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using ELMETRO.EformEntry.DataClass;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace ELMETRO.EformEntry.Util
{
    [Guid("9B472053-FC7D-4258-8BDB-44FE5FD1EF46")]
    public class Validation
    {
        /// <summary>
        /// Messages gathered during one ValidationCheck run, each prefixed with its error key; they
        /// reach the caller's list only at the end, so the two early returns write straight to the
        /// caller's list instead.
        /// </summary>
        private List<string> _lstErrMsg = new List<string>();

        /// <summary>
        /// Rule rows for the current form code and version, ordered by SORT_ORD; the attachment
        /// checks also read the APND_DATA_NO item name from here.
        /// </summary>
        DataTable _tblKeyData = new DataTable();
        /// <summary>
        /// The ValueData table being checked; its END_GB column records which cells a rule lookup
        /// has consumed.
        /// </summary>
        DataTable _tblValueData = new DataTable();
        DataTable _tblFileData = new DataTable();

        /// <summary>
        /// AGENT_ETC common-code rows: a MAX_SZ row sets the total attachment limit, and every
        /// row's COMM_CD is compared against attachment file extensions.
        /// </summary>
        DataTable _tblLmitExtd = new DataTable();

        /// <summary>
        /// Prefix parts for every message SetPatInfoMsg builds: the form name plus the DMD_NO,
        /// PAT_NM and SP_SNO metadata of the current submission, empty until ValidationCheck reads
        /// them.
        /// </summary>
        string _strSuplDataFomNm = string.Empty;
        string _strDmdNo = string.Empty;
        string _strPatNm = string.Empty;
        string _strSpSno = string.Empty;

        /// <summary>
        /// Chooses which key columns a lookup reads and which rules apply: High reads the parent
        /// item through the HI_ columns and its restriction pattern, Essential demands a non-empty
        /// value, NonEssential accepts an empty one.
        /// </summary>
        private enum EssentialType
        {
            High,       // 상위 기재구분 조회
            Essential,  // 필수 기재
            NonEssential // 필요시 기재
        }
        #region 데이터세트 검증
        /// <summary>
        /// 데이터세트 검증
        /// </summary>
        /// <param name="dsData"></param>
        /// <param name="sbErrMsg"></param>
        /// <param name="lstErrMsg"></param>
        public bool ValidationCheck(DataSet dsData, StringBuilder sbErrMsg, ref List<string> lstErrMsg)
        {
            // Running error count; the method returns true only when it is still zero at the end.
            int intResult = 0;
            DataTable tblDataSet = new DataTable();

            // Reset per-run state so tables, messages and prefix values of an earlier call cannot
            // leak into this one.
            _tblKeyData = new DataTable();
            _tblValueData = new DataTable();
            _tblFileData = new DataTable();
            _tblLmitExtd.Clear();

            _strSuplDataFomNm = string.Empty;
            _strDmdNo = string.Empty;
            _strPatNm = string.Empty;
            _strSpSno = string.Empty;

            string strSuplDataFomCd = string.Empty;
            string strFomVer = string.Empty;

            _lstErrMsg.Clear();

            #region 검증 데이터 확인
            // Without reference data no rule can be applied, so the run stops at once and reports
            // the connection error.
            if (!StdVldData.IsConnected)
            {
                string strErrorCode = StdVldData.SetErrorMessage("error.agent.stdVldDataDbRequired", StdVldData.ErrorMessage);
                if (string.IsNullOrEmpty(strErrorCode))
                {
                    strErrorCode = string.Format("기재형식 데이터를 불러올 수 없습니다. 자세한 내용 : {0}", StdVldData.ErrorMessage);
                }
                lstErrMsg.Add("error.agent.stdVldDataDbRequired : " + strErrorCode);
                sbErrMsg.AppendLine(strErrorCode);

                return false;
            }
            #endregion

            #region 검증을 위한 데이터 가공
            #region 데이터세트에서 테이블 불러오기
            _tblValueData = dsData.Tables["ValueData"];
            // The four-column key makes each cell unique by table, item, row and consumption flag;
            // dsData must therefore hold a ValueData table with these columns, as SetValueData
            // builds it.
            _tblValueData.PrimaryKey = new DataColumn[] { _tblValueData.Columns["TBL_FOM_CZITM_CD"], _tblValueData.Columns["FOM_CZITM_CD"], _tblValueData.Columns["ROWINDEX"], _tblValueData.Columns["END_GB"] };
            #endregion
            #region 보험자서식코드, 서식버전 빼내기
            // Form code and version stay empty when metadata lacks them; the rule lookup below
            // then finds nothing and the run ends with stdVldDataRequired.
            GetFomInfo(ref strSuplDataFomCd, ref strFomVer);
            #endregion
            #region 해당 보험자 서식 검증데이터 불러오기
            // Sorting by SORT_ORD matters: the loop below treats the rule rows of one table as one
            // contiguous run and skips past them together.
            DataRow[] drData = StdVldData.TblKeyData.Select(string.Format("SUPL_DATA_FOM_CD = '{0}' and FOM_VER = '{1}'", strSuplDataFomCd, strFomVer), "SORT_ORD");
            _tblKeyData = UtilMethods.CopyToDataTable(drData);
            if (_tblKeyData.Rows.Count < 1)
            {
                string strErrorCode = StdVldData.SetErrorMessage("error.agent.stdVldDataRequired");
                lstErrMsg.Add("error.agent.stdVldDataRequired : " + strErrorCode);
                sbErrMsg.AppendLine(strErrorCode);

                return false;
            }
            #endregion
            #region 첨부파일 서식코드 및 사이즈 제한정보 불러오기
            _tblFileData = dsData.Tables["FileData"];
            // Common-code lookups: the AGENT_ETC rows feed the attachment checks, and the form
            // code's COMM_CD_NM becomes the form name in every message prefix.
            _tblLmitExtd = UtilMethods.CopyToDataTable(StdVldData.TblCommData.Select("COMM_TY_CD = 'AGENT_ETC'"));

            DataRow[] drFomType = StdVldData.GetCommData("SUPL_DATA_FOM_CD", strSuplDataFomCd);
            if (drFomType.Length > 0)
            {
                _strSuplDataFomNm = drFomType[0]["COMM_CD_NM"].ToString();
            }

            // These metadata values only feed the message prefix; a missing one leaves an empty
            // slot in it.
            _strDmdNo = GetValueData(_tblValueData, "METADATA", "DMD_NO", "VALUE");
            _strPatNm = GetValueData(_tblValueData, "METADATA", "PAT_NM", "VALUE");
            _strSpSno = GetValueData(_tblValueData, "METADATA", "SP_SNO", "VALUE");
            #endregion
            #endregion

            #region 검증
            #region 기본필수 기재
            for (int j = 0; j < _tblKeyData.Rows.Count; j++)
            {
                DataRow dr = _tblKeyData.Rows[j];

                string fomCzitmCd = dr["FOM_CZITM_CD"].ToString();
                string tblFomCzitmCd = dr["TBL_FOM_CZITM_CD"].ToString();

                int maxRowCnt;
                // MAX_ROW_CNT falls back to 99 when blank, non-numeric or not positive: '5' gives
                // 5, while '0' or '' gives 99.
                maxRowCnt = int.TryParse(dr["MAX_ROW_CNT"].ToString(), out maxRowCnt) ? maxRowCnt > 0 ? maxRowCnt : 99 : 99;

                // 첨부파일 서식코드 및 바이트는 0 변환하지 않음
                if (!fomCzitmCd.Equals("APND_DATA_NO"))
                {
                    // Metadata and element items hold one value each, so they are checked once at
                    // ROWINDEX -1.
                    if (tblFomCzitmCd.Equals("METADATA") || tblFomCzitmCd.Equals("ELEMENTS"))
                    {
                        intResult += VldEssData(dr, ref sbErrMsg);
                    }
                    else
                    {
                        tblDataSet.Clear();
                        // All rule rows of this table are handled here in a single pass, every
                        // rule against every data row.
                        tblDataSet = UtilMethods.CopyToDataTable(_tblKeyData.Select(string.Format("TBL_FOM_CZITM_CD = '{0}'", tblFomCzitmCd)));

                        // Every cell of a table carries the same ROWCNT, the length of its JSON
                        // array, so the first matching cell supplies the row count.
                        DataRow[] drFomRowCnt = _tblValueData.Select(string.Format("TBL_FOM_CZITM_CD = '{0}'", tblFomCzitmCd));

                        // With no data for the table one row, index 0, is still checked so its
                        // required items are reported missing; a ROWCNT that does not parse leaves
                        // 0 and no row is checked.
                        int rowCnt = 1;
                        if (drFomRowCnt.Length > 0)
                        {
                            int.TryParse(drFomRowCnt[0]["ROWCNT"].ToString(), out rowCnt);
                        }
                        
                        int rowCnt2 = tblDataSet.Rows.Count; // 스텍 카운트

                        // Too many rows yields one error for the whole table instead of one per
                        // cell.
                        if (rowCnt > maxRowCnt)
                        {
                            string tblFomCzitmNm = dr["TBL_FOM_CZITM_NM"].ToString();
                            string strErrorString = 
                                SetPatInfoMsg(tblFomCzitmCd, string.Empty, tblFomCzitmNm);
                            string strErrorCode =
                                StdVldData.SetErrorMessage("error.agent.overTableRowCnt", strErrorString, maxRowCnt.ToString());
                            // Marking the table's cells consumed keeps the unregistered-key sweep
                            // below from reporting each of them again.
                            foreach (DataRow drFomRow in drFomRowCnt)
                            {
                                drFomRow["END_GB"] = "Y";
                            }

                            intResult += 1;
                            _lstErrMsg.Add("error.agent.overTableRowCnt : " + strErrorCode);
                            sbErrMsg.AppendLine(strErrorCode);

                            // Skip the rule rows of this table already handled above; e.g. three
                            // rule rows starting at j = 4 set j to 6, and the loop increment moves
                            // on to 7.
                            j += rowCnt2 - 1;
                            continue;
                        }

                        // Each data row index from 0 to rowCnt - 1 is checked against every rule
                        // row of the table, so a missing cell is found for the exact row it
                        // belongs to.
                        for (int i = 0; i < rowCnt; i++)
                        {
                            for (int z = 0; z < rowCnt2; z++)
                            {
                                intResult += VldEssData(tblDataSet.Rows[z], ref sbErrMsg, i);
                            }
                        }

                        j += rowCnt2 - 1;
                    }
                }
            }
            #endregion
            #region 자율 서식 데이터 검증
            // Only form codes of CUS followed by exactly three digits get these extra checks, and
            // only when StdVldData.UseFreeData is set; 'CUS001' qualifies, 'CUS01' does not.
            if (UtilMethods.IsMatch("^CUS[0-9]{3}$", strSuplDataFomCd)
                && StdVldData.UseFreeData)
            {
                DataTable tblFreeData = StdVldData.TblFreeData;
                string suplDataFomDtlCd = GetValueData(_tblValueData, "METADATA", "SC_DTL_FOM_CD", "VALUE");
                
                // 보험자 자율세부서식공통코드 만으로 질의 및 체크
                if(StdVldData.TblCommData.Select(string.Format("COMM_TY_CD = 'SUPL_DATA_FOM_CD' AND COMM_CD NOT LIKE 'CUS%' AND COMM_CD = '{0}'", suplDataFomDtlCd)).Length < 1)
                {
                    // The detail form code must be a registered SUPL_DATA_FOM_CD that does not
                    // itself begin with CUS; otherwise one unregistered-key error is counted and
                    // the ID checks still run.
                    string strErrorString =
                            SetPatInfoMsg("METADATA", "SC_DTL_FOM_CD", string.Empty, "자율세부서식코드", suplDataFomDtlCd);
                    string strErrorCode =
                        StdVldData.SetErrorMessage("error.agent.unenrolledKey", strErrorString);

                    intResult += 1;
                    _lstErrMsg.Add("error.agent.unenrolledKey : " + strErrorCode);
                    sbErrMsg.AppendLine(strErrorCode);
                }

                DataTable datTableFomCLMYadmTrmnID = new DataTable();

                // Gather the submitted YADM_TRMN_ID cells of the TBL_FOM_CZITM table; with none
                // found, an empty clone lets the steps below run without special cases.
                DataRow[] foundTableFomCLMYadmTrmnID = _tblValueData.Select("TBL_FOM_CZITM_CD = 'TBL_FOM_CZITM' and FOM_CZITM_CD = 'YADM_TRMN_ID'");

                datTableFomCLMYadmTrmnID = foundTableFomCLMYadmTrmnID.Length > 0 ? UtilMethods.CopyToDataTable(foundTableFomCLMYadmTrmnID) : _tblValueData.Clone();
                
                // Case-sensitive so a submitted ID matches a registered YADM_TRMN_ID only with
                // identical letter case.
                datTableFomCLMYadmTrmnID.CaseSensitive = true;

                // Every gathered ID starts as unmatched; IDs found in the free-form data flip to Y
                // below.
                foreach (DataRow valueRow in datTableFomCLMYadmTrmnID.Rows)
                {
                    valueRow["END_GB"] = "N";
                }

                if (StdVldData.HasFreeData)
                {
                    // Registered IDs come from any CUS form or from the given detail form.
                    string strQuery = string.Format("SUPL_DATA_FOM_CD like 'CUS%' or SUPL_DATA_FOM_CD = '{0}'", suplDataFomDtlCd);

                    DataRow[] rowsFreeData = tblFreeData.Select(strQuery);

                    foreach (DataRow rowFreeData in rowsFreeData)
                    {
                        DataRow[] foundRowsValue = datTableFomCLMYadmTrmnID.Select(string.Format("VALUE = '{0}'", rowFreeData["YADM_TRMN_ID"].ToString()));

                        if (foundRowsValue.Length > 0)
                        {
                            foreach (DataRow valueRow in foundRowsValue)
                            {
                                valueRow["END_GB"] = "Y";
                            }
                        }

                    }
                }

                // IDs still marked N were not found in the free-form data; each is one
                // unregistered-key error, with the ID itself shown in the item position of the
                // message.
                DataRow[] drRemainRows = datTableFomCLMYadmTrmnID.Select("END_GB = 'N'");

                foreach (DataRow ramainRow in drRemainRows)
                {
                    string value = ramainRow["VALUE"].ToString();

                    string strErrorString =
                            SetPatInfoMsg("ELEMENTS", value);

                    string strErrorCode =
                        StdVldData.SetErrorMessage("error.agent.unenrolledKey", strErrorString);

                    intResult += 1;
                    _lstErrMsg.Add("error.agent.unenrolledKey : " + strErrorCode);
                    sbErrMsg.AppendLine(strErrorCode);
                }

            }
            #endregion
            #region 데이터셋에서 검증및 확인하지 않은 필드 검증
            // Any cell no rule lookup consumed is an unregistered key; DOC_NO never appears here
            // because SetValueData does not store it. ROWINDEX is -1 for metadata and element
            // cells and 0-based for table cells.
            DataRow[] drValue = _tblValueData.Select("END_GB = 'N'");
            foreach (DataRow dr in drValue)
            {
                string tblFomCzitmCd = dr["TBL_FOM_CZITM_CD"].ToString();
                string fomCzitmCd = dr["FOM_CZITM_CD"].ToString();
                int rowIndex = int.Parse(dr["ROWINDEX"].ToString());

                string strErrorString =
                    SetPatInfoMsg(tblFomCzitmCd, fomCzitmCd, string.Empty, string.Empty, string.Empty, rowIndex);
                string strErrorCode =
                    StdVldData.SetErrorMessage("error.agent.unenrolledKey", strErrorString);

                intResult += 1;
                _lstErrMsg.Add("error.agent.unenrolledKey : " + strErrorCode);
                sbErrMsg.AppendLine(strErrorCode);
            }
            #endregion
            #region 첨부파일 용량확인
            // Attachment checks run only when FileData has rows, and their failures add to the
            // same count.
            if (_tblFileData.Rows.Count > 0)
            {
                intResult += FileSizeCheck(ref sbErrMsg);
            }
            #endregion
            #endregion

            // Copy this run's messages out; the return value follows the error count, not the
            // message list.
            foreach (string strResult in _lstErrMsg)
            {
                lstErrMsg.Add(strResult);
            }

            return intResult.Equals(0);
        }
        /// <summary>
        /// 필수기재유형에 따른 검증 실행
        /// </summary>
        /// <param name="drKey"></param>
        /// <param name="sbErrMsg"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private int VldEssData(DataRow drKey, ref StringBuilder sbErrMsg, int rowIndex = -1)
        {
            int intResult = 0;

            string strEssYnTpCd = drKey["ESS_YN_TP_CD"].ToString();
            string strTblFomCzitmCd = drKey["TBL_FOM_CZITM_CD"].ToString();
            string strTblFomCzitmNm = drKey["TBL_FOM_CZITM_NM"].ToString();
            string strFomCzitmCd = drKey["FOM_CZITM_CD"].ToString();
            string strFomCzitmNm = drKey["FOM_CZITM_NM"].ToString();
            string strHiFomCzitmCd = drKey["HI_FOM_CZITM_CD"].ToString().Trim();
            string strHiFomCzitmNm = drKey["HI_FOM_CZITM_NM"].ToString();

            string strErrorCode = string.Empty;
            string strValue = string.Empty;

            // ESS_YN_TP_CD picks the rule: E is required, C is optional, and A depends on a parent
            // item when HI_FOM_CZITM_CD is set and otherwise behaves like C; any other code counts
            // as one error.
            if (strEssYnTpCd.Equals("E")) // 기본 필수
            {
                intResult = VldEssEgbData(drKey, EssentialType.Essential, ref sbErrMsg, rowIndex);
            }
            else if (strEssYnTpCd.Equals("A")) // 필요시 기재
            {
                if (string.IsNullOrEmpty(strHiFomCzitmCd))
                {
                    intResult = VldEssCgbData(drKey, ref sbErrMsg, rowIndex);
                }
                else
                {
                    // Look up the parent item; a missing parent leaves strValue empty, which is
                    // then tested against the restriction pattern like any other value.
                    VldExistKey(drKey, EssentialType.High, rowIndex, ref strValue, ref strErrorCode);
                    // When the parent value matches LWRN_CZITM_RSTRC_TXT the child becomes
                    // required, so a missing key gives keyRequiredAGb, but as NonEssential an
                    // empty value is still accepted.
                    if (VldData(drKey, strValue, EssentialType.High, ref sbErrMsg, ref strErrorCode))
                    {
                        intResult = VldEssEgbData(drKey, EssentialType.NonEssential, ref sbErrMsg, rowIndex);
                    }
                    else
                    {
                        // When the parent condition fails the child may be present but must be
                        // empty; a non-empty value is an unregistered value with the parent's name
                        // in the message, and the lookup still marks the cell consumed.
                        if (VldExistKey(drKey, EssentialType.NonEssential, rowIndex, ref strValue, ref strErrorCode))// 기본 필요시 기재
                        {
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                string strErrorString =
                                    SetPatInfoMsg(strTblFomCzitmCd, strFomCzitmCd, strTblFomCzitmNm, strFomCzitmNm, strValue, rowIndex);
                                strErrorCode =
                                    StdVldData.SetErrorMessage("error.agent.unenrolledValue", strErrorString, strHiFomCzitmNm);
                                intResult += 1;
                                _lstErrMsg.Add("error.agent.unenrolledValue : " + strErrorCode);
                                sbErrMsg.AppendLine(strErrorCode);
                            }
                        }
                    }
                }
            }
            else if (strEssYnTpCd.Equals("C")) // 자율 기재
            {
                intResult = VldEssCgbData(drKey, ref sbErrMsg, rowIndex);
            }
            else
            {
                intResult = 1;

                strErrorCode =
                    StdVldData.SetErrorMessage("error.agent.unknownEssentialGb");
                _lstErrMsg.Add("error.agent.unknownEssentialGb" + strErrorCode);
                sbErrMsg.AppendLine(strErrorCode);
            }

            return intResult;
        }
        /// <summary>
        /// 기본 필수 기재 검증
        /// </summary>
        /// <param name="drKey"></param>
        /// <param name="sbErrMsg"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private int VldEssEgbData(DataRow drKey, EssentialType essentialType, ref StringBuilder sbErrMsg, int rowIndex = -1)
        {
            int intResult = 0;

            string tblFomCzitmCd = drKey["TBL_FOM_CZITM_CD"].ToString();
            string tblFomCzitmNm = drKey["TBL_FOM_CZITM_NM"].ToString();
            string fomCzitmCd = drKey["FOM_CZITM_CD"].ToString();
            string fomCzitmNm = drKey["FOM_CZITM_NM"].ToString();
            string hiFomCzitmNm = drKey["HI_FOM_CZITM_NM"].ToString();

            string strErrorString =
                                    SetPatInfoMsg(tblFomCzitmCd, fomCzitmCd, tblFomCzitmNm, fomCzitmNm, string.Empty, rowIndex);

            string strValue = string.Empty;
            string strErrorCode = string.Empty;

            // A missing key is one error with the parent item name as an extra argument;
            // VldExistKey sets the code to keyRequiredEGb for Essential and keyRequiredAGb for
            // NonEssential.
            if (!VldExistKey(drKey, essentialType, rowIndex, ref strValue, ref strErrorCode))
            {
                strErrorString =
                    SetPatInfoMsg(tblFomCzitmCd, fomCzitmCd, tblFomCzitmNm, fomCzitmNm, strValue, rowIndex);

                string strErrorMessage =
                    StdVldData.SetErrorMessage(strErrorCode, strErrorString, hiFomCzitmNm);
                _lstErrMsg.Add(strErrorCode + " : " + strErrorMessage);
                sbErrMsg.AppendLine(strErrorMessage);

                return 1;
            }

            // VldData picks the code for an empty, oversized or pattern-failing value; the first
            // failure found makes the result 1.
            if (!VldData(drKey, strValue, essentialType, ref sbErrMsg, ref strErrorCode))
            {
                intResult = 1;

                strErrorString =
                    SetPatInfoMsg(tblFomCzitmCd, fomCzitmCd, tblFomCzitmNm, fomCzitmNm, strValue, rowIndex);

                string strErrorMessage =
                    StdVldData.SetErrorMessage(strErrorCode, strErrorString);
                _lstErrMsg.Add(strErrorCode + " : " + strErrorMessage);
                sbErrMsg.AppendLine(strErrorMessage);
            }

            return intResult;
        }
        /// <summary>
        /// 필요시 기재 검증
        /// </summary>
        /// <param name="drKey"></param>
        /// <param name="sbErrMsg"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private int VldEssCgbData(DataRow drKey, ref StringBuilder sbErrMsg, int rowIndex = -1)
        {
            int intResult = 0;

            string tblFomczitmCd = drKey["TBL_FOM_CZITM_CD"].ToString();
            string tblFomCzitmNm = drKey["TBL_FOM_CZITM_NM"].ToString();
            string strFomCzitmCd = drKey["FOM_CZITM_CD"].ToString();
            string strFomCzitmNm = drKey["FOM_CZITM_NM"].ToString();

            string strErrorString =
                                    SetPatInfoMsg(tblFomczitmCd, strFomCzitmCd, tblFomCzitmNm, strFomCzitmNm, string.Empty, rowIndex);

            string strValue = string.Empty;
            string strErrorCode = string.Empty;

            // An absent key or an empty value is accepted; only a non-empty value is checked for
            // size and pattern.
            if (VldExistKey(drKey, EssentialType.NonEssential, rowIndex, ref strValue, ref strErrorCode)) // 기본 필요시 기재
            {
                if (!string.IsNullOrEmpty(strValue))
                {
                    if (!VldData(drKey, strValue, EssentialType.NonEssential, ref sbErrMsg, ref strErrorCode))
                    {
                        intResult = 1;

                        strErrorString =
                                                    SetPatInfoMsg(tblFomczitmCd, strFomCzitmCd, tblFomCzitmNm, strFomCzitmNm, strValue, rowIndex);

                        string strErrorMessage =
                            StdVldData.SetErrorMessage(strErrorCode, strErrorString);
                        _lstErrMsg.Add(strErrorCode + " : " + strErrorMessage);
                        sbErrMsg.AppendLine(strErrorMessage);
                    }
                }
            }

            return intResult;
        }
        /// <summary>
        /// 키 존재 여부
        /// </summary>
        /// <param name="drKey"></param>
        /// <param name="essentialType"></param>
        /// <param name="rowIndex"></param>
        /// <param name="value"></param>
        /// <param name="strErrorCode"></param>
        /// <returns></returns>
        private bool VldExistKey(DataRow drKey, EssentialType essentialType, int rowIndex,
            ref string value, ref string strErrorCode)
        {
            bool result = false;

            value = string.Empty;
            strErrorCode = string.Empty;

            // For High the parent's table and item codes are read from the HI_ columns instead of
            // the item's own.
            string tblFomCzitmCd = essentialType.Equals(EssentialType.High) ? drKey["HI_TBL_FOM_CZITM_CD"].ToString() : drKey["TBL_FOM_CZITM_CD"].ToString();
            string fomCzitmCd = essentialType.Equals(EssentialType.High) ? drKey["HI_FOM_CZITM_CD"].ToString() : drKey["FOM_CZITM_CD"].ToString();

            // A parent stored in METADATA or ELEMENTS sits at ROWINDEX -1, so a table row's child
            // looks it up at -1 rather than at its own row.
            if (tblFomCzitmCd.Equals("METADATA") || tblFomCzitmCd.Equals("ELEMENTS"))
            {
                if (essentialType.Equals(EssentialType.High))
                    rowIndex = -1;
            }

            // ROWINDEX is a string column, hence the quoted comparison; e.g. the third row of a
            // table is matched by ROWINDEX = '2'.
            DataRow[] tblValueRow =
                _tblValueData.Select(string.Format("TBL_FOM_CZITM_CD = '{0}' and FOM_CZITM_CD = '{1}' and ROWINDEX = '{2}'", tblFomCzitmCd, fomCzitmCd, rowIndex.ToString()));
            if (tblValueRow.Length > 0)
            {
                result = true;
                value = tblValueRow[0]["VALUE"].ToString();
                // Marking the first match consumed keeps the final sweep in ValidationCheck from
                // reporting it as unregistered.
                tblValueRow[0]["END_GB"] = "Y";
            }
            else
            {
                // Only a miss fills the error code; every type except Essential gets
                // keyRequiredAGb.
                strErrorCode = essentialType.Equals(EssentialType.Essential) ? "error.agent.keyRequiredEGb" : "error.agent.keyRequiredAGb";
            }

            return result;
        }
        /// <summary>
        /// 데이터 검증
        /// </summary>
        /// <param name="drKey"></param>
        /// <param name="value"></param>
        /// <param name="essentialType"></param>
        /// <param name="strErrorCode"></param>
        /// <returns></returns>
        private bool VldData(DataRow drKey, string value, EssentialType essentialType, ref StringBuilder sbErrMsg, ref string strErrorCode)
        {
            int dataSz = 0;
            // DATA_SZ becomes 0 when blank or non-numeric, and then any non-empty value of a
            // non-NUMBER item fails the size check.
            int.TryParse(drKey["DATA_SZ"].ToString(), out dataSz);
            string dataTyNm = drKey["DATA_TY_NM"].ToString();
            // A High check tests the parent value against the child's restriction pattern instead
            // of the parent's own VLD_VAL_TXT.
            string vldValTxt = essentialType.Equals(EssentialType.High) ? drKey["LWRN_CZITM_RSTRC_TXT"].ToString() : drKey["VLD_VAL_TXT"].ToString();

            // Checks run in the order empty, size, pattern; the first failure sets strErrorCode
            // and returns false.
            if (essentialType.Equals(EssentialType.Essential) &&
                string.IsNullOrEmpty(value))
            {
                strErrorCode = "error.agent.keyRequiredEGb";
                return false;
            }
            // Size counts bytes in the system default encoding, not characters, and is skipped for
            // NUMBER items and parent checks; e.g. with DATA_SZ 10 the 11-character ASCII value
            // 'ABCDEFGHIJK' is 11 bytes and fails.
            if (!dataTyNm.Equals("NUMBER") &&
                !essentialType.Equals(EssentialType.High) &&
                Encoding.Default.GetByteCount(value) > dataSz)
            {
                strErrorCode = "error.agent.unavailableSize";
                return false;
            }

            try
            {
                if (!UtilMethods.IsMatch(vldValTxt, value))
                {
                    strErrorCode = "error.agent.unavailableValue";
                    return false;
                }
            }
            catch
            {
                string strErrMessage = StdVldData.SetErrorMessage("error.agent.unknownRegexPattern");
                _lstErrMsg.Add("error.agent.unknownRegexPattern : " + strErrMessage);
                sbErrMsg.AppendLine(strErrMessage);
                return false;
            }

            return true;
        }
        /// <summary>
        /// 보험자서식코드, 서식버전 값 가져오기
        /// </summary>
        /// <param name="strSuplDataFomCd"></param>
        /// <param name="strFomVer"></param>
        private void GetFomInfo(ref string strSuplDataFomCd, ref string strFomVer)
        {
            // Only the first match is used, and the ref arguments keep the caller's values when an
            // item is absent.
            DataRow[] drFomCd = _tblValueData.Select("TBL_FOM_CZITM_CD = 'METADATA' and FOM_CZITM_CD = 'SUPL_DATA_FOM_CD'");
            DataRow[] drFomVer = _tblValueData.Select("TBL_FOM_CZITM_CD = 'METADATA' and FOM_CZITM_CD = 'FOM_VER'");

            if (drFomCd.Length > 0)
            {
                strSuplDataFomCd = drFomCd[0]["VALUE"].ToString();
            }
            if (drFomVer.Length > 0)
            {
                strFomVer = drFomVer[0]["VALUE"].ToString();
            }
        }
        /// <summary>
        /// value값을 가져온다
        /// </summary>
        /// <param name="tblData"></param>
        /// <param name="tblFomCzitmCd"></param>
        /// <param name="fomCzitmCd"></param>
        /// <returns></returns>
        private string GetValueData(DataTable tblData, string tblFomCzitmCd, string fomCzitmCd, string columnName)
        {
            string value = string.Empty;

            // Returns the named column of the first row with this table and item code, or an empty
            // string; ROWINDEX is not part of the filter, so it suits single-value items.
            DataRow[] tblRows =
                tblData.Select(string.Format("TBL_FOM_CZITM_CD = '{0}' and FOM_CZITM_CD = '{1}'", tblFomCzitmCd, fomCzitmCd));
            if (tblRows.Length > 0)
            {
                value = tblRows[0][columnName].ToString();
            }

            return value;
        }
        /// <summary>
        /// 환자/방문진료지시서/테이블의N번 항목명 / 입력값
        /// </summary>
        /// <param name="strTblFomCzitmCd"></param>
        /// <param name="strFomCzitmCd"></param>
        /// <param name="strTblFomCzitmNm"></param>
        /// <param name="strFomCzitmNm"></param>
        /// <param name="strValue"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private string SetPatInfoMsg(string strTblFomCzitmCd, string strFomCzitmCd, string strTblFomCzitmNm = "",
                                        string strFomCzitmNm = "", string strValue = "", int rowIndex = -1)
        {
            StringBuilder sb = new StringBuilder();

            // Every message starts with DMD_NO, SP_SNO, PAT_NM and the form name of the current
            // run, e.g. 'D1/S1/P1/F1 : '.
            sb.Append(string.Format("{0}/{1}/{2}/{3} : ", _strDmdNo, _strSpSno, _strPatNm, _strSuplDataFomNm));

            // Table cells get a table part with a 1-based row number; e.g. code 'T1' with no name
            // and rowIndex 2 gives 'T1테이블 3행 '.
            if (!(strTblFomCzitmCd.Equals("METADATA") || strTblFomCzitmCd.Equals("ELEMENTS")))
            {
                sb.Append(strTblFomCzitmCd + (string.IsNullOrEmpty(strTblFomCzitmNm) ? "" : "(" + strTblFomCzitmNm + ")") + "테이블" + (rowIndex.Equals(-1) ? "" : " " + (rowIndex + 1).ToString() + "행 "));
            }

            // The item part with the entered value follows for metadata, elements and table cells
            // with a row; a whole-table message with rowIndex -1 ends after the table part.
            if (strTblFomCzitmCd.Equals("METADATA") || strTblFomCzitmCd.Equals("ELEMENTS") || rowIndex > -1)
            {
                sb.Append(strFomCzitmCd + (string.IsNullOrEmpty(strFomCzitmNm) ? "" : "(" + strFomCzitmNm + ")") + " / 입력값 [" + strValue + "]");
            }

            return sb.ToString();
        }
        /// <summary>
        /// 첨부파일 용량 확인
        /// </summary>
        /// <returns></returns>
        private int FileSizeCheck(ref StringBuilder sbErrMsg)
        {
            int intResult = 0;

            long longTotFileSz = 0;
            int longSzLmit = 0;


            // Only ROW_STAT C rows whose local file exists contribute their declared APND_FILE_SZ;
            // other row states add 0.
            foreach (DataRow drFileData in _tblFileData.Rows)
            {
                longTotFileSz += GetVldFileSize(drFileData, ref sbErrMsg, ref intResult);
            }

            longSzLmit = 52428800; // 50MB
            // A MAX_SZ row among the AGENT_ETC codes replaces the default with COMM_CD_NM in
            // bytes; with several such rows the last one wins, and a non-numeric value throws.
            foreach (DataRow drLmitExtd in _tblLmitExtd.Rows)
            {
                if (drLmitExtd["COMM_CD"].ToString().Equals("MAX_SZ"))
                {
                    longSzLmit = int.Parse(drLmitExtd["COMM_CD_NM"].ToString());
                }
            }

            // Only the total is limited, so an over-limit total counts as exactly one error.
            if (longTotFileSz > longSzLmit)
            {
                intResult += 1;

                string strErrorString =
                        SetPatInfoMsg("ELEMENTS", "APND_DATA_NO", "", GetValueData(_tblKeyData, "ELEMENTS", "APND_DATA_NO", "FOM_CZITM_NM"));

                // The limit is shown in whole megabytes by integer division: 52428800 / 1048576 =
                // 50, while 10000000 would show as 9.
                string strErrorMessage =
                    StdVldData.SetErrorMessage("error.agent.fileSizeExceed", strErrorString, (longSzLmit / 1048576).ToString());
                _lstErrMsg.Add("error.agent.fileSizeExceed : " + strErrorMessage);
                sbErrMsg.AppendLine(strErrorMessage);
            }

            return intResult;
        }
        /// <summary>
        /// 첨부파일 용량 가져오기
        /// </summary>
        /// <param name="drFileData"></param>
        /// <param name="sbErrMsg"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private long GetVldFileSize(DataRow drFileData, ref StringBuilder sbErrMsg, ref int result)
        {
            long fileSz = 0;

            string formType = drFileData["FORM_TYPE"].ToString();
            string apndFileNm = drFileData["APND_FILE_NM"].ToString();
            string apndFileSz = drFileData["APND_FILE_SZ"].ToString();
            string localFilePth = drFileData["LOCAL_FILE_PTH"].ToString();
            string apndDataNo = drFileData["APND_DATA_NO"].ToString();
            string fileNo = drFileData["FILE_NO"].ToString();
            string rowState = drFileData["ROW_STAT"].ToString();

            // All attachment messages share one prefix naming the APND_DATA_NO item, whose name is
            // taken from the rule rows.
            string strErrorString =
                                    SetPatInfoMsg("ELEMENTS", "APND_DATA_NO", "", GetValueData(_tblKeyData, "ELEMENTS", "APND_DATA_NO", "FOM_CZITM_NM"));

            // FORM_TYPE must be IEF or IEG; this holds for every row state.
            if (!(formType.Equals("IEF") || formType.Equals("IEG")))
            {
                result += 1;

                string strErrorMessage =
                    StdVldData.SetErrorMessage("error.agent.fileValueRequired", strErrorString, "FORM_TYPE");
                _lstErrMsg.Add("error.agent.fileValueRequired : " + strErrorMessage);
                sbErrMsg.AppendLine(strErrorMessage);
            }

            switch (rowState)
            {
                // C rows need an existing local file; the size comes from APND_FILE_SZ rather than
                // from the file, and is 0 when that text is not a number.
                case "C":
                    try// 파일정보 읽을 수 없는 경우
                    {
                        FileInfo fi = new FileInfo(localFilePth);

                        if (!fi.Exists)
                        {
                            result += 1;

                            string strErrorMessage =
                                StdVldData.SetErrorMessage("error.agent.fileNotExists", strErrorString);
                            _lstErrMsg.Add("error.agent.fileNotExists : " + strErrorMessage);
                            sbErrMsg.AppendLine(strErrorMessage);

                            return fileSz;
                        }

                        long.TryParse(apndFileSz, out fileSz);
                        #region 검증
                        // Each AGENT_ETC code is compared as an extension, case-insensitively,
                        // with a leading dot added when missing; e.g. code 'EXE' becomes '.exe'
                        // and matches 'a.Exe'. The first match counts one error and the size is
                        // still returned.
                        foreach (DataRow drLmitExtd in _tblLmitExtd.Rows)
                        {
                            string comm = (drLmitExtd["COMM_CD"].ToString())[0].Equals('.') ?
                                drLmitExtd["COMM_CD"].ToString().ToLower() : "." + drLmitExtd["COMM_CD"].ToString().ToLower();
                            if (fi.Extension.ToLower().Equals(comm))
                            {
                                result += 1;
                                string strErrorMessage =
                                    StdVldData.SetErrorMessage("error.agent.lmitExtd", strErrorString, comm);
                                _lstErrMsg.Add("error.agent.lmitExtd : " + strErrorMessage);
                                sbErrMsg.AppendLine(strErrorMessage);

                                break;
                            }
                        }
                        #endregion
                    }
                    catch (Exception)
                    {
                        // Any exception while reading the path or comparing the codes is reported
                        // as a missing file and ends this row's checks.
                        result += 1;

                        string strErrorMessage =
                                StdVldData.SetErrorMessage("error.agent.fileNotExists", strErrorString);
                        _lstErrMsg.Add("error.agent.fileNotExists : " + strErrorMessage);
                        sbErrMsg.AppendLine(strErrorMessage);

                        return fileSz;
                    }
                    break;
                // D rows must name the existing attachment by APND_DATA_NO and FILE_NO; each
                // missing value is a separate error, and the row adds no size.
                case "D":
                    if (string.IsNullOrEmpty(apndDataNo))
                    {
                        result += 1;

                        string strErrorMessage =
                            StdVldData.SetErrorMessage("error.agent.fileValueRequired", strErrorString, "APND_DATA_NO");
                        _lstErrMsg.Add("error.agent.fileValueRequired : " + strErrorMessage);
                        sbErrMsg.AppendLine(strErrorMessage);
                    }
                    if (string.IsNullOrEmpty(fileNo))
                    {
                        result += 1;

                        string strErrorMessage =
                            StdVldData.SetErrorMessage("error.agent.fileValueRequired", strErrorString, "FILE_NO");
                        _lstErrMsg.Add("error.agent.fileValueRequired : " + strErrorMessage);
                        sbErrMsg.AppendLine(strErrorMessage);
                    }
                    break;
                // N rows need no further checks and add no size.
                case "N":
                    break;
                default:
                    // Any other ROW_STAT value is one error.
                    result += 1;

                    string strErrorMessage2 =
                            StdVldData.SetErrorMessage("error.agent.fileValueRequired", strErrorString, "ROW_STAT");
                    _lstErrMsg.Add("error.agent.fileValueRequired : " + strErrorMessage2);
                    sbErrMsg.AppendLine(strErrorMessage2);
                    break;
            }

            return fileSz;
        }
        #endregion

        #region 데이터 세트 생성
        /// <summary>
        /// 데이터셋 생성
        /// </summary>
        /// <param name="json"></param>
        /// <param name="strErrMsg"></param>
        /// <param name="dsData"></param>
        /// <returns></returns>
        public bool SetValueData(string json, ref string strErrMsg, ref DataSet dsData)
        {
            bool result = true;

            // Columns added without a type hold strings, which is why ValidationCheck compares
            // ROWINDEX as quoted text.
            DataTable tblValueData = new DataTable("ValueData");
            tblValueData.Columns.Add("TBL_FOM_CZITM_CD");
            tblValueData.Columns.Add("FOM_CZITM_CD");
            tblValueData.Columns.Add("VALUE");
            tblValueData.Columns.Add("ROWINDEX");
            tblValueData.Columns.Add("ROWCNT");
            tblValueData.Columns.Add("END_GB");

            // One row per entry of the elements APND_DATA_NO array.
            DataTable tblFileData = new DataTable("FileData");
            tblFileData.Columns.Add("FORM_TYPE");
            tblFileData.Columns.Add("APND_FILE_NM");
            tblFileData.Columns.Add("APND_FILE_SZ");
            tblFileData.Columns.Add("LOCAL_FILE_PTH");
            tblFileData.Columns.Add("APND_DATA_NO");
            tblFileData.Columns.Add("FILE_NO");
            tblFileData.Columns.Add("ROW_STAT");
            try
            {
                #region 변수세팅
                // Any parse or shape error below, such as a section entry that is not a property
                // or an attachment lacking a field, lands in the catch.
                JObject jd = JObject.Parse(json);
                #endregion

                #region metadata 밀어넣음
                if (jd.ContainsKey("metadata"))
                {
                    foreach (JToken jt in jd["metadata"])
                    {
                        JProperty jp = (JProperty)jt;

                        // DOC_NO is not stored, so it is neither validated nor reported as an
                        // unregistered key.
                        if (!jp.Name.Equals("DOC_NO"))
                        {
                            // Single-value cells use -1 for ROWINDEX and ROWCNT and start
                            // unconsumed (N).
                            tblValueData.Rows.Add("METADATA", jp.Name, jp.Value, "-1", "-1", "N");
                        }
                    }
                }
                #endregion
                #region elements 밀어넣음
                if (jd.ContainsKey("elements"))
                {
                    foreach (JToken jt in jd["elements"])
                    {
                        JProperty jp = (JProperty)jt;

                        // APND_DATA_NO must be an array of objects carrying all seven attachment
                        // fields; a missing field fails the parse, and these entries never enter
                        // ValueData.
                        if (jp.Name.Equals("APND_DATA_NO"))
                        {
                            foreach (JToken jt2 in (JArray)jp.Value)
                            {
                                tblFileData.Rows.Add(jt2["FORM_TYPE"].ToString(), jt2["APND_FILE_NM"].ToString(), jt2["APND_FILE_SZ"].ToString(),
                                                     jt2["LOCAL_FILE_PTH"].ToString(), jt2["APND_DATA_NO"].ToString(), jt2["FILE_NO"].ToString(),
                                                     jt2["ROW_STAT"].ToString());
                            }
                            continue;
                        }
                        tblValueData.Rows.Add("ELEMENTS", jp.Name, jp.Value, "-1", "-1", "N");
                    }
                }
                #endregion
                #region tables 밀어넣음
                int rowIndex = 0;
                if (jd.ContainsKey("tables"))
                {
                    foreach (JToken jt in jd["tables"])
                    {
                        JProperty jp = (JProperty)jt;
                        // Row numbering restarts at 0 for each table.
                        rowIndex = 0;
                        foreach (JToken jt2 in (JArray)jp.Value)
                        {
                            foreach (JProperty jp2 in ((JObject)jt2).Properties())
                            {
                                // Each cell records its row index and the table's array length as
                                // ROWCNT; e.g. a table of three row objects gives ROWINDEX 0, 1, 2
                                // and ROWCNT 3 on every cell.
                                tblValueData.Rows.Add(jp.Name, jp2.Name, jp2.Value, rowIndex.ToString(), JArray.Parse(jp.Value.ToString()).Count, "N");
                            }
                            rowIndex++;
                        }
                    }
                }
                #endregion
            }
            catch
            {
                // On failure the tables are still added below, holding whatever rows were filled
                // before the error.
                strErrMsg = @"json 형식이 맞지 않습니다.";
                result = false;
            }

            // dsData must not already hold tables with these names, since adding a duplicate name
            // throws; ValidationCheck reads the tables back by exactly these names.
            dsData.Tables.Add(tblValueData);
            dsData.Tables.Add(tblFileData);

            return result;
        }
        #endregion
    }
}
