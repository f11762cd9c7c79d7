/*
 * Converts between a FHIR Bundle with a ReferralRequest and a Composition and the flat HSdbk
 * model, and validates the model. The Bundle constructor routes extensions and codings by URL or
 * system string. It reads form details and attachments only for the sender or, on a Completed
 * record, a recipient; other callers get a restricted view. For output, CreateSection,
 * CreateCompositionResource and CreateResource rebuild the resources and the entry methods wrap
 * them, so the reference setters and CreateSection must run first. FomVer picks the "090" layout,
 * also used when null, or the "091" layout throughout. Validation collects all problems instead of
 * stopping early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Abstract;
using Elmetro.Di.Api.Model.HElement;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;

using Hl7.Fhir.Model;

using Newtonsoft.Json;

using static Hl7.Fhir.Model.Composition;
using static Hl7.Fhir.Model.ReferralRequest;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// The fixed Guid gives the type a stable identity for COM interop. Because of DataContract,
    /// only members marked DataMember are serialized, by DataContractSerializer and by Json.NET
    /// alike. So the FHIR resources, the HSection fields, ApiMessage, CompositionID and
    /// CompositionReferenced are left out of serialized output.
    /// </summary>
    [Guid("63B0AC01-8852-4F4E-BBE9-26FA04418338")]
    [DataContract]
    public class HSdbk : AbstractResource, IDisposable
    {
        /// <summary>
        /// Holds the ReferralRequest taken from the Bundle, or the one CreateResource creates when
        /// this is null. CreateEntry wraps it and Dispose drops it. A Bundle passed to the
        /// constructor must contain a ReferralRequest entry, because its Id is read right after the
        /// scan.
        /// </summary>
        private ReferralRequest referralRequest;
        /// <summary>
        /// Holds the Composition from the Bundle, or the one CreateCompositionResource builds. Its
        /// Id and type name feed CompositionID and compositionReferenced, so a Bundle passed to the
        /// constructor must contain one.
        /// </summary>
        private Composition composition;
        /// <summary>
        /// Filled only by CreateCompositionEntry, from the Composition and compositionReferenced.
        /// </summary>
        private Bundle.EntryComponent compositionEntryComponent;
        /// <summary>
        /// The section fields are built by CreateSection from ApndFiles. CreateCompositionResource
        /// appends the non-null ones in this order: assessment, medical record, test result, image,
        /// etc, discharge, outpatient initial, outpatient progress, then patientStatusOpinion.
        /// </summary>
        private HSection sectionAssessment;
        private HSection sectionMedicalRecord;
        private HSection sectionTestResult;
        private HSection sectionImageResult;
        private HSection sectionEtc;
        private HSection sectionDischarge;
        private HSection sectionOutpatientInitial;
        private HSection sectionOutpatientProgress;
        /// <summary>
        /// CreateSection does not assign this one, so it reaches the Composition only when it is
        /// set through PatientStatusOpinion.
        /// </summary>
        private HSection patientStatusOpinion;
        /// <summary>
        /// These accessors carry no DataMember, so they serve in-process callers and stay out of
        /// serialized output.
        /// </summary>
        public ReferralRequest ReferralRequest { get => referralRequest; set => referralRequest = value; }
        public Composition Composition { get => composition; set => composition = value; }
        public Bundle.EntryComponent CompositionEntryComponent { get => compositionEntryComponent; set => compositionEntryComponent = value; }
        public HSection SectionAssessment { get => sectionAssessment; set => sectionAssessment = value; }
        public HSection SectionMedicalRecord { get => sectionMedicalRecord; set => sectionMedicalRecord = value; }
        public HSection SectionTestResult { get => sectionTestResult; set => sectionTestResult = value; }
        public HSection SectionImageResult { get => sectionImageResult; set => sectionImageResult = value; }
        public HSection SectionEtc { get => sectionEtc; set => sectionEtc = value; }
        public HSection SectionDischarge { get => sectionDischarge; set => sectionDischarge = value; }
        public HSection SectionOutpatientInitial { get => sectionOutpatientInitial; set => sectionOutpatientInitial = value; }
        public HSection SectionOutpatientProgress { get => sectionOutpatientProgress; set => sectionOutpatientProgress = value; }
        public HSection PatientStatusOpinion { get => patientStatusOpinion; set => patientStatusOpinion = value; }

        /// <summary>
        /// Set only on the restricted path of the Bundle constructor, together with CotntRstrcYn.
        /// </summary>
        private string apiMessage;
        /// <summary>
        /// Mirrors Composition.Id after parsing. SetCompositionReferenceValue uses it to form the
        /// reference for anything other than Create.
        /// </summary>
        private string compositionID;
        /// <summary>
        /// The reference text used for the Composition's entry and as
        /// ReferralRequest.SupportingInfo. It is either "Composition/{id}" or a fresh value from
        /// ResourceUtil.NewUUID.
        /// </summary>
        private string compositionReferenced;
        /// <summary>
        /// Code of the calling institution. Validation requires it and compares it with the first
        /// eight characters of reqSdbkNo.
        /// </summary>
        private string yadmId;
        /// <summary>
        /// Set by the constructor from its status argument rather than from the resource.
        /// CreateResource reads the status from its sendback argument instead.
        /// </summary>
        private HReqSdbkStatEnum reqSdbkStat;
        /// <summary>
        /// Built only when the ReferralRequest subject references a Patient. Later writes of
        /// patient name, contact, address and number are guarded by a null check on it.
        /// </summary>
        private HPtnt ptnt;
        private HChrgDr chrgDr;
        /// <summary>
        /// The sender's Code is compared with yadmId in the constructor's access gate and with
        /// every recipient code in Validation.
        /// </summary>
        private HYadm sndYadm;
        /// <summary>
        /// Null means no recipient list was given, which Validation reports. The 090 form allows up
        /// to three entries and the 091 form exactly one.
        /// </summary>
        private HYadm[] rcvYadms;
        private HDept sndDept;
        private HDept sndDeptDtl;
        private HSick sick;
        /// <summary>
        /// Attachments read from the Composition sections. Their Basic entry resources drive
        /// IsSectionReference and CreateSection, and their FileTp and FileSz drive the size checks.
        /// </summary>
        private HApndFile[] apndFiles;
        /// <summary>
        /// Expected to be 19 characters. The first eight are compared with yadmId, and characters 8
        /// to 13 are parsed as a yyMMdd date by DateValidation.
        /// </summary>
        private string reqSdbkNo;
        private HVstTpEnum vstTp;
        /// <summary>
        /// Form 090 fields: the sendback type and the clinical and non-clinical reasons. They
        /// travel as an extension and as codings in the first ReasonCode.
        /// </summary>
        private HSdbkTpEnum sdbkTp;
        private HDiagSdbkCliRsEnum diagSdbkCliRs;
        private HDiagSdbkNonCliRsEnum diagSdbkNonCliRs;
        private string diagSdbkNonCliRsTxt;
        /// <summary>
        /// Attachment flags of the 090 form, read and written as Composition extensions. Their
        /// string form comes from StringExtension.ToString and is read back with ToBool.
        /// </summary>
        private bool diagRcdApndYn;
        private bool tstRstApndYn;
        private bool imgApndYn;
        private bool etcApndYn;
        private string etcApndTxt;
        private string patStatDiagOpinTxt;
        private string etcDlvrTxt;
        /// <summary>
        /// False unless the constructor takes the restricted branch.
        /// </summary>
        private bool cotntRstrcYn;
        /// <summary>
        /// Form version. "090" and "091" select different parsing, writing and validation branches;
        /// null is treated as "090" when writing and validating.
        /// </summary>
        private string fomVer;
        private HDept rcvDept;
        private HDept rcvDeptDtl;
        /// <summary>
        /// Form 091 fields: institution type, clinic type and reason list, each written only when
        /// not None.
        /// </summary>
        private HSdbkYadmTpEnum sdbkYadmTp;
        private HVstTpEnum sdbkClinicTp;
        /// <summary>
        /// Written joined with '/' and read back by ToSdbkReasonEnum. The 091 validation rejects
        /// None entries and requires sdbkReasonEtcTxt when Etc is present.
        /// </summary>
        private HSdbkReasonEnum[] sdbkReasons;
        private string sdbkReasonEtcTxt;
        /// <summary>
        /// When this is false, Validation for the 091 form blanks drugCautionTxt; comuDisease and
        /// its text follow the same rule.
        /// </summary>
        private bool drugCaution;
        private string drugCautionTxt;
        private bool comuDisease;
        private string comuDiseaseTxt;
        private HRpyReqEnum rpyReq;
        /// <summary>
        /// Attachment flags of the 091 form.
        /// </summary>
        private bool dscSumApndYn;
        private bool outInitApndYn;
        private bool outProgApndYn;
        private HEForm[] eForms;
        /// <summary>
        /// The Bundle constructor always creates insured, reservation and partner, so that
        /// extension values can be stored into them without null checks.
        /// </summary>
        private HInsured insured;
        private HReservation reservation;
        private HPartner partner;
        private string tretExmHistTxt;
        private string anmnHotmTxt;
        private string famHistAlrgTxt;

        public string ApiMessage { get => apiMessage; set => apiMessage = value; }
        public string CompositionID { get => compositionID; set => compositionID = value; }
        public string CompositionReferenced { get => compositionReferenced; set => compositionReferenced = value; }
        /// <summary>
        /// Each DataMember property below takes part in serialization under its property name,
        /// unless a JsonProperty gives another one.
        /// </summary>
        [DataMember]
        public string YadmId { get => yadmId; set => yadmId = value; }
        [DataMember]
        public HReqSdbkStatEnum ReqSdbkStat { get => reqSdbkStat; set => reqSdbkStat = value; }
        [DataMember]
        public HPtnt Ptnt { get => ptnt; set => ptnt = value; }
        [DataMember]
        public HChrgDr ChrgDr { get => chrgDr; set => chrgDr = value; }
        [DataMember]
        public HYadm[] RcvYadms { get => rcvYadms; set => rcvYadms = value; }
        [DataMember]
        public HDept SndDept { get => sndDept; set => sndDept = value; }
        [DataMember]
        public HDept SndDeptDtl { get => sndDeptDtl; set => sndDeptDtl = value; }
        [DataMember]
        public HYadm SndYadm { get => sndYadm; set => sndYadm = value; }
        [DataMember]
        public HApndFile[] ApndFiles { get => apndFiles; set => apndFiles = value; }
        [DataMember]
        public HSick Sick { get => sick; set => sick = value; }
        [DataMember]
        public string ReqSdbkNo { get => reqSdbkNo; set => reqSdbkNo = value; }
        [DataMember]
        public HVstTpEnum VstTp { get => vstTp; set => vstTp = value; }
        [DataMember]
        public HSdbkTpEnum SdbkTp { get => sdbkTp; set => sdbkTp = value; }
        [DataMember]
        public HDiagSdbkCliRsEnum DiagSdbkCliRs { get => diagSdbkCliRs; set => diagSdbkCliRs = value; }
        [DataMember]
        public HDiagSdbkNonCliRsEnum DiagSdbkNonCliRs { get => diagSdbkNonCliRs; set => diagSdbkNonCliRs = value; }
        [DataMember]
        public string DiagSdbkNonCliRsTxt { get => diagSdbkNonCliRsTxt; set => diagSdbkNonCliRsTxt = value; }
        [DataMember]
        public bool DiagRcdApndYn { get => diagRcdApndYn; set => diagRcdApndYn = value; }
        [DataMember]
        public bool TstRstApndYn { get => tstRstApndYn; set => tstRstApndYn = value; }
        [DataMember]
        public bool ImgApndYn { get => imgApndYn; set => imgApndYn = value; }
        [DataMember]
        public bool EtcApndYn { get => etcApndYn; set => etcApndYn = value; }
        [DataMember]
        public string EtcApndTxt { get => etcApndTxt; set => etcApndTxt = value; }
        [DataMember]
        public string PatStatDiagOpinTxt { get => patStatDiagOpinTxt; set => patStatDiagOpinTxt = value; }
        [DataMember]
        public string EtcDlvrTxt { get => etcDlvrTxt; set => etcDlvrTxt = value; }
        [DataMember]
        public bool CotntRstrcYn { get => cotntRstrcYn; set => cotntRstrcYn = value; }
        [DataMember]
        public string FomVer { get => fomVer; set => fomVer = value; }
        [DataMember]
        public HDept RcvDept { get => rcvDept; set => rcvDept = value; }
        [DataMember]
        public HDept RcvDeptDtl { get => rcvDeptDtl; set => rcvDeptDtl = value; }
        /// <summary>
        /// JsonProperty sets the JSON names of these three explicitly, so Json.NET writes them as
        /// given here.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "sdbkYadmTp")]
        public HSdbkYadmTpEnum SdbkYadmTp { get => sdbkYadmTp; set => sdbkYadmTp = value; }
        [DataMember]
        [JsonProperty(PropertyName = "sdbkClinicTp")]
        public HVstTpEnum SdbkClinicTp { get => sdbkClinicTp; set => sdbkClinicTp = value; }
        [DataMember]
        [JsonProperty(PropertyName = "sdbkReasons")]
        public HSdbkReasonEnum[] SdbkReasons { get => sdbkReasons; set => sdbkReasons = value; }
        [DataMember]
        public string SdbkReasonEtcTxt { get => sdbkReasonEtcTxt; set => sdbkReasonEtcTxt = value; }
        [DataMember]
        public bool DrugCaution { get => drugCaution; set => drugCaution = value; }
        [DataMember]
        public string DrugCautionTxt { get => drugCautionTxt; set => drugCautionTxt = value; }
        [DataMember]
        public bool ComuDisease { get => comuDisease; set => comuDisease = value; }
        [DataMember]
        public string ComuDiseaseTxt { get => comuDiseaseTxt; set => comuDiseaseTxt = value; }
        [DataMember]
        public HRpyReqEnum RpyReq { get => rpyReq; set => rpyReq = value; }
        [DataMember]
        public bool DscSumApndYn { get => dscSumApndYn; set => dscSumApndYn = value; }
        [DataMember]
        public bool OutInitApndYn { get => outInitApndYn; set => outInitApndYn = value; }
        [DataMember]
        public bool OutProgApndYn { get => outProgApndYn; set => outProgApndYn = value; }
        [DataMember]
        public HEForm[] EForms { get => eForms; set => eForms = value; }
        [DataMember]
        public HInsured Insured { get => insured; set => insured = value; }
        [DataMember]
        public HReservation Reservation { get => reservation; set => reservation = value; }
        [DataMember]
        public HPartner Partner { get => partner; set => partner = value; }
        [DataMember]
        public string TretExmHistTxt { get => tretExmHistTxt; set => tretExmHistTxt = value; }
        [DataMember]
        public string AnmnHotmTxt { get => anmnHotmTxt; set => anmnHotmTxt = value; }
        [DataMember]
        public string FamHistAlrgTxt { get => famHistAlrgTxt; set => famHistAlrgTxt = value; }

        /// <summary>
        /// Creates an instance with every field at its default. Callers start from this, fill the
        /// properties, then run Validation and the Create methods.
        /// </summary>
        public HSdbk()
        {
        }

        /// <summary>
        /// Reads a Bundle in two passes: first the ReferralRequest, whose referenced Patient,
        /// Condition and Organizations are looked up in the same Bundle, then the Composition with
        /// its author and attachments. Values any caller may see are read unconditionally. Detailed
        /// form fields and attachments are read only when yadmId equals the sender's code, or
        /// matches a recipient's code and status is Completed. Otherwise the instance is flagged as
        /// content-restricted.
        /// </summary>
        public HSdbk(Bundle bundle, HReqSdbkStatEnum status, string yadmId = null)
        {
            // Bundle
            foreach (Bundle.EntryComponent entryComponent in bundle.Entry)
            {
                // Entries are matched by FHIR type name. If several entries share a type, the last
                // one wins.
                if (entryComponent.Resource.TypeName == "ReferralRequest")
                {
                    this.referralRequest = (ReferralRequest)entryComponent.Resource;
                }
                else if (entryComponent.Resource.TypeName == "Composition")
                {
                    this.Composition = (Composition)entryComponent.Resource;
                }
            }

            // ReferralRequest
            Id = referralRequest.Id;
            // The status comes from the caller, not from ReferralRequest.Status.
            ReqSdbkStat = status;
            // The first identifier supplies the number, so the ReferralRequest needs at least one
            // identifier.
            ReqSdbkNo = ReferralRequest.Identifier[0].Value;
            // For Id "42" this gives "Referralrequest/42".
            Referenced = string.Format("Referralrequest/{0}", ReferralRequest.Id);
            if (ReferralRequest.Subject != null && ReferralRequest.Subject.Reference != null)
            {
                // Each reference is resolved inside the same Bundle by ResourceUtil.FindResource
                // and cast to the expected resource type.
                this.ptnt = new HPtnt((Patient)ResourceUtil.FindResource(bundle, ReferralRequest.Subject.Reference.ToString()));
            }
            if (ReferralRequest.ReasonReference != null && ReferralRequest.ReasonReference.Count > 0)
            {
                // Only the first reason reference becomes the diagnosis.
                this.sick = new HSick((Condition)ResourceUtil.FindResource(bundle, ReferralRequest.ReasonReference[0].Reference.ToString()));
            }
            if (ReferralRequest.Requester != null && ReferralRequest.Requester.Agent != null)
            {
                // The requesting organization becomes the sender, whose Code the access gate below
                // compares with yadmId.
                this.sndYadm = new HYadm((Organization)ResourceUtil.FindResource(bundle, ReferralRequest.Requester.Agent.Url.ToString()));
            }
            if (ReferralRequest.Recipient != null && ReferralRequest.Recipient.Count() > 0)
            {
                // Recipients are resolved in reference order. Without recipients, rcvYadms stays
                // null and the gate's recipient test finds nothing.
                List<HYadm> hYadmList = new List<HYadm>();
                for (int i = 0; ReferralRequest.Recipient.Count() > i; i++)
                {
                    Organization organization = (Organization)ResourceUtil.FindResource(bundle, ReferralRequest.Recipient[i].Url.ToString());
                    hYadmList.Add(new HYadm(organization));
                }
                this.rcvYadms = hYadmList.ToArray();
            }
            // Created before the extension scan, because both extension passes store values into
            // these objects.
            reservation = new HReservation();
            partner = new HPartner();
            insured = new HInsured();
            // First extension pass, done for every caller. It covers form version, patient name
            // and contact, visit type and insured type.
            if (ReferralRequest.Extension != null && ReferralRequest.Extension.Count() > 0)
            {
                foreach (var ext in ReferralRequest.Extension)
                {
                    if (ext.Url == "http://www.elmetro.or.kr/referral/form/release")
                    {
                        // fomVer is set here, before the gated block tests it, so this pass must
                        // stay ahead of that block.
                        this.fomVer = ext.Value.ToString();
                    }
                    else if (ext.Url == "http://www.elmetro.or.kr/patient/name")
                    {
                        if (this.ptnt != null)
                        {
                            var name = ext.Value.ToString();
                            // The value is split into its first character as family name and the
                            // rest as given name, so "ABC" becomes "A" and "BC"; CreateResource
                            // joins them back. This replaces the name built from the Patient
                            // resource.
                            this.Ptnt.Name = new HHumanName(name.Substring(0, 1), name.Substring(1));
                        }
                    }
                    else if (ext.Url == "http://www.elmetro.or.kr/patient/contact")
                    {
                        if (this.ptnt != null)
                        {
                            // The whole value is kept in TelNo and also split on '/' into TelNos,
                            // so "111/222" gives TelNos ["111","222"].
                            var contact = new HTelecom(HContactPointSystemEnum.Phone, HContactPointUseEnum.Work, ext.Value.ToString());
                            this.Ptnt.TelNo = contact;
                            this.Ptnt.TelNos = contact.Value.ToString().Split('/');
                        }
                    }
                    else if (ext.Url == "http://www.elmetro.or.kr/referral/visit_type")
                    {
                        // "1" gives Inpatient and "2" gives Outpatient; see ToVisitTypeEnum.
                        this.VstTp = ToVisitTypeEnum(ext.Value.ToString());
                    }
                    else if (ext.Url == "http://www.elmetro.or.kr/referral/insured/type")
                    {
                        // Stored into the insured object created above; "1" gives NHIS, see
                        // ToInsuredTpEnum.
                        this.insured.InsuredTp = ToInsuredTpEnum(ext.Value.ToString());
                    }
                }
            }
            // Specialty codings are told apart by their system string. These strings must match
            // the ones CreateResource and ToApi use, or departments are lost on a round trip.
            if (ReferralRequest.Specialty != null && ReferralRequest.Specialty.Coding != null && ReferralRequest.Specialty.Coding.Count() > 0)
            {
                foreach (Coding coding in ReferralRequest.Specialty.Coding)
                {
                    if (coding.System == "http://www.elmetro.or.kr/department")
                    {
                        HDept hDept = new HDept();
                        hDept.Code = coding.Code;
                        hDept.Name = coding.Display;
                        // Each match builds a new HDept holding the coding's code and display. A
                        // later coding with the same system replaces an earlier one.
                        this.sndDept = hDept;
                    }
                    else if (coding.System == "http://www.elmetro.or.kr/department/datail")
                    {
                        HDept hDept = new HDept();
                        hDept.Code = coding.Code;
                        hDept.Name = coding.Display;
                        this.sndDeptDtl = hDept;
                    }
                }
            }
            // A second pass over the same codings picks out the recipient department and its
            // detail.
            if (ReferralRequest.Specialty != null && ReferralRequest.Specialty.Coding != null && ReferralRequest.Specialty.Coding.Count() > 0)
            {
                foreach (Coding coding in ReferralRequest.Specialty.Coding)
                {
                    if (coding.System == "http://www.elmetro.or.kr/recipient/department")
                    {
                        HDept hDept = new HDept();
                        hDept.Code = coding.Code;
                        hDept.Name = coding.Display;
                        this.rcvDept = hDept;
                    }
                    else if (coding.System == "http://www.elmetro.or.kr/recipient/department/detail")
                    {
                        HDept hDept = new HDept();
                        hDept.Code = coding.Code;
                        hDept.Name = coding.Display;
                        this.rcvDeptDtl = hDept;
                    }
                }
            }
            // flag is true when yadmId equals the code of any recipient; the loop stops at the
            // first match.
            bool flag = false;
            if (RcvYadms != null && RcvYadms.Count() > 0)
            {
                foreach (HYadm rcvyadm in RcvYadms)
                {
                    if (rcvyadm.Code == yadmId)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            // Access gate: the caller must be the sender, or a recipient of a Completed record.
            // For example, a recipient reading an Active record fails the gate. It gets no form
            // details or attachments and ends in the restricted branch. The same condition guards
            // the Composition details further down.
            if ((SndYadm != null && SndYadm.Code == yadmId) || (flag && status == HReqSdbkStatEnum.Completed))
            {
                // Form 090 keeps its reasons as codings in the first ReasonCode, and its sendback
                // type and reply request as extensions.
                if (FomVer == "090")
                {
                    if (ReferralRequest.ReasonCode != null && ReferralRequest.ReasonCode.Count() > 0 && ReferralRequest.ReasonCode[0].Coding != null && ReferralRequest.ReasonCode[0].Coding.Count > 0)
                    {
                        // Only the first ReasonCode concept is read. Each coding is routed by its
                        // system to the clinical reason, the non-clinical reason, or the free text
                        // held in the coding's Display.
                        foreach (Coding coding in ReferralRequest.ReasonCode[0].Coding)
                        {
                            if (coding.System == "http://www.elmetro.or.kr/referral/sendback/reason/clinical")
                            {
                                this.DiagSdbkCliRs = ToSendbackReasonClinicalEnum(coding.Code);
                            }
                            else if (coding.System == "http://www.elmetro.or.kr/referral/sendback/reason/nonclinical")
                            {
                                this.DiagSdbkNonCliRs = ToSendbackReasonNonclinicalEnum(coding.Code);
                            }
                            else if (coding.System == "http://www.elmetro.or.kr/referral/sendback/reason/nonclinical_comment")
                            {
                                this.DiagSdbkNonCliRsTxt = coding.Display;
                            }
                        }
                    }
                    if (ReferralRequest.Extension != null && ReferralRequest.Extension.Count() > 0)
                    {
                        foreach (var ext in ReferralRequest.Extension)
                        {
                            if (ext.Url == "http://www.elmetro.or.kr/referral/sendback/type")
                            {
                                // "01", "02" and "03" map to the three sendback types; see
                                // ToSendbackTypeEnum.
                                this.SdbkTp = ToSendbackTypeEnum(ext.Value.ToString());
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/request/request_return")
                            {
                                // Form 090 encodes the reply request as "Y" or "N"; see
                                // ToRpyReqEnum.
                                this.RpyReq = ToRpyReqEnum(ext.Value.ToString());
                            }
                        }
                    }
                }
                else if (FomVer == "091")
                {
                    // Form 091 reads the same reason codings as form 090, followed by its larger
                    // set of extensions.
                    if (ReferralRequest.ReasonCode != null && ReferralRequest.ReasonCode.Count() > 0 && ReferralRequest.ReasonCode[0].Coding != null && ReferralRequest.ReasonCode[0].Coding.Count > 0)
                    {
                        foreach (Coding coding in ReferralRequest.ReasonCode[0].Coding)
                        {
                            if (coding.System == "http://www.elmetro.or.kr/referral/sendback/reason/clinical")
                            {
                                this.DiagSdbkCliRs = ToSendbackReasonClinicalEnum(coding.Code);
                            }
                            else if (coding.System == "http://www.elmetro.or.kr/referral/sendback/reason/nonclinical")
                            {
                                this.DiagSdbkNonCliRs = ToSendbackReasonNonclinicalEnum(coding.Code);
                            }
                            else if (coding.System == "http://www.elmetro.or.kr/referral/sendback/reason/nonclinical_comment")
                            {
                                this.DiagSdbkNonCliRsTxt = coding.Display;
                            }
                        }
                    }
                    if (ReferralRequest.Extension != null && ReferralRequest.Extension.Count() > 0)
                    {
                        foreach (var ext in ReferralRequest.Extension)
                        {
                            if (ext.Url == "http://www.elmetro.or.kr/patient/address")
                            {
                                if (this.ptnt != null)
                                {
                                    // Patient address and number are stored only when the Patient
                                    // resource was resolved earlier.
                                    this.Ptnt.Addr = ext.Value.ToString();
                                }
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/patient/number")
                            {
                                if (ptnt != null)
                                {
                                    this.Ptnt.PtntNo = ext.Value.ToString();
                                }
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/request/request_return")
                            {
                                if (FomVer == "090")
                                {
                                    this.RpyReq = ToRpyReqEnum(ext.Value.ToString());
                                }
                                else if (FomVer == "091")
                                {
                                    // Form 091 encodes the reply request as "1" for Yes. Any other
                                    // value, including the "2" CreateResource writes, becomes No.
                                    this.RpyReq = ext.Value.ToString() == "1" ? HRpyReqEnum.Yes : HRpyReqEnum.No;
                                }
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/sendback/yadm_type")
                            {
                                // "1" gives Return and "2" gives Other; see ToSdbkYadmTpEnum.
                                this.SdbkYadmTp = ToSdbkYadmTpEnum(ext.Value.ToString());
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/sendback/clinic_type")
                            {
                                // The clinic type reuses the visit-type codes, "1" and "2".
                                this.sdbkClinicTp = ToVisitTypeEnum(ext.Value.ToString());
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/sendback/reason")
                            {
                                // For example "1/9" becomes [Medication, Etc]; see
                                // ToSdbkReasonEnum.
                                this.SdbkReasons = ToSdbkReasonEnum(ext.Value.ToString());
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/sendback/reason/etc/detail")
                            {
                                this.SdbkReasonEtcTxt = ext.Value.ToString();
                            }

                            // A second, independent if-chain: every extension is tested against
                            // both lists, so each URL is handled by whichever list contains it.
                            if (ext.Url == "http://www.elmetro.or.kr/referral/sendback/type")
                            {
                                this.SdbkTp = ToSendbackTypeEnum(ext.Value.ToString());
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/insured/insurance_number")
                            {
                                // These write into the HInsured created before the first pass.
                                Insured.Number = ext.Value.ToString();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/insured/insurance_name")
                            {
                                Insured.OrgName = ext.Value.ToString();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/insured/name")
                            {
                                Insured.Name = ext.Value.ToString();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/insured/hpin")
                            {
                                Insured.Ssn = ext.Value.ToString();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/reservation_date")
                            {
                                // Reservation dates travel as one '/'-joined string, which
                                // CreateResource rebuilds the same way.
                                Reservation.Dates = ext.Value.ToString().Split('/');
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/reservation_comment")
                            {
                                Reservation.Comment = ext.Value.ToString();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/partner/name")
                            {
                                // Contact-person name and phone go into the HPartner created
                                // before the first pass.
                                Partner.Name = ext.Value.ToString();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/partner/contact")
                            {
                                Partner.TelNo = ext.Value.ToString();
                            }
                        }
                    }
                }
            }
            // CompositionID and compositionReferenced are set for every caller. For Id "7" the
            // reference is "Composition/7".
            CompositionID = Composition.Id;
            compositionReferenced = string.Format("{0}/{1}", Composition.TypeName, Composition.Id);
            if (composition.Author != null && composition.Author.Count > 0)
            {
                // Only the first author becomes the doctor, resolved as a Practitioner in the same
                // Bundle.
                this.chrgDr = new HChrgDr((Practitioner)ResourceUtil.FindResource(bundle, composition.Author[0].Url.ToString()));
            }

            // The assessment text is read before the gate, so it is available on the restricted
            // path too.
            if (Composition.Extension != null && Composition.Extension.Count() > 0)
            {
                foreach (var ext in Composition.Extension)
                {
                    if (ext.Url == "http://www.elmetro.or.kr/referral/detail/assessment")
                    {
                        PatStatDiagOpinTxt = ext.Value.ToString();
                    }
                }
            }
            // Starts as false and turns true only in the restricted branch below.
            CotntRstrcYn = false;
            // Same gate as the one before the form details. Keep the two conditions identical so
            // both halves of the record are gated alike.
            if ((SndYadm != null && SndYadm.Code == yadmId) || (flag && status == HReqSdbkStatEnum.Completed))
            {
                // Every entry of every section is resolved to a Basic resource and flattened into
                // one list in section order. ApndFiles stays null when no entry exists.
                if (composition.Section != null && composition.Section.Count() > 0)
                {
                    List<HApndFile> apndFileList = new List<HApndFile>();
                    foreach (SectionComponent section in composition.Section)
                    {
                        foreach (ResourceReference resourceReference in section.Entry)
                        {
                            apndFileList.Add(new HApndFile((Basic)ResourceUtil.FindResource(bundle, resourceReference.Url.ToString())));
                        }
                    }
                    // An empty list leaves ApndFiles null rather than an empty array.
                    if (apndFileList.Count > 0)
                    {
                        this.ApndFiles = apndFileList.ToArray();
                    }
                }
                // Form 090 reads the four attachment flags with ToBool, plus the two free-text
                // fields.
                if (FomVer == "090")
                {
                    if (Composition.Extension != null && Composition.Extension.Count() > 0)
                    {
                        foreach (var ext in Composition.Extension)
                        {
                            if (ext.Url == "http://www.elmetro.or.kr/referral/file/medical_record/attached")
                            {
                                this.DiagRcdApndYn = ext.Value.ToString().ToBool();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/file/test_result/attached")
                            {
                                this.TstRstApndYn = ext.Value.ToString().ToBool();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/file/image/attached")
                            {
                                this.ImgApndYn = ext.Value.ToString().ToBool();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/file/etc/attached")
                            {
                                this.EtcApndYn = ext.Value.ToString().ToBool();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/file/detail/etc_comment")
                            {
                                this.EtcApndTxt = ext.Value.ToString();
                            }
                            else if (ext.Url == "http://www.elmetro.or.kr/referral/detail/etc")
                            {
                                this.EtcDlvrTxt = ext.Value.ToString();
                            }
                        }
                    }
                }
                else if (FomVer == "091")
                {
                    // Form 091 writes the treatment dates into sndDept, which the specialty pass
                    // must already have set.
                    foreach (var ext in Composition.Extension)
                    {
                        if (ext.Url == "http://www.elmetro.or.kr/treatment/from_date")
                        {
                            this.sndDept.FromDate = ext.Value.ToString();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/treatment/to_date")
                        {
                            this.sndDept.ToDate = ext.Value.ToString();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/drug_caution")
                        {
                            // Only "1" means true. CreateCompositionResource writes "1" or "2", so
                            // the two stay in step.
                            this.DrugCaution = ext.Value.ToString() == "1" ? true : false;
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/drug_caution/detail")
                        {
                            this.DrugCautionTxt = ext.Value.ToString();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/communicable_disease")
                        {
                            this.ComuDisease = ext.Value.ToString() == "1" ? true : false;
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/communicable_disease/detail")
                        {
                            this.ComuDiseaseTxt = ext.Value.ToString();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/detail/treatment_test_history")
                        {
                            // The three history texts are stored as written. Validation limits
                            // each to 500 bytes.
                            this.TretExmHistTxt = ext.Value.ToString();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/detail/problem_medication_history")
                        {
                            this.AnmnHotmTxt = ext.Value.ToString();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/detail/family_allergy_history")
                        {
                            this.FamHistAlrgTxt = ext.Value.ToString();
                        }

                        // A second chain for the 091 attachment flags; each extension is tested
                        // against both chains.
                        if (ext.Url == "http://www.elmetro.or.kr/referral/file/discharge_summary/attached")
                        {
                            this.DscSumApndYn = ext.Value.ToString().ToBool();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/file/outpatient_initial_record/attached")
                        {
                            this.OutInitApndYn = ext.Value.ToString().ToBool();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/file/outpatient_progress_record/attached")
                        {
                            this.OutProgApndYn = ext.Value.ToString().ToBool();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/file/test_result/attached")
                        {
                            this.TstRstApndYn = ext.Value.ToString().ToBool();
                        }
                        else if (ext.Url == "http://www.elmetro.or.kr/referral/file/image/attached")
                        {
                            this.ImgApndYn = ext.Value.ToString().ToBool();
                        }
                    }
                }
            }
            else
            {
                // Restricted view: the doctor's license is cleared, CotntRstrcYn is set and
                // ApiMessage carries a notice for the caller. The details and attachments skipped
                // above stay at their defaults.
                ChrgDr.License = null;
                CotntRstrcYn = true;
                ApiMessage = "조회 항목이 제한됩니다.";
            }
        }

        /// <summary>
        /// Rebuilds ReferralRequest from the model fields. It writes form extensions, reason
        /// codings, identifier, status, patient, sender, diagnosis, departments, recipients and a
        /// supporting-info link to the Composition. Status comes from sendback.ReqSdbkStat, not
        /// from this instance. Call SetCompositionReferenceValue first, and set Ptnt.Name whenever
        /// Ptnt is set. An existing ReferralRequest is reused: Extension, Identifier and Specialty
        /// are replaced, but Recipient references are appended.
        /// </summary>
        public void CreateResource(HSdbk sendback)
        {
            if (ReferralRequest == null)
            {
                // Created only when none exists, for example on a new instance or after Dispose.
                ReferralRequest = new ReferralRequest();
            }

            // The resource Id follows the model Id.
            ReferralRequest.Id = Id;
            List<Hl7.Fhir.Model.Extension> extensions = new List<Hl7.Fhir.Model.Extension>();
            //서식버전
            if (FomVer == null)
            {
                // A missing form version is written as "090", matching how this method and
                // Validation treat null.
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/form/release", "090"));
            }
            else
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/form/release", FomVer));
            }
            //서식번호
            extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/form/number", "ODR002"));

            //FormVer 090
            if (FomVer == null || FomVer == "090")
            {
                //회송유형구분1
                if (this.sdbkTp != HSdbkTpEnum.None)
                {
                    // Enum fields are written only when they are not None, so an unset value
                    // leaves its extension out.
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/sendback/type", this.sdbkTp.ToStringValue()));
                }
                //환자연락처
                if (this.Ptnt != null && this.Ptnt.TelNo != null && this.Ptnt.TelNo.Value != null)
                {
                    // Form 090 writes the single TelNo value, passed through GetNumber; form 091
                    // below writes the TelNos list instead.
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/contact", this.Ptnt.TelNo.Value.ToString().GetNumber()));
                }
                //회신요청여부
                if (this.RpyReq != HRpyReqEnum.None)
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/request/request_return", this.rpyReq.ToStringValue()));
                }
                //수신의료기관 중계의뢰 사유
                ReferralRequest.ReasonCode = new List<CodeableConcept>();
                // Form 090 replaces ReasonCode with one concept of up to three codings: clinical
                // reason, non-clinical reason and non-clinical text. This is the layout the
                // constructor and ToApi read back.
                CodeableConcept reasoncodeableConcept = new CodeableConcept();
                List<Coding> codingRsns = new List<Coding>();
                //수신의료기관 중계의뢰 임상적 사유
                if (this.DiagSdbkCliRs != HDiagSdbkCliRsEnum.None)
                {
                    codingRsns.Add(ResourceUtil.ToCode(this.DiagSdbkCliRs.ToStringValue(), "http://www.elmetro.or.kr/referral/sendback/reason/clinical", this.DiagSdbkCliRs.ToDisplayValue()));
                }
                //수신의료기관 중계의뢰 비임상적 사유
                if (this.DiagSdbkNonCliRs != HDiagSdbkNonCliRsEnum.None)
                {
                    codingRsns.Add(ResourceUtil.ToCode(this.DiagSdbkNonCliRs.ToStringValue(), "http://www.elmetro.or.kr/referral/sendback/reason/nonclinical", this.DiagSdbkNonCliRs.ToDisplayValue()));
                }
                //수신의료기관 중계의뢰 비임상적 사유(내용)
                if (this.DiagSdbkNonCliRsTxt != null && !string.IsNullOrEmpty(this.DiagSdbkNonCliRsTxt))
                {
                    // The free text goes into a coding of its own under the comment system.
                    // Readers take it from that coding's Display.
                    codingRsns.Add(ResourceUtil.ToCode("http://www.elmetro.or.kr/referral/sendback/reason/nonclinical_comment", this.DiagSdbkNonCliRsTxt));
                }
                reasoncodeableConcept.Coding = codingRsns;
                ReferralRequest.ReasonCode.Add(reasoncodeableConcept);
            }
            //FormVer 091
            else
            {
                //환자연락처
                if (this.Ptnt != null && this.Ptnt.TelNos != null && this.Ptnt.TelNos.Length > 0)
                {
                    // TelNos are joined with '/' and no trailing separator. ["111","222"] gives
                    // "111/222", the inverse of the split in the constructor.
                    string telNo = "";
                    for (int i = 0; i < this.Ptnt.TelNos.Length; i++)
                    {
                        if (i == this.Ptnt.TelNos.Length - 1)
                        {
                            telNo += this.Ptnt.TelNos[i];
                        }
                        else
                        {
                            telNo += this.Ptnt.TelNos[i] + "/";
                        }
                    }
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/contact", telNo));
                }
                //회송기관유형
                if (this.SdbkYadmTp != HSdbkYadmTpEnum.None)
                {
                    // Form 091 writes the institution type, clinic type and reasons as extensions,
                    // each only when set.
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/sendback/yadm_type", this.SdbkYadmTp.ToStringValue()));
                }
                //회송진료형태
                if (this.sdbkClinicTp != HVstTpEnum.None)
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/sendback/clinic_type", this.SdbkClinicTp.ToStringValue()));
                }
                //회송사유
                if (this.SdbkReasons != null && this.SdbkReasons.Length > 0)
                {
                    // Reasons are joined with '/' and None entries are skipped. [Medication, Etc]
                    // gives the two ToStringValue results with one '/' between them.
                    string sndRsn = "";
                    for (int i = 0; i < this.SdbkReasons.Length; i++)
                    {
                        if (this.SdbkReasons[i] != HSdbkReasonEnum.None)
                        {
                            if (i == this.SdbkReasons.Length - 1)
                            {
                                sndRsn += this.SdbkReasons[i].ToStringValue();
                            }
                            else
                            {
                                sndRsn += this.SdbkReasons[i].ToStringValue() + "/";
                            }
                        }
                    }
                    // The reason detail is written whenever any reason exists, even when
                    // SdbkReasonEtcTxt is null.
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/sendback/reason", sndRsn));
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/sendback/reason/etc/detail", this.SdbkReasonEtcTxt));
                }
                //환자번호
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/number", this.ptnt.PtntNo));
                //환자주소
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/address", this.ptnt.Addr));
                //회신요청여부
                if (this.RpyReq != HRpyReqEnum.None)
                {
                    // Form 091 writes "1" for Yes and "2" for anything else; the constructor reads
                    // "2" back as No.
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/request/request_return", this.rpyReq == HRpyReqEnum.Yes ? "1" : "2"));
                }
                //자격유형
                if (this.Insured != null && this.Insured.InsuredTp != HInsuredTpEnum.None)
                {
                    // Each insured value is written only when present.
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/type", this.Insured.InsuredTp.ToStringValue()));
                }
                if (this.Insured != null && this.Insured.Number != null)
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/insurance_number", this.Insured.Number));
                }
                if (this.Insured != null && this.Insured.OrgName != null)
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/insurance_name", this.Insured.OrgName));
                }
                if (this.Insured != null && this.Insured.Name != null)
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/name", this.Insured.Name));
                }
                if (this.Insured != null && this.Insured.Ssn != null)
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/hpin", this.Insured.SsnHpin));
                }
                if (this.Reservation != null && this.Reservation.Dates != null && this.Reservation.Dates.Length > 0)
                {
                    // Same join as the phone numbers: ["a","b"] gives "a/b", which the constructor
                    // splits back into Dates.
                    string reservDate = "";
                    for (int i = 0; i < this.Reservation.Dates.Length; i++)
                    {
                        if (i == this.Reservation.Dates.Length - 1)
                        {
                            reservDate += this.Reservation.Dates[i];
                        }
                        else
                        {
                            reservDate += this.Reservation.Dates[i] + "/";
                        }
                    }
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/reservation_date", reservDate));
                }
                if (this.Reservation != null && this.Reservation.Comment != null)
                {
                    // Reservation comment and contact-person values are written only when present.
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/reservation_comment", this.Reservation.Comment));
                }
                if (this.Partner != null && this.Partner.Name != null)
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/partner/name", this.Partner.Name));
                }
                if (this.Partner != null && this.Partner.TelNo != null)
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/partner/contact", this.Partner.TelNo));
                }
            }
            //진료구분
            if (this.vstTp != HVstTpEnum.None)
            {
                // Visit type and patient name are written for both forms.
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/visit_type", this.vstTp.ToStringValue()));
            }
            if (this.Ptnt != null && this.Ptnt.Name != null)
            {
                // Family and given name are concatenated without a separator. "A" and "BC" give
                // "ABC", which the constructor splits again after the first character.
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/name", string.Format("{0}{1}", this.ptnt.Name.Family, this.ptnt.Name.Given)));
            }

            // The collected list replaces any earlier extensions on the resource.
            ReferralRequest.Extension = extensions;
            // The identifier carries reqSdbkNo, which the constructor reads back from
            // Identifier[0].
            ReferralRequest.Identifier = ResourceUtil.ToIdentifier("http://www.elmetro.or.kr/referral/sendback", this.reqSdbkNo);
            //의뢰서상태
            if (sendback.ReqSdbkStat == HReqSdbkStatEnum.Draft)
            {
                // Only Draft maps to Draft; Active and every other value, Completed included, are
                // written as Active.
                ReferralRequest.Status = RequestStatus.Draft;
            }
            else if (sendback.ReqSdbkStat == HReqSdbkStatEnum.Active)
            {
                ReferralRequest.Status = RequestStatus.Active;
            }
            else
            {
                ReferralRequest.Status = RequestStatus.Active;
            }

            // The authored date is today's local date formatted yyyy-MM-dd, so rebuilding on
            // another day changes it.
            ReferralRequest.Intent = RequestIntent.Order;
            ReferralRequest.AuthoredOn = DateTime.Now.Date.ToString("yyyy-MM-dd");
            //의뢰서종류
            ReferralRequest.Type = ResourceUtil.ToCodeableConcept("185389009", "http://snomed.info.sct", "Follow-up visit");
            //환자정보
            if (this.Ptnt != null)
            {
                // The subject display is built from Ptnt.Name, so Name must be set whenever Ptnt
                // is.
                ReferralRequest.Subject = ResourceUtil.ToReference(Ptnt.Referenced, string.Format("{0}{1}", this.ptnt.Name.Family, this.ptnt.Name.Given));
            }
            //요청기관정보
            if (this.sndYadm != null)
            {
                // Requester, reason reference and specialty are rebuilt from the sender, diagnosis
                // and department objects, using their Referenced values as reference targets.
                ReferralRequest.Requester = new RequesterComponent();
                ReferralRequest.Requester.Agent = ResourceUtil.ToReference(sndYadm.Referenced, sndYadm.Name);
            }
            //진단정보
            if (this.Sick != null)
            {
                ReferralRequest.ReasonReference = new List<ResourceReference>();
                ReferralRequest.ReasonReference.Add(ResourceUtil.ToReference(sick.Referenced, sick.KorName));
            }
            //요청진료과목정보
            List<Coding> spesialityCoding = new List<Coding>();
            if (this.SndDept != null)
            {
                spesialityCoding.Add(this.sndDept.ToCoding("http://www.elmetro.or.kr/department"));
            }
            if (this.SndDeptDtl != null)
            {
                spesialityCoding.Add(this.sndDeptDtl.ToCoding("http://www.elmetro.or.kr/department/datail"));
            }
            if (this.rcvDept != null)
            {
                spesialityCoding.Add(this.rcvDept.ToCoding("http://www.elmetro.or.kr/recipient/department"));
            }
            // Specialty is replaced by one concept holding all department codings collected above.
            ReferralRequest.Specialty = ResourceUtil.ToCodeableConcept(spesialityCoding);

            if (this.RcvYadms != null && this.RcvYadms.Length > 0)
            {
                foreach (HYadm rcvYadm in this.RcvYadms)
                {
                    // Recipients are appended to the existing list in the order of RcvYadms.
                    ReferralRequest.Recipient.Add(ResourceUtil.ToReference(rcvYadm.Referenced, rcvYadm.Name));
                }
            }

            // Links the ReferralRequest to the Composition through compositionReferenced, so that
            // value must be set before this call.
            ReferralRequest.SupportingInfo = ResourceUtil.ToReferences(this.compositionReferenced);
        }


        /// <summary>
        /// Rebuilds the Composition. It writes the form-090 attachment flags, free-text details,
        /// treatment dates, drug and communicable-disease flags, author and subject, then fixed
        /// type, title, status and confidentiality, then the sections built by CreateSection. Run
        /// CreateSection first, and make sure sndDept is set, because its dates are read directly.
        /// An existing Composition is reused: its extensions are replaced and its sections appended
        /// to.
        /// </summary>
        public void CreateCompositionResource()
        {
            if (Composition == null)
            {
                // Created only when missing, for example on a new instance or after Dispose.
                Composition = new Composition();
            }

            List<Hl7.Fhir.Model.Extension> extensions = new List<Hl7.Fhir.Model.Extension>();
            // Form 090, or no version, writes all four attachment flags as the strings
            // StringExtension.ToString makes of the bools. The constructor reads them back with
            // ToBool.
            if (this.fomVer == null || this.fomVer == "090")
            {
                //의료기록부 첨부여부
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/medical_record/attached", StringExtension.ToString(this.DiagRcdApndYn)));
                //검사결과지 첨부여부
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/test_result/attached", StringExtension.ToString(this.TstRstApndYn)));
                //영상자료 첨부여부
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/image/attached", StringExtension.ToString(this.ImgApndYn)));
                //기타 첨부여부
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/etc/attached", StringExtension.ToString(this.EtcApndYn)));
                // The assessment flag is derived, not stored. It is "Y" when some attachment's
                // Basic resource has the assessment URL as its first extension, otherwise "N".
                if (IsSectionReference("http://www.elmetro.or.kr/referral/file/assessment"))
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/assessment/attached", "Y"));
                }
                else
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/assessment/attached", "N"));
                }
                //기타 전달사항(기타파일)
                if (this.EtcApndTxt != null && !string.IsNullOrEmpty(this.EtcApndTxt))
                {
                    // Free-text fields are written only when non-empty, so an empty string leaves
                    // the extension out.
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/detail/etc_comment", this.EtcApndTxt));
                }
                if (this.EtcDlvrTxt != null && !string.IsNullOrEmpty(this.EtcDlvrTxt))
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/etc", this.EtcDlvrTxt));
                }

            }
            //환자상태 및 진료소견
            if (this.patStatDiagOpinTxt != null && !string.IsNullOrEmpty(this.patStatDiagOpinTxt))
            {
                // The assessment text is written for every form version. The constructor reads it
                // back for every caller.
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/assessment", this.patStatDiagOpinTxt));
            }
            //치료 및 검사결과
            if (this.TretExmHistTxt != null && !string.IsNullOrEmpty(this.TretExmHistTxt))
            {
                // The three history texts are written for every form version when non-empty.
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/treatment_test_history", this.TretExmHistTxt));
            }
            //과거력 및 투약력
            if (this.AnmnHotmTxt != null && !string.IsNullOrEmpty(this.AnmnHotmTxt))
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/problem_medication_history", this.AnmnHotmTxt));
            }
            //가족력 및 알러지
            if (this.FamHistAlrgTxt != null && !string.IsNullOrEmpty(this.FamHistAlrgTxt))
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/family_allergy_history", this.FamHistAlrgTxt));
            }
            //진료의사정보
            if (this.ChrgDr != null && this.ChrgDr.EntryComponent != null)
            {
                // The author is set only when the doctor has an EntryComponent. Its display joins
                // family and given name without a separator.
                Composition.Author = ResourceUtil.ToReferences(this.ChrgDr.Referenced, string.Format("{0}{1}", this.ChrgDr.Name.Family, this.ChrgDr.Name.Given));
            }
            if (Ptnt != null)
            {
                // The subject display uses the patient's name, so Name must be set when Ptnt is.
                Composition.Subject = ResourceUtil.ToReference(Ptnt.Referenced, string.Format("{0}{1}", this.ptnt.Name.Family, this.ptnt.Name.Given));
            }
            // Treatment dates are written for every form version when present.
            if (sndDept.FromDate != null)
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/treatment/from_date", this.sndDept.FromDate));
            }
            if (sndDept.ToDate != null)
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/treatment/to_date", this.sndDept.ToDate));
            }
            // The flag is always written, as "1" or "2". The detail is always present too: the
            // text when flagged and set, otherwise an empty string.
            extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/drug_caution", this.DrugCaution ? "1" : "2"));
            if (this.DrugCaution && this.DrugCautionTxt != null)
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/drug_caution/detail", this.DrugCautionTxt));
            }
            else
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/drug_caution/detail", ""));
            }
            // Same pattern for the communicable-disease flag and its detail.
            extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/communicable_disease", this.ComuDisease ? "1" : "2"));
            if (this.ComuDisease && this.ComuDiseaseTxt != null)
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/communicable_disease/detail", this.ComuDiseaseTxt));
            }
            else
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/communicable_disease/detail", ""));
            }

            //의뢰서 작성일자
            Composition.Date = DateTime.Now.Date.ToString("yyyy-MM-dd");
            // Assigned after all extensions are collected, replacing any earlier list.
            Composition.Extension = extensions;
            Composition.Status = CompositionStatus.Final;
            // Type, title, status and confidentiality take the same fixed values for every record.
            Composition.Type = ResourceUtil.ToCodeableConcept("57133-1", "http://loinc.org", "진료회송서");
            Composition.Title = "진료회송서";
            Composition.Confidentiality = Composition.ConfidentialityClassification.V;
            // Sections are appended in a fixed order, and only those that were built, to whatever
            // Section already holds.
            if (this.SectionAssessment != null)
            {
                Composition.Section.Add(sectionAssessment.SectionComponent);
            }
            if (this.SectionMedicalRecord != null)
            {
                Composition.Section.Add(sectionMedicalRecord.SectionComponent);
            }
            if (this.sectionTestResult != null)
            {
                Composition.Section.Add(sectionTestResult.SectionComponent);
            }
            if (this.SectionImageResult != null)
            {
                Composition.Section.Add(sectionImageResult.SectionComponent);
            }
            if (this.SectionEtc != null)
            {
                Composition.Section.Add(SectionEtc.SectionComponent);
            }
            if (sectionDischarge != null)
            {
                Composition.Section.Add(sectionDischarge.SectionComponent);
            }
            if (sectionOutpatientInitial != null)
            {
                Composition.Section.Add(sectionOutpatientInitial.SectionComponent);
            }
            if (sectionOutpatientProgress != null)
            {
                Composition.Section.Add(sectionOutpatientProgress.SectionComponent);
            }
            if (this.PatientStatusOpinion != null)
            {
                Composition.Section.Add(this.patientStatusOpinion.SectionComponent);
            }
        }

        /// <summary>
        /// Wraps referralRequest in a Bundle entry using Referenced and Type, so CreateResource and
        /// SetReferenceValue must run first.
        /// </summary>
        public void CreateEntry()
        {
            this.EntryComponent = ResourceUtil.CreateEntry(this.referralRequest, this.Referenced, this.Type);
        }
        /// <summary>
        /// Wraps the Composition with compositionReferenced. It reuses the Type set for the
        /// ReferralRequest, so both entries share one model type.
        /// </summary>
        public void CreateCompositionEntry()
        {
            this.compositionEntryComponent = ResourceUtil.CreateEntry(this.composition, this.compositionReferenced, this.Type);
        }
        /// <summary>
        /// Builds an HSection for each attachment kind present in ApndFiles. Each gets a title, a
        /// LOINC code, entries from CreateSectionReference, and the FHIR SectionComponent that
        /// CreateCompositionResource appends. A kind counts as present when IsSectionReference
        /// finds its URL. With no attachments nothing changes, and kinds not found keep their
        /// earlier section.
        /// </summary>
        public void CreateSection()
        {
            if (this.apndFiles != null && this.apndFiles.Length > 0)
            {
                if (IsSectionReference("http://www.elmetro.or.kr/referral/file/assessment"))
                {
                    // Every block follows the same pattern: fill the HSection, then mirror its
                    // title, a single coding and its entries into a SectionComponent.
                    HSection section = new HSection();
                    section.Title = "환자 상태 및 진료소견";
                    section.Code = "51848-0";
                    section.System = "http://loinc.org";
                    section.Display = "환자 상태 및 진료소견";
                    section.Entry = section.CreateSectionReference("http://www.elmetro.or.kr/referral/file/assessment", this.apndFiles);
                    section.SectionComponent = new SectionComponent { Title = section.Title, Code = new CodeableConcept { Coding = new List<Coding> { new Coding { System = section.System, Code = section.Code, Display = section.Display } } }, Entry = section.Entry };
                    this.sectionAssessment = section;
                }
                if (IsSectionReference("http://www.elmetro.or.kr/referral/file/medical_record"))
                {
                    HSection section = new HSection();
                    section.Title = "진료기록부";
                    section.Code = "34133-9";
                    section.System = "http://loinc.org";
                    section.Display = "진료기록부";
                    section.Entry = section.CreateSectionReference("http://www.elmetro.or.kr/referral/file/medical_record", this.apndFiles);
                    section.SectionComponent = new SectionComponent { Title = section.Title, Code = new CodeableConcept { Coding = new List<Coding> { new Coding { System = section.System, Code = section.Code, Display = section.Display } } }, Entry = section.Entry };
                    this.sectionMedicalRecord = section;
                }
                // Image is built before test result here, but CreateCompositionResource appends
                // sections in its own fixed order.
                if (IsSectionReference("http://www.elmetro.or.kr/referral/file/image"))
                {
                    HSection section = new HSection();
                    section.Title = "영상자료";
                    section.Code = "18748-4";
                    section.System = "http://loinc.org";
                    section.Display = "영상자료";
                    section.Entry = section.CreateSectionReference("http://www.elmetro.or.kr/referral/file/image", this.apndFiles);
                    section.SectionComponent = new SectionComponent { Title = section.Title, Code = new CodeableConcept { Coding = new List<Coding> { new Coding { System = section.System, Code = section.Code, Display = section.Display } } }, Entry = section.Entry };
                    this.sectionImageResult = section;
                }
                if (IsSectionReference("http://www.elmetro.or.kr/referral/file/test_result"))
                {
                    HSection section = new HSection();
                    section.Title = "검사결과";
                    section.Code = "30954-2";
                    section.System = "http://loinc.org";
                    section.Display = "검사결과";
                    section.Entry = section.CreateSectionReference("http://www.elmetro.or.kr/referral/file/test_result", this.apndFiles);
                    section.SectionComponent = new SectionComponent { Title = section.Title, Code = new CodeableConcept { Coding = new List<Coding> { new Coding { System = section.System, Code = section.Code, Display = section.Display } } }, Entry = section.Entry };
                    this.sectionTestResult = section;
                }
                if (IsSectionReference("http://www.elmetro.or.kr/referral/file/etc"))
                {
                    HSection section = new HSection();
                    section.Title = "기타";
                    section.Code = "11323-3";
                    section.System = "http://loinc.org";
                    section.Display = "기타";
                    section.Entry = section.CreateSectionReference("http://www.elmetro.or.kr/referral/file/etc", this.apndFiles);
                    section.SectionComponent = new SectionComponent { Title = section.Title, Code = new CodeableConcept { Coding = new List<Coding> { new Coding { System = section.System, Code = section.Code, Display = section.Display } } }, Entry = section.Entry };
                    this.sectionEtc = section;
                }
                // The discharge and two outpatient kinds are the attachment types Validation
                // allows only outside form 090.
                if (IsSectionReference("http://www.elmetro.or.kr/referral/file/discharge_summary"))
                {
                    HSection section = new HSection();
                    section.Title = "퇴원요약지";
                    section.Code = "34105-7";
                    section.System = "http://loinc.org";
                    section.Display = "퇴원요약지";
                    section.Entry = section.CreateSectionReference("http://www.elmetro.or.kr/referral/file/discharge_summary", this.apndFiles);
                    section.SectionComponent = new SectionComponent { Title = section.Title, Code = new CodeableConcept { Coding = new List<Coding> { new Coding { System = section.System, Code = section.Code, Display = section.Display } } }, Entry = section.Entry };
                    this.sectionDischarge = section;
                }
                if (IsSectionReference("http://www.elmetro.or.kr/referral/file/outpatient_initial_record"))
                {
                    HSection section = new HSection();
                    section.Title = "외래초진기록지";
                    section.Code = "34120-6";
                    section.System = "http://loinc.org";
                    section.Display = "외래초진기록지";
                    section.Entry = section.CreateSectionReference("http://www.elmetro.or.kr/referral/file/outpatient_initial_record", this.apndFiles);
                    section.SectionComponent = new SectionComponent { Title = section.Title, Code = new CodeableConcept { Coding = new List<Coding> { new Coding { System = section.System, Code = section.Code, Display = section.Display } } }, Entry = section.Entry };
                    this.sectionOutpatientInitial = section;
                }
                if (IsSectionReference("http://www.elmetro.or.kr/referral/file/outpatient_progress_record"))
                {
                    HSection section = new HSection();
                    section.Title = "외래경과기록지";
                    section.Code = "34131-3";
                    section.System = "http://loinc.org";
                    section.Display = "외래경과기록지";
                    section.Entry = section.CreateSectionReference("http://www.elmetro.or.kr/referral/file/outpatient_progress_record", this.apndFiles);
                    section.SectionComponent = new SectionComponent { Title = section.Title, Code = new CodeableConcept { Coding = new List<Coding> { new Coding { System = section.System, Code = section.Code, Display = section.Display } } }, Entry = section.Entry };
                    this.sectionOutpatientProgress = section;
                }
            }
        }
        /// <summary>
        /// Sets Type and the Composition reference: a fresh value from ResourceUtil.NewUUID for
        /// Create, otherwise "Composition/{CompositionID}". Run it before CreateResource and
        /// CreateCompositionEntry, which both read compositionReferenced.
        /// </summary>
        public void SetCompositionReferenceValue(HModelType type, string id = null)
        {
            if (type == HModelType.Create)
            {
                this.Type = type;
                this.CompositionReferenced = ResourceUtil.NewUUID();
            }
            else
            {
                this.Type = type;
                // The enum formats as its member name, so CompositionID "7" gives "Composition/7".
                this.CompositionReferenced = string.Format("{0}/{1}", HResourceTypeEnum.Composition, this.CompositionID);
            }
        }
        /// <summary>
        /// A lighter read of a ReferralRequest without a Bundle. Sender and recipients keep only
        /// their reference strings, because nothing is resolved. Only the number, sender
        /// departments, reason codings, visit type and sendback type are copied. There is no access
        /// gate and no Composition handling.
        /// </summary>
        public void ToApi(ReferralRequest referralRequest)
        {
            this.reqSdbkNo = referralRequest.Identifier[0].Value;
            if (referralRequest.Requester != null && referralRequest.Requester.Agent != null)
            {
                HYadm sndYadm = new HYadm();
                sndYadm.Referenced = referralRequest.Requester.Agent.Url.ToString();
                this.sndYadm = sndYadm;
            }
            if (referralRequest.Recipient != null && referralRequest.Recipient.Count() > 0)
            {
                // The array is sized to the recipient count and filled in reference order.
                HYadm[] hYadms = new HYadm[referralRequest.Recipient.Count()];
                for (int i = 0; referralRequest.Recipient.Count() > i; i++)
                {
                    HYadm hYadm = new HYadm();
                    hYadm.Referenced = referralRequest.Recipient[i].Url.ToString();
                    hYadms[i] = hYadm;
                }
                this.RcvYadms = hYadms;
            }
            //요청진료과목정보
            if (referralRequest.Specialty != null && referralRequest.Specialty.Coding != null && referralRequest.Specialty.Coding.Count() > 0)
            {
                foreach (Coding coding in referralRequest.Specialty.Coding)
                {
                    if (coding.System == "http://www.elmetro.or.kr/department")
                    {
                        HDept hDept = new HDept();
                        hDept.Code = coding.Code;
                        hDept.Name = coding.Display;
                        this.sndDept = hDept;
                    }
                    else if (coding.System == "http://www.elmetro.or.kr/department/datail")
                    {
                        HDept hDept = new HDept();
                        hDept.Code = coding.Code;
                        hDept.Name = coding.Display;
                        this.sndDeptDtl = hDept;
                    }
                }
            }
            // Same reason-coding routing as the constructor's form-090 branch.
            if (referralRequest.ReasonCode != null && referralRequest.ReasonCode.Count() > 0 && referralRequest.ReasonCode[0].Coding != null && referralRequest.ReasonCode[0].Coding.Count > 0)
            {
                foreach (Coding coding in referralRequest.ReasonCode[0].Coding)
                {
                    if (coding.System == "http://www.elmetro.or.kr/referral/sendback/reason/clinical")
                    {
                        this.DiagSdbkCliRs = ToSendbackReasonClinicalEnum(coding.Code);
                    }
                    else if (coding.System == "http://www.elmetro.or.kr/referral/sendback/reason/nonclinical")
                    {
                        this.DiagSdbkNonCliRs = ToSendbackReasonNonclinicalEnum(coding.Code);
                    }
                    else if (coding.System == "http://www.elmetro.or.kr/referral/sendback/reason/nonclinical_comment")
                    {
                        this.DiagSdbkNonCliRsTxt = coding.Display;
                    }
                }
            }
            if (referralRequest.Extension != null && referralRequest.Extension.Count() > 0)
            {
                foreach (var ext in referralRequest.Extension)
                {
                    if (ext.Url == "http://www.elmetro.or.kr/referral/visit_type")
                    {
                        this.VstTp = ToVisitTypeEnum(ext.Value.ToString());
                    }
                    else if (ext.Url == "http://www.elmetro.or.kr/referral/sendback/type")
                    {
                        this.SdbkTp = ToSendbackTypeEnum(ext.Value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as SetCompositionReferenceValue: Type is set, and the Composition reference
        /// becomes a new UUID or "Composition/{CompositionID}".
        /// </summary>
        public void SetConpositionReferenceValue(HModelType type, string id = null)
        {
            if (type == HModelType.Create)
            {
                this.Type = type;
                this.CompositionReferenced = ResourceUtil.NewUUID();
            }
            else
            {
                this.Type = type;
                this.CompositionReferenced = string.Format("{0}/{1}", HResourceTypeEnum.Composition, this.CompositionID);
            }
        }

        /// <summary>
        /// Sets Type and Referenced: a fresh UUID for Create, otherwise "ReferralRequest/{Id}", so
        /// Id "42" gives "ReferralRequest/42". CreateEntry reads both.
        /// </summary>
        public void SetReferenceValue(HModelType type)
        {
            if (type == HModelType.Create)
            {
                this.Type = type;
                this.Referenced = ResourceUtil.NewUUID();
            }
            else
            {
                this.Type = type;
                this.Referenced = string.Format("{0}/{1}", HResourceTypeEnum.ReferralRequest, this.Id);
            }
        }
        /// <summary>
        /// Returns true as soon as one attachment's entry resource is a Basic whose first extension
        /// URL equals extensionUri. Returns false when apndFiles is null or empty or nothing
        /// matches. Each HApndFile needs an EntryComponent, and each Basic at least one extension.
        /// </summary>
        private bool IsSectionReference(string extensionUri)
        {
            if (apndFiles != null)
            {
                foreach (HApndFile hApndFile in apndFiles)
                {
                    Bundle.EntryComponent entryComponent = hApndFile.EntryComponent;
                    if (entryComponent.Resource is Basic && (entryComponent.Resource as Basic).Extension[0].Url == extensionUri)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Maps "1" to Inpatient and "2" to Outpatient; null, empty and any other text give None.
        /// </summary>
        public HVstTpEnum ToVisitTypeEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
            {
                return HVstTpEnum.None;
            }
            if (value == "1")
            {
                return HVstTpEnum.Inpatient;
            }
            else if (value == "2")
            {
                return HVstTpEnum.Outpatient;
            }
            return HVstTpEnum.None;
        }
        /// <summary>
        /// Maps "1" through "9" to the nine insured types in the order listed. Anything else, null
        /// and empty included, gives None.
        /// </summary>
        public HInsuredTpEnum ToInsuredTpEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
            {
                return HInsuredTpEnum.None;
            }
            if (value == "1")
            {
                return HInsuredTpEnum.NHIS;
            }
            else if (value == "2")
            {
                return HInsuredTpEnum.NonChoiceMedicalAid;
            }
            else if (value == "3")
            {
                return HInsuredTpEnum.ChoiceMedicalAidByReqReturn;
            }
            else if (value == "4")
            {
                return HInsuredTpEnum.ChoiceMedicalAidByReqOther;
            }
            else if (value == "5")
            {
                return HInsuredTpEnum.ChoiceMedicalAidBySdbk;
            }
            else if (value == "6")
            {
                return HInsuredTpEnum.HomelessClinicByReqGeneral;
            }
            else if (value == "7")
            {
                return HInsuredTpEnum.HomelessClinicByReqTertiary;
            }
            else if (value == "8")
            {
                return HInsuredTpEnum.HomelessClinicBySdbk;
            }
            else if (value == "9")
            {
                return HInsuredTpEnum.AutomobileAccident;
            }
            return HInsuredTpEnum.None;
        }
        /// <summary>
        /// "1" gives Return and "2" gives Other; anything else gives None.
        /// </summary>
        public HSdbkYadmTpEnum ToSdbkYadmTpEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
            {
                return HSdbkYadmTpEnum.None;
            }
            if (value == "1")
            {
                return HSdbkYadmTpEnum.Return;
            }
            else if (value == "2")
            {
                return HSdbkYadmTpEnum.Other;
            }
            return HSdbkYadmTpEnum.None;
        }
        /// <summary>
        /// Splits on '/' and maps each piece, so the result has one entry per piece. "1/9" gives
        /// [Medication, Etc] and "1//3" gives [Medication, None, PostSurgery]. Unknown or empty
        /// pieces become None, which the 091 validation rejects. values must not be null.
        /// </summary>
        public HSdbkReasonEnum[] ToSdbkReasonEnum(string values)
        {
            string[] codes = values.Split('/');
            HSdbkReasonEnum[] sdbkRsns = new HSdbkReasonEnum[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                if (codes[i] == null || string.IsNullOrEmpty(codes[i]))
                {
                    sdbkRsns[i] = HSdbkReasonEnum.None;
                }
                else if (codes[i] == "1")
                {
                    sdbkRsns[i] = HSdbkReasonEnum.Medication;
                }
                else if (codes[i] == "2")
                {
                    sdbkRsns[i] = HSdbkReasonEnum.Intubation;
                }
                else if (codes[i] == "3")
                {
                    sdbkRsns[i] = HSdbkReasonEnum.PostSurgery;
                }
                else if (codes[i] == "4")
                {
                    sdbkRsns[i] = HSdbkReasonEnum.Wound;
                }
                else if (codes[i] == "5")
                {
                    sdbkRsns[i] = HSdbkReasonEnum.Rehabilitation;
                }
                else if (codes[i] == "6")
                {
                    sdbkRsns[i] = HSdbkReasonEnum.Hospice;
                }
                else if (codes[i] == "7")
                {
                    sdbkRsns[i] = HSdbkReasonEnum.Request;
                }
                else if (codes[i] == "8")
                {
                    sdbkRsns[i] = HSdbkReasonEnum.Ointment;
                }
                else if (codes[i] == "9")
                {
                    sdbkRsns[i] = HSdbkReasonEnum.Etc;
                }
                else
                {
                    sdbkRsns[i] = HSdbkReasonEnum.None;
                }
            }

            return sdbkRsns;
        }
        /// <summary>
        /// Form 090 codes: "Y" gives Yes, "N" gives No, anything else None. The comparison is
        /// case-sensitive, so "y" gives None.
        /// </summary>
        public HRpyReqEnum ToRpyReqEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
            {
                return HRpyReqEnum.None;
            }
            if (value == "N")
            {
                return HRpyReqEnum.No;
            }
            else if (value == "Y")
            {
                return HRpyReqEnum.Yes;
            }
            return HRpyReqEnum.None;
        }
        /// <summary>
        /// Two-digit codes: "01", "02" and "03" map in order. "1" without the leading zero gives
        /// None.
        /// </summary>
        public HSdbkTpEnum ToSendbackTypeEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
            {
                return HSdbkTpEnum.None;
            }
            if (value == "01")
            {
                return HSdbkTpEnum.ReturnOutPatient;
            }
            else if (value == "02")
            {
                return HSdbkTpEnum.TransferOutpatient;
            }
            else if (value == "03")
            {
                return HSdbkTpEnum.ReturnInpatient;
            }
            return HSdbkTpEnum.None;
        }
        /// <summary>
        /// "01" gives PostSurgery and "02" GeneralManagement; anything else gives None.
        /// </summary>
        public HDiagSdbkCliRsEnum ToSendbackReasonClinicalEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
            {
                return HDiagSdbkCliRsEnum.None;
            }
            if (value == "01")
            {
                return HDiagSdbkCliRsEnum.PostSurgery;
            }
            else if (value == "02")
            {
                return HDiagSdbkCliRsEnum.GeneralManagement;
            }
            return HDiagSdbkCliRsEnum.None;
        }
        /// <summary>
        /// "01" gives OutOfService, "02" Request and "03" Etc; anything else gives None.
        /// </summary>
        public HDiagSdbkNonCliRsEnum ToSendbackReasonNonclinicalEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
            {
                return HDiagSdbkNonCliRsEnum.None;
            }
            if (value == "01")
            {
                return HDiagSdbkNonCliRsEnum.OutOfService;
            }
            else if (value == "02")
            {
                return HDiagSdbkNonCliRsEnum.Request;
            }
            else if (value == "03")
            {
                return HDiagSdbkNonCliRsEnum.Etc;
            }
            return HDiagSdbkNonCliRsEnum.None;
        }
        /// <summary>
        /// Collects a reference to FullUrl for each Bundle entry whose resource is a Basic with
        /// extensionUri as its first extension URL, keeping entry order. Returns an empty list when
        /// none match.
        /// </summary>
        private List<ResourceReference> NewSectionReference(List<Bundle.EntryComponent> entrys, string extensionUri)
        {
            List<ResourceReference> sectionReferences = new List<ResourceReference>();
            foreach (Bundle.EntryComponent entryComponent in entrys)
            {
                if (entryComponent.Resource is Basic && (entryComponent.Resource as Basic).Extension[0].Url == extensionUri)
                {
                    sectionReferences.Add(new ResourceReference { Reference = entryComponent.FullUrl });
                }
            }
            return sectionReferences;
        }
        /// <summary>
        /// Checks the date inside ReqSdbkNo against today and a lower bound. Characters 8 to 13 of
        /// ReqSdbkNo and characters 2 to 7 of minDate are both parsed as yyMMdd, so a minDate
        /// written as yyyyMMdd contributes its two-digit year onward. Returns null when the date is
        /// neither in the future nor before the bound; the bound itself passes. ReqSdbkNo needs at
        /// least 14 and minDate at least 8 characters, and both slices must be valid dates.
        /// </summary>
        public ValidationResult DateValidation(string minDate)
        {
            ValidationResult result = null;
            // A null format provider means the current culture's calendar, which also decides the
            // century for the two-digit year.
            DateTime sendDate = DateTime.ParseExact(ReqSdbkNo.Substring(8, 6), "yyMMdd", null);
            DateTime limitDate = DateTime.ParseExact(minDate.Substring(2, 6), "yyMMdd", null);
            // The comparison is against today's local date, so a number dated today passes the
            // future check.
            if (sendDate > DateTime.Now.Date)
            {
                result = new ValidationResult();
                // The lambda body is a MemberExpression, so Member.Name yields "ReqSdbkNo" for
                // VariableName. The same idiom names the field in every result below.
                Expression<Func<object>> identity = () => ReqSdbkNo;
                result.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                result.ValidationType = HValidationTypeEnum.Value;
                result.Message = "의뢰/회송번호 오류 (미래일자로 전송)";
                result.MakeErrorCode();
            }
            else if (sendDate < limitDate)
            {//공휴일제외 3일 이전 자료로 전송
                result = new ValidationResult();
                Expression<Func<object>> identity = () => ReqSdbkNo;
                result.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                result.ValidationType = HValidationTypeEnum.Value;
                result.Message = "의뢰회송번호 오류 (공휴일제외 3일 이전 자료로 전송)";
                result.MakeErrorCode();
            }

            return result;
        }
        /// <summary>
        /// Collects every problem as a ValidationResult instead of stopping at the first; an empty
        /// list means valid. isCreate chooses create checks (patient and status required) or update
        /// checks (Id required). FomVer null or "090" versus "091" selects different field,
        /// recipient and attachment rules. For form 091 it also blanks the drug-caution and
        /// communicable-disease texts when their flags are false.
        /// </summary>
        public List<ValidationResult> Validation(bool isCreate = true)
        {
            List<ValidationResult> validationResults = new List<ValidationResult>();
            // A missing number is a Null error, and any length other than 19 is a Length error.
            // The characters themselves are not checked here.
            if (this.ReqSdbkNo == null)
            {
                ValidationResult reqSdbNoResult = new ValidationResult();
                Expression<Func<object>> identity = () => this.ReqSdbkNo;
                reqSdbNoResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                reqSdbNoResult.ValidationType = HValidationTypeEnum.Null;
                reqSdbNoResult.Message = "의뢰/회송번호 오류 (번호 누락)";
                reqSdbNoResult.MakeErrorCode();
                validationResults.Add(reqSdbNoResult);
            }
            else if (ReqSdbkNo.Length != 19)
            {
                ValidationResult accidentComCode = new ValidationResult();
                Expression<Func<object>> identity = () => this.ReqSdbkNo;
                accidentComCode.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                accidentComCode.ValidationType = HValidationTypeEnum.Length;
                accidentComCode.Message = "의뢰/회송번호오류 (형식 오류 (숫자 19자리))";
                accidentComCode.MakeErrorCode();
                validationResults.Add(accidentComCode);
            }

            //요양기관코드
            if (string.IsNullOrEmpty(this.YadmId))
            {
                // An empty YadmId is an error. Otherwise the first eight characters of ReqSdbkNo
                // must equal it, so YadmId "12345678" fails against a number starting "12345679".
                // Numbers shorter than eight characters skip this comparison.
                ValidationResult yadmIdResult = new ValidationResult();
                yadmIdResult.VariableName = "yadmId";
                yadmIdResult.ValidationType = HValidationTypeEnum.Null;
                yadmIdResult.Message = "입력 또는 수정하는 요양기관코드 누락";
                yadmIdResult.MakeErrorCode();
                validationResults.Add(yadmIdResult);
            }
            else if (this.ReqSdbkNo != null && this.ReqSdbkNo.Length >= 8 && !this.ReqSdbkNo.Substring(0, 8).Equals(YadmId))
            {
                ValidationResult reqSdbkNoresult = new ValidationResult();
                reqSdbkNoresult.VariableName = "ReqSdbkNo, yadmId";
                reqSdbkNoresult.ValidationType = HValidationTypeEnum.Value;
                reqSdbkNoresult.Message = "의뢰회송번호의 요양기관코드와 입력 또는 수정하는 요양기관코드와 일치하지 않음";
                reqSdbkNoresult.MakeErrorCode();
                validationResults.Add(reqSdbkNoresult);
            }
            // Create: the patient is required and is validated with an insured type. That type is
            // NHIS for form 090 and the Insured's own type, or None, for 091.
            if (isCreate)
            {
                //환자정보
                if (Ptnt == null)
                {
                    ValidationResult ptntValidationResult = new ValidationResult();
                    Expression<Func<object>> identity = () => Ptnt;
                    ptntValidationResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    ptntValidationResult.ValidationType = HValidationTypeEnum.Null;
                    ptntValidationResult.Message = "환자정보 누락";
                    ptntValidationResult.MakeErrorCode();
                    validationResults.Add(ptntValidationResult);
                }
                else
                {
                    if (FomVer == null || FomVer == "090")
                    {
                        validationResults.AddRange(ptnt.Validation(FomVer, HInsuredTpEnum.NHIS));
                    }
                    else
                    {
                        validationResults.AddRange(ptnt.Validation(FomVer, Insured != null ? Insured.InsuredTp : HInsuredTpEnum.None));
                    }
                }

                if (FomVer != null)
                {
                    // The status is checked only when FomVer is set, and it must be Active or
                    // Draft.
                    if (ReqSdbkStat == HReqSdbkStatEnum.None)
                    {
                        ValidationResult statValidationResult = new ValidationResult();
                        statValidationResult.VariableName = "ReqSdbkStat";
                        statValidationResult.ValidationType = HValidationTypeEnum.Null;
                        statValidationResult.Message = "회송서 상태 입력 필수[전송(ReqSdbkStatEnum.Active, 1) / 임시저장(ReqSdbkStatEnum.Draft, 9)]";
                        statValidationResult.MakeErrorCode();
                        validationResults.Add(statValidationResult);
                    }
                    else if (ReqSdbkStat != HReqSdbkStatEnum.Active && ReqSdbkStat != HReqSdbkStatEnum.Draft)
                    {
                        ValidationResult statValidationResult = new ValidationResult();
                        statValidationResult.VariableName = "ReqSdbkStat";
                        statValidationResult.ValidationType = HValidationTypeEnum.Value;
                        statValidationResult.Message = "회송서 작성 시 [전송(ReqSdbkStatEnum.Active, 1)  / 임시저장(ReqSdbkStatEnum.Draft, 9)] 이외의 상태 입력 불가 ";
                        statValidationResult.MakeErrorCode();
                        validationResults.Add(statValidationResult);
                    }
                }
            }
            else
            {
                // Update: the patient is optional but validated when present, and Id must be set.
                if (Ptnt != null)
                {
                    validationResults.AddRange(ptnt.ValidationUpd(FomVer));
                }
                if (string.IsNullOrEmpty(Id))
                {
                    ValidationResult idIdentity = new ValidationResult();
                    idIdentity.VariableName = "ReqSdbkRlyNo";
                    idIdentity.ValidationType = HValidationTypeEnum.Null;
                    idIdentity.Message = "의뢰회송중계번호 누락";
                    idIdentity.MakeErrorCode();
                    validationResults.Add(idIdentity);
                }
            }

            //송신요양기관
            if (SndYadm == null)
            {
                // The sender is required and is validated by its own rules.
                ValidationResult yadmResult = new ValidationResult();
                Expression<Func<object>> identity = () => this.SndYadm;
                yadmResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                yadmResult.ValidationType = HValidationTypeEnum.Null;
                yadmResult.Message = "송신 요양기관 누락";
                yadmResult.MakeErrorCode();
                validationResults.Add(yadmResult);
            }
            else
            {
                validationResults.AddRange(SndYadm.Validation());
            }
            //수신요양기관(리스트)
            if (RcvYadms == null)
            {
                // A null recipient list is reported here. The form-specific count checks below
                // skip null.
                ValidationResult yadmResult = new ValidationResult();
                Expression<Func<object>> identity = () => this.RcvYadms;
                yadmResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                yadmResult.ValidationType = HValidationTypeEnum.Null;
                yadmResult.Message = "수신요양기관 누락";
                yadmResult.MakeErrorCode();
                validationResults.Add(yadmResult);
            }

            //송신진료과
            if (SndDept == null)
            {
                // The sending department is required. In form 091, department code "01" also
                // requires the department detail.
                ValidationResult vldResult = new ValidationResult();
                Expression<Func<object>> identity = () => this.SndDept;
                vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                vldResult.ValidationType = HValidationTypeEnum.Null;
                vldResult.Message = "송신진료과 누락";
                vldResult.MakeErrorCode();
                validationResults.Add(vldResult);
            }
            else
            {
                validationResults.AddRange(SndDept.Validation("SndDept"));
                if (FomVer == "091" && !string.IsNullOrEmpty(SndDept.Code) && SndDept.Code.Equals("01"))
                {
                    if (SndDeptDtl == null)
                    {
                        ValidationResult vldResult = new ValidationResult();
                        Expression<Func<object>> identity = () => this.SndDeptDtl;
                        vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                        vldResult.ValidationType = HValidationTypeEnum.Null;
                        vldResult.Message = "송신기관의 세부진료과 누락";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    else
                    {
                        validationResults.AddRange(SndDeptDtl.Validation("DeptDtl"));
                    }
                }
            }

            //진료구분
            if (VstTp == HVstTpEnum.None)
            {
                // A visit type must be chosen, whatever the form.
                ValidationResult vldResult = new ValidationResult();
                vldResult.VariableName = "VstTp";
                vldResult.ValidationType = HValidationTypeEnum.Null;
                vldResult.Message = "진료구분 선택 누락";
                vldResult.MakeErrorCode();
                validationResults.Add(vldResult);
            }

            if (FomVer == null || FomVer == "090")
            {
                //수신요양기관(리스트)
                if (RcvYadms != null && RcvYadms.Count() > 3)
                {
                    // Form 090 allows at most three recipients. A longer list skips the duplicate
                    // and per-recipient checks.
                    ValidationResult yadmResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.RcvYadms;
                    yadmResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    yadmResult.ValidationType = HValidationTypeEnum.Size;
                    yadmResult.Message = "수신요양기관은 3건 까지 가능";
                    yadmResult.MakeErrorCode();
                    validationResults.Add(yadmResult);
                }
                else if (RcvYadms != null)
                {
                    //송신 요양기관과 수신요양기관이 동일
                    if (SndYadm != null)
                    {
                        // Reports at most one sender-equals-recipient error, stopping at the first
                        // matching recipient.
                        foreach (HYadm rcvYadm in this.rcvYadms)
                        {
                            if (sndYadm.Code == rcvYadm.Code)
                            {
                                ValidationResult vldResult = new ValidationResult();
                                Expression<Func<object>> identity = () => this.RcvYadms;
                                vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                                vldResult.ValidationType = HValidationTypeEnum.Value;
                                vldResult.Message = "송신 요양기관과 수신요양기관이 동일";
                                vldResult.MakeErrorCode();
                                validationResults.Add(vldResult);
                                break;
                            }
                        }
                    }

                    // Pairwise duplicate check on recipient codes. The inner break limits each i
                    // to one error, so codes [A, A, A] give two errors, one for i=0 and one for
                    // i=1.
                    for (int i = 0; RcvYadms.Count() > i; i++)
                    {
                        HYadm source = RcvYadms[i];
                        for (int j = i + 1; RcvYadms.Count() > j; j++)
                        {
                            HYadm target = RcvYadms[j];
                            if (source.Code == target.Code)
                            {
                                ValidationResult vldResult = new ValidationResult();
                                Expression<Func<object>> identity = () => this.RcvYadms;
                                vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                                vldResult.ValidationType = HValidationTypeEnum.Value;
                                vldResult.Message = "수신요양기관 중복";
                                vldResult.MakeErrorCode();
                                validationResults.Add(vldResult);
                                break;
                            }
                        }
                    }

                    // Each recipient is validated by its own rules.
                    foreach (HYadm rcvYadm in rcvYadms)
                    {
                        validationResults.AddRange(rcvYadm.Validation());
                    }

                }

                //중계의뢰의 사유
                if (Sick == null)
                {
                    // A diagnosis is required in both forms and is validated with the form
                    // version.
                    ValidationResult diagResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.Sick;
                    diagResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    diagResult.ValidationType = HValidationTypeEnum.Null;
                    diagResult.Message = "진단정보 누락";
                    diagResult.MakeErrorCode();
                    validationResults.Add(diagResult);
                }
                else
                {
                    validationResults.AddRange(Sick.Validation(FomVer));
                }
            }
            else
            {
                // Form 091 requires exactly one non-null recipient; a null list was already
                // reported above.
                if (RcvYadms != null && (RcvYadms.Count() != 1 || RcvYadms[0] == null))
                {
                    ValidationResult yadmResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.RcvYadms;
                    yadmResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    yadmResult.ValidationType = HValidationTypeEnum.Size;
                    yadmResult.Message = "회송수신요양기관은 1건만 가능";
                    yadmResult.MakeErrorCode();
                    validationResults.Add(yadmResult);
                }
                else if (RcvYadms != null)
                {
                    //송신 요양기관과 수신요양기관이 동일
                    if (SndYadm != null && (sndYadm.Code == rcvYadms[0].Code))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        Expression<Func<object>> identity = () => this.RcvYadms;
                        vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                        vldResult.ValidationType = HValidationTypeEnum.Value;
                        vldResult.Message = "송신 요양기관과 수신요양기관이 동일";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }

                    // With the single recipient in place, it runs its own validation too.
                    foreach (HYadm rcvYadm in rcvYadms)
                    {
                        validationResults.AddRange(rcvYadm.Validation());
                    }

                }
                //수신 담당진료과
                if (RcvDept == null)
                {
                    // Form 091 also requires the receiving department.
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.RcvDept;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "수신진료과 누락";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                else
                {
                    validationResults.AddRange(RcvDept.Validation("RcvDept"));
                }

                //중계의뢰의 사유
                if (Sick == null)
                {
                    ValidationResult diagResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.Sick;
                    diagResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    diagResult.ValidationType = HValidationTypeEnum.Null;
                    diagResult.Message = "진단정보 누락";
                    diagResult.MakeErrorCode();
                    validationResults.Add(diagResult);
                }
                else
                {
                    validationResults.AddRange(Sick.Validation(FomVer));
                }
            }

            //진료의사
            if (ChrgDr == null)
            {
                // The doctor is required and is validated by its own rules.
                ValidationResult vldResult = new ValidationResult();
                Expression<Func<object>> identity = () => this.ChrgDr;
                vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                vldResult.ValidationType = HValidationTypeEnum.Null;
                vldResult.Message = "의료진 정보 누락";
                vldResult.MakeErrorCode();
                validationResults.Add(vldResult);
            }
            else
            {
                validationResults.AddRange(chrgDr.Validation());
            }

            if (string.IsNullOrEmpty(PatStatDiagOpinTxt))
            {
                // The assessment text is required and limited to 4000 bytes in Encoding.Default,
                // so the limit depends on the platform's default encoding. 1500 characters of
                // three bytes each give 4500 bytes and fail, while the same text at two bytes per
                // character gives 3000 and passes.
                ValidationResult vldResult = new ValidationResult();
                Expression<Func<object>> identity = () => this.PatStatDiagOpinTxt;
                vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                vldResult.ValidationType = HValidationTypeEnum.Null;
                vldResult.Message = " 진료 소견 누락";
                vldResult.MakeErrorCode();
                validationResults.Add(vldResult);
            }
            else
            {
                if (!string.IsNullOrEmpty(PatStatDiagOpinTxt) && System.Text.Encoding.Default.GetBytes(PatStatDiagOpinTxt).Length > 4000)
                {
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.PatStatDiagOpinTxt;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Length;
                    vldResult.Message = "진료 소견 최대 크기 초과(4000byte)";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
            }

            //치료 및 검사결과
            if (!string.IsNullOrEmpty(TretExmHistTxt) && System.Text.Encoding.Default.GetBytes(TretExmHistTxt).Length > 500)
            {
                // The three history texts are optional, each limited to 500 bytes by the same byte
                // count.
                ValidationResult vldResult = new ValidationResult();
                Expression<Func<object>> identity = () => this.TretExmHistTxt;
                vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                vldResult.ValidationType = HValidationTypeEnum.Length;
                vldResult.Message = "치료 및 검사결과 최대 크기 초과(500byte)";
                vldResult.MakeErrorCode();
                validationResults.Add(vldResult);
            }
            //과거력 및 투약력
            if (!string.IsNullOrEmpty(AnmnHotmTxt) && System.Text.Encoding.Default.GetBytes(AnmnHotmTxt).Length > 500)
            {
                ValidationResult vldResult = new ValidationResult();
                Expression<Func<object>> identity = () => this.AnmnHotmTxt;
                vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                vldResult.ValidationType = HValidationTypeEnum.Length;
                vldResult.Message = "과거력 및 투약력 최대 크기 초과(500byte)";
                vldResult.MakeErrorCode();
                validationResults.Add(vldResult);
            }
            //가족력 및 알러지
            if (!string.IsNullOrEmpty(FamHistAlrgTxt) && System.Text.Encoding.Default.GetBytes(FamHistAlrgTxt).Length > 500)
            {
                ValidationResult vldResult = new ValidationResult();
                Expression<Func<object>> identity = () => this.FamHistAlrgTxt;
                vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                vldResult.ValidationType = HValidationTypeEnum.Length;
                vldResult.Message = "가족력 및 알러지 최대 크기 초과(500byte)";
                vldResult.MakeErrorCode();
                validationResults.Add(vldResult);
            }

            if (FomVer == null || FomVer == "090")
            {
                // Form 090 requires the sendback type and both reason kinds.
                if (this.SdbkTp == HSdbkTpEnum.None)
                {
                    ValidationResult vldResult = new ValidationResult();
                    vldResult.VariableName = "SdbkTp";
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "회송유형 선택 누락";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                if (this.DiagSdbkCliRs == HDiagSdbkCliRsEnum.None)
                {
                    ValidationResult vldResult = new ValidationResult();
                    vldResult.VariableName = "DiagSdbkCliRs";
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "의뢰사유의 임상적 사유(DiagSdbkCliRs) 선택 누락";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                if (this.DiagSdbkNonCliRs == HDiagSdbkNonCliRsEnum.None)
                {
                    ValidationResult vldResult = new ValidationResult();
                    vldResult.VariableName = "DiagSdbkNonCliRs";
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "의뢰사유의 비임상적 사유(DiagSdbkNonCliRs)를 선택";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                else if (this.DiagSdbkNonCliRs != HDiagSdbkNonCliRsEnum.None && this.DiagSdbkNonCliRs != HDiagSdbkNonCliRsEnum.Etc && !string.IsNullOrEmpty(this.DiagSdbkNonCliRsTxt))
                {
                    // A non-clinical reason other than Etc must not carry free text; text is
                    // allowed only together with Etc.
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.DiagSdbkNonCliRsTxt;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Value;
                    vldResult.Message = "비임상적 사유의 기타 사유 내용 삭제";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                if (!string.IsNullOrEmpty(this.DiagSdbkNonCliRsTxt) && System.Text.Encoding.Default.GetBytes(this.DiagSdbkNonCliRsTxt).Length > 1000)
                {
                    // Form 090 free-text fields are limited to 1000 bytes each.
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.DiagSdbkNonCliRsTxt;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Length;
                    vldResult.Message = "의뢰회송의 비임상적 사유 기타내용 최대 크기 초과(1000byte)";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                if (this.EtcApndYn == false && !string.IsNullOrEmpty(this.EtcApndTxt))
                {
                    // Attachment comment text is allowed only when EtcApndYn is set.
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.EtcApndTxt;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Value;
                    vldResult.Message = "비전자적 방식에 기타 내용 삭제";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                if (!string.IsNullOrEmpty(this.EtcApndTxt) && System.Text.Encoding.Default.GetBytes(this.EtcApndTxt).Length > 1000)
                {
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.EtcApndTxt;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Length;
                    vldResult.Message = "별도전달 첨부자료 기타내용 최대 크기 초과(1000byte)";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                if (!string.IsNullOrEmpty(this.EtcDlvrTxt) && System.Text.Encoding.Default.GetBytes(this.EtcDlvrTxt).Length > 1000)
                {
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.EtcDlvrTxt;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Length;
                    vldResult.Message = "기타전달사항 최대 크기 초과(1000byte)";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
            }
            else
            {
                if (this.SdbkYadmTp == HSdbkYadmTpEnum.None)
                {
                    // Form 091 requires the institution type and the clinic type.
                    ValidationResult vldResult = new ValidationResult();
                    vldResult.VariableName = "SdbkYadmTp";
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "회송기관유형 선택필수";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                if (this.SdbkClinicTp == HVstTpEnum.None)
                {
                    ValidationResult vldResult = new ValidationResult();
                    vldResult.VariableName = "SdbkClinicTp";
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "회송진료형태유형 선택필수";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                if (this.SdbkReasons == null || this.SdbkReasons.Length == 0)
                {
                    // At least one reason is required. Each None entry and each Etc entry without
                    // detail text adds its own error, so [Etc, Etc] with no text gives two.
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.SdbkReasons;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "회송사유 1개이상 선택필수";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                else
                {
                    for (int i = 0; i < this.SdbkReasons.Length; i++)
                    {
                        if (this.SdbkReasons[i] == HSdbkReasonEnum.None)
                        {
                            ValidationResult vldResult = new ValidationResult();
                            Expression<Func<object>> identity = () => this.SdbkReasons;
                            vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                            vldResult.ValidationType = HValidationTypeEnum.Null;
                            vldResult.Message = "회송사유에는 None 항목(값: 0)을 선택할 수 없습니다.";
                            vldResult.MakeErrorCode();
                            validationResults.Add(vldResult);
                        }
                        else if (this.SdbkReasons[i] == HSdbkReasonEnum.Etc && string.IsNullOrEmpty(this.SdbkReasonEtcTxt))
                        {
                            ValidationResult vldResult = new ValidationResult();
                            Expression<Func<object>> identity = () => this.SdbkReasonEtcTxt;
                            vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                            vldResult.ValidationType = HValidationTypeEnum.Null;
                            vldResult.Message = "회송사유에 기타가 있을 경우 기타상세를 입력바랍니다.";
                            vldResult.MakeErrorCode();
                            validationResults.Add(vldResult);
                        }
                    }
                }
                if (SndDept != null && string.IsNullOrEmpty(SndDept.FromDate))
                {
                    // With a sending department, FromDate is required and must be eight
                    // characters. Only the length is checked, not whether it is a real date.
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.SndDept.FromDate;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "진료시작일 누락";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                else if (SndDept != null && SndDept.FromDate.Length != 8)
                {
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.SndDept.FromDate;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "진료시작일은 8자리(yyyymmdd)형식이어야 합니다.";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }

                if (this.VstTp == HVstTpEnum.None)
                {
                    ValidationResult vldResult = new ValidationResult();
                    vldResult.VariableName = "VstTp";
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "진료구분 선택필수";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                //외래일 경우 진료종료일 불가
                if (this.VstTp == HVstTpEnum.Outpatient)
                {
                    if (SndDept != null && !string.IsNullOrEmpty(SndDept.ToDate))
                    {
                        // For an outpatient visit ToDate must be empty. For any other visit type a
                        // given ToDate must be eight characters.
                        ValidationResult vldResult = new ValidationResult();
                        Expression<Func<object>> identity = () => this.SndDept.ToDate;
                        vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                        vldResult.ValidationType = HValidationTypeEnum.Value;
                        vldResult.Message = "외래일 경우 진료종료일 입력불가. null기재요망";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                }
                else
                {
                    if (SndDept != null && !string.IsNullOrEmpty(SndDept.ToDate) && SndDept.ToDate.Length != 8)
                    {
                        ValidationResult vldResult = new ValidationResult();
                        Expression<Func<object>> identity = () => this.SndDept.ToDate;
                        vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                        vldResult.ValidationType = HValidationTypeEnum.Null;
                        vldResult.Message = "진료종료일은 8자리(yyyymmdd)형식이어야 합니다.";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                }

                if (this.RpyReq == HRpyReqEnum.None)
                {
                    // The reply request must be chosen in form 091.
                    ValidationResult vldResult = new ValidationResult();
                    vldResult.VariableName = "RpyReq";
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "회신요청 선택필수";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                if (this.DrugCaution == true)
                {
                    // With the flag set, the text is required and limited to 500 bytes.
                    if (string.IsNullOrEmpty(this.DrugCautionTxt))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        Expression<Func<object>> identity = () => this.DrugCautionTxt;
                        vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                        vldResult.ValidationType = HValidationTypeEnum.Null;
                        vldResult.Message = "주의 의약품 유무 Y일경우 입력";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    else if (!string.IsNullOrEmpty(this.DrugCautionTxt) && System.Text.Encoding.Default.GetBytes(this.DrugCautionTxt).Length > 500)
                    {
                        ValidationResult vldResult = new ValidationResult();
                        Expression<Func<object>> identity = () => this.DrugCautionTxt;
                        vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                        vldResult.ValidationType = HValidationTypeEnum.Length;
                        vldResult.Message = "주의 의약품 내용 최대 크기 초과(500byte)";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                }
                else
                {
                    // Validation changes the model here: an unset flag clears the text, so later
                    // output carries an empty detail.
                    this.DrugCautionTxt = "";
                }
                if (this.ComuDisease == true)
                {
                    if (string.IsNullOrEmpty(this.ComuDiseaseTxt))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        Expression<Func<object>> identity = () => this.ComuDiseaseTxt;
                        vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                        vldResult.ValidationType = HValidationTypeEnum.Null;
                        vldResult.Message = "감염병 유무 Y일경우 입력";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    else if (!string.IsNullOrEmpty(this.ComuDiseaseTxt) && System.Text.Encoding.Default.GetBytes(this.ComuDiseaseTxt).Length > 500)
                    {
                        ValidationResult vldResult = new ValidationResult();
                        Expression<Func<object>> identity = () => this.ComuDiseaseTxt;
                        vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                        vldResult.ValidationType = HValidationTypeEnum.Length;
                        vldResult.Message = "감염병 내용 최대 크기 초과(500byte)";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                }
                else
                {
                    // Same clearing for the communicable-disease text.
                    this.ComuDiseaseTxt = "";
                }
                //자격정보
                if (Insured == null)
                {
                    // Insured and partner are required in form 091, while reservation is optional.
                    // Each object that is present runs its own validation.
                    ValidationResult vldResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.Insured;
                    vldResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    vldResult.ValidationType = HValidationTypeEnum.Null;
                    vldResult.Message = "자격정보 기재필수";
                    vldResult.MakeErrorCode();
                    validationResults.Add(vldResult);
                }
                else
                {
                    validationResults.AddRange(Insured.Validation());
                }
                //예약정보
                if (Reservation != null)
                {
                    validationResults.AddRange(Reservation.Validation());
                }
                //담당자정보
                if (Partner == null)
                {
                    ValidationResult partnerResult = new ValidationResult();
                    Expression<Func<object>> identity = () => this.Partner;
                    partnerResult.VariableName = (identity.Body as System.Linq.Expressions.MemberExpression).Member.Name;
                    partnerResult.ValidationType = HValidationTypeEnum.Null;
                    partnerResult.Message = "담당자 정보 누락";
                    partnerResult.MakeErrorCode();
                    validationResults.Add(partnerResult);
                }
                else
                {
                    validationResults.AddRange(Partner.Validation());
                }
            }
            if (this.ApndFiles != null)
            {
                foreach (HApndFile apndFile in this.apndFiles)
                {
                    // Each attachment runs its own validation, whatever the form.
                    validationResults.AddRange(apndFile.Validation());
                }
            }

            // chkType records whether every attachment has a numeric FileSz and an allowed type.
            // The size totals below run only then, because ChkApndFileSz converts FileSz with
            // Convert.ToInt64, which throws on non-numeric text.
            bool chkType = true;
            if (this.ApndFiles != null)
            {
                foreach (HApndFile apndFile in this.apndFiles)
                {
                    if (string.IsNullOrEmpty(apndFile.FileSz) || !apndFile.FileSz.IsNumeric())
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "FileSz";
                        vldResult.ValidationType = HValidationTypeEnum.Type;
                        vldResult.Message = "첨부파일 크기가 없거나 숫자의 형태가 아닙니다.";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                        chkType = false;
                    }

                    if (FomVer == null || FomVer == "090")
                    {
                        // Form 090 rejects None and the discharge and two outpatient kinds. Form
                        // 091 below rejects None, Assessment and MedicalRecordFile.
                        if (apndFile.FileTp == HFileTpEnum.None || apndFile.FileTp == HFileTpEnum.DischargeSummary || apndFile.FileTp == HFileTpEnum.OutpatientInitFile || apndFile.FileTp == HFileTpEnum.OutpatientProgFile)
                        {
                            ValidationResult vldResult = new ValidationResult();
                            vldResult.VariableName = "HFileTpEnum";
                            vldResult.ValidationType = HValidationTypeEnum.Type;
                            vldResult.Message = "유효하지 않은 파일 유형입니다.";
                            vldResult.MakeErrorCode();
                            validationResults.Add(vldResult);
                            chkType = false;
                        }
                    }
                    else
                    {
                        if (apndFile.FileTp == HFileTpEnum.None || apndFile.FileTp == HFileTpEnum.Assessment || apndFile.FileTp == HFileTpEnum.MedicalRecordFile)
                        {
                            ValidationResult vldResult = new ValidationResult();
                            vldResult.VariableName = "HFileTpEnum";
                            vldResult.ValidationType = HValidationTypeEnum.Type;
                            vldResult.Message = "유효하지 않은 파일 유형입니다.";
                            vldResult.MakeErrorCode();
                            validationResults.Add(vldResult);
                            chkType = false;
                        }
                        // In form 091, an image attachment needs an image type, and type ETC also
                        // needs EtcImgTxt.
                        if (apndFile.FileTp == HFileTpEnum.ImageResultFile)
                        {
                            if (apndFile.ImgTp == HImgTpEnum.None)
                            {
                                ValidationResult vldResult = new ValidationResult();
                                vldResult.VariableName = "HImgTpEnum";
                                vldResult.ValidationType = HValidationTypeEnum.Type;
                                vldResult.Message = "영상 첨부 시 영상종류를 선택해 주시기 바랍니다.";
                                vldResult.MakeErrorCode();
                                validationResults.Add(vldResult);
                                chkType = false;
                            }
                            else if (apndFile.ImgTp == HImgTpEnum.ETC && string.IsNullOrEmpty(apndFile.EtcImgTxt))
                            {
                                ValidationResult vldResult = new ValidationResult();
                                vldResult.VariableName = "EtcImgTxt";
                                vldResult.ValidationType = HValidationTypeEnum.Type;
                                vldResult.Message = "영상종류가 기타일 경우 기타 정보를 입력하시기 바랍니다.";
                                vldResult.MakeErrorCode();
                                validationResults.Add(vldResult);
                                chkType = false;
                            }
                        }
                    }
                }
            }

            if (chkType == true)
            {
                if (FomVer == null || FomVer == "090")
                {
                    // Limits are totals per attachment type in MB: 50 for each kind, and 500 for
                    // images in form 090.
                    if (!ChkApndFileSz(HFileTpEnum.Assessment, 50))
                    {
                        ValidationResult vldResult = new ValidationResult();

                        vldResult.VariableName = "Assessment";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "파일첨부는 최대 50M 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.MedicalRecordFile, 50))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "MedicalRecordFile";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "진료기록부 파일 첨부는 최대 50M 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.TestResultFile, 50))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "TestResultFile";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "검사결과 파일 첨부는 최대 50M 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.ImageResultFile, 500))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "ImageResultFile";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "영상자료 파일 첨부는 최대 500MB 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.EtcFile, 50))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "EtcFile";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "기타 파일 첨부는 최대 50M 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                }
                else
                {
                    // Form 091: 50 MB per kind. Images are checked separately against a 1000 MB
                    // limit that counts only some files.
                    if (!ChkApndFileSz(HFileTpEnum.DischargeSummary, 50))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "DischargeSummary";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "퇴원요약지 파일첨부는 최대 50M 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.OutpatientInitFile, 50))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "OutpatientInitFile";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "외래초진기록지 파일 첨부는 최대 50M 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.OutpatientProgFile, 50))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "OutpatientProgFile";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "외래경과기록지 파일 첨부는 최대 50M 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.TestResultFile, 50))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "TestResultFile";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "검사결과 파일 첨부는 최대 50M 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.EtcFile, 50))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "EtcFile";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "기타 파일 첨부는 최대 50M 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                    // Only image files with neither Id nor UpFlag count toward this limit; see
                    // ChkApndFileSzImageResult.
                    if (!ChkApndFileSzImageResult(1000))
                    {
                        ValidationResult vldResult = new ValidationResult();
                        vldResult.VariableName = "ImageResultFile";
                        vldResult.ValidationType = HValidationTypeEnum.Size;
                        vldResult.Message = "영상자료 파일 첨부는 최대 1GB 까지 가능";
                        vldResult.MakeErrorCode();
                        validationResults.Add(vldResult);
                    }
                }
            }
            return validationResults;
        }
        /// <summary>
        /// Sums FileSz of every attachment of the given type and compares the total with limitSize
        /// megabytes. 50 becomes 52,428,800 bytes, so two 30,000,000-byte files (60,000,000) fail.
        /// limitSize is multiplied as an int, so values up to 2047 fit, while the sum itself is a
        /// long. Returns true when there are no attachments.
        /// </summary>
        private bool ChkApndFileSz(HFileTpEnum type, int limitSize)
        {
            bool ret = true;
            long sum = 0;
            if (this.ApndFiles != null)
            {
                foreach (HApndFile apndFile in this.apndFiles)
                {
                    if (apndFile.FileTp == type)
                    {
                        // Convert.ToInt64 parses the size text; Validation calls this only after
                        // checking that every FileSz is numeric.
                        sum += Convert.ToInt64(apndFile.FileSz);
                    }
                }
            }
            // Megabytes to bytes: 500 becomes 524,288,000.
            limitSize = limitSize * 1024 * 1024;
            if (sum > limitSize)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Same total as ChkApndFileSz for ImageResultFile, but files that already have an Id or an
        /// UpFlag are left out. 1000 becomes 1,048,576,000 bytes.
        /// </summary>
        private bool ChkApndFileSzImageResult(int limitSize)
        {
            bool ret = true;
            long sum = 0;
            if (this.ApndFiles != null)
            {
                foreach (HApndFile apndFile in this.apndFiles)
                {
                    if (apndFile.FileTp == HFileTpEnum.ImageResultFile
                        && string.IsNullOrEmpty(apndFile.Id)
                        && string.IsNullOrEmpty(apndFile.UpFlag))
                    {
                        sum += Convert.ToInt64(apndFile.FileSz);
                    }
                }
            }
            limitSize = limitSize * 1024 * 1024;
            if (sum > limitSize)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns true when any attachment has type Assessment, and false when there are none.
        /// </summary>
        private bool ChkAssessmentFile()
        {
            bool ret = false;
            if (this.ApndFiles != null && this.ApndFiles.Length > 0)
            {
                foreach (HApndFile apndFile in apndFiles)
                {
                    if (apndFile.FileTp == HFileTpEnum.Assessment)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Drops the references to the two FHIR resources. Nothing unmanaged is released, and the
        /// sections and entry components stay. A later CreateResource or CreateCompositionResource
        /// starts from new resources.
        /// </summary>
        public void Dispose()
        {
            if (composition != null)
            {
                composition = null;
            }
            if (referralRequest != null)
            {
                referralRequest = null;
            }
        }
    }
}
