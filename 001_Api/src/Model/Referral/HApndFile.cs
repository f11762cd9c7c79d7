/*
 * Represents one referral attachment both as plain properties and as an HL7 FHIR Basic resource,
 * and converts between the two. The constructor that takes a Basic reads the LOINC coding and
 * extensions back into file type, image type, size, name and server path. CreateResource goes the
 * other way: it fills Basic with an identifier, an attachment extension and the LOINC code.
 * CreateEntry reads Basic, Referenced and Type, so CreateResource and SetReferenceValue must run
 * before it. Validation returns missing keys, a missing file type and blocked file extensions as a
 * list of results.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Abstract;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Hl7.Fhir.Model;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    [Guid("DDB1E254-13D4-486B-BC77-15517C604D22")]
    [DataContract]
    public class HApndFile : AbstractResource, IDisposable
    {
        /// <summary>
        /// FHIR resource that CreateResource fills and the Basic constructor reads. It has no
        /// DataMember attribute, and neither do the two patient fields, so data-contract
        /// serialization leaves all three out.
        /// </summary>
        private Basic basic;
        private String patientReference, patientName;

        private String serverFilePath;
        private HFileTpEnum fileTp;
        private String localFilePath;
        /// <summary>
        /// The size is held as text: the Basic constructor writes the attachment size as a decimal
        /// string, and CreateResource converts it back with Convert.ToInt64.
        /// </summary>
        private String fileNm, fileViewSz, fileSz, extension, url;
        private HImgTpEnum imgTp;
        private String etcImgTxt;
        private String upFlag;

        public Basic Basic
        {
            get { return this.basic; }
            set { this.basic = value; }
        }
        public String PatientReference
        {
            get { return this.patientReference; }
            set { patientReference = value; }
        }
        public String PatientName
        {
            get { return this.patientName; }
            set { patientName = value; }
        }

        /// <summary>
        /// Used by CreateResource as both the identifier value and the attachment URL; the Basic
        /// constructor fills it from the attachment URL.
        /// </summary>
        [DataMember]
        public String ServerFilePath
        {
            get { return this.serverFilePath; }
            set { serverFilePath = value; }
        }
        [DataMember]
        public HFileTpEnum FileTp
        {
            get { return this.fileTp; }
            set { fileTp = value; }
        }
        /// <summary>
        /// Read only by Validation, where either this or Id must be non-empty.
        /// </summary>
        [DataMember]
        public String LocalFilePath
        {
            get { return this.localFilePath; }
            set { localFilePath = value; }
        }
        [DataMember]
        public String Url
        {
            get { return this.url; }
            set { url = value; }
        }
        [DataMember]
        public String FileNm
        {
            get { return this.fileNm; }
            set { fileNm = value; }
        }
        [DataMember]
        public String UpFlag
        {
            get { return this.upFlag; }
            set { upFlag = value; }
        }
        [DataMember]
        public String FileViewSz
        {
            get { return this.fileViewSz; }
            set { fileViewSz = value; }
        }
        [DataMember]
        public String FileSz
        {
            get { return this.fileSz; }
            set { fileSz = value; }
        }
        /// <summary>
        /// Written into Basic only when FileTp is ImageResultFile; other file types ignore it.
        /// </summary>
        [DataMember]
        public HImgTpEnum ImgTp
        {
            get { return this.imgTp; }
            set { imgTp = value; }
        }
        [DataMember]
        public String EtcImgTxt
        {
            get { return this.etcImgTxt; }
            set { etcImgTxt = value; }
        }
        [DataMember]
        public String Extension
        {
            get { return this.extension; }
            set { extension = value; }
        }

        /// <summary>
        /// Leaves Basic null, so the first CreateResource call creates a new one.
        /// </summary>
        public HApndFile() { }

        public HApndFile(Basic basic)
        {
            HFileTpEnum type = HFileTpEnum.None;
            // Precondition: basic.Code must hold at least one coding. Only the first coding's code
            // decides the file type, by exact match against the same LOINC codes that
            // CreateResource writes.
            var subCode = basic.Code.Coding[0].Code;
            if (subCode == "51848-0")
            {
                //진료소견
                type = HFileTpEnum.Assessment;
            }
            else if (subCode == "18748-4")
            {
                //영상결과	
                type = HFileTpEnum.ImageResultFile;

                // For image results the extensions are found by URL, not by position, so the
                // image-type and detail entries may sit anywhere in the list. The image-type
                // value's text is mapped through ToImgTpEnum.
                foreach (var extension in basic.Extension)
                {
                    if (extension.Url == "http://www.elmetro.or.kr/referral/file/image/type")
                    {
                        ImgTp = this.ToImgTpEnum(extension.Value.ToString());
                    }
                    else if (extension.Url == "http://www.elmetro.or.kr/referral/file/image/etc/detail")
                    {
                        // A missing detail value leaves EtcImgTxt null instead of calling ToString
                        // on null.
                        EtcImgTxt = extension.Value == null ? null : extension.Value.ToString();
                    }
                }
            }
            else if (subCode == "34133-9")
            {
                //진료기록부	
                type = HFileTpEnum.MedicalRecordFile;
            }
            else if (subCode == "30954-2")
            {
                //검사결과	
                type = HFileTpEnum.TestResultFile;
            }
            else if (subCode == "11323-3")
            {
                //기타	
                type = HFileTpEnum.EtcFile;
            }
            else if (subCode == "34105-7")
            {
                //퇴원요약지
                type = HFileTpEnum.DischargeSummary;
            }
            else if (subCode == "34120-6")
            {
                //외래초진기록지
                type = HFileTpEnum.OutpatientInitFile;
            }
            else if (subCode == "34131-3")
            {
                //외래경과기록지
                type = HFileTpEnum.OutpatientProgFile;
            }
            else
            {
                // Unknown codes leave FileTp as None, which Validation later reports as a missing
                // file type.
                type = HFileTpEnum.None;
            }

            this.FileTp = type;

            // The first extension is taken as the file attachment. This matches CreateResource,
            // which puts the attachment extension first in both of its branches.
            if (basic.Extension != null && basic.Extension.Count() > 0)
            {
                //파일정보
                var attachment = basic.Extension[0].Value as Attachment;

                // A size of 2048 becomes the string "2048"; a missing size stays null.
                this.FileSz = attachment.Size == null ? null : Convert.ToString(attachment.Size);
                this.FileNm = attachment.Title;
                this.ServerFilePath = attachment.Url;

                // Id is assigned only inside this branch, so a Basic without extensions gives an
                // object whose Id is not set from the resource.
                this.Id = basic.Id;
            }

            // Kept so that a later CreateResource call extends this same Basic instead of making a
            // new one.
            this.basic = basic;
        }
        #region Resource Crate & Validation
        /// <summary>
        /// Basic최초 생성
        /// </summary>
        public void CreateResource()
        {
            // Reuses an existing Basic, from the constructor or an earlier call, and creates one
            // only when none is set.
            if (Basic == null)
            {
                Basic = new Basic()
                {

                };
            }


            string faUrl, loincSubCode, loincText, coding;
            string eiUrl = string.Empty, eiValue = string.Empty, eiEntId = string.Empty, eiEntVal = string.Empty;
            // All values default to empty strings, so a FileTp of None produces an extension URL
            // and a LOINC code that are both empty.
            faUrl = loincSubCode = loincText = coding = string.Empty;
            if (FileTp == HFileTpEnum.Assessment)
            {
                //진료소견
                faUrl = "http://www.elmetro.or.kr/referral/file/assessment";
                loincSubCode = "51848-0";
                loincText = "환자 상태 및 진료소견";
            }
            else if (FileTp == HFileTpEnum.MedicalRecordFile)
            {
                //진료기록부		
                faUrl = "http://www.elmetro.or.kr/referral/file/medical_record";
                loincSubCode = "34133-9";
                loincText = "진료기록부";
            }
            else if (FileTp == HFileTpEnum.TestResultFile)
            {
                //검사결과	
                faUrl = "http://www.elmetro.or.kr/referral/file/test_result";
                loincSubCode = "30954-2";
                loincText = "검사결과";
            }
            else if (FileTp == HFileTpEnum.ImageResultFile)
            {
                //영상결과		
                faUrl = "http://www.elmetro.or.kr/referral/file/image";
                loincSubCode = "18748-4";
                loincText = "영상자료";
                //첨부문서타입코드 1:MRI,2:CT,3:X-Ray,4:초음파,5:PET,6:골밀도,7:내시경,8:기타	
                eiUrl = "http://www.elmetro.or.kr/referral/file/image/type";
                // The image type is written as text through ToStringValue. The Basic constructor
                // reads it back through ToImgTpEnum, which accepts "1" to "8".
                eiValue = this.imgTp.ToStringValue();
                eiEntId = "http://www.elmetro.or.kr/referral/file/image/etc/detail";
                eiEntVal = this.etcImgTxt;
            }
            else if (FileTp == HFileTpEnum.EtcFile)
            {
                //기타
                faUrl = "http://www.elmetro.or.kr/referral/file/etc";
                loincSubCode = "11323-3";
                loincText = "기타";
            }
            else if (FileTp == HFileTpEnum.DischargeSummary)
            {
                //퇴원요약지
                faUrl = "http://www.elmetro.or.kr/referral/file/discharge_summary";
                loincSubCode = "34105-7";
                loincText = "퇴원요약지";
            }
            else if (FileTp == HFileTpEnum.OutpatientInitFile)
            {
                //외래초진기록지
                faUrl = "http://www.elmetro.or.kr/referral/file/outpatient_initial_record";
                loincSubCode = "34120-6";
                loincText = "외래초진기록지";
            }
            else if (FileTp == HFileTpEnum.OutpatientProgFile)
            {
                //외래경과기록지
                faUrl = "http://www.elmetro.or.kr/referral/file/outpatient_progress_record";
                loincSubCode = "34131-3";
                loincText = "외래경과기록지";
            }

            //Id
            Identifier identifier = new Identifier()
            {
                Use = Identifier.IdentifierUse.Official,
                System = String.Format("http://{0}:{1}/{2}", ConfigurationManager.AppSettings["Server.IPAddress"], ConfigurationManager.AppSettings["Server.Port"], ConfigurationManager.AppSettings["Server.File"]),
                Value = this.serverFilePath,
            };
            // The identifier System is an http URL built from the Server.IPAddress, Server.Port
            // and Server.File app settings, and its value is the server file path. Add appends to
            // the existing list rather than replacing it.
            this.Basic.Identifier.Add(identifier);
            //Extension
            if (FileTp == HFileTpEnum.ImageResultFile)
            {
                // Image results carry three extensions: the attachment first, then the image type,
                // then the detail text. The Basic constructor finds the last two by URL.
                this.Basic.Extension = new List<Hl7.Fhir.Model.Extension>() {
                    new Hl7.Fhir.Model.Extension(){
                               Url = faUrl,
                               Value = new Attachment()
                               {
                                    Url = ServerFilePath,
                                    Size = Convert.ToInt64(FileSz),
                                    Title = FileNm
                               }
                        },
                        new Hl7.Fhir.Model.Extension(){
                               Url = eiUrl,
                               Value = new FhirString(eiValue)
                        },
                        new Hl7.Fhir.Model.Extension(){
                               Url = eiEntId,
                               Value = new FhirString(eiEntVal)
                        }
                };
            }
            else
            {
                // Other types carry only the attachment extension. Convert.ToInt64(FileSz) turns a
                // null FileSz into 0 and throws FormatException on non-numeric text such as "2KB".
                this.Basic.Extension = new List<Hl7.Fhir.Model.Extension>() {
                    new Hl7.Fhir.Model.Extension(){
                           Url = faUrl,
                           Value = new Attachment()
                           {
                                          Url = ServerFilePath,
                                          Size = Convert.ToInt64(FileSz),
                                          Title = FileNm
                           }
                        }
                };
            }

            // The LOINC code and display text chosen above become Basic.Code. The Basic
            // constructor reads this back to recover FileTp.
            this.Basic.Code = ResourceUtil.ToCodeableConcept(loincSubCode, "http://loinc.org", loincText);

            // Subject is set only when PatientReference is non-empty. PatientReference must
            // therefore be assigned before this method runs, for example through the two-argument
            // SetReferenceValue.
            if (!string.IsNullOrEmpty(PatientReference))
            {
                this.Basic.Subject = ResourceUtil.ToReference(PatientReference, PatientName);
            }

        }
        /// <summary>
        /// 기존 Basic 재사용 생성
        /// </summary>
        public void CreateResource(HApndFile[] oldAttfiles)
        {
            // Takes values from the first old attachment with the same Id and stops there; string
            // equality means two null Ids also match. ImgTp and EtcImgTxt are not copied. With no
            // match, the current values are used unchanged.
            foreach (var v in oldAttfiles)
            {
                if (v.Id == this.Id)
                {
                    this.ServerFilePath = v.ServerFilePath;
                    this.FileSz = v.FileSz;
                    this.FileNm = v.FileNm;
                    this.FileTp = v.FileTp;
                    break;
                }
            }
            // From here the build is the same as the parameterless overload, including reuse of
            // any existing Basic.
            CreateResource();
        }
        /// <summary>
        /// EntryComponent 최초 생성
        /// </summary>
        public void CreateEntry()
        {
            // Reads Basic, Referenced and Type, so CreateResource and SetReferenceValue must have
            // run first; otherwise it receives null or default values.
            this.EntryComponent = ResourceUtil.CreateEntry(this.Basic, this.Referenced, this.Type);
        }
        /// <summary>
        /// type 신규 및 재사용에 대한 참조경로 신규지정
        /// </summary>
        public void SetReferenceValue(HModelType type)
        {
            // Post gets a fresh value from ResourceUtil.NewUUID(). Any other type points at the
            // stored resource by type name and Id, so Id "42" gives "Basic/42".
            switch (type)
            {
                case HModelType.Post:
                    this.Type = type;
                    this.Referenced = ResourceUtil.NewUUID();
                    break;
                default:
                    this.Type = type;
                    this.Referenced = String.Format("{0}/{1}", HResourceTypeEnum.Basic, this.Id);
                    break;
            }
        }
        /// <summary>
        /// type 신규 및 재사용에 대한 참조경로 신규지정
        /// Both Refer+Attachment
        /// </summary>
        public void SetReferenceValue(HModelType type, string patientReference)
        {
            // Same as the one-argument overload, but also stores patientReference in both branches
            // so that the next CreateResource sets Basic.Subject.
            switch (type)
            {
                case HModelType.Post:
                    this.Type = type;
                    this.Referenced = ResourceUtil.NewUUID();
                    this.PatientReference = patientReference;
                    break;
                default:
                    this.Type = type;
                    this.Referenced = String.Format("{0}/{1}", HResourceTypeEnum.Basic, this.Id);
                    this.PatientReference = patientReference;
                    break;
            }
        }
        /// <summary>
        /// Document에서의 Validation Check
        /// </summary>
        public List<ValidationResult> Validation()
        {
            // Errors accumulate, so one call can report several problems; an empty list means no
            // check failed.
            List<ValidationResult> validationResults = new List<ValidationResult>();

            // At least one of Id (an existing file) or LocalFilePath (a new file) must be present.
            // The error is reported under the name fileNo.
            if (string.IsNullOrEmpty(Id) && string.IsNullOrEmpty(LocalFilePath))
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expr = () => Id;
                validationResult.VariableName = "fileNo";
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "파일 경로 또는 파일 키를 입력.";
                validationResult.MakeErrorCode();
                validationResults.Add(validationResult);
            }
            // None is what the Basic constructor assigns for an unrecognised LOINC code, so such a
            // resource fails here.
            if (FileTp == HFileTpEnum.None)
            {
                ValidationResult validationResult = new ValidationResult();

                validationResult.VariableName = "FileTp";
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "첨부파일 타입을 입력 (Assessment 또는 MedicalRecordFile... 등)";
                validationResult.MakeErrorCode();
                validationResults.Add(validationResult);
            }
            if (this.IsLimitExtention())
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expr = () => FileNm;

                // The name is taken from the lambda's member, giving "FileNm". The message adds
                // the rejected extension, for example "(.exe)".
                validationResult.VariableName = ((MemberExpression)expr.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Size;
                validationResult.Message = String.Format("허용하지 않은 확장자 ({0})", Path.GetExtension(this.FileNm));
                validationResult.MakeErrorCode();
                validationResults.Add(validationResult);
            }
            return validationResults;
        }
        /// <summary>
        /// 파일 확장자 체크
        /// </summary>
        private bool IsLimitExtention()
        {
            // The empty entry means a name without an extension, such as "report", is also
            // blocked, because Path.GetExtension returns an empty string for it.
            string[] LimitExtArray = new string[] { "", ".js", ".html", ".htm", ".phtml",
												  ".asp", ".aspx", ".ashx", ".asmx", ".ascx", ".cer", ".cgi", ".jsp", ".jspx", ".war", ".php",
												  ".php3", ".phpt", ".exe", ".bat", ".dll", ".sh", ".do", ".der", ".cdx" };
            // A null or empty FileNm is never blocked. The extension is lower-cased before lookup,
            // so "setup.EXE" matches ".exe", while "scan.pdf" gives ".pdf" and passes.
            if (!String.IsNullOrEmpty(FileNm))
            {
                var fileExt = Path.GetExtension(FileNm);
                return LimitExtArray.Contains(fileExt.ToLower());
            }
            return false;
        }
        /// <summary>
        /// 영상촬영타입 Enum값
        /// </summary>
        /// <param name="value"></param>
        public HImgTpEnum ToImgTpEnum(string value)
        {
            // Uses an exact string match on "1" to "8". Anything else, including null, empty, "9"
            // or padded text like " 1", returns None.
            if (value == null || String.IsNullOrEmpty(value))
            {
                return HImgTpEnum.None;
            }
            else if (value == "1")
            {
                return HImgTpEnum.MRI;
            }
            else if (value == "2")
            {
                return HImgTpEnum.CT;
            }
            else if (value == "3")
            {
                return HImgTpEnum.XRay;
            }
            else if (value == "4")
            {
                return HImgTpEnum.Ultrasonography;
            }
            else if (value == "5")
            {
                return HImgTpEnum.PET;
            }
            else if (value == "6")
            {
                return HImgTpEnum.BonDensitometry;
            }
            else if (value == "7")
            {
                return HImgTpEnum.Endoscopy;
            }
            else if (value == "8")
            {
                return HImgTpEnum.ETC;
            }
            else
            {
                return HImgTpEnum.None;
            }
        }
        #endregion
        /// <summary>
        /// Only drops the Basic reference; a later CreateResource call would start a new Basic.
        /// </summary>
        public void Dispose()
        {
            if (Basic != null)
            {
                Basic = null;
            }
        }
    }
}
