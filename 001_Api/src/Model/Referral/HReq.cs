/*
 * Maps a referral request in both directions between a FHIR Bundle and a flat, serializable model.
 * The bundle constructor pulls the ReferralRequest and Composition out of a bundle and resolves
 * the patient, diagnosis, organizations and doctor they reference. It then reads coded values and
 * extensions according to the form version in FomVer ("090" or "091"), and reads less detail when
 * the caller's institution code is neither the sender nor, once completed, the receiver.
 * CreateSection, CreateCompositionResource and CreateResource rebuild both FHIR resources from the
 * fields, and the reference and entry methods wrap them for a bundle. Validation returns every
 * rule breach as a list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Abstract;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Hl7.Fhir.Model;
using Elmetro.Di.Api.Enum;
using Newtonsoft.Json;

namespace Elmetro.Di.Api.Model.Referral
{
    using Extension = Hl7.Fhir.Model.Extension;

    /// <summary>
    /// State lives in private backing fields behind plain pass-through properties. Because the
    /// class carries DataContract, serializers that honour it, such as DataContractSerializer and
    /// Json.NET's opt-in mode, write only members marked DataMember. The FHIR resources, the
    /// section objects, ApiMessage and the composition identifiers are therefore working state for
    /// FHIR conversion and stay out of the serialized form.
    /// </summary>
    [DataContract()]
    [Guid("0BE0A73C-7A0F-438D-A432-3F0A5D1E6956")]
    public class HReq : AbstractResource, IDisposable
    {
        /// <summary>
        /// The two FHIR resources the model is read from or written to. The bundle constructor
        /// fills them from bundle entries. CreateResource and CreateCompositionResource create them
        /// when they are null, then overwrite their contents.
        /// </summary>
        private ReferralRequest referralRequest;
        private Composition composition;
        /// <summary>
        /// Bundle entry produced by CreateCompositionEntry. The ReferralRequest's own entry goes
        /// into the EntryComponent inherited from the base class.
        /// </summary>
        private Bundle.EntryComponent compositionEntryComponent;

        /// <summary>
        /// Attachment sections that CreateSection builds from ApndFiles and
        /// CreateCompositionResource appends to the Composition. Each one stays null until some
        /// attachment carries its category URI.
        /// </summary>
        private HSection sectionAssessment;
        private HSection sectionMedicalRecord;
        private HSection sectionTestResult;
        private HSection sectionImageResult;

        private HSection sectionEtc;
        private HSection patientStatusOpinion;

        private HSection sectionDischarge;
        private HSection sectionOutpatientInitial;
        private HSection sectionOutpatientProgress;
        /// <summary>
        /// Set only on the bundle constructor's restricted paths, together with CotntRstrcYn.
        /// </summary>
        private string apiMessage;
        private string compositionID;
        /// <summary>
        /// Reference string for the Composition. It is "Composition/{id}" after reading a bundle or
        /// preparing an update, and a fresh UUID when preparing a create. CreateResource puts it
        /// into SupportingInfo, and CreateCompositionEntry uses it as the entry reference.
        /// </summary>
        private string compositionReferenced;
        private string yadmId;
        /// <summary>
        /// Status handed to the bundle constructor or set by callers. Validation limits it to
        /// Active or Draft on create, when a form version is present.
        /// </summary>
        private HReqSdbkStatEnum reqSdbkStat;
        private HPtnt ptnt;
        private HChrgDr chrgDr;
        private HYadm rcvYadm;
        private HDept sndDept;
        private HDept sndDeptDtl;
        private HYadm sndYadm;
        private HSick sick;
        private HApndFile[] apndFiles;
        /// <summary>
        /// Referral number. Validation requires exactly 19 characters whose first 8 equal YadmId.
        /// DateValidation reads characters 8 to 13 as a yyMMdd date.
        /// </summary>
        private string reqSdbkNo;
        private HDiagReqCliRsEnum diagReqCliRs;
        private string diagReqCliRsTxt;
        private HDiagReqNonCliRsEnum diagReqNonCliRs;
        private string diagReqNonCliRsTxt;
        /// <summary>
        /// Backs both the RpyReqCd and the RpyReq properties, so setting either one changes the
        /// other. The 090 path reads and writes it through RpyReqCd, and the 091 path through
        /// RpyReq.
        /// </summary>
        private HRpyReqEnum rpyReq;
        /// <summary>
        /// 090 attachment flags, read from Composition extensions by the bundle constructor and
        /// written back by CreateCompositionResource on the 090 path.
        /// </summary>
        private bool diagRcdApndYn;
        private bool tstRstApndYn;
        private bool imgApndYn;
        private bool etcApndYn;
        private string etcApndTxt;
        private string reqRsTxt;
        private string tretExmHistTxt;
        private string anmnHotmTxt;
        private string famHistAlrgTxt;
        private string etcDlvrTxt;
        private HPtntCurStatEnum ptntCurStat;
        private bool cotntRstrcYn;
        /// <summary>
        /// Form version string taken from the form-release extension. "090" and "091" select
        /// different extension sets when reading, writing and validating. CreateResource,
        /// CreateCompositionResource and most of Validation treat null like "090".
        /// </summary>
        private string fomVer;
        private HDept rcvDept;
        private HDept rcvDeptDtl;
        private HReqYadmTpEnum reqYadmTp;
        private HVstTpEnum vstTp;
        /// <summary>
        /// Several request reasons, carried in FHIR as one slash-separated string. See
        /// ToRequestReasonEnum for the parse and CreateResource for the join.
        /// </summary>
        private HReqReasonEnum[] reqReasons;
        private string reqReasonEtcTxt;
        private bool drugCaution;
        private string drugCautionTxt;
        private bool comuDisease;
        private string comuDiseaseTxt;
        private HEForm[] eForms;
        private bool dscSumApndYn;
        private bool outInitApndYn;
        private bool outProgApndYn;
        private bool spcCliYn;
        /// <summary>
        /// Insurance, reservation and partner details. The bundle constructor creates an empty
        /// instance of each before it reads extensions, so its assignments into them need no null
        /// checks.
        /// </summary>
        private HInsured insured;
        private HReservation reservation;
        private HPartner partner;

        public ReferralRequest ReferralRequest { get => referralRequest; set => referralRequest = value; }
        public Composition Composition { get => composition; set => composition = value; }
        public Bundle.EntryComponent CompositionEntryComponent { get => compositionEntryComponent; set => compositionEntryComponent = value; }
        public HSection SectionAssessment { get => sectionAssessment; set => sectionAssessment = value; }
        public HSection SectionMedicalRecord { get => sectionMedicalRecord; set => sectionMedicalRecord = value; }
        public HSection SectionTestResult { get => sectionTestResult; set => sectionTestResult = value; }
        public HSection SectionImageResult { get => sectionImageResult; set => sectionImageResult = value; }
        public HSection SectionEtc { get => sectionEtc; set => sectionEtc = value; }
        public HSection PatientStatusOpinion { get => patientStatusOpinion; set => patientStatusOpinion = value; }
        public HSection SectionDischarge { get => sectionDischarge; set => sectionDischarge = value; }
        public HSection SectionOutpatientInitial { get => sectionOutpatientInitial; set => sectionOutpatientInitial = value; }
        public HSection SectionOutpatientProgress { get => sectionOutpatientProgress; set => sectionOutpatientProgress = value; }
        public string ApiMessage { get => apiMessage; set => apiMessage = value; }
        public string CompositionID { get => compositionID; set => compositionID = value; }
        public string CompositionReferenced { get => compositionReferenced; set => compositionReferenced = value; }

        /// <summary>
        /// The caller's institution code as a data member. The bundle constructor takes its yadmId
        /// as a separate argument and does not set this property. Validation compares this property
        /// with the first 8 characters of ReqSdbkNo.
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
        public HYadm RcvYadm { get => rcvYadm; set => rcvYadm = value; }

        [DataMember]
        public HDept SndDept { get => sndDept; set => sndDept = value; }

        [DataMember]
        public HDept SndDeptDtl { get => sndDeptDtl; set => sndDeptDtl = value; }

        [DataMember]
        public HYadm SndYadm { get => sndYadm; set => sndYadm = value; }

        [DataMember]
        public HSick Sick { get => sick; set => sick = value; }

        [DataMember]
        public HApndFile[] ApndFiles { get => apndFiles; set => apndFiles = value; }

        [DataMember]
        public string ReqSdbkNo { get => reqSdbkNo; set => reqSdbkNo = value; }

        [DataMember]
        public HDiagReqCliRsEnum DiagReqCliRs { get => diagReqCliRs; set => diagReqCliRs = value; }

        [DataMember]
        public string DiagReqCliRsTxt { get => diagReqCliRsTxt; set => diagReqCliRsTxt = value; }

        [DataMember]
        public HDiagReqNonCliRsEnum DiagReqNonCliRs { get => diagReqNonCliRs; set => diagReqNonCliRs = value; }

        [DataMember]
        public string DiagReqNonCliRsTxt { get => diagReqNonCliRsTxt; set => diagReqNonCliRsTxt = value; }

        /// <summary>
        /// Shares the rpyReq field with RpyReq further down, so the data contract carries the same
        /// value under two member names.
        /// </summary>
        [DataMember]
        public HRpyReqEnum RpyReqCd { get => rpyReq; set => rpyReq = value; }

        [DataMember]
        public HPtntCurStatEnum PtntCurStat { get => ptntCurStat; set => ptntCurStat = value; }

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
        public string ReqRsTxt { get => reqRsTxt; set => reqRsTxt = value; }

        [DataMember]
        public string TretExmHistTxt { get => tretExmHistTxt; set => tretExmHistTxt = value; }

        [DataMember]
        public string AnmnHotmTxt { get => anmnHotmTxt; set => anmnHotmTxt = value; }

        [DataMember]
        public string FamHistAlrgTxt { get => famHistAlrgTxt; set => famHistAlrgTxt = value; }

        [DataMember]
        public string EtcDlvrTxt { get => etcDlvrTxt; set => etcDlvrTxt = value; }

        /// <summary>
        /// True when the bundle constructor withheld detail because yadmId matched neither the
        /// sender nor the receiver of a completed referral, or because the form version was
        /// unrecognised. It is set false once the full-detail Composition path starts.
        /// </summary>
        [DataMember]
        public bool CotntRstrcYn { get => cotntRstrcYn; set => cotntRstrcYn = value; }

        [DataMember]
        public string FomVer { get => fomVer; set => fomVer = value; }

        [DataMember]
        public HDept RcvDept { get => rcvDept; set => rcvDept = value; }

        [DataMember]
        public HDept RcvDeptDtl { get => rcvDeptDtl; set => rcvDeptDtl = value; }

        /// <summary>
        /// Gives these three members fixed lower-camel-case names in Json.NET output instead of
        /// their property names.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "reqYadmTp")]
        public HReqYadmTpEnum ReqYadmTp { get => reqYadmTp; set => reqYadmTp = value; }

        [DataMember]
        [JsonProperty(PropertyName = "vstTp")]
        public HVstTpEnum VstTp { get => vstTp; set => vstTp = value; }

        [DataMember]
        [JsonProperty(PropertyName = "reqReasons")]
        public HReqReasonEnum[] ReqReasons { get => reqReasons; set => reqReasons = value; }

        [DataMember]
        public string ReqReasonEtcTxt { get => reqReasonEtcTxt; set => reqReasonEtcTxt = value; }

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
        public HInsured Insured { get => insured; set => insured = value; }

        [DataMember]
        public HReservation Reservation { get => reservation; set => reservation = value; }

        [DataMember]
        public HPartner Partner { get => partner; set => partner = value; }

        [DataMember]
        public bool DscSumApndYn { get => dscSumApndYn; set => dscSumApndYn = value; }

        [DataMember]
        public bool OutInitApndYn { get => outInitApndYn; set => outInitApndYn = value; }

        [DataMember]
        public bool OutProgApndYn { get => outProgApndYn; set => outProgApndYn = value; }

        [DataMember]
        public HEForm[] EForms { get => eForms; set => eForms = value; }

        [DataMember]
        public bool SpcCliYn { get => spcCliYn; set => spcCliYn = value; }

        /// <summary>
        /// Leaves every field at its default. Callers use it when the model is filled through
        /// properties rather than read from a bundle.
        /// </summary>
        public HReq()
        {
        }

        /// <summary>
        /// Reads a referral out of a bundle. The bundle must contain a ReferralRequest and a
        /// Composition, and if either type appears more than once, the last one wins. status is
        /// stored as ReqSdbkStat and also takes part in the access check. yadmId is the caller's
        /// institution code, which decides how much detail is read.
        /// </summary>
        public HReq(Bundle bundle, HReqSdbkStatEnum status, string yadmId = null)
        {
            foreach (var entry in bundle.Entry)
            {
                // Matches on the FHIR type name, so other resources in the bundle (patient,
                // organizations, doctor, attachments) are skipped here and found later by
                // reference.
                if(entry.Resource.TypeName == "ReferralRequest")
                {
                    referralRequest = ((ReferralRequest)entry.Resource);
                }
                else if(entry.Resource.TypeName == "Composition")
                {
                    composition = ((Composition)entry.Resource);
                }
            }            

            // Identifier[0] must exist. Its value becomes the referral number that Validation and
            // DateValidation parse.
            this.Id = ReferralRequest.Id;
            this.ReqSdbkNo = ReferralRequest.Identifier[0].Value;
            this.ReqSdbkStat = status;
            this.Referenced = string.Format("Referralrequest/{0}", referralRequest.Id);
            // Each referenced resource is looked up in the same bundle by its reference string and
            // cast to the expected FHIR type. A missing reference leaves the matching property
            // null.
            if(this.ReferralRequest.Subject != null && this.ReferralRequest.Subject.Reference != null)
            {
                this.Ptnt = new HPtnt((Patient)ResourceUtil.FindResource(bundle, this.ReferralRequest.Subject.Reference));
            }
            if (this.ReferralRequest.ReasonReference != null && this.ReferralRequest.ReasonReference.Count > 0)
            {
                // Only the first ReasonReference is read as the diagnosis, which matches the
                // single reference CreateResource writes.
                this.sick = new HSick((Condition)ResourceUtil.FindResource(bundle, this.ReferralRequest.ReasonReference[0].Reference));
            }
            if (this.ReferralRequest.Requester != null && this.ReferralRequest.Requester.Agent != null)
            {
                this.SndYadm = new HYadm((Organization)ResourceUtil.FindResource(bundle, this.ReferralRequest.Requester.Agent.Url.ToString()));
            }
            if (this.ReferralRequest.Recipient != null && this.ReferralRequest.Recipient.Count > 0)
            {
                // Only the first recipient is read as the receiving institution.
                this.RcvYadm = new HYadm((Organization)ResourceUtil.FindResource(bundle, this.ReferralRequest.Recipient[0].Url.ToString()));
            }
            // Specialty carries sender and recipient departments side by side in one
            // CodeableConcept, told apart only by coding system. This loop picks the recipient
            // department and its detail. The next loop, over the same codings, picks the sender
            // ones. If a system repeats, the last coding wins.
            if (this.ReferralRequest.Specialty != null && this.ReferralRequest.Specialty.Coding != null && this.ReferralRequest.Specialty.Coding.Count() > 0)
            {
                foreach (Coding entry in this.ReferralRequest.Specialty.Coding)
                {                    
                    if (entry.System == "http://www.elmetro.or.kr/recipient/department")
                    {
                        HDept rcvDept = new HDept();
                        rcvDept.Code = entry.Code;
                        rcvDept.Name = entry.Display;
                        this.RcvDept = rcvDept;
                    }
                    else if (entry.System == "http://www.elmetro.or.kr/recipient/department/detail")
                    {
                        HDept rcvDeptDtl = new HDept();
                        rcvDeptDtl.Code = entry.Code;
                        rcvDeptDtl.Name = entry.Display;
                        this.RcvDeptDtl = rcvDeptDtl;
                    }
                }
            }
            if (this.ReferralRequest.Specialty != null && this.ReferralRequest.Specialty.Coding != null && this.ReferralRequest.Specialty.Coding.Count() > 0)
            {
                foreach (Coding entry in this.ReferralRequest.Specialty.Coding)
                {
                    if (entry.System == "http://www.elmetro.or.kr/department")
                    {
                        HDept sndDept = new HDept();
                        sndDept.Code = entry.Code;
                        sndDept.Name = entry.Display;
                        this.SndDept = sndDept;
                    }
                    else if (entry.System == "http://www.elmetro.or.kr/department/datail")
                    {
                        HDept sndDeptDtl = new HDept();
                        sndDeptDtl.Code = entry.Code;
                        sndDeptDtl.Name = entry.Display;
                        this.SndDeptDtl = sndDeptDtl;
                    }
                }
            }

            // Created before the extension loop because that loop and the 091 block assign into
            // Insured, Reservation and Partner directly.
            this.Reservation = new HReservation();
            this.Partner = new HPartner();
            this.Insured = new HInsured();
            if (referralRequest.Extension != null && referralRequest.Extension.Count() > 0)
            {
                foreach (Extension extension in this.referralRequest.Extension)
                {
                    // FomVer is read during this first pass over the extensions because every
                    // version-dependent block below tests it after the loop completes.
                    if (extension.Url == "http://www.elmetro.or.kr/referral/form/release")
                    {
                        this.FomVer = extension.Value.ToString();
                    }
                    if (extension.Url == "http://www.elmetro.or.kr/patient/name")
                    {
                        if(this.ptnt != null)
                        {
                            // The patient name arrives as one string. The first character becomes
                            // the family name and the rest the given name, so "ABC" gives family
                            // "A" and given "BC". Substring(0, 1) needs at least one character.
                            // CreateResource writes the name back by plain concatenation.
                            string name = extension.Value.ToString();
                            HElement.HHumanName humanName = new HElement.HHumanName(name.Substring(0, 1), name.Substring(1));
                            this.Ptnt.Name = humanName;
                        }
                    }
                    else if (extension.Url == "http://www.elmetro.or.kr/patient/contact")
                    {
                        if (this.ptnt != null)
                        {
                            HElement.HTelecom telecom = new HElement.HTelecom(HContactPointSystemEnum.Phone, HContactPointUseEnum.Work,extension.Value.ToString());
                            this.Ptnt.TelNo = telecom;
                            // Keeps both the whole contact string and its slash-separated parts:
                            // "111/222" gives TelNos ["111", "222"]. CreateResource writes TelNo
                            // on the 090 path and re-joins TelNos on the 091 path.
                            this.Ptnt.TelNos = telecom.Value.ToString().Split(new Char[] { '/' });
                        }
                    }
                    else if (extension.Url == "http://www.elmetro.or.kr/referral/request/special_clinic")
                    {
                        // Only "1" sets the flag. Any other value, including the "2" that
                        // CreateResource writes for false, gives false.
                        this.SpcCliYn = extension.Value.ToString() == "1" ? true : false;
                    }
                    else if (extension.Url == "http://www.elmetro.or.kr/referral/visit_type")
                    {
                        this.VstTp = this.ToVisitTypeEnum(extension.Value.ToString());
                    }
                    else if (extension.Url == "http://www.elmetro.or.kr/referral/insured/type")
                    {
                        Insured.InsuredTp = this.ToInsuredTpEnum(extension.Value.ToString());
                    }
                }
            }

            // Access check. Full detail is read only when the caller is the sending institution,
            // or the receiving institution with a Completed status. Anyone else keeps only the
            // basic fields read so far, and the restricted flag and message are set at the end.
            // With the default null yadmId, the check passes only if the compared institution code
            // is also null.
            if ((this.SndYadm != null && this.SndYadm.Code == yadmId) || (RcvYadm != null && RcvYadm.Code == yadmId && status == HReqSdbkStatEnum.Completed))
            {
                if(this.FomVer == "090")
                {
                    // 090 keeps request reasons as codings under ReasonCode[0], told apart by
                    // system. The two comment texts are read from the coding Display, not from
                    // Code.
                    if (this.referralRequest.ReasonCode != null && this.referralRequest.ReasonCode.Count() > 0 && this.referralRequest.ReasonCode[0].Coding != null && this.referralRequest.ReasonCode[0].Coding.Count() > 0)
                    {
                        foreach (Coding coding in this.ReferralRequest.ReasonCode[0].Coding)
                        {
                            if (coding.System == "http://www.elmetro.or.kr/referral/request/reason/clinical")
                            {
                                this.DiagReqCliRs = this.ToRequestReasonClinicalEnum(coding.Code);
                            }
                            else if (coding.System == "http://www.elmetro.or.kr/referral/request/reason/nonclinical")
                            {
                                this.DiagReqNonCliRs = this.ToRequestReasonNonclinicalEnum(coding.Code);
                            }
                            else if (coding.System == "http://www.elmetro.or.kr/referral/request/reason/clinical_comment")
                            {
                                this.DiagReqCliRsTxt = coding.Display;
                            }
                            else if (coding.System == "http://www.elmetro.or.kr/referral/request/reason/nonclinical_comment")
                            {
                                this.DiagReqNonCliRsTxt = coding.Display;
                            }
                        }
                    }

                    // Second pass over the ReferralRequest extensions, for the return-request and
                    // care-acceptable fields that exist only in the 090 form.
                    if (this.referralRequest.Extension != null && this.referralRequest.Extension.Count() > 0)
                    {
                        foreach (Extension extension in this.referralRequest.Extension)
                        {
                            if (extension.Url == "http://www.elmetro.or.kr/referral/request/request_return")
                            {
                                this.RpyReqCd = this.ToRequestReturnEnum(extension.Value.ToString());
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/care_acceptable")
                            {
                                this.PtntCurStat = this.ToCareAcceptableEnum(extension.Value.ToString());
                            }
                        }
                    }
                }
                else if(this.FomVer == "091")
                {
                    // 091 keeps patient address and number, institution type, reasons, insurance,
                    // reservation and partner as ReferralRequest extensions. The patient fields
                    // are skipped when no patient was resolved.
                    if (this.referralRequest.Extension != null && this.referralRequest.Extension.Count() > 0)
                    {
                        foreach (Extension extension in this.referralRequest.Extension)
                        {
                            if (extension.Url == "http://www.elmetro.or.kr/patient/address")
                            {
                                if(this.ptnt != null)
                                {
                                    this.Ptnt.Addr = extension.Value.ToString();
                                }
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/patient/number")
                            {
                                if (this.ptnt != null)
                                {
                                    this.Ptnt.PtntNo = extension.Value.ToString();
                                }
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/request/request_return")
                            {
                                if(this.FomVer == "090")
                                {
                                    this.RpyReq = this.ToRpyReqEnum(extension.Value.ToString());
                                }
                                else if(this.FomVer == "091")
                                {
                                    // For 091 the return-request flag is "1" for Yes and any other
                                    // value for No, which matches the "1"/"2" that CreateResource
                                    // writes.
                                    this.RpyReq = extension.Value.ToString() == "1" ? HRpyReqEnum.Yes : HRpyReqEnum.No;
                                }                                
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/request/yadm_type")
                            {
                                this.ReqYadmTp = this.ToReqYadmTpEnum(extension.Value.ToString());
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/request/reason")
                            {
                                // The reason list arrives as one slash-separated string and is
                                // parsed part by part by ToRequestReasonEnum.
                                this.ReqReasons = this.ToRequestReasonEnum(extension.Value.ToString());
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/request/reason/etc/detail")
                            {
                                this.ReqReasonEtcTxt = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/insured/insurance_number")
                            {
                                this.Insured.Number = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/insured/insurance_name")
                            {
                                this.Insured.OrgName = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/insured/name")
                            {
                                this.Insured.Name = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/insured/hpin")
                            {
                                this.Insured.Ssn = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/reservation_date")
                            {
                                // Reservation dates are slash-separated and split into an array.
                                // CreateResource re-joins them with '/'.
                                this.Reservation.Dates = extension.Value.ToString().Split(new Char[] { '/' });
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/reservation_comment")
                            {
                                this.Reservation.Comment = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/partner/name")
                            {
                                this.Partner.Name = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/partner/contact")
                            {
                                this.Partner.TelNo = extension.Value.ToString();
                            }
                        }                        
                    }
                }
            }

            // The Composition must be present here. Its id and a "Composition/{id}" reference are
            // kept so that CreateResource and CreateCompositionEntry can point back to it.
            this.CompositionID = composition.Id;
            this.CompositionReferenced = string.Format("{0}/{1}", Composition.TypeName, Composition.Id);

            if (this.Composition.Author != null && this.Composition.Author.Count > 0)
            {
                // The first author is taken as the doctor in charge and resolved as a Practitioner
                // in the bundle.
                this.ChrgDr = new HChrgDr((Practitioner)ResourceUtil.FindResource(bundle, this.Composition.Author[0].Url.ToString()));
            }

            if (composition.Extension != null && composition.Extension.Count() > 0)
            {
                foreach (Extension extension in this.composition.Extension)
                {
                    // The same free-text field comes from a different extension in each form
                    // version: the reason-detail extension for 090 and the assessment-detail
                    // extension for 091. CreateCompositionResource writes it back the same way.
                    if(FomVer == "090")
                    {
                        if (extension.Url == "http://www.elmetro.or.kr/referral/detail/reason")
                        {
                            this.ReqRsTxt = extension.Value.ToString();
                        }
                    }
                    else if(FomVer == "091")
                    {
                        if (extension.Url == "http://www.elmetro.or.kr/referral/detail/assessment")
                        {
                            this.ReqRsTxt = extension.Value.ToString();
                        }
                    }                    
                }                                
            }

            // The same access rule as above, now applied to Composition content. Attachments,
            // attachment flags and history texts are read only for the sender, or for the receiver
            // of a completed referral.
            if ((SndYadm != null && SndYadm.Code == yadmId) || (RcvYadm != null && RcvYadm.Code == yadmId && status == HReqSdbkStatEnum.Completed))
            {
                this.CotntRstrcYn = false;
                // Every entry of every section is resolved in the bundle as a Basic resource and
                // wrapped as an attachment. ApndFiles therefore holds attachments of all
                // categories in section order, and stays null when no section has entries.
                if (composition.Section != null && composition.Section.Count > 0)
                {
                    List<HApndFile> apndFiles = new List<HApndFile>();
                    foreach (var section in composition.Section)
                    {
                        foreach (ResourceReference reference in section.Entry)
                        {
                            apndFiles.Add(new HApndFile((Basic)ResourceUtil.FindResource(bundle, reference.Url.ToString())));
                        }
                    }

                    if (apndFiles.Count > 0)
                    {
                        this.ApndFiles = apndFiles.ToArray();
                    }
                }

                if (this.FomVer == "090")
                {
                    if (composition.Extension != null && composition.Extension.Count() > 0)
                    {
                        foreach (Extension extension in composition.Extension)
                        {
                            // The 090 attachment flags go through the ToBool string extension. The
                            // assessment-attached extension is matched but left unread, because
                            // CreateCompositionResource derives that flag from the attachments
                            // themselves.
                            if (extension.Url == "http://www.elmetro.or.kr/referral/file/medical_record/attached")
                            {
                                this.DiagRcdApndYn = extension.Value.ToString().ToBool();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/file/test_result/attached")
                            {
                                this.TstRstApndYn = extension.Value.ToString().ToBool();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/file/image/attached")
                            {
                                this.ImgApndYn = extension.Value.ToString().ToBool();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/file/etc/attached")
                            {
                                this.EtcApndYn = extension.Value.ToString().ToBool();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/file/detail/etc_comment")
                            {
                                this.EtcApndTxt = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/detail/etc")
                            {
                                this.EtcDlvrTxt = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/file/assessment/attached")
                            {
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/detail/treatment_test_history")
                            {
                                this.TretExmHistTxt = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/detail/problem_medication_history")
                            {
                                this.AnmnHotmTxt = extension.Value.ToString();
                            }
                            else if (extension.Url == "http://www.elmetro.or.kr/referral/detail/family_allergy_history")
                            {
                                this.FamHistAlrgTxt = extension.Value.ToString();
                            }
                        }
                    }
                }
                else if(this.FomVer == "091")
                {
                    // 091 reads the treatment period into SndDept, which must already have been
                    // set from Specialty. It also reads the 091 attachment flags and the
                    // drug-caution and communicable-disease pairs, whose flags count as true only
                    // for "1".
                    foreach(Extension extension in this.composition.Extension)
                    {
                        if(extension.Url == "http://www.elmetro.or.kr/treatment/from_date")
                        {
                            this.SndDept.FromDate = extension.Value.ToString();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/treatment/to_date")
                        {
                            this.SndDept.ToDate = extension.Value.ToString();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/file/discharge_summary/attached")
                        {
                            this.DscSumApndYn = extension.Value.ToString().ToBool();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/file/outpatient_initial_record/attached")
                        {
                            this.OutInitApndYn = extension.Value.ToString().ToBool();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/file/outpatient_progress_record/attached")
                        {
                            this.OutProgApndYn = extension.Value.ToString().ToBool();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/file/test_result/attached")
                        {
                            this.TstRstApndYn = extension.Value.ToString().ToBool();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/file/image/attached")
                        {
                            this.ImgApndYn = extension.Value.ToString().ToBool();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/drug_caution")
                        {
                            this.DrugCaution = extension.Value.ToString() == "1" ? true : false;
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/drug_caution/detail")
                        {
                            this.DrugCautionTxt = extension.Value.ToString();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/communicable_disease")
                        {
                            this.ComuDisease = extension.Value.ToString() == "1" ? true : false;
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/communicable_disease/detail")
                        {
                            this.ComuDiseaseTxt = extension.Value.ToString();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/detail/treatment_test_history")
                        {
                            this.TretExmHistTxt = extension.Value.ToString();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/detail/problem_medication_history")
                        {
                            this.AnmnHotmTxt = extension.Value.ToString();
                        }
                        else if (extension.Url == "http://www.elmetro.or.kr/referral/detail/family_allergy_history")
                        {
                            this.FamHistAlrgTxt = extension.Value.ToString();
                        }
                    }
                }
                else
                {
                    // An unrecognised form version is treated like an unauthorised caller and
                    // returns at once. ChrgDr must have been resolved for the licence reset.
                    this.ChrgDr.License = null;
                    this.CotntRstrcYn = true;
                    this.ApiMessage = "조회 항목이 제한됩니다.";
                    return;
                }
            }
            else
            {
                // Restricted view: the doctor's licence is cleared, CotntRstrcYn marks the model,
                // and ApiMessage carries the restriction message for the caller.
                this.ChrgDr.License = null;
                this.CotntRstrcYn = true;
                this.ApiMessage = "조회 항목이 제한됩니다.";
            }
        }

        /// <summary>
        /// Builds or refreshes the ReferralRequest from the model's fields. Only ReqSdbkStat is
        /// taken from req; everything else comes from this instance. SupportingInfo is built from
        /// compositionReferenced, so SetCompositionReferenceValue or the bundle constructor has to
        /// run first for the link to carry a value.
        /// </summary>
        public void CreateResource(HReq req)
        {
            if (this.ReferralRequest == null)
            {
                this.ReferralRequest = new ReferralRequest();
            }

            this.ReferralRequest.Id = this.Id;

            // Extensions are rebuilt from scratch and assigned as a whole near the end, replacing
            // any the resource already had.
            List<Extension> myExtensions = new List<Extension>();
            // A missing form version is written as "090", in line with how the rest of this method
            // and Validation treat null.
            if(FomVer == null)
            {
                myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/form/release", "090"));
            }
            else
            {
                myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/form/release", FomVer));
            }
            // The form number is the same fixed value for every version.
            myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/form/number", "ODR001"));
            if (this.FomVer == null || this.FomVer == "090")
            {
                // Coded fields equal to None are left out rather than written as empty codes.
                // Request-return below is the exception: it is written even when None.
                if (this.PtntCurStat != HPtntCurStatEnum.None)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/care_acceptable", PtntCurStat.ToStringValue()));
                }
                if(this.Ptnt != null && this.Ptnt.TelNo != null && this.Ptnt.TelNo.Value != null)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/contact", this.Ptnt.TelNo.Value.GetNumber()));
                }
                myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/request/request_return", this.RpyReqCd.ToStringValue()));

                // All 090 reason codings go into one CodeableConcept under ReasonCode[0], which is
                // exactly where the bundle constructor looks. The comment texts use the
                // two-argument ToCode overload, and the constructor reads them back from Display.
                this.referralRequest.ReasonCode = new List<CodeableConcept>();
                CodeableConcept reasonCodes = new CodeableConcept();
                List<Coding> codings = new List<Coding>();

                if (this.DiagReqCliRs != HDiagReqCliRsEnum.None)
                {
                    codings.Add(ResourceUtil.ToCode(DiagReqCliRs.ToStringValue(),"http://www.elmetro.or.kr/referral/request/reason/clinical", this.DiagReqCliRs.ToDisplayValue()));
                }     
                if(!string.IsNullOrEmpty(this.DiagReqCliRsTxt))
                {
                    codings.Add(ResourceUtil.ToCode("http://www.elmetro.or.kr/referral/request/reason/clinical_comment", this.DiagReqCliRsTxt));
                }                                      

                if (this.DiagReqNonCliRs != HDiagReqNonCliRsEnum.None)
                {
                    codings.Add(ResourceUtil.ToCode(DiagReqNonCliRs.ToStringValue(), "http://www.elmetro.or.kr/referral/request/reason/nonclinical", this.DiagReqNonCliRs.ToDisplayValue()));
                }                
                if(DiagReqNonCliRsTxt != null && !string.IsNullOrEmpty(DiagReqNonCliRsTxt))
                {
                    codings.Add(ResourceUtil.ToCode("http://www.elmetro.or.kr/referral/request/reason/nonclinical_comment", this.DiagReqNonCliRsTxt));
                }
                
                reasonCodes.Coding = codings;
                this.referralRequest.ReasonCode.Add(reasonCodes);
            }
            else
            {
                // 091 writes the special-clinic flag as "1" or "2". The bundle constructor reads
                // only "1" as true.
                myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/request/special_clinic", this.spcCliYn ? "1" : "2"));
                // Re-joins the phone parts with '/' between them and none after the last, so
                // ["111", "222"] gives "111/222". This undoes the split in the bundle constructor.
                if (this.Ptnt != null && this.Ptnt.TelNos != null && this.Ptnt.TelNos.Length > 0)
                {
                    string telNos = "";
                    for(int i = 0; i < this.Ptnt.TelNos.Length;i++)
                    {
                        if(i == this.Ptnt.TelNos.Length - 1)
                        {
                            telNos += this.Ptnt.TelNos[i];
                        }
                        else
                        {
                            telNos = telNos + this.Ptnt.TelNos[i] + "/";
                        }                        
                    }
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/contact", telNos));
                }
                if (this.ReqYadmTp != HReqYadmTpEnum.None)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/request/yadm_type", this.ReqYadmTp.ToStringValue()));
                }
                // Reasons are joined the same way, and None entries add nothing. The etc-detail
                // extension is written whenever the array is non-empty, whatever its text holds.
                if(this.ReqReasons != null && this.ReqReasons.Length > 0)
                {
                    string values = "";
                    for (int i = 0; i < this.ReqReasons.Length; i++)
                    {
                        if(this.ReqReasons[i] != HReqReasonEnum.None)
                        {
                            if (i == this.ReqReasons.Length - 1)
                            {
                                values += this.ReqReasons[i].ToStringValue();
                            }
                            else
                            {
                                values = values + this.ReqReasons[i].ToStringValue() + "/";
                            }
                        }                        
                    }
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/request/reason", values));
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/request/reason/etc/detail", this.reqReasonEtcTxt));
                }
                // Patient number and address are read through ptnt with no null check, so the 091
                // path expects a patient to be set. On create, Validation reports a missing
                // patient.
                myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/number", this.ptnt.PtntNo));
                myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/address", this.ptnt.Addr));
                // Request-return is written as "1" for Yes and "2" for No.
                if(this.RpyReq != HRpyReqEnum.None)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/request/request_return", this.rpyReq == HRpyReqEnum.Yes ? "1" : "2"));
                }
                // Each insurance field is written only when set. The hpin extension is gated on
                // Ssn and takes its value from SsnHpin.
                if (this.Insured != null && this.Insured.InsuredTp != HInsuredTpEnum.None)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/type", this.Insured.InsuredTp.ToStringValue()));
                }
                if (this.Insured != null && this.Insured.Number != null)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/insurance_number", this.Insured.Number));
                }
                if(this.Insured != null && this.Insured.OrgName != null)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/insurance_name", this.Insured.OrgName));
                }
                if (this.Insured != null && this.Insured.Name != null)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/name", this.Insured.Name));
                }
                if (this.Insured != null && this.Insured.Ssn != null)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/insured/hpin", this.Insured.SsnHpin));
                }
                // Reservation dates are re-joined with '/' like the phone list, so ["d1", "d2"]
                // gives "d1/d2", matching the split on read.
                if (this.Reservation != null && this.Reservation.Dates != null && this.Reservation.Dates.Length > 0)
                {
                    string rDates = "";
                    for (int i = 0; i < this.Reservation.Dates.Length; i++)
                    {
                        if(i == this.Reservation.Dates.Length - 1)
                        {
                            rDates += this.Reservation.Dates[i];
                        }
                        else
                        {
                            rDates = rDates + this.Reservation.Dates[i] + "/";
                        }                        
                    }
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/reservation_date", rDates));
                }
                if (this.Reservation != null && this.Reservation.Comment != null)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/reservation_comment", this.Reservation.Comment));
                }
                if (this.Partner != null && this.Partner.Name != null)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/partner/name", this.Partner.Name));
                }
                if (this.Partner != null && this.Partner.TelNo != null)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/partner/contact", this.Partner.TelNo));
                }
                if (this.VstTp != HVstTpEnum.None)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/visit_type", this.VstTp.ToStringValue()));
                }
                if (this.RpyReq != HRpyReqEnum.None)
                {
                    myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/request/request_return", this.RpyReqCd == HRpyReqEnum.Yes ? "1" : "2"));
                }
            }
            // The patient name is written for every version as family then given with no
            // separator: "A" and "BC" give "ABC", which the bundle constructor splits again after
            // the first character.
            if (this.Ptnt != null && this.Ptnt.Name != null)
            {
                myExtensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/patient/name", string.Format("{0}{1}", this.ptnt.Name.Family, this.ptnt.Name.Given)));
            }
            this.ReferralRequest.Extension = myExtensions;

            // The referral number becomes the business identifier. The bundle constructor reads it
            // back from Identifier[0].
            this.ReferralRequest.Identifier = ResourceUtil.ToIdentifier("http://www.elmetro.or.kr/referral/request", this.reqSdbkNo);

            // Only Draft stays Draft in FHIR. Active and every other status, Completed included,
            // become Active.
            if (req.ReqSdbkStat == HReqSdbkStatEnum.Draft)
            {
                this.ReferralRequest.Status = RequestStatus.Draft;
            }
            else if (req.ReqSdbkStat == HReqSdbkStatEnum.Active)
            {
                this.ReferralRequest.Status = RequestStatus.Active;
            }
            else
            {
                this.ReferralRequest.Status = RequestStatus.Active;
            }

            this.ReferralRequest.Intent = RequestIntent.Order;
            // AuthoredOn is the server's local date at build time in yyyy-MM-dd form, not a value
            // from the model.
            DateTime now = DateTime.Now;
            this.ReferralRequest.AuthoredOn = now.Date.ToString("yyyy-MM-dd");

            // The referral type is a fixed SNOMED CT coding.
            this.ReferralRequest.Type = ResourceUtil.ToCodeableConcept("310449005", "http://snomed.info.sct", "Referral to hospital");

            if (this.Ptnt != null)
            {
                // When Ptnt is set, Ptnt.Name must be set too, because the reference display is
                // built from family and given names.
                this.ReferralRequest.Subject = ResourceUtil.ToReference(this.ptnt.Referenced, string.Format("{0}{1}", this.ptnt.Name.Family, this.ptnt.Name.Given));
            }
            if (this.SndYadm != null)
            {
                this.ReferralRequest.Requester = new ReferralRequest.RequesterComponent();
                this.ReferralRequest.Requester.Agent = ResourceUtil.ToReference(this.SndYadm.Referenced, this.SndYadm.Name);
            }

            if (this.Sick != null)
            {
                this.ReferralRequest.ReasonReference = new List<ResourceReference>();
                this.ReferralRequest.ReasonReference.Add(ResourceUtil.ToReference(this.Sick.Referenced, this.sick.KorName));
            }

            // All four department codings go into one Specialty concept and are told apart by
            // system, which is how the bundle constructor separates sender from recipient
            // departments.
            List<Coding> specialty = new List<Coding>();
            if (this.SndDept != null)
            {
                specialty.Add(this.SndDept.ToCoding("http://www.elmetro.or.kr/department"));
            }
            if (this.SndDeptDtl != null)
            {
                specialty.Add(this.SndDeptDtl.ToCoding("http://www.elmetro.or.kr/department/datail"));
            }
            if (this.RcvDept != null)
            {
                specialty.Add(this.RcvDept.ToCoding("http://www.elmetro.or.kr/recipient/department"));
            }
            if (this.RcvDeptDtl != null)
            {
                specialty.Add(this.RcvDeptDtl.ToCoding("http://www.elmetro.or.kr/recipient/department/detail"));
            }
            this.ReferralRequest.Specialty = ResourceUtil.ToCodeableConcept(specialty);

            if (this.RcvYadm != null)
            {
                this.ReferralRequest.Recipient = new List<ResourceReference>();
                this.ReferralRequest.Recipient.Add(ResourceUtil.ToReference(this.RcvYadm.Referenced, this.RcvYadm.Name));
            }

            // Links the Composition through the reference string prepared earlier. With a create,
            // this is the UUID from SetCompositionReferenceValue.
            this.ReferralRequest.SupportingInfo = ResourceUtil.ToReferences(this.compositionReferenced);
        }

        /// <summary>
        /// Builds or refreshes the Composition holding the free text, attachment flags and
        /// attachment sections. Extensions are rebuilt and replaced as a whole. Sections are added
        /// to the composition's current Section list, so CreateSection has to run first for
        /// attachment sections to appear, and a second call on the same Composition adds them
        /// again.
        /// </summary>
        public void CreateCompositionResource()
        {
            if (this.Composition == null)
            {
                this.Composition = new Composition();
            }

            this.Composition.Id = this.compositionID;

            List<Extension> extensions = new List<Extension>();
            // 090 writes four attachment flags through StringExtension.ToString. It also writes an
            // assessment flag of "Y" or "N", derived from whether any attachment carries the
            // assessment URI rather than taken from a field.
            if (this.fomVer == null || this.fomVer == "090")
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/medical_record/attached", StringExtension.ToString(this.DiagRcdApndYn)));
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/test_result/attached", StringExtension.ToString(this.TstRstApndYn)));
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/image/attached", StringExtension.ToString(this.ImgApndYn)));
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/etc/attached", StringExtension.ToString(this.EtcApndYn)));
                if (this.IsSectionReference("http://www.elmetro.or.kr/referral/file/assessment"))
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/assessment/attached", "Y"));
                }
                else
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/assessment/attached", "N"));
                }

                if (this.EtcApndTxt != null && !string.IsNullOrEmpty(this.EtcApndTxt))
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/file/detail/etc_comment", this.EtcApndTxt));
                }
                if (this.EtcDlvrTxt != null && !string.IsNullOrEmpty(this.EtcDlvrTxt))
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/etc", this.EtcDlvrTxt));
                }
                if (this.ReqRsTxt != null && !string.IsNullOrEmpty(this.ReqRsTxt))
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/reason", this.ReqRsTxt));
                }
            }
            else
            {
                // 091 puts the same free text under the assessment-detail extension instead of the
                // reason-detail one, which mirrors the bundle constructor.
                if (this.ReqRsTxt != null && !string.IsNullOrEmpty(this.ReqRsTxt))
                {
                    extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/assessment", this.ReqRsTxt));
                }
            }
            // The three history texts are written for every version, but only when non-empty.
            if (this.TretExmHistTxt != null && !string.IsNullOrEmpty(this.TretExmHistTxt))
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/treatment_test_history", this.TretExmHistTxt));
            }
            if (this.AnmnHotmTxt != null && !string.IsNullOrEmpty(this.AnmnHotmTxt))
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/problem_medication_history", this.AnmnHotmTxt));
            }
            if (this.FamHistAlrgTxt != null && !string.IsNullOrEmpty(this.FamHistAlrgTxt))
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/detail/family_allergy_history", this.FamHistAlrgTxt));
            }

            // Author is set only when the doctor already has a bundle entry. Its display is family
            // then given name.
            if (this.ChrgDr != null && this.ChrgDr.EntryComponent != null)
            {
                this.Composition.Author = ResourceUtil.ToReferences(this.ChrgDr.Referenced, string.Format("{0}{1}", this.ChrgDr.Name.Family, this.ChrgDr.Name.Given));
            }

            if (this.Ptnt != null)
            {
                this.Composition.Subject = ResourceUtil.ToReference(this.Ptnt.Referenced, string.Format("{0}{1}", this.Ptnt.Name.Family, this.ptnt.Name.Given));
            }

            // Treatment dates are written for every version when present. sndDept must be non-null
            // here.
            if (sndDept.FromDate != null)
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/treatment/from_date", sndDept.FromDate));
            }
            if (sndDept.ToDate != null)
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/treatment/to_date", sndDept.ToDate));
            }
            // Drug caution and communicable disease are written for every version as "1"/"2"
            // flags. Their detail extension is always added, holding the text only when the flag
            // is true and the text non-null, and an empty string otherwise.
            extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/drug_caution", this.DrugCaution ? "1" : "2"));
            if (this.DrugCaution && this.DrugCautionTxt != null)
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/drug_caution/detail", this.DrugCautionTxt));
            }
            else
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/drug_caution/detail", ""));
            }
            extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/communicable_disease", this.ComuDisease ? "1" : "2"));
            if (this.ComuDisease && this.ComuDiseaseTxt != null)
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/communicable_disease/detail", this.ComuDiseaseTxt));
            }
            else
            {
                extensions.Add(ResourceUtil.ToExtension("http://www.elmetro.or.kr/referral/communicable_disease/detail", ""));
            }

            DateTime now = DateTime.Now;
            // Date is the server's local date at build time. Status, type, title and
            // confidentiality are fixed values for every referral.
            this.Composition.Date = now.Date.ToString("yyyy-MM-dd");
            this.Composition.Extension = extensions;
            this.Composition.Status = CompositionStatus.Final;
            this.Composition.Type = ResourceUtil.ToCodeableConcept("57133-1", "http://loinc.org", "진료의뢰서");
            this.Composition.Title = "진료의뢰서";
            this.Composition.Confidentiality = Composition.ConfidentialityClassification.V;

            // Sections are appended in this fixed order, each only when its property has been set
            // by CreateSection or by a caller.
            if (this.SectionAssessment != null)
            {
                this.Composition.Section.Add(this.sectionAssessment.SectionComponent);
            }
            if (this.SectionMedicalRecord != null)
            {
                this.composition.Section.Add(this.sectionMedicalRecord.SectionComponent);
            }
            if (this.SectionTestResult != null)
            {
                this.Composition.Section.Add(this.sectionTestResult.SectionComponent);
            }
            if (this.SectionImageResult != null)
            {
                this.Composition.Section.Add(this.sectionImageResult.SectionComponent);
            }
            if (this.PatientStatusOpinion != null)
            {
                this.Composition.Section.Add(this.patientStatusOpinion.SectionComponent);
            }
            if (this.SectionEtc != null)
            {
                this.Composition.Section.Add(this.sectionEtc.SectionComponent);
            }
            if (this.sectionDischarge != null)
            {
                this.Composition.Section.Add(this.sectionDischarge.SectionComponent);
            }
            if (this.sectionOutpatientInitial != null)
            {
                this.Composition.Section.Add(this.sectionOutpatientInitial.SectionComponent);
            }
            if (this.sectionOutpatientProgress != null)
            {
                this.Composition.Section.Add(this.sectionOutpatientProgress.SectionComponent);
            }
            if (this.PatientStatusOpinion != null)
            {
                this.Composition.Section.Add(this.patientStatusOpinion.SectionComponent);
            }
        }

        /// <summary>
        /// Wraps the ReferralRequest as a bundle entry using Referenced and Type, so
        /// SetReferenceValue and CreateResource come first.
        /// </summary>
        public void CreateEntry()
        {
            this.EntryComponent = ResourceUtil.CreateEntry(this.referralRequest, this.Referenced, this.Type);
        }

        /// <summary>
        /// Wraps the Composition the same way using compositionReferenced, so
        /// SetCompositionReferenceValue and CreateCompositionResource come first.
        /// </summary>
        public void CreateCompositionEntry()
        {
            this.compositionEntryComponent = ResourceUtil.CreateEntry(this.composition, this.compositionReferenced, this.Type);
        }

        //첨부 파일 섹션 생성.
        public void CreateSection()
        {
            // Does nothing without attachments. For each category URI that at least one attachment
            // carries, it builds an HSection with a LOINC coding and entries from
            // CreateSectionReference over all attachments. Its SectionComponent copies those same
            // values for the Composition. A section already set stays as it was when no attachment
            // matches its category.
            if (this.ApndFiles != null && this.ApndFiles.Length > 0)
            {
                if (this.IsSectionReference("http://www.elmetro.or.kr/referral/file/assessment"))
                {
                    HSection assessmentSection = new HSection();
                    assessmentSection.Title = "환자 상태 및 진료소견";
                    assessmentSection.Code = "51848-0";
                    assessmentSection.System = "http://loinc.org";
                    assessmentSection.Display = "환자 상태 및 진료소견";
                    assessmentSection.Entry = assessmentSection.CreateSectionReference("http://www.elmetro.or.kr/referral/file/assessment", this.apndFiles);
                    assessmentSection.SectionComponent = new Composition.SectionComponent()
                    {
                        Title = assessmentSection.Title,
                        Code = new CodeableConcept()
                        {
                            Coding = new List<Coding>()
                            {
                                new Coding()
                                {
                                    System = assessmentSection.System,
                                    Code = assessmentSection.Code,
                                    Display = assessmentSection.Display
                                }
                            }
                        },
                        Entry = assessmentSection.Entry
                    };
                    // Kept for CreateCompositionResource, which appends SectionComponent to the
                    // Composition.
                    this.SectionAssessment = assessmentSection;
                }

                // The medical-record category and the ones after it repeat the assessment pattern,
                // each with its own title, LOINC code and URI.
                if (this.IsSectionReference("http://www.elmetro.or.kr/referral/file/medical_record"))
                {
                    HSection medicalRecordSection = new HSection();
                    medicalRecordSection.Title = "진료기록부";
                    medicalRecordSection.Code = "34133-9";
                    medicalRecordSection.System = "http://loinc.org";
                    medicalRecordSection.Display = "진료기록부";
                    medicalRecordSection.Entry = medicalRecordSection.CreateSectionReference("http://www.elmetro.or.kr/referral/file/medical_record", this.apndFiles);
                    medicalRecordSection.SectionComponent = new Composition.SectionComponent()
                    {
                        Title = medicalRecordSection.Title,
                        Code = new CodeableConcept()
                        {
                            Coding = new List<Coding>()
                            {
                                new Coding()
                                {
                                    System = medicalRecordSection.System,
                                    Code = medicalRecordSection.Code,
                                    Display = medicalRecordSection.Display
                                }
                            }
                        },
                        Entry = medicalRecordSection.Entry
                    };
                    this.SectionMedicalRecord = medicalRecordSection;
                }

                if (this.IsSectionReference("http://www.elmetro.or.kr/referral/file/image"))
                {
                    HSection imageResultSection = new HSection();
                    imageResultSection.Title = "영상자료";
                    imageResultSection.Code = "18748-4";
                    imageResultSection.System = "http://loinc.org";
                    imageResultSection.Display = "영상자료";
                    imageResultSection.Entry = imageResultSection.CreateSectionReference("http://www.elmetro.or.kr/referral/file/image", this.apndFiles);
                    imageResultSection.SectionComponent = new Composition.SectionComponent()
                    {
                        Title = imageResultSection.Title,
                        Code = new CodeableConcept()
                        {
                            Coding = new List<Coding>()
                            {
                                new Coding()
                                {
                                    System = imageResultSection.System,
                                    Code = imageResultSection.Code,
                                    Display = imageResultSection.Display
                                }
                            }
                        },
                        Entry = imageResultSection.Entry
                    };
                    this.SectionImageResult = imageResultSection;
                }

                if (this.IsSectionReference("http://www.elmetro.or.kr/referral/file/test_result"))
                {
                    HSection testResultSection = new HSection();
                    testResultSection.Title = "검사결과";
                    testResultSection.Code = "30954-2";
                    testResultSection.System = "http://loinc.org";
                    testResultSection.Display = "검사결과";
                    testResultSection.Entry = testResultSection.CreateSectionReference("http://www.elmetro.or.kr/referral/file/test_result", this.apndFiles);
                    testResultSection.SectionComponent = new Composition.SectionComponent()
                    {
                        Title = testResultSection.Title,
                        Code = new CodeableConcept()
                        {
                            Coding = new List<Coding>()
                            {
                                new Coding()
                                {
                                    System = testResultSection.System,
                                    Code = testResultSection.Code,
                                    Display = testResultSection.Display
                                }
                            }
                        },
                        Entry = testResultSection.Entry
                    };
                    this.SectionTestResult = testResultSection;
                }

                if (this.IsSectionReference("http://www.elmetro.or.kr/referral/file/etc"))
                {
                    HSection etcSection = new HSection();
                    etcSection.Title = "기타";
                    etcSection.Code = "11323-3";
                    etcSection.System = "http://loinc.org";
                    etcSection.Display = "기타";
                    etcSection.Entry = etcSection.CreateSectionReference("http://www.elmetro.or.kr/referral/file/etc", this.apndFiles);
                    etcSection.SectionComponent = new Composition.SectionComponent()
                    {
                        Title = etcSection.Title,
                        Code = new CodeableConcept()
                        {
                            Coding = new List<Coding>()
                            {
                                new Coding()
                                {
                                    System = etcSection.System,
                                    Code = etcSection.Code,
                                    Display = etcSection.Display
                                }
                            }
                        },
                        Entry = etcSection.Entry
                    };
                    this.SectionEtc = etcSection;
                }

                if (this.IsSectionReference("http://www.elmetro.or.kr/referral/file/discharge_summary"))
                {
                    HSection dischargeSection = new HSection();
                    dischargeSection.Title = "퇴원요약지";
                    dischargeSection.Code = "34105-7";
                    dischargeSection.System = "http://loinc.org";
                    dischargeSection.Display = "퇴원요약지";
                    dischargeSection.Entry = dischargeSection.CreateSectionReference("http://www.elmetro.or.kr/referral/file/discharge_summary", this.apndFiles);
                    dischargeSection.SectionComponent = new Composition.SectionComponent()
                    {
                        Title = dischargeSection.Title,
                        Code = new CodeableConcept()
                        {
                            Coding = new List<Coding>()
                            {
                                new Coding()
                                {
                                    System = dischargeSection.System,
                                    Code = dischargeSection.Code,
                                    Display = dischargeSection.Display
                                }
                            }
                        },
                        Entry = dischargeSection.Entry
                    };
                    this.sectionDischarge = dischargeSection;
                }

                if (this.IsSectionReference("http://www.elmetro.or.kr/referral/file/outpatient_initial_record"))
                {
                    HSection outpatientInitialSection = new HSection();
                    outpatientInitialSection.Title = "외래초진기록지";
                    outpatientInitialSection.Code = "34120-6";
                    outpatientInitialSection.System = "http://loinc.org";
                    outpatientInitialSection.Display = "외래초진기록지";
                    outpatientInitialSection.Entry = outpatientInitialSection.CreateSectionReference("http://www.elmetro.or.kr/referral/file/outpatient_initial_record", this.apndFiles);
                    outpatientInitialSection.SectionComponent = new Composition.SectionComponent()
                    {
                        Title = outpatientInitialSection.Title,
                        Code = new CodeableConcept()
                        {
                            Coding = new List<Coding>()
                            {
                                new Coding()
                                {
                                    System = outpatientInitialSection.System,
                                    Code = outpatientInitialSection.Code,
                                    Display = outpatientInitialSection.Display
                                }
                            }
                        },
                        Entry = outpatientInitialSection.Entry
                    };
                    this.sectionOutpatientInitial = outpatientInitialSection;
                }

                if (this.IsSectionReference("http://www.elmetro.or.kr/referral/file/outpatient_progress_record"))
                {
                    HSection outpatientProgressSection = new HSection();
                    outpatientProgressSection.Title = "외래경과기록지";
                    outpatientProgressSection.Code = "34131-3";
                    outpatientProgressSection.System = "http://loinc.org";
                    outpatientProgressSection.Display = "외래경과기록지";
                    outpatientProgressSection.Entry = outpatientProgressSection.CreateSectionReference("http://www.elmetro.or.kr/referral/file/outpatient_progress_record", this.apndFiles);
                    outpatientProgressSection.SectionComponent = new Composition.SectionComponent()
                    {
                        Title = outpatientProgressSection.Title,
                        Code = new CodeableConcept()
                        {
                            Coding = new List<Coding>()
                            {
                                new Coding()
                                {
                                    System = outpatientProgressSection.System,
                                    Code = outpatientProgressSection.Code,
                                    Display = outpatientProgressSection.Display
                                }
                            }
                        },
                        Entry = outpatientProgressSection.Entry
                    };
                    this.sectionOutpatientProgress = outpatientProgressSection;
                }
            }
        }

        /// <summary>
        /// Create gives a new UUID from ResourceUtil.NewUUID as the reference. Any other type gives
        /// "Composition/{CompositionID}", using the enum member's name as the type text. Type is
        /// stored as well, and both entry methods pass it to ResourceUtil.CreateEntry.
        /// </summary>
        public void SetCompositionReferenceValue(HModelType type, string id = null)
        {
            // 리소스를 생성 시 UUID를 생성
            // 리소스 갱신 시 Id를 생성된 리소스의 Id로 설정
            if (type == HModelType.Create)
            {
                this.Type = type;
                this.compositionReferenced = ResourceUtil.NewUUID();
            }
            else
            {
                this.Type = type;
                this.compositionReferenced = string.Format("{0}/{1}", HResourceTypeEnum.Composition, this.CompositionID);
            }
        }

        /// <summary>
        /// Same scheme for the ReferralRequest: a new UUID on create, otherwise
        /// "ReferralRequest/{Id}". Referenced is what CreateEntry uses.
        /// </summary>
        public void SetReferenceValue(HModelType type, string id = null)
        {
            // 리소스를 생성 시 UUID를 생성
            // 리소스 갱신 시 Id를 생성된 리소스의 Id로 설정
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
        /// Returns true at the first attachment whose entry resource is a Basic whose first
        /// extension has the given URL. Each attachment needs a non-null EntryComponent, and a
        /// Basic needs at least one extension. Returns false when ApndFiles is null or nothing
        /// matches.
        /// </summary>
        private bool IsSectionReference(string extensionUri)
        {
            if(this.ApndFiles != null)
            {
                foreach (HApndFile apndFile in this.ApndFiles)
                {
                    Bundle.EntryComponent componet = apndFile.EntryComponent;
                    if (componet.Resource is Basic && ((Basic)componet.Resource).Extension[0].Url == extensionUri)
                    {
                        return true;
                    }
                }
            }            
            return false;
        }

        /// <summary>
        /// Checks the date inside ReqSdbkNo against today and a lower bound. Characters 8 to 13 of
        /// ReqSdbkNo and characters 2 to 7 of minDate are both parsed as yyMMdd, so minDate is
        /// expected to start with a four-digit year, as in a yyyyMMdd string. Returns null when the
        /// date lies from minDate to today inclusive, otherwise one ValidationResult.
        /// </summary>
        public ValidationResult DateValidation(string minDate)
        {
            ValidationResult validationResult = null;

            // ParseExact throws FormatException when the extracted text is not a valid yyMMdd
            // date. Substring throws when ReqSdbkNo has fewer than 14 characters or minDate fewer
            // than 8.
            DateTime reqSdbkDate = DateTime.ParseExact(this.ReqSdbkNo.Substring(8, 6), "yyMMdd", null);
            DateTime minDateTime = DateTime.ParseExact(minDate.Substring(2, 6), "yyMMdd", null);
            // A date after today's local date is reported first. Because of the else-if, a single
            // result covers either the future case or the too-old case, never both.
            if (reqSdbkDate > DateTime.Now.Date)
            {
                validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.ReqSdbkNo);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Value;
                validationResult.Message = "의뢰/회송번호 오류 (미래일자로 전송)";
                validationResult.MakeErrorCode();
            }
            else if (reqSdbkDate < minDateTime)
            {
                validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.ReqSdbkNo);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Value;
                validationResult.Message = "의뢰회송번호 오류 (공휴일제외 3일 이전 자료로 전송)";
                validationResult.MakeErrorCode();
            }

            return validationResult;
        }

        /// <summary>
        /// Runs every rule that applies and returns all failures rather than stopping at the first,
        /// so an empty list means valid. isCreate chooses the create checks (patient, status) or
        /// the update check (Id). The form-version branches follow the fields each version reads
        /// and writes. On the 091 path a false DrugCaution or ComuDisease also clears its text.
        /// </summary>
        public List<ValidationResult> Validation(bool isCreate = true)
        {
            List<ValidationResult> validationList = new List<ValidationResult>();
            // The referral-number checks form one else-if chain, so only the first failure is
            // reported: null, then a length other than 19, then a missing YadmId, then a
            // first-8-character prefix that differs from YadmId. With YadmId "12345678", the
            // number must be 19 characters starting with "12345678".
            if (this.ReqSdbkNo == null)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.ReqSdbkNo);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "의뢰/회송번호 오류 (번호 누락)";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }
            else if (this.ReqSdbkNo.Length != 19)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.ReqSdbkNo);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Length;
                validationResult.Message = "의뢰/회송번호오류 (형식 오류 (숫자 19자리))";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }
            else if (string.IsNullOrEmpty(this.YadmId))
            {
                ValidationResult validationResult = new ValidationResult();
                validationResult.VariableName = "yadmId";
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "입력 또는 수정하는 요양기관코드 누락";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }
            else if (!this.ReqSdbkNo.Substring(0, 8).Equals(this.YadmId))
            {
                ValidationResult validationResult = new ValidationResult();
                validationResult.VariableName = "ReqSdbkNo, yadmId";
                validationResult.ValidationType = HValidationTypeEnum.Value;
                validationResult.Message = "의뢰회송번호의 요양기관코드와 입력 또는 수정하는 요양기관코드와 일치하지 않음";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }

            // 리소스 등록, 갱신
            if (isCreate)
            {
                if (Ptnt == null)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.Ptnt);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "환자정보 누락";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                else
                {
                    // Patient checks depend on insurance type. 090 always validates as NHIS. 091
                    // uses the model's insurance type, or None when Insured is null.
                    if(this.FomVer == null || this.FomVer == "090")
                    {
                        validationList.AddRange(this.ptnt.Validation(this.FomVer,HInsuredTpEnum.NHIS));
                    }
                    else
                    {
                        validationList.AddRange(this.ptnt.Validation(this.FomVer,this.Insured != null ? this.Insured.InsuredTp : HInsuredTpEnum.None));
                    }
                    
                }

                if (this.FomVer != null)
                {
                    // The status must be Active or Draft on create, but only when a form version
                    // is present. A null FomVer skips this check.
                    if(this.ReqSdbkStat == HReqSdbkStatEnum.None)
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.ReqSdbkStat);
                        validationResult.VariableName = "ReqSdbkStat";
                        validationResult.ValidationType = HValidationTypeEnum.Null;
                        validationResult.Message = "의뢰서 상태 입력 필수[전송(ReqSdbkStatEnum.Active, 1) / 임시저장(ReqSdbkStatEnum.Draft, 9)]";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    else if(this.ReqSdbkStat != HReqSdbkStatEnum.Active && this.ReqSdbkStat != HReqSdbkStatEnum.Draft)
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.ReqSdbkStat);
                        validationResult.VariableName = "ReqSdbkStat";
                        validationResult.ValidationType = HValidationTypeEnum.Value;
                        validationResult.Message = "의뢰서 작성 시 [전송(ReqSdbkStatEnum.Active, 1)  / 임시저장(ReqSdbkStatEnum.Draft, 9)] 이외의 상태 입력 불가 ";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                }
            }
            else
            {
                // Updates need Id, and a missing one is reported under the name ReqSdbkRlyNo.
                if (string.IsNullOrEmpty(this.Id))
                {
                    ValidationResult validationResult = new ValidationResult();
                    validationResult.VariableName = "ReqSdbkRlyNo";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "의뢰회송중계번호 누락";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }                
            }
            // 송신 요양기관
            if (this.SndYadm == null)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.SndYadm);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "송신 요양기관 누락";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }
            else
            {
                // The nested models report their own failures, which are merged into this list.
                validationList.AddRange(this.SndYadm.Validation());
            }

            // Identical sender and receiver institution codes are an error. Both institutions must
            // be set for this comparison to run.
            if (this.SndYadm != null && this.RcvYadm != null && this.SndYadm.Code == this.RcvYadm.Code)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.RcvYadm);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Value;
                validationResult.Message = "송신 요양기관과 수신요양기관이 동일";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }

            if (this.RcvYadm == null)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.RcvYadm);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "수신요양기관 누락";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }
            else
            {
                validationList.AddRange(this.RcvYadm.Validation());
            }
            // Length limits count bytes in Encoding.Default, which depends on the runtime. On .NET
            // Core and later it is UTF-8, where a Hangul syllable takes 3 bytes, so 4000 bytes
            // hold about 1333 such syllables against 4000 ASCII characters.
            if (string.IsNullOrEmpty(this.ReqRsTxt))
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.ReqRsTxt);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "진료 소견 누락";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }
            else if (!string.IsNullOrEmpty(ReqRsTxt) && Encoding.Default.GetBytes(this.ReqRsTxt).Length > 4000)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.ReqRsTxt);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Length;
                validationResult.Message = "진료 소견 최대 크기 초과(4000byte)";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }

            if (!string.IsNullOrEmpty(this.TretExmHistTxt) && Encoding.Default.GetBytes(this.TretExmHistTxt).Length > 500)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.TretExmHistTxt);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Length;
                validationResult.Message = "치료 및 검사결과 최대 크기 초과(500byte)";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }

            if (!string.IsNullOrEmpty(this.AnmnHotmTxt) && Encoding.Default.GetBytes(this.AnmnHotmTxt).Length > 500)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.AnmnHotmTxt);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Length;
                validationResult.Message = "과거력 및 투약력 최대 크기 초과(500byte)";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }

            if (!string.IsNullOrEmpty(this.FamHistAlrgTxt) && Encoding.Default.GetBytes(this.FamHistAlrgTxt).Length > 500)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.FamHistAlrgTxt);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Length;
                validationResult.Message = "가족력 및 알러지 최대 크기 초과(500byte)";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }

            // resourceType: ReferralRequest
            if (this.FomVer == null || this.FomVer == "090")
            {
                // 송신 진료과
                if (SndDept == null)
                {
                    // 090 rules begin here: a sender department is required, and department code
                    // "01" also requires a detail department.
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.SndDept);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "진료과 누락";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                else
                {
                    validationList.AddRange(this.SndDept.Validation("SndDept"));
                    if (this.FomVer == null || this.FomVer == "090")
                    {
                        if (!string.IsNullOrEmpty(this.SndDept.Code) && this.SndDept.Code.Equals("01"))
                        {
                            if (this.SndDeptDtl == null)
                            {
                                ValidationResult validationResult = new ValidationResult();
                                Expression<Func<object>> expression = (() => this.SndDeptDtl);
                                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                                validationResult.ValidationType = HValidationTypeEnum.Null;
                                validationResult.Message = "송신기관의 세부진료과 누락";
                                validationResult.MakeErrorCode();
                                validationList.Add(validationResult);
                            }
                            else
                            {
                                validationList.AddRange(this.SndDeptDtl.Validation("DeptDtl"));
                            }
                        }
                    }
                }
                // A diagnosis is required in both versions and validated against the form version.
                if (this.Sick == null)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.Sick);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "진단정보 누락";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                else
                {
                    validationList.AddRange(this.Sick.Validation(this.fomVer));
                }

                if (!string.IsNullOrEmpty(this.EtcDlvrTxt) && Encoding.Default.GetBytes(this.EtcDlvrTxt).Length > 1000)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.EtcDlvrTxt);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Length;
                    validationResult.Message = "기타전달사항 최대 크기 초과(1000byte)";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }

                // 의뢰사유 임상적 사유
                if (this.DiagReqCliRs == HDiagReqCliRsEnum.None)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.DiagReqCliRs);
                    validationResult.VariableName = "DiagReqCliRs";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "임상적 사유를 선택";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                else if (this.DiagReqCliRs != HDiagReqCliRsEnum.None && this.DiagReqCliRs != HDiagReqCliRsEnum.Etc)
                {
                    // Clinical reason text is allowed only when the reason is Etc, so text
                    // alongside any other reason is an error. The 1000-byte limit below applies to
                    // the text separately.
                    if (!string.IsNullOrEmpty(this.DiagReqCliRsTxt))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.DiagReqCliRsTxt);
                        validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Value;
                        validationResult.Message = "임상적 사유의 기타 사유 내용삭제";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                }

                if (!string.IsNullOrEmpty(this.DiagReqCliRsTxt) && Encoding.Default.GetBytes(this.DiagReqCliRsTxt).Length > 1000)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.DiagReqCliRsTxt);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Length;
                    validationResult.Message = "의뢰회송의 임상적 사유 기타내용 최대 크기 초과(1000byte)";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }

                // 의뢰사유 비임상적 사유
                if (this.DiagReqNonCliRs == HDiagReqNonCliRsEnum.None)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.DiagReqNonCliRs);
                    validationResult.VariableName = "DiagReqNonCliRs";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "의뢰사유의 비임상적 사유를 선택";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                else if (this.DiagReqNonCliRs != HDiagReqNonCliRsEnum.None && this.DiagReqNonCliRs != HDiagReqNonCliRsEnum.Etc)
                {
                    // The same rule for the non-clinical reason: text only with Etc, plus its own
                    // 1000-byte limit.
                    if (!string.IsNullOrEmpty(this.DiagReqNonCliRsTxt))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.DiagReqNonCliRsTxt);
                        validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Null;
                        validationResult.Message = "비임상적 사유의 기타 사유 내용 삭제";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                }
                if (!string.IsNullOrEmpty(this.DiagReqNonCliRsTxt) && Encoding.Default.GetBytes(this.DiagReqNonCliRsTxt).Length > 1000)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.DiagReqNonCliRsTxt);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "의뢰회송의 비임상적 사유 기타내용 최대 크기 초과(1000byte)";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }

                // Patient current status must be chosen for 090.
                if (this.PtntCurStat == HPtntCurStatEnum.None)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.PtntCurStat);
                    validationResult.VariableName = "PtntCurStat";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "현재 상태를 선택";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }

                // Etc attachment text is allowed only when EtcApndYn is set.
                if (!this.EtcApndYn && !string.IsNullOrEmpty(EtcApndTxt))
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.EtcApndTxt);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Value;
                    validationResult.Message = "비전자적 방식에 기타 내용 삭제";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }

                if (!string.IsNullOrEmpty(EtcApndTxt) && Encoding.Default.GetBytes(this.EtcApndTxt).Length > 1000)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.EtcApndTxt);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Length;
                    validationResult.Message = "별도전달 첨부자료 기타내용 최대 크기 초과(1000byte)";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }

            }
            // resourceType: ReferralRequest
            else
            {
                // 진료방문 진료유형
                if (this.VstTp == HVstTpEnum.None)
                {
                    // 091 rules begin here, with a required visit type that decides the
                    // treatment-end rule below.
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.VstTp);
                    validationResult.VariableName = "VstTp";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "진료구분 선택 누락";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                // 송신 진료과
                if (this.SndDept == null)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.SndDept);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "송신진료과 누락";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                else
                {
                    validationList.AddRange(this.SndDept.Validation("SndDept"));
                    // FromDate is required and must be exactly 8 characters in the yyyymmdd
                    // layout.
                    if (this.SndDept.FromDate == null || this.SndDept.FromDate == "")
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.SndDept.FromDate);
                        validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Null;
                        validationResult.Message = "진료시작일 누락";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    else if(this.SndDept.FromDate.Length != 8)
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.SndDept.FromDate);
                        validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Null;
                        validationResult.Message = "진료시작일은 8자리(yyyymmdd)형식이어야 합니다.";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    // Outpatient visits must have no ToDate. For other visit types ToDate is
                    // optional, but must be 8 characters when given.
                    if(this.vstTp == HVstTpEnum.Outpatient)
                    {
                        if (this.SndDept.ToDate != null && this.SndDept.ToDate != "")
                        {
                            ValidationResult validationResult = new ValidationResult();
                            Expression<Func<object>> expression = (() => this.SndDept.ToDate);
                            validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                            validationResult.ValidationType = HValidationTypeEnum.Value;
                            validationResult.Message = "외래일 경우 진료종료일 입력불가. null기재요망";
                            validationResult.MakeErrorCode();
                            validationList.Add(validationResult);
                        }
                    }
                    else if(this.SndDept.ToDate != null && this.SndDept.ToDate != "")
                    {
                        if(this.SndDept.ToDate.Length != 8)
                        {
                            ValidationResult validationResult = new ValidationResult();
                            Expression<Func<object>> expression = (() => this.SndDept.ToDate);
                            validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                            validationResult.ValidationType = HValidationTypeEnum.Null;
                            validationResult.Message = "진료종료일은 8자리(yyyymmdd)형식이어야 합니다.";
                            validationResult.MakeErrorCode();
                            validationList.Add(validationResult);
                        }                        
                    }
                }
                // The return request must be chosen for 091.
                if (this.RpyReq == HRpyReqEnum.None)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.RpyReq);
                    validationResult.VariableName = "RpyReq";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "회신요청 선택필수";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }

                // 수신 진료과
                if (this.RcvDept == null)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.RcvDept);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "수신진료과 누락";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                else
                {
                    validationList.AddRange(this.RcvDept.Validation("RcvDept"));
                    // Recipient department code "01" requires a recipient detail department,
                    // mirroring the sender rule on the 090 path.
                    if (!string.IsNullOrEmpty(this.RcvDept.Code) && this.RcvDept.Code.Equals("01"))
                    {
                        if (this.RcvDeptDtl == null)
                        {
                            ValidationResult validationResult = new ValidationResult();
                            Expression<Func<object>> expression = (() => this.RcvDeptDtl);
                            validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                            validationResult.ValidationType = HValidationTypeEnum.Null;
                            validationResult.Message = "수신기관의 세부진료과 누락";
                            validationResult.MakeErrorCode();
                            validationList.Add(validationResult);
                        }
                        else
                        {
                            validationList.AddRange(this.RcvDeptDtl.Validation("DeptDtl"));
                        }
                    }
                }

                if (this.Sick == null)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.Sick);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "진단정보 누락";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                else
                {
                    validationList.AddRange(this.Sick.Validation(this.fomVer));
                }

                if (this.ReqYadmTp == HReqYadmTpEnum.None)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.ReqYadmTp);
                    validationResult.VariableName = "ReqYadmTp";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "의뢰기관유형 선택필수";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }

                // Reasons must be non-empty. Each None entry, and each Etc without detail text,
                // adds its own error, so [None, None] yields two results.
                if (this.ReqReasons == null || this.ReqReasons.Length == 0)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.ReqReasons);
                    validationResult.VariableName = "ReqReasons";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "의뢰사유 1개이상 선택필수";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                else
                {
                    for (int i = 0; i < this.ReqReasons.Length;i++)
                    {
                        if(this.ReqReasons[i] == HReqReasonEnum.None)
                        {
                            ValidationResult validationResult = new ValidationResult();
                            Expression<Func<object>> expression = (() => this.ReqReasons);
                            validationResult.VariableName = "ReqReasons";
                            validationResult.ValidationType = HValidationTypeEnum.Null;
                            validationResult.Message = "의뢰사유에는 None 항목(값: 0)을 선택할 수 없습니다.";
                            validationResult.MakeErrorCode();
                            validationList.Add(validationResult);
                        }
                        else if(this.ReqReasons[i] == HReqReasonEnum.Etc && string.IsNullOrEmpty(this.reqReasonEtcTxt))
                        {
                            ValidationResult validationResult = new ValidationResult();
                            Expression<Func<object>> expression = (() => this.ReqReasonEtcTxt);
                            validationResult.VariableName = "ReqReasonEtcTxt";
                            validationResult.ValidationType = HValidationTypeEnum.Null;
                            validationResult.Message = "의뢰사유에 기타가 있을 경우 기타상세를 입력바랍니다.";
                            validationResult.MakeErrorCode();
                            validationList.Add(validationResult);
                        }
                    }
                }
                // A set flag needs text of at most 500 bytes. A cleared flag empties the text, so
                // CreateCompositionResource then writes an empty detail either way.
                if (this.DrugCaution)
                {
                    if (string.IsNullOrEmpty(this.DrugCautionTxt))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.DrugCautionTxt);
                        validationResult.VariableName = "DrugCautionTxt";
                        validationResult.ValidationType = HValidationTypeEnum.Null;
                        validationResult.Message = "주의 의약품 유무 Y일경우 입력";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    else if (!string.IsNullOrEmpty(this.DrugCautionTxt) && Encoding.Default.GetBytes(this.DrugCautionTxt).Length > 500)
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.DrugCautionTxt);
                        validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Length;
                        validationResult.Message = "주의 의약품 내용 최대 크기 초과(500byte)";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                } 
                else
                {
                    this.DrugCautionTxt = "";
                }
                // The same rule for communicable disease. The two inner checks are separate ifs
                // but cannot both fire, since the size check needs non-empty text.
                if (this.ComuDisease)
                {
                    if (string.IsNullOrEmpty(this.ComuDiseaseTxt))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.ComuDisease);
                        validationResult.VariableName = "ComuDisease";
                        validationResult.ValidationType = HValidationTypeEnum.Null;
                        validationResult.Message = "감염병 유무 Y일경우 입력";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    if (!string.IsNullOrEmpty(this.ComuDiseaseTxt) && Encoding.Default.GetBytes(this.ComuDiseaseTxt).Length > 500)
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expression = (() => this.ComuDiseaseTxt);
                        validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Length;
                        validationResult.Message = "감염병 내용 최대 크기 초과(500byte)";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                }
                else
                {
                    this.ComuDiseaseTxt = "";
                }
                // Insurance and partner details are required on 091. Reservation is checked only
                // when present.
                if (this.Insured != null)
                {
                    validationList.AddRange(this.Insured.Validation());
                }
                else
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.Insured);
                    validationResult.VariableName = "Insured";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "자격정보 기재필수";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
                if (this.Reservation != null)
                {
                    validationList.AddRange(this.Reservation.Validation());
                }
                if(this.Partner != null)
                {
                    validationList.AddRange(this.Partner.Validation());
                }
                else
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expression = (() => this.Partner);
                    validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "담당자 정보 누락";
                    validationResult.MakeErrorCode();
                    validationList.Add(validationResult);
                }
            }
            // A doctor is required for every version, and its own rules are merged in.
            if (this.ChrgDr == null)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expression = (() => this.ChrgDr);
                validationResult.VariableName = ((MemberExpression)expression.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "의료진 정보 누락";
                validationResult.MakeErrorCode();
                validationList.Add(validationResult);
            }
            else
            {
                validationList.AddRange(this.chrgDr.Validation());
            }

            // isApndFileSzChk turns false on any attachment error, and the size totals are then
            // skipped. Convert.ToInt64 in the size helpers therefore only sees FileSz values that
            // passed the numeric check.
            bool isApndFileSzChk = true;
            if (this.ApndFiles != null)
            {
                foreach (var apndFile in this.ApndFiles)
                {
                    if(string.IsNullOrEmpty(apndFile.FileSz) || !apndFile.FileSz.IsNumeric())
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "FileSz";
                        validationResult.ValidationType = HValidationTypeEnum.Type;
                        validationResult.Message = "첨부파일 크기가 없거나 숫자의 형태가 아닙니다.";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                        isApndFileSzChk = false;
                    }
                    // 090 rejects None and the three types that only 091 accepts. 091 rejects
                    // None, Assessment and MedicalRecordFile, and also requires image attachments
                    // to have ImgTp, with text when it is ETC.
                    if (this.FomVer == null || this.FomVer == "090")
                    {
                        if (apndFile.FileTp == HFileTpEnum.None || apndFile.FileTp == HFileTpEnum.DischargeSummary || apndFile.FileTp == HFileTpEnum.OutpatientInitFile || apndFile.FileTp == HFileTpEnum.OutpatientProgFile)
                        {
                            ValidationResult validationResult = new ValidationResult();
                            validationResult.VariableName = "HFileTpEnum";
                            validationResult.ValidationType = HValidationTypeEnum.Type;
                            validationResult.Message = "유효하지 않은 파일 유형입니다.";
                            validationResult.MakeErrorCode();
                            validationList.Add(validationResult);
                            isApndFileSzChk = false;
                        }
                    }
                    else
                    {
                        if (apndFile.FileTp == HFileTpEnum.None || apndFile.FileTp == HFileTpEnum.Assessment || apndFile.FileTp == HFileTpEnum.MedicalRecordFile)
                        {
                            ValidationResult validationResult = new ValidationResult();
                            validationResult.VariableName = "HFileTpEnum";
                            validationResult.ValidationType = HValidationTypeEnum.Type;
                            validationResult.Message = "유효하지 않은 파일 유형입니다.";
                            validationResult.MakeErrorCode();
                            validationList.Add(validationResult);
                            isApndFileSzChk = false;
                        }
                        if (apndFile.FileTp == HFileTpEnum.ImageResultFile)
                        {
                            if (apndFile.ImgTp == HImgTpEnum.None)
                            {
                                ValidationResult validationResult = new ValidationResult();
                                validationResult.VariableName = "HImgTpEnum";
                                validationResult.ValidationType = HValidationTypeEnum.Type;
                                validationResult.Message = "영상 첨부 시 영상종류를 선택해 주시기 바랍니다.";
                                validationResult.MakeErrorCode();
                                validationList.Add(validationResult);
                                isApndFileSzChk = false;
                            }
                            else if (apndFile.ImgTp == HImgTpEnum.ETC && string.IsNullOrEmpty(apndFile.EtcImgTxt))
                            {
                                ValidationResult validationResult = new ValidationResult();
                                validationResult.VariableName = "EtcImgTxt";
                                validationResult.ValidationType = HValidationTypeEnum.Type;
                                validationResult.Message = "영상종류가 기타일 경우 기타 정보를 입력하시기 바랍니다.";
                                validationResult.MakeErrorCode();
                                validationList.Add(validationResult);
                                isApndFileSzChk = false;
                            }
                        }
                    }

                    
                }
            }
            //검사결과: 50MB, 영상자료: 1000MB, 진료소견서(Blob): 50MB, 진료기록부: 50MB, (기타: 50MB)
            if(isApndFileSzChk)
            {
                // Per-type totals are checked against limits in megabytes: 50 for each document
                // type and 1000 for images. The list of types checked follows the version, as the
                // accepted file types do.
                if (this.FomVer == null || this.FomVer == "090")
                {
                    if (!ChkApndFileSz(HFileTpEnum.Assessment, 50))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "Assessment";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "파일첨부는 최대 50M 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.MedicalRecordFile, 50))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "MedicalRecordFile";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "진료기록부 파일 첨부는 최대 50M 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.TestResultFile, 50))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "TestResultFile";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "검사결과 파일 첨부는 최대 50M 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    if (!ChkApndFileSzImageResult(1000))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "ImageResultFile";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "영상자료 파일 첨부는 최대 1GB 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.EtcFile, 50))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "EtcFile";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "기타 파일 첨부는 최대 50M 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                }
                else
                {
                    if (!ChkApndFileSz(HFileTpEnum.DischargeSummary, 50))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "DischargeSummary";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "퇴원요약지 파일첨부는 최대 50M 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.OutpatientInitFile, 50))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "OutpatientInitFile";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "외래초진기록지 파일 첨부는 최대 50M 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.OutpatientProgFile, 50))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "OutpatientProgFile";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "외래경과기록지 파일 첨부는 최대 50M 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }                    
                    if (!ChkApndFileSz(HFileTpEnum.TestResultFile, 50))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "TestResultFile";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "검사결과 파일 첨부는 최대 50M 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    if (!ChkApndFileSz(HFileTpEnum.EtcFile, 50))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "EtcFile";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "기타 파일 첨부는 최대 50M 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                    if (!ChkApndFileSzImageResult(1000))
                    {
                        ValidationResult validationResult = new ValidationResult();
                        validationResult.VariableName = "ImageResultFile";
                        validationResult.ValidationType = HValidationTypeEnum.Size;
                        validationResult.Message = "영상자료 파일 첨부는 최대 1GB 까지 가능";
                        validationResult.MakeErrorCode();
                        validationList.Add(validationResult);
                    }
                }
            }

            return validationList;
        }

        /// <summary>
        /// Sums FileSz over every attachment of the given type and compares it with limitSize
        /// megabytes converted to bytes: 50 becomes 50 × 1024 × 1024 = 52,428,800. A total equal to
        /// the limit passes. No attachments gives 0, which passes.
        /// </summary>
        private bool ChkApndFileSz(HFileTpEnum type, int limitSize)
        {
            bool isSzChk = true;
            long SumFileSz = 0;
            if (this.ApndFiles != null)
            {
                foreach (HApndFile apndFile in this.ApndFiles)
                {
                    if (apndFile.FileTp == type)
                    {
                        // Convert.ToInt64 parses the size string. Validation calls this only after
                        // confirming every FileSz is numeric.
                        SumFileSz += Convert.ToInt64(apndFile.FileSz);
                    }
                }
            }
            // limitSize stays an int, so the conversion holds up to 2047 MB. The image limit of
            // 1000 gives 1,048,576,000.
            limitSize = limitSize * 1024 * 1024;
            if (SumFileSz >  limitSize)
            {
                isSzChk = false;
            }
            return isSzChk;
        }       
        
        /// <summary>
        /// Same as ChkApndFileSz for image attachments, but it counts only those with an empty Id
        /// and an empty UpFlag. Images that already carry either value do not add to the 1000 MB
        /// total.
        /// </summary>
        private bool ChkApndFileSzImageResult(int limitSize)
        {
            bool isSzChk = true;
            long SumFileSz = 0;
            if (this.ApndFiles != null)
            {
                foreach (HApndFile apndFile in this.ApndFiles)
                {
                    if (apndFile.FileTp == HFileTpEnum.ImageResultFile)
                    {
                        if(string.IsNullOrEmpty(apndFile.Id) && string.IsNullOrEmpty(apndFile.UpFlag))
                        {
                            SumFileSz += Convert.ToInt64(apndFile.FileSz);
                        }
                    }
                }
            }
            limitSize = limitSize * 1024 * 1024;
            if (SumFileSz > limitSize)
            {
                isSzChk = false;
            }
            return isSzChk;
        }

        /// <summary>
        /// Returns true as soon as any attachment has FileTp Assessment, and false for null or
        /// empty ApndFiles.
        /// </summary>
        private bool ChkAssessmentFile()
        {
            bool b = false;
            if(this.ApndFiles != null && this.ApndFiles.Length > 0)
            {
                foreach(HApndFile apndFile in this.ApndFiles)
                {
                    if (apndFile.FileTp == HFileTpEnum.Assessment)
                    {
                        b = true;
                        break;
                    }
                }
            }            
            return b;
        }

        /// <summary>
        /// Maps the 090 return-request code: "Y" is Yes, "N" is No, and anything else, including
        /// null or empty, is None.
        /// </summary>
        public HRpyReqEnum ToRequestReturnEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
                return HRpyReqEnum.None;
            else if (value == "Y")
                return HRpyReqEnum.Yes;
            else if (value == "N")
                return HRpyReqEnum.No;

            return HRpyReqEnum.None;
        }
        /// <summary>
        /// Maps the care-acceptable code: "01" is Fit, "02" is Nonfit, and anything else is None.
        /// </summary>
        public HPtntCurStatEnum ToCareAcceptableEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
                return HPtntCurStatEnum.None;
            else if (value == "01")
                return HPtntCurStatEnum.Fit;
            else if (value == "02")
                return HPtntCurStatEnum.Nonfit;


            return HPtntCurStatEnum.None;
        }
        /// <summary>
        /// Maps the 090 clinical reason codes "01" to "05" in order to Diagnosis, Test, Surgery,
        /// InternalMedicine and Etc. Unknown codes become None, which Validation rejects.
        /// </summary>
        public HDiagReqCliRsEnum ToRequestReasonClinicalEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
                return HDiagReqCliRsEnum.None;
            else if (value == "01")
                return HDiagReqCliRsEnum.Diagnosis;
            else if (value == "02")
                return HDiagReqCliRsEnum.Test;
            else if (value == "03")
                return HDiagReqCliRsEnum.Surgery;
            else if (value == "04")
                return HDiagReqCliRsEnum.InternalMedicine;
            else if (value == "05")
                return HDiagReqCliRsEnum.Etc;
            return HDiagReqCliRsEnum.None;
        }
        /// <summary>
        /// Maps the non-clinical codes "01" to "03" to OutOfService, Request and Etc. Anything else
        /// is None.
        /// </summary>
        public HDiagReqNonCliRsEnum ToRequestReasonNonclinicalEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
                return HDiagReqNonCliRsEnum.None;
            else if (value == "01")
                return HDiagReqNonCliRsEnum.OutOfService;
            else if (value == "02")
                return HDiagReqNonCliRsEnum.Request;
            else if (value == "03")
                return HDiagReqNonCliRsEnum.Etc;

            return HDiagReqNonCliRsEnum.None;
        }
        /// <summary>
        /// Same Y/N mapping as ToRequestReturnEnum, with the two tests in the other order.
        /// </summary>
        public HRpyReqEnum ToRpyReqEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
                return HRpyReqEnum.None;
            else if (value == "N")
                return HRpyReqEnum.No;
            else if (value == "Y")
                return HRpyReqEnum.Yes;
            return HRpyReqEnum.None;
        }
        /// <summary>
        /// Visit type: "1" is Inpatient and "2" is Outpatient. Only Outpatient forbids a treatment
        /// end date in Validation.
        /// </summary>
        public HVstTpEnum ToVisitTypeEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
                return HVstTpEnum.None;
            else if (value == "1")
                return HVstTpEnum.Inpatient;
            else if (value == "2")
                return HVstTpEnum.Outpatient;

            return HVstTpEnum.None;
        }
        /// <summary>
        /// Institution type: "1" is FastTrack, "2" is Other, and anything else is None.
        /// </summary>
        public HReqYadmTpEnum ToReqYadmTpEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
                return HReqYadmTpEnum.None;
            else if (value == "1")
                return HReqYadmTpEnum.FastTrack;
            else if (value == "2")
                return HReqYadmTpEnum.Other;
            return HReqYadmTpEnum.None;
        }
        /// <summary>
        /// Splits on '/' and maps each part to one array element. Empty or unknown parts become
        /// None, so "1//6" gives [Diagnosis, None, Etc]. A null string throws at Split.
        /// </summary>
        public HReqReasonEnum[] ToRequestReasonEnum(string values)
        {
            string[] valueItems = values.Split('/');
            HReqReasonEnum[] reqReasons = new HReqReasonEnum[valueItems.Length];
            for (int i = 0;i < valueItems.Length;i++)
            {
                if (valueItems[i] == null || string.IsNullOrEmpty(valueItems[i]))
                    reqReasons[i] =  HReqReasonEnum.None;
                else if (valueItems[i] == "1")
                    reqReasons[i] = HReqReasonEnum.Diagnosis;
                else if (valueItems[i] == "2")
                    reqReasons[i] = HReqReasonEnum.Test;
                else if (valueItems[i] == "3")
                    reqReasons[i] = HReqReasonEnum.Surgery;
                else if (valueItems[i] == "4")
                    reqReasons[i] = HReqReasonEnum.InternalMedicine;
                else if (valueItems[i] == "5")
                    reqReasons[i] = HReqReasonEnum.NonClinicReason;
                else if (valueItems[i] == "6")
                    reqReasons[i] = HReqReasonEnum.Etc;
                else
                    reqReasons[i] = HReqReasonEnum.None;
            }
            return reqReasons;
        }
        /// <summary>
        /// Insurance type codes "1" to "9" map in order to the nine members below. Anything else is
        /// None.
        /// </summary>
        public HInsuredTpEnum ToInsuredTpEnum(string value)
        {
            if (value == null || string.IsNullOrEmpty(value))
                return HInsuredTpEnum.None;
            else if (value == "1")
                return HInsuredTpEnum.NHIS;
            else if (value == "2")
                return HInsuredTpEnum.NonChoiceMedicalAid;
            else if (value == "3")
                return HInsuredTpEnum.ChoiceMedicalAidByReqReturn;
            else if (value == "4")
                return HInsuredTpEnum.ChoiceMedicalAidByReqOther;
            else if (value == "5")
                return HInsuredTpEnum.ChoiceMedicalAidBySdbk;
            else if (value == "6")
                return HInsuredTpEnum.HomelessClinicByReqGeneral;
            else if (value == "7")
                return HInsuredTpEnum.HomelessClinicByReqTertiary;
            else if (value == "8")
                return HInsuredTpEnum.HomelessClinicBySdbk;
            else if (value == "9")
                return HInsuredTpEnum.AutomobileAccident;
            return HInsuredTpEnum.None;
        }

        /// <summary>
        /// Only drops the references to the two FHIR resources. Sections, attachments and all other
        /// fields keep their values.
        /// </summary>
        public void Dispose()
        {
            if(this.Composition != null)
            {
                this.Composition = null;
            }
            if (this.ReferralRequest != null)
            {
                this.ReferralRequest = null;
            }
        }
    }
}
