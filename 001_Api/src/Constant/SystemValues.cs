/*
 * Holds the fixed identifiers that the API's referral documents are built with. These are coding
 * systems, extension and identifier URLs, LOINC and SNOMED code/display pairs, organization and
 * patient OIDs, and error-code tokens. Nearly all members are compile-time constants. The OAuth
 * client secret is the exception: it is read from application configuration once. The single
 * method builds an organization OID by appending a number to a fixed prefix. The class keeps no
 * instance state, and no call order matters.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Api.Constant
{
    /// <summary>
    /// The Guid attribute gives the type a fixed identity when it is exposed through COM interop,
    /// so changing the value breaks any registration or client that depends on it.
    /// </summary>
    [Guid("F86736BE-09C9-4DDF-97CA-3A0E4562F029")]
    public class SystemValues
    {
        // OAuth Client
        public const string OAUTH_CLIENT_ID = "rm";
        /// <summary>
        /// This is static readonly rather than const because it comes from the OAuth.ClientSecret
        /// app setting. It is read once, when the class is first used. A missing key leaves it
        /// null, and a later config change is not seen until the process restarts.
        /// </summary>
        public static readonly string OAUTH_CLIENT_SECRET = ConfigurationManager.AppSettings["OAuth.ClientSecret"];

        // Patient
        public const string PATIENT_SSN_SYSTEM_OID = "urn:oid:1.2.410.100110.40.1.3.1.1";

        // Organization
        public const string ORGANIZATION_SYSTEM_OID_PREFIX = "urn:oid:1.2.410.100110.10.";
        /// <summary>
        /// Builds and returns the OID without storing it. For example, "12345" yields the prefix
        /// followed directly by 12345. A null argument is formatted as an empty string by
        /// string.Format, which leaves only the bare prefix.
        /// </summary>
        public static string SetOrganizationOid(string organizationNumber)
        {
            // No separator is added here because the prefix already ends with a dot.
            return string.Format("{0}{1}", ORGANIZATION_SYSTEM_OID_PREFIX, organizationNumber);
        }

        /// <summary>
        /// Request and recipient organizations use separate identifier systems, so the same
        /// hospital can carry one identifier of each kind.
        /// </summary>
        public const string ORGANIZATION_REQUEST_IDENTIFIER_SYSTEM = "http://www.elmetro.or.kr/hospital/request";
        /// <summary>
        /// Paired with the request system above and differs only in its last path segment. Keep
        /// both exact, since identifiers are matched by system string.
        /// </summary>
        public const string ORGANIZATION_RECIPIENT_IDENTIFIER_SYSTEM = "http://www.elmetro.or.kr/hospital/recipient";

        // Organization Extension
        public const string ORGANIZATION_EXTENSION_RECIPIENT_STATUS = "http://www.elmetro.or.kr/hospital/recipient/status";

        // Basic
        public const string BASIC_CODE_SYSTEM = "http://loinc.org";
        /// <summary>
        /// Each attachment category below is a triple: a URL, a LOINC code and a display text. The
        /// code and display belong together and should change as a pair.
        /// </summary>
        public const string BASIC_MEDICAL_RECORD_URL = "http://www.elmetro.or.kr/referral/file/medical_record";
        public const string BASIC_MEDICAL_RECORD_CODE = "34133-9";
        public const string BASIC_MEDICAL_RECORD_CODE_DISPLAY = "진료기록부";
        /// <summary>
        /// Image attachments also carry a type URL, and a detail URL for the "etc" image type,
        /// beyond the URL/code/display triple.
        /// </summary>
        public const string BASIC_IMAGE_URL = "http://www.elmetro.or.kr/referral/file/image";
        public const string BASIC_IMAGE_TYPE = "http://www.elmetro.or.kr/referral/file/image/type";
        public const string BASIC_IMAGE_CODE = "18748-4";
        public const string BASIC_IMAGE_CODE_DISPLAY = "영상자료";
        /// <summary>
        /// Holds the free-text detail used when an image's type is the "etc" case.
        /// </summary>
        public const string BASIC_IMAGE_TYPE_ETC_DETAIL = "http://www.elmetro.or.kr/referral/file/image/etc/detail";
        public const string BASIC_TEST_RESULT_URL = "http://www.elmetro.or.kr/referral/file/test_result";
        public const string BASIC_TEST_RESULT_CODE = "30954-2";
        public const string BASIC_TEST_RESULT_CODE_DISPLAY = "검사결과";
        /// <summary>
        /// The etc category also has a type URL, like images.
        /// </summary>
        public const string BASIC_ETC_URL = "http://www.elmetro.or.kr/referral/file/etc";
        public const string BASIC_ETC_TYPE = "http://www.elmetro.or.kr/referral/file/etc/type";
        public const string BASIC_ETC_CODE = "11323-3";
        public const string BASIC_ETC_CODE_DISPLAY = "기타";
        /// <summary>
        /// The members say ACCESSMENT while the URL path says assessment. Search for both spellings
        /// when tracing usage.
        /// </summary>
        public const string BASIC_ACCESSMENT_URL = "http://www.elmetro.or.kr/referral/file/assessment";
        public const string BASIC_ACCESSMENT_CODE = "51848-0";
        public const string BASIC_ACCESSMENT_CODE_DISPLAY = "환자 상태 및 진료소견";
        /// <summary>
        /// The discharge, outpatient-initial and outpatient-progress groups follow the same
        /// URL/code/display pattern as the categories above.
        /// </summary>
        public const string BASIC_DISCHARGE_URL = "http://www.elmetro.or.kr/referral/file/discharge_summary";
        public const string BASIC_DISCHARGE_CODE = "34105-7";
        public const string BASIC_DISCHARGE_CODE_DISPLAY = "퇴원요약지";
        public const string BASIC_OUTPATIENT_INITIAL_URL = "http://www.elmetro.or.kr/referral/file/outpatient_initial_record";
        public const string BASIC_OUTPATIENT_INITIAL_CODE = "34120-6";
        public const string BASIC_OUTPATIENT_INITIAL_CODE_DISPLAY = "외래초진기록지";
        public const string BASIC_OUTPATIENT_PROGRESS_URL = "http://www.elmetro.or.kr/referral/file/outpatient_progress_record";
        public const string BASIC_OUTPATIENT_PROGRESS_CODE = "34131-3";
        public const string BASIC_OUTPATIENT_PROGRESS_CODE_DISPLAY = "외래경과기록지";

        // Composition
        public const string CONDITION_CODE_SYSTEM = "http://www.elmetro.or.kr/condition";

        // Composition Extension
        public const string COMPOSITION_EXTENSION_MEDICAL_RECORD_ATTACHED_URL = "http://www.elmetro.or.kr/referral/file/medical_record/attached";
        /// <summary>
        /// Each attached-flag URL is the matching attachment URL above with /attached appended. A
        /// change to a category's path should be applied to both constants.
        /// </summary>
        public const string COMPOSITION_EXTENSION_TEST_RESULT_ATTACHED_URL = "http://www.elmetro.or.kr/referral/file/test_result/attached";
        public const string COMPOSITION_EXTENSION_IMAGE_ATTACHED_URL = "http://www.elmetro.or.kr/referral/file/image/attached";
        public const string COMPOSITION_EXTENSION_ETC_ATTACHED_URL = "http://www.elmetro.or.kr/referral/file/etc/attached";
        public const string COMPOSITION_EXTENSION_DISCHARGE_ATTACHED_URL = "http://www.elmetro.or.kr/referral/file/discharge_summary/attached";
        public const string COMPOSITION_EXTENSION_OUTPATIENT_INITIAL_ATTACHED_URL = "http://www.elmetro.or.kr/referral/file/outpatient_initial_record/attached";
        public const string COMPOSITION_EXTENSION_OUTPATIENT_PROGRESS_ATTACHED_URL = "http://www.elmetro.or.kr/referral/file/outpatient_progress_record/attached";
        public const string COMPOSITION_EXTENSION_ASSESSMENT_ATTACHED_URL = "http://www.elmetro.or.kr/referral/file/assessment/attached";
        /// <summary>
        /// This comment URL sits under referral/file/detail, while the next constant sits under
        /// referral/detail. The two paths are not interchangeable.
        /// </summary>
        public const string COMPOSITION_EXTENSION_DETAIL_ETC_COMMENT = "http://www.elmetro.or.kr/referral/file/detail/etc_comment";
        public const string COMPOSITION_EXTENSION_DETAIL_ETC = "http://www.elmetro.or.kr/referral/detail/etc";
        /// <summary>
        /// The from-date and to-date extensions share a treatment path rather than the referral
        /// path used by their neighbours.
        /// </summary>
        public const string COMPOSITION_EXTENSION_FROM_DATE = "http://www.elmetro.or.kr/treatment/from_date";
        public const string COMPOSITION_EXTENSION_TO_DATE = "http://www.elmetro.or.kr/treatment/to_date";
        /// <summary>
        /// The drug caution and communicable disease extensions each come as a flag URL plus a
        /// /detail URL for accompanying text.
        /// </summary>
        public const string COMPOSITION_EXTENSION_DRUG_CAUTION = "http://www.elmetro.or.kr/referral/drug_caution";
        public const string COMPOSITION_EXTENSION_DETAIL_DRUG_CAUTION = "http://www.elmetro.or.kr/referral/drug_caution/detail";
        public const string COMPOSITION_EXTENSION_COMU_DISEASE = "http://www.elmetro.or.kr/referral/communicable_disease";
        public const string COMPOSITION_EXTENSION_DETAIL_COMU_DISEASE = "http://www.elmetro.or.kr/referral/communicable_disease/detail";
        /// <summary>
        /// These detail URLs name the free-text sections of a referral: reason, treatment and test
        /// history, problem and medication history, family and allergy history, and assessment.
        /// </summary>
        public const string COMPOSITION_EXTENSION_DETAIL_REASON_URL = "http://www.elmetro.or.kr/referral/detail/reason";
        public const string COMPOSITION_EXTENSION_DETAIL_TREATMENT_TEST_HISTORY_URL = "http://www.elmetro.or.kr/referral/detail/treatment_test_history";
        public const string COMPOSITION_EXTENSION_DETAIL_PROBLEM_MEDICATION_HISTORY_URL = "http://www.elmetro.or.kr/referral/detail/problem_medication_history";
        public const string COMPOSITION_EXTENSION_DETAIL_FAMILY_ALLERGY_HISTORY_URL = "http://www.elmetro.or.kr/referral/detail/family_allergy_history";
        public const string COMPOSITION_EXTENSION_DETAIL_ASSESSMENT_URL = "http://www.elmetro.or.kr/referral/detail/assessment";

        // Composition Type
        public const string COMPOSITION_TYPE_SYSTEM = "http://loinc.org";
        /// <summary>
        /// The LOINC document-type code for a request composition.
        /// </summary>
        public const string COMPOSITION_REQUEST_TYPE_CODE = "57133-1";
        public const string COMPOSITION_REQUEST_TYPE_DISPLAY = "진료의뢰서";
        public const string COMPOSITION_REQUEST_TITLE = "진료의뢰서";
        /// <summary>
        /// The sendback type code is defined as the request code. Both composition kinds therefore
        /// carry the same code and differ only in display and title, and changing the request code
        /// changes the sendback code too.
        /// </summary>
        public const string COMPOSITION_SENDBACK_TYPE_CODE = COMPOSITION_REQUEST_TYPE_CODE;
        public const string COMPOSITION_SENDBACK_TYPE_DISPLAY = "진료회송서";
        /// <summary>
        /// The title repeats the display text, as it does for the request pair.
        /// </summary>
        public const string COMPOSITION_SENDBACK_TITLE = "진료회송서";

        // ReferralRequest
        // Extension
        public const string REFERRALREQUEST_RELEASE_URL = "http://www.elmetro.or.kr/referral/form/release";
        /// <summary>
        /// Kept as a string so the leading zero is preserved when it is written out.
        /// </summary>
        public const string REFERRALREQUEST_RELEASE_STRING = "090";

        // Number
        public const string REFERRALREQUEST_NUMBER_URL = "http://www.elmetro.or.kr/referral/form/number";

        // Identifier
        public const string REFERRALREQUEST_IDENTIFIER_SYSTEM_REQUEST = "http://www.elmetro.or.kr/referral/request";
        /// <summary>
        /// A request and a sendback are told apart by identifier system, so a form number is only
        /// unique within its own system.
        /// </summary>
        public const string REFERRALREQUEST_IDENTIFIER_SYSTEM_SENDBACK = "http://www.elmetro.or.kr/referral/sendback";

        // Type
        public const string REFERRALREQUEST_TYPE_SYSTEM = "http://snomed.info.sct";
        /// <summary>
        /// The request and sendback type codes each pair with the display texts below. Keep each
        /// code and its display in step.
        /// </summary>
        public const string REFERRALREQUEST_TYPE_CODE_REQUEST = "310449005";
        public const string REFERRALREQUEST_TYPE_CODE_SENDBACK = "185389009";
        public const string REFERRALREQUEST_TYPE_DISPLAY_REQUEST = "Referral to hospital";
        public const string REFERRALREQUEST_TYPE_DISPLAY_SENDBACK = "Follow-up visit";

        // Extension - Request
        public const string REFERRALREQUEST_EXTENSION_PATIENT_NAME_URL = "http://www.elmetro.or.kr/patient/name";
        /// <summary>
        /// The patient extensions use mixed paths: name and contact sit under the patient path,
        /// while gender and birth sit under the referral path. Copy them verbatim.
        /// </summary>
        public const string REFERRALREQUEST_EXTENSION_PATIENT_GENDER_URL = "http://www.elmetro.or.kr/referral/patient_gender";
        public const string REFERRALREQUEST_EXTENSION_PATIENT_CONTACT_URL = "http://www.elmetro.or.kr/patient/contact";
        public const string REFERRALREQUEST_EXTENSION_PATIENT_BIRTH_URL = "http://www.elmetro.or.kr/referral/patient_birth";
        public const string REFERRALREQUEST_EXTENSION_REQUEST_REQUEST_RETURN_URL = "http://www.elmetro.or.kr/referral/request/request_return";
        /// <summary>
        /// Marks whether care is acceptable, stored under the referral path.
        /// </summary>
        public const string REFERRALREQUEST_EXTENSION_CARE_ACCETABLE_URL = "http://www.elmetro.or.kr/referral/care_acceptable";

        // ReasonCode - Request
        public const string REFERRALREQUEST_REASONCODE_REQUEST_CLINICAL_URL = "http://www.elmetro.or.kr/referral/request/reason/clinical";
        /// <summary>
        /// Each request reason kind, clinical and nonclinical, has a coded URL plus a companion
        /// comment URL for free text.
        /// </summary>
        public const string REFERRALREQUEST_REASONCODE_REQUEST_CLINICAL_COMMENT_URL = "http://www.elmetro.or.kr/referral/request/reason/clinical_comment";
        public const string REFERRALREQUEST_REASONCODE_REQUEST_NONCLINICAL_URL = "http://www.elmetro.or.kr/referral/request/reason/nonclinical";
        public const string REFERRALREQUEST_REASONCODE_REQUEST_NONCLINICAL_COMMENT_URL = "http://www.elmetro.or.kr/referral/request/reason/nonclinical_comment";


        // ReferralRequest - Sendback
        public const string REFERRALREQUEST_EXTENSION_SENDBACK_TYPE_URL = "http://www.elmetro.or.kr/referral/sendback/type";
        public const string REFERRALREQUEST_EXTENSION_VISIT_TYPE_URL = "http://www.elmetro.or.kr/referral/visit_type";

        // ReasonCode - Sendback
        public const string REFERRALREQUEST_REASONCODE_SENDBACK_CLINICAL_URL = "http://www.elmetro.or.kr/referral/sendback/reason/clinical";
        public const string REFERRALREQUEST_REASONCODE_SENDBACK_NONCLINICAL_URL = "http://www.elmetro.or.kr/referral/sendback/reason/nonclinical";
        public const string REFERRALREQUEST_REASONCODE_SENDBACK_NONCLINICAL_COMMENT_URL = "http://www.elmetro.or.kr/referral/sendback/reason/nonclinical_comment";

        // SpecialtyCoding
        public const string REFERRALREQUEST_SPECIALTYCODING_DEPARTMENT_URL = "http://www.elmetro.or.kr/department";
        /// <summary>
        /// The path segment reads datail, unlike the recipient detail URL below. Values are matched
        /// as exact strings, so keep each as written.
        /// </summary>
        public const string REFERRALREQUEST_SPECIALTYCODING_DEPARTMENTDETAIL_URL = "http://www.elmetro.or.kr/department/datail";
        /// <summary>
        /// The recipient department pair mirrors the sender pair above, under a recipient path.
        /// </summary>
        public const string REFERRALREQUEST_SPECIALTYCODING_RECEIVE_DEPARTMENT_URL = "http://www.elmetro.or.kr/recipient/department";
        public const string REFERRALREQUEST_SPECIALTYCODING_RECEIVE_DEPARTMENTDETAIL_URL = "http://www.elmetro.or.kr/recipient/department/detail";

        // Extension - Sendback
        public const string REFERRALREQUEST_EXTENSION_SENDBACK_YADM_TYPE_URL = "http://www.elmetro.or.kr/referral/sendback/yadm_type";
        /// <summary>
        /// The sendback extensions cover the YADM type, clinic type, reason with etc detail,
        /// reservation date and comment, and partner and patient data.
        /// </summary>
        public const string REFERRALREQUEST_EXTENSION_SENDBACK_CLINIC_TYPE_URL = "http://www.elmetro.or.kr/referral/sendback/clinic_type";
        public const string REFERRALREQUEST_EXTENSION_SENDBACK_REASON_URL = "http://www.elmetro.or.kr/referral/sendback/reason";
        public const string REFERRALREQUEST_EXTENSION_SENDBACK_REASON_ETC_DETAIL_URL = "http://www.elmetro.or.kr/referral/sendback/reason/etc/detail";
        public const string REFERRALREQUEST_EXTENSION_RESERVATION_DATE_URL = "http://www.elmetro.or.kr/referral/reservation_date";
        public const string REFERRALREQUEST_EXTENSION_RESERVATION_COMMENT_URL = "http://www.elmetro.or.kr/referral/reservation_comment";
        /// <summary>
        /// The partner and patient number/address extensions sit under their own top-level paths
        /// rather than under referral/sendback.
        /// </summary>
        public const string REFERRALREQUEST_EXTENSION_PARTNER_NAME_URL = "http://www.elmetro.or.kr/partner/name";
        public const string REFERRALREQUEST_EXTENSION_PARTNER_CONTACT_URL = "http://www.elmetro.or.kr/partner/contact";
        public const string REFERRALREQUEST_EXTENSION_PATIENT_NO_URL = "http://www.elmetro.or.kr/patient/number";
        public const string REFERRALREQUEST_EXTENSION_PATIENT_ADDR_URL = "http://www.elmetro.or.kr/patient/address";

        // Extenstion - Request
        public const string REFERRALREQUEST_EXTENSION_REQUEST_YADM_TYPE_URL = "http://www.elmetro.or.kr/referral/request/yadm_type";
        /// <summary>
        /// These mirror the sendback YADM type, reason and reason-etc-detail URLs, with request in
        /// place of sendback in the path.
        /// </summary>
        public const string REFERRALREQUEST_EXTENSION_REQUEST_REASON_URL = "http://www.elmetro.or.kr/referral/request/reason";
        public const string REFERRALREQUEST_EXTENSION_REQUEST_REASON_ETC_DETAIL_URL = "http://www.elmetro.or.kr/referral/request/reason/etc/detail";
        /// <summary>
        /// The special clinic extension exists only for requests. No sendback counterpart is
        /// defined here.
        /// </summary>
        public const string REFERRALREQUEST_EXTENSION_SPECIAL_CLINIC_URL = "http://www.elmetro.or.kr/referral/request/special_clinic";

        // ReferralRequest - Insured
        public const string REFERRALREQUEST_EXTENSION_INSURANCE_NUMBER_URL = "http://www.elmetro.or.kr/referral/insured/insurance_number";
        /// <summary>
        /// The insured extensions all sit under referral/insured and describe the insurance number
        /// and name, and the insured person's name, HPIN and type.
        /// </summary>
        public const string REFERRALREQUEST_EXTENSION_INSURANCE_NAME_URL = "http://www.elmetro.or.kr/referral/insured/insurance_name";
        public const string REFERRALREQUEST_EXTENSION_INSURED_NAME_URL = "http://www.elmetro.or.kr/referral/insured/name";
        public const string REFERRALREQUEST_EXTENSION_INSURED_HPIN_URL = "http://www.elmetro.or.kr/referral/insured/hpin";
        public const string REFERRALREQUEST_EXTENSION_INSURED_TYPE_URL = "http://www.elmetro.or.kr/referral/insured/type";

        // Practitioner
        public const string PRACTITIONER_IDENTIFIER_SYSTEM = "http://lic.mohw.go.kr";

        // CareTeam
        public const string DEPARTMENT_CODE_SYSTEM = "http://www.elmetro.or.kr/department";
        /// <summary>
        /// DEPARTMENT_CODE_SYSTEM holds the same string as
        /// REFERRALREQUEST_SPECIALTYCODING_DEPARTMENT_URL. The organization type comes from the HL7
        /// FHIR organization-type system.
        /// </summary>
        public const string DEPARTMENT_TYPE_SYSTEM = "http://hl7.org/fhir/organization-type";

        // Procedure
        public const string PROCEDURE_CODE_SYSTEM = "http://snomed.info/sct";

        // HIE Profile
        // - Patient
        public const string HIE_PATIENT_SYSTEM_OID = "urn:oid:1.2.410.100110.40.1.3.1";


        // Error
        public const string ERROR_FHIR_SERVER = "Fhir_Server_Error";
        /// <summary>
        /// Each error constant is a short, distinct token rather than a user-facing message.
        /// </summary>
        public const string ERROR_UNKNOWN = "Unknown_Error";
        public const string ERROR_DUPLICATE = "Duplicate_Error";
        public const string ERROR_VALIDATE = "Validate_Error";
        public const string ERROR_CERTIFICATE = "Certificate_Error";
        public const string ERROR_TOKEN = "Token_Error";
        public const string ERROR_FILE = "File_Error";
        /// <summary>
        /// Image file failures have a token of their own, separate from the general File_Error.
        /// </summary>
        public const string ERROR_IMG_FILE = "ImageFile_Error";
    }
}
