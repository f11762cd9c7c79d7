/*
 * Builds HL7 FHIR pieces such as references, codings, identifiers, extensions and transaction
 * entries, and assembles whole bundles for a referral request and a send-back, both when first
 * created and when modified. The bundle builders take each part model in turn through
 * CreateResource and CreateEntry, and for some parts also SetReferenceValue. Each part's
 * EntryComponent is then appended to the list set as the bundle's Entry; the Composition and the
 * request or send-back resource itself come last. The modify overloads copy ids from the
 * previously loaded model, so the rebuilt resources carry their existing ids and are flagged
 * Modify instead of Create. Lookup helpers read the first ReferralRequest in a bundle or match
 * entries by their "Type/Id" string.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Referral;
using Hl7.Fhir.Model;
using Hl7.Fhir.Support;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// Every member shown is static, so the class keeps no state between calls and is used without
    /// an instance.
    /// </summary>
    [Guid("21DFF709-2C53-4279-9847-B89C9866B3F7")]
    public class ResourceUtil
    {
        /// <summary>
        /// Derives the reference from the resource's own Id and type and leaves the display empty,
        /// so the result takes the "Type/Id" form.
        /// </summary>
        public static ResourceReference ToReference(Resource resource)
        {
            // A null resource is rejected here, and the overload called below separately rejects
            // an empty Id, so a resource with no Id also throws.
            if (resource == null) { throw new Exception("Resource cannot be null."); }
            // Maps the FHIR ResourceType onto HResourceTypeEnum, because the string overload
            // writes the enum value's name as the prefix of the reference.
            HResourceTypeEnum type = resource.ResourceType.Convert<HResourceTypeEnum>();
            return ResourceUtil.ToReference(resource.Id, null, type);
        }

    /// <summary>
    /// Resource.id를 이용해서 Resource를  reference 로 사용할때.
    /// </summary>
    /// <param name="resourceId"></param>
    /// <param name="display"></param>
    /// <param name="resourceType"></param>
    /// <returns></returns>
    public static ResourceReference ToReference(string resourceId, string display = null, HResourceTypeEnum? resourceType = null)
        {
            // An empty or null id cannot form a reference, so the method fails fast instead of
            // returning an empty reference.
            if (string.IsNullOrEmpty(resourceId)) { throw new Exception("Resource.Id must be specified."); }
            // There are four cases, set by whether a type and a display are given. With resourceId
            // "p1", a type of Patient and display "Kim", the result is "Patient/p1" with display
            // "Kim". With only the display it is "p1" with that display, with only the type it is
            // "Patient/p1", and with neither it is just "p1".
            if (resourceType != null || !string.IsNullOrEmpty(display))
            {
                if (!string.IsNullOrEmpty(display))
                {
                    // Formatting the nullable enum with {0} writes the enum member's name, which
                    // becomes the type segment of the relative reference.
                    if (resourceType != null) { return new ResourceReference(string.Format("{0}/{1}", resourceType, resourceId), display); }
                    else { return new ResourceReference(string.Format("{0}", resourceId), display); }
                }
                else { return new ResourceReference(string.Format("{0}/{1}", resourceType, resourceId)); }
            }
            else
            {
                // With no type or display the reference is the bare id, so the caller must pass a
                // full "Type/Id" string here if one is needed.
                return new ResourceReference(string.Format("{0}", resourceId));
            }

        }

        /// <summary>
        /// Boundle에서 Resource를 이용하여 reference 를 만들어 낼때
        /// FullUrl이 없으면 url 을 이용합니다.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public static ResourceReference ToReference(Bundle.EntryComponent component)
        {
            // Entries added as POST carry their temporary id in FullUrl. Entries without a FullUrl
            // fall back to "TypeName/Id", for example "Condition/c1", so component.Resource must
            // be set in that case.
            if (string.IsNullOrEmpty(component.FullUrl))
            {
                return new ResourceReference()
                {
                    Reference = string.Format("{0}/{1}", component.Resource.TypeName, component.Resource.Id)
                };
            }
            else
            {
                // Using FullUrl as-is lets a "urn:uuid:" placeholder resolve to the new resource
                // within the same transaction.
                return new ResourceReference()
                {
                    Reference = component.FullUrl
                };
            }
        }

        /// <summary>
        /// BundleComponent List를 ResourceReference로 변경 
        /// </summary>
        /// <param name="components"></param>
        /// <returns></returns>
        public static List<ResourceReference> ToReferences(List<Bundle.EntryComponent> components)
        {
            // The output keeps the input order, one reference per entry; an empty input gives an
            // empty list.
            List<ResourceReference> resourceReferences = new List<ResourceReference>();
            foreach (Bundle.EntryComponent component in components)
            {
                // Each entry goes through the single-entry overload, so the FullUrl-or-"Type/Id"
                // rule applies to each one.
                resourceReferences.Add(ResourceUtil.ToReference(component));
            }
            return resourceReferences;
        }

        /// <summary>
        /// Wraps the single reference from ToReference in a list for FHIR fields that hold many
        /// references, with the same empty-id exception.
        /// </summary>
        public static List<ResourceReference> ToReferences(string resourceId, string display = null, HResourceTypeEnum? resourceType = null)
        {
            return new List<ResourceReference>() { ToReference(resourceId, display, resourceType) };
        }

        /// <summary>
        /// A "urn:uuid:" value is the form FHIR accepts as a temporary full URL, which other
        /// entries in a transaction bundle can reference before the server assigns real ids.
        /// </summary>
        public static string NewUUID()
        {
            string id = "urn:uuid:" + System.Guid.NewGuid().ToFhirId();
            return id;
        }

        #region HForm 에서 사용.
        /// <summary>
        /// Codeing 생성
        /// </summary>
        /// <param name="code"></param>
        /// <param name="system"></param>
        /// <param name="display"></param>
        /// <returns></returns>
        public static Coding ToCode(string code, string system, string display)
        {
            // Builds a Coding with all three parts given; no value is checked, so null arguments
            // simply leave those elements unset.
            return new Coding()
            {
                Code = code,
                System = system,
                Display = display
            };
        }


        /// <param name="system"></param>
        /// <param name="display"></param>
        /// <returns></returns>
        public static Coding ToCode(string system, string display)
        {
            // This overload leaves Code unset, giving a Coding that carries only its system and
            // display text.
            return new Coding()
            {
                System = system,
                Display = display
            };
        }


        /// <summary>
        /// Shortcut for a concept with exactly one Coding, built the same way as the three-argument
        /// ToCode.
        /// </summary>
        public static CodeableConcept ToCodeableConcept(string code, string system, string display)
        {
            return new CodeableConcept()
            {
                Coding = new List<Coding>()
                {   
                    new Coding()
                    {
                        // The order of the parameters is code, system, display, the same as in
                        // ToCode, so swapped arguments will not show up as a compile error.
                        Code = code,
                        System = system,
                        Display = display
                    }
                }
            };
        }

        /// <summary>
        /// CodeableConcept 리턴하는 helper method.        
        /// </summary>
        /// <param name="Codings"></param>
        /// <returns></returns>
        public static CodeableConcept ToCodeableConcept(List<Coding> Codings)
        {
            // The caller's list becomes the concept's Coding, so a null argument gives a concept
            // with no codings.
            return new CodeableConcept()
            {
                Coding = Codings
            };            
        }
        #endregion

        /// <summary>
        /// The value is always stored as a FhirString, so this helper suits only string-valued
        /// extensions.
        /// </summary>
        public static Hl7.Fhir.Model.Extension ToExtension(string url, string value)
        {
            return new Hl7.Fhir.Model.Extension()
            {
                Url = url,
                Value = new FhirString(value)
            };
        }

        /// <param name="system"></param>
        /// <param name="stringValue"></param>
        /// <returns></returns>
        public static List<Identifier> ToIdentifier(string system, string stringValue)
        {
            // The use is fixed to Official, whatever the system is; callers needing another use
            // must build the Identifier themselves and use the overload below.
            Identifier Identifier = new Identifier()
            {
                Use = Identifier.IdentifierUse.Official,
                System = system,
                Value = stringValue
            };

            // Delegates so that both overloads return the same one-element list shape.
            return ToIdentifier(Identifier);
        }

        /// <param name="identifier"></param>
        /// <returns></returns>
        public static List<Identifier> ToIdentifier(Identifier identifier)
        {
            // Returns a new list holding just the given identifier, ready to assign to a
            // resource's Identifier list.
            return new List<Identifier>
            {
                identifier
            };
        }

        #region CreateEntry
        /// <summary>
        /// HModel 의 ReferenceValue 로 FullUrl 생성
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="fullUrl"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Bundle.EntryComponent CreateEntry(Resource resource, string fullUrl, HModelType type)
        {
            // The type decides the verb. Create sends a POST and puts the value in FullUrl, so
            // other entries can point at it. Any other HModelType sends a PUT and puts the value
            // in Request.Url as the target to update.
            Bundle.EntryComponent entryComponent = new Bundle.EntryComponent();
            // Request is created before the branch because both paths set its Method.
            entryComponent.Request = new Bundle.RequestComponent();
            entryComponent.Resource = resource;
            if (type == HModelType.Create)
            {
                entryComponent.Request.Method = Bundle.HTTPVerb.POST;
                // On the POST path Request.Url is left unset and only FullUrl carries the value.
                entryComponent.FullUrl = fullUrl;
            }
            else
            {
                entryComponent.Request.Method = Bundle.HTTPVerb.PUT;
                // On the PUT path FullUrl is left unset, so ToReference on this entry falls back
                // to "TypeName/Id".
                entryComponent.Request.Url = fullUrl;
            }
            return entryComponent;
        }

        /// <summary>
        /// Same result as the three-argument CreateEntry with HModelType.Create: a POST with the
        /// value in FullUrl.
        /// </summary>
        public static Bundle.EntryComponent CreateEntry(Resource resource, string fullUrl)
        {
            Bundle.EntryComponent entryComponent = new Bundle.EntryComponent();
            entryComponent.Request = new Bundle.RequestComponent();
            entryComponent.Request.Method = Bundle.HTTPVerb.POST;
            entryComponent.Resource = resource;
            entryComponent.FullUrl = fullUrl;
            return entryComponent;
        }

        /// <summary>
        /// Same result as the three-argument CreateEntry with a non-Create type, for example a url
        /// of "Condition/c1" gives a PUT to that path.
        /// </summary>
        public static Bundle.EntryComponent UpdateEntry(Resource resource, string url)
        {
            Bundle.EntryComponent entryComponent = new Bundle.EntryComponent();
            entryComponent.Request = new Bundle.RequestComponent();
            entryComponent.Request.Method = Bundle.HTTPVerb.PUT;
            entryComponent.Resource = resource;
            entryComponent.Request.Url = url;
            return entryComponent;
        }
        #endregion


        #region Elmetro DI 자원

        /// <summary>
        /// Bundle 내의 ReferralRequest 에서 Composition ID FIND
        /// </summary>
        /// <param name="bundle"></param>
        /// <returns></returns>
        public static string GetCompositionID(Bundle bundle)
        {
            // Only the first ReferralRequest entry is looked at, because the method returns from
            // inside the loop as soon as it finds one.
            foreach (Bundle.EntryComponent entryCom in bundle.Entry)
            {
                // Entries are matched by the resource's TypeName string and not by the CLR type
                // before the cast.
                if (entryCom.Resource.TypeName == "ReferralRequest")
                {
                    // The Composition id comes from the first SupportingInfo reference, with the
                    // id part extracted by GetReferraceID.
                    return ((ReferralRequest)entryCom.Resource).SupportingInfo[0].Reference.GetReferraceID();
                }   
            }
            // An empty string, not null, is returned when the bundle has no ReferralRequest, so
            // callers test with string.IsNullOrEmpty.
            return string.Empty;
        }

        /// <summary>
        /// Bundle 내의 ReferralRequest 에서 Condition ID FIND
        /// </summary>
        /// <param name="bundle"></param>
        /// <returns></returns>
        public static string GetConditionID(Bundle bundle)
        {
            // Again only the first ReferralRequest counts; a later one is never examined, even
            // when the first has no ReasonReference.
            foreach (Bundle.EntryComponent entryCom in bundle.Entry)
            {                
                if (entryCom.Resource.TypeName == "ReferralRequest")
                {
                    ReferralRequest referral = (ReferralRequest)entryCom.Resource;
                    // The Condition id is taken from the first ReasonReference; a missing or empty
                    // list gives an empty string.
                    if (referral.ReasonReference != null && referral.ReasonReference.Count > 0)
                    {
                        return referral.ReasonReference[0].Reference.GetReferraceID();
                    }
                    else
                    {
                        return string.Empty;
                    }                   
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike the two id getters, this one returns the Subject reference string unchanged, for
        /// example "Patient/p1", without extracting the id.
        /// </summary>
        public static string GetPatientReference(Bundle bundle)
        {
            foreach (Bundle.EntryComponent entryCom in bundle.Entry)
            {
                if (entryCom.Resource.TypeName == "ReferralRequest")
                {
                    ReferralRequest referral = (ReferralRequest)entryCom.Resource;
                    // A ReferralRequest with no Subject gives an empty string, the same as a
                    // bundle without any ReferralRequest.
                    if (referral.Subject != null)
                    {
                        return referral.Subject.Reference;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Bundle 내의 resource reference find
        /// </summary>
        /// <param name="bundle"></param>
        /// <param name="reference"></param>
        /// <returns></returns>
        public static Resource FindResource(Bundle bundle, string reference)
        {
            // Walks the entries in order and returns the first one whose resource matches.
            foreach (Bundle.EntryComponent entryCom in bundle.Entry)
            {
                // A match needs the exact "TypeName/Id" text, for example "Organization/o1". A
                // "urn:uuid:" or absolute URL reference will not match even if it names the same
                // resource.
                if (string.Format("{0}/{1}", entryCom.Resource.TypeName, entryCom.Resource.Id) == reference)
                {
                    return entryCom.Resource;
                }
            }
            // Null signals that nothing matched, so callers must check for it before use.
            return null;
        }
        #endregion

        /// <summary>
        /// 의뢰시 Bundle JSON
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static Bundle CreateRequest(HReq request)
        {
            // Builds a fresh bundle for a new referral. Every resource here is created from the
            // request model without reusing earlier ids.
            Bundle bundle = new Bundle();
            // The bundle is stamped with the time it was built.
            bundle.Meta = new Meta() { LastUpdated = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc) };
            List<Bundle.EntryComponent> childrens = new List<Bundle.EntryComponent>();
            // The list is set as the bundle's Entry first and filled afterwards, so the entry
            // order is the order of the Add calls below.
            bundle.Entry = childrens;

            // The doctor's entry is always added first; unlike the modify overload, there is no
            // null check on ChrgDr here.
            request.ChrgDr.CreateResource();
            request.ChrgDr.CreateEntry();
            childrens.Add(request.ChrgDr.EntryComponent);
            //의뢰기관
            if (request.SndYadm != null)
            {
                // The sending organization's role is set before CreateResource, which also takes
                // the request's ReqSdbkStat.
                request.SndYadm.YadmTpEnum = HYadmTpEnum.Request;
                request.SndYadm.CreateResource(request.ReqSdbkStat);
                request.SndYadm.CreateEntry();
                childrens.Add(request.SndYadm.EntryComponent);
            }
            //수신기관
            if (request.RcvYadm != null)
            {
                // The receiving organization is built the same way as the sender but flagged as
                // Recipient.
                request.RcvYadm.YadmTpEnum = HYadmTpEnum.Recipient;
                request.RcvYadm.CreateResource(request.ReqSdbkStat);
                request.RcvYadm.CreateEntry();
                childrens.Add(request.RcvYadm.EntryComponent);
            }

            //상병
            if (request.Sick != null)
            {
                // The Condition receives the patient's reference and name from Ptnt before its
                // resource is built, so Ptnt must be set whenever Sick is.
                request.Sick.PatientReference = request.Ptnt.Referenced;

                //환자 이름 ??
                if (request.Ptnt.Name != null)
                {
                    // Family and Given are joined with no separator between them.
                    request.Sick.PatientName = request.Ptnt.Name.Family + request.Ptnt.Name.Given;
                }

                request.Sick.CreateResource();
                request.Sick.CreateEntry();
                childrens.Add(request.Sick.EntryComponent);
            }
         
            //첨부 파일 ??
            if (request.ApndFiles != null && request.ApndFiles.Length > 0)
            {
                // Each attachment is linked to the same patient and added as its own entry, in
                // array order.
                foreach (HApndFile apnf in request.ApndFiles)
                {
                    apnf.PatientReference = request.Ptnt.Referenced;
                    if (request.Ptnt.Name != null)
                    {
                        apnf.PatientName = request.Ptnt.Name.Family + request.Ptnt.Name.Given;
                    }
                    // Here the reference value is set before CreateResource, whereas the modify
                    // overloads call CreateResource first for new attachments.
                    apnf.SetReferenceValue(HModelType.Create);
                    apnf.CreateResource();
                    apnf.CreateEntry();
                    childrens.Add(apnf.EntryComponent);
                }
            }

            // The section is built before the Composition resource, and the Composition's
            // reference value is set before its entry is made, so the entry is made last.
            request.CreateSection();
            request.CreateCompositionResource();
            request.SetCompositionReferenceValue(HModelType.Create);
            request.CreateCompositionEntry();
            childrens.Add(request.CompositionEntryComponent);

            // The request model passes itself in to build its own resource, and its entry is the
            // last one in the bundle.
            request.CreateResource(request);
            request.SetReferenceValue(HModelType.Create);
            request.CreateEntry();
            childrens.Add(request.EntryComponent);

            return bundle;
        }

        /// <summary>
        /// 의뢰서 수정시 사용합니다.
        /// oldRequest로 update 할 id를 추가 합니다.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="oldRequest"></param>
        /// <param name="searchBundle"></param>
        /// <returns></returns>
        public static Bundle CreateRequest(HReq request, HReq oldRequest, Bundle searchBundle)
        {
            // Builds the bundle for an edited referral. Each part reuses the matching id from
            // oldRequest when the old model had that part, so existing resources are rebuilt with
            // their ids instead of duplicated.
            Bundle bundle = new Bundle();
            bundle.Meta = new Meta() { LastUpdated = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc) };
            List<Bundle.EntryComponent> children = new List<Bundle.EntryComponent>();
            bundle.Entry = children;

            //중복으로 생성해주면서 update될수 있음
            if (request.ChrgDr != null)
            {
                // Without an old doctor a new resource is created; otherwise the old id is reused.
                if (oldRequest.ChrgDr == null)
                    request.ChrgDr.CreateResource();
                else
                    request.ChrgDr.CreateResource(oldRequest.ChrgDr.Id);

                request.ChrgDr.CreateEntry();
                children.Add(request.ChrgDr.EntryComponent);
            }

            //의뢰기관
            if (request.SndYadm != null)
            {
                request.SndYadm.YadmTpEnum = HYadmTpEnum.Request;
                // When the old sender exists, both its id and the old request's ReqSdbkStat are
                // used; otherwise the new request's status is used.
                if (oldRequest.SndYadm == null)
                    request.SndYadm.CreateResource(request.ReqSdbkStat);
                else
                    request.SndYadm.CreateResource(oldRequest.SndYadm.Id, oldRequest.ReqSdbkStat);

                request.SndYadm.CreateEntry();
                children.Add(request.SndYadm.EntryComponent);
            }

            //수신기관
            if (request.RcvYadm != null)
            {
                request.RcvYadm.YadmTpEnum = HYadmTpEnum.Recipient;
                // The receiver follows the same rule: it keeps the old id and old status if
                // present, and takes the new status otherwise.
                if (oldRequest.RcvYadm == null)
                    request.RcvYadm.CreateResource(request.ReqSdbkStat);
                else
                    request.RcvYadm.CreateResource(oldRequest.RcvYadm.Id, oldRequest.ReqSdbkStat);

                request.RcvYadm.CreateEntry();
                children.Add(request.RcvYadm.EntryComponent);
            }

            //상병
            if (request.Sick != null)
            {

                request.Sick.PatientReference = request.Ptnt.Referenced;

                //환자 이름 ??
                if (request.Ptnt.Name != null)
                {
                    request.Sick.PatientName = request.Ptnt.Name.Family + request.Ptnt.Name.Given;
                }

                // The Condition keeps the old Condition's id if there was one, so the edit
                // replaces it instead of adding a second Condition.
                if (oldRequest.Sick == null)
                    request.Sick.CreateResource();
                else
                    request.Sick.CreateResource(oldRequest.Sick.Id);

                request.Sick.CreateEntry();
                children.Add(request.Sick.EntryComponent);
            }

            //첨부 파일 ??
            if (request.ApndFiles != null && request.ApndFiles.Length > 0)
            {
                foreach (HApndFile apnf in request.ApndFiles)
                {
                    apnf.PatientReference = request.Ptnt.Referenced;

                    if (request.Ptnt.Name != null)
                    {
                        apnf.PatientName = request.Ptnt.Name.Family + request.Ptnt.Name.Given;
                    }
                    // Each attachment's own Type decides the path: new files get a fresh resource
                    // flagged Create, and the others are rebuilt against the whole old attachment
                    // array and flagged Modify.
                    if (apnf.Type == HModelType.Create)
                    {
                        apnf.CreateResource();
                        apnf.SetReferenceValue(HModelType.Create);
                    }
                    else
                    {
                        // The complete old array is passed, not a single matched file, so
                        // CreateResource gets every old attachment to work from.
                        apnf.CreateResource(oldRequest.ApndFiles);
                        apnf.SetReferenceValue(HModelType.Modify);
                    }
                    apnf.CreateEntry();
                    children.Add(apnf.EntryComponent);
                }
            }

            request.CreateSection();
            // The Composition id is copied from the old request before CreateCompositionResource
            // runs, so the rebuilt Composition carries the existing id and is flagged Modify.
            request.CompositionID = oldRequest.CompositionID;
            request.CreateCompositionResource();
            request.SetCompositionReferenceValue(HModelType.Modify);
            request.CreateCompositionEntry();
            children.Add(request.CompositionEntryComponent);

            // The request's own id is likewise copied before its resource is rebuilt, so the final
            // entry refers to the existing resource.
            request.Id = oldRequest.Id;
            request.CreateResource(request);
            request.SetReferenceValue(HModelType.Modify);
            request.CreateEntry();
            children.Add(request.EntryComponent);

            return bundle;
        }


        /// <summary>
        /// 회송시 Bundle 생성 
        /// Sendback ReqSdbkStat(의뢰정보 구분코드) 22, 33, 44(회송)
        /// </summary>
        /// <param name="sendback"></param>
        /// <returns></returns>
        public static Bundle CreateSendback(HSdbk sendback)
        {
            // Builds a new send-back bundle. Unlike a referral it may name several receiving
            // organizations, each with its own entry.
            Bundle bundle = new Bundle();
            bundle.Meta = new Meta() { LastUpdated = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc) };
            List<Bundle.EntryComponent> childrens = new List<Bundle.EntryComponent>();
            bundle.Entry = childrens;

            #region Create Bundle
            // The doctor and the sending organization are added without a null check, so both must
            // be present on the send-back.
            sendback.ChrgDr.CreateResource();
            sendback.ChrgDr.CreateEntry();
            childrens.Add(sendback.ChrgDr.EntryComponent);

            //의뢰기관
            sendback.SndYadm.YadmTpEnum = HYadmTpEnum.Request;
            sendback.SndYadm.CreateResource(sendback.ReqSdbkStat);
            sendback.SndYadm.CreateEntry();
            childrens.Add(sendback.SndYadm.EntryComponent);

            //수신기관(복수)            
            if (sendback.RcvYadms != null && sendback.RcvYadms.Length > 0)
            {
                // The array is sized to the receiver count, and index N holds the Organization
                // built for RcvYadms[N].
                Organization[] organizations = new Organization[sendback.RcvYadms.Length];
                for (int index = 0; sendback.RcvYadms.Length > index; index++)
                {
                    // Each receiver is flagged Recipient and built with the send-back's
                    // ReqSdbkStat, then its entry is appended in array order.
                    sendback.RcvYadms[index].YadmTpEnum = HYadmTpEnum.Recipient;
                    sendback.RcvYadms[index].CreateResource(sendback.ReqSdbkStat);
                    sendback.RcvYadms[index].CreateEntry();
                    organizations[index] = sendback.RcvYadms[index].Organization;
                    childrens.Add(sendback.RcvYadms[index].EntryComponent);
                }
            }

            //상병 추가/변경
            if (sendback.Sick != null)
            {
                // The Condition gets the patient reference and name before CreateResource, as in
                // the referral builders.
                sendback.Sick.PatientReference = sendback.Ptnt.Referenced;

                //환자 이름 ??
                if (sendback.Ptnt.Name != null)
                {
                    sendback.Sick.PatientName = sendback.Ptnt.Name.Family + sendback.Ptnt.Name.Given;
                }

                sendback.Sick.CreateResource();
                sendback.Sick.CreateEntry();
                childrens.Add(sendback.Sick.EntryComponent);
            }

            //첨부 파일 추가 변경(바이너리는 트랜잭션 로그에 남지 않음, 대신 contentType에 파일ID를 넣는다)
            if (sendback.ApndFiles != null && sendback.ApndFiles.Length > 0)
            {
                // Attachments go through the same steps as in the new-referral path: reference
                // value set to Create, then resource, then entry.
                foreach (HApndFile apnf in sendback.ApndFiles)
                {
                    apnf.PatientReference = sendback.Ptnt.Referenced;
                    if (sendback.Ptnt.Name != null)
                    {
                        apnf.PatientName = sendback.Ptnt.Name.Family + sendback.Ptnt.Name.Given;
                    }
                    apnf.SetReferenceValue(HModelType.Create);
                    apnf.CreateResource();
                    apnf.CreateEntry();
                    childrens.Add(apnf.EntryComponent);
                }
            }

            // The Composition and then the send-back resource itself close the bundle, in the same
            // order as the referral builder.
            sendback.CreateSection();
            sendback.CreateCompositionResource();
            sendback.SetCompositionReferenceValue(HModelType.Create);
            sendback.CreateCompositionEntry();
            childrens.Add(sendback.CompositionEntryComponent);

            sendback.CreateResource(sendback);
            sendback.SetReferenceValue(HModelType.Create);
            sendback.CreateEntry();
            childrens.Add(sendback.EntryComponent);
            #endregion

            return bundle;
        }


        /// <summary>
        /// 회송 수정
        /// </summary>
        /// <param name="sendback"></param>
        /// <param name="oldSendback"></param>
        /// <param name="searchBundle"></param>
        /// <returns></returns>
        public static Bundle CreateSendback(HSdbk sendback, HSdbk oldSendback, Bundle searchBundle)
        {
            // Builds the bundle for an edited send-back, reusing ids from oldSendback so existing
            // resources are updated instead of duplicated.
            Bundle bundle = new Bundle();
            bundle.Meta = new Meta() { LastUpdated = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc) };
            List<Bundle.EntryComponent> childrens = new List<Bundle.EntryComponent>();
            bundle.Entry = childrens;

            #region Create Bundle
            //중복으로 생성해주면서 update될수 있음
            if (sendback.ChrgDr != null)
            {
                // The doctor keeps the old id when one exists, and is skipped entirely when the
                // new send-back has no doctor.
                if (oldSendback.ChrgDr == null)
                    sendback.ChrgDr.CreateResource();
                else
                    sendback.ChrgDr.CreateResource(oldSendback.ChrgDr.Id);

                sendback.ChrgDr.CreateEntry();
                childrens.Add(sendback.ChrgDr.EntryComponent);
            }

            //의뢰기관
            if (sendback.SndYadm != null)
            {
                sendback.SndYadm.YadmTpEnum = HYadmTpEnum.Request;

                // As in the referral edit, an existing sender brings both its old id and the old
                // send-back's ReqSdbkStat.
                if (oldSendback.SndYadm == null)
                    sendback.SndYadm.CreateResource(sendback.ReqSdbkStat);
                else
                    sendback.SndYadm.CreateResource(oldSendback.SndYadm.Id, oldSendback.ReqSdbkStat);

                sendback.SndYadm.CreateEntry();
                childrens.Add(sendback.SndYadm.EntryComponent);
            }

            //수신기관
            if (sendback.RcvYadms != null)
            {
                foreach (HYadm rcvYadm in sendback.RcvYadms)
                {
                    rcvYadm.YadmTpEnum = HYadmTpEnum.Recipient;

                    // Receivers are matched to old ones by Code, not by position. A receiver with
                    // code "A1" that existed before keeps its old id, while a new code gets a
                    // fresh resource. Old receivers whose code is gone get no entry here.
                    HYadm oldYadm = FindOrganization(oldSendback.RcvYadms, rcvYadm.Code);
                    if (oldYadm == null)
                    {
                        rcvYadm.CreateResource(sendback.ReqSdbkStat);
                    }
                    else
                    {
                        // A matched receiver keeps its old id but is built with the new
                        // send-back's ReqSdbkStat, unlike the sender above, which uses the old
                        // status.
                        rcvYadm.CreateResource(oldYadm.Id, sendback.ReqSdbkStat);
                    }
                    
                    rcvYadm.CreateEntry();
                    childrens.Add(rcvYadm.EntryComponent);
                }
            }

            //상병 추가/변경
            if (sendback.Sick != null)
            {
                // Only the patient reference is copied to the Condition here; PatientName is not
                // set in this overload.
                sendback.Sick.PatientReference = sendback.Ptnt.Referenced;

                // The Condition keeps the old id when one existed, so the edit replaces it.
                if (oldSendback.Sick == null)
                    sendback.Sick.CreateResource();
                else
                    sendback.Sick.CreateResource(oldSendback.Sick.Id);

                sendback.Sick.CreateEntry();
                childrens.Add(sendback.Sick.EntryComponent);
            }

            //첨부 파일 추가 변경(바이너리는 트랜잭션 로그에 남지 않음, 대신 contentType에 파일ID를 넣는다)
            if (sendback.ApndFiles != null && sendback.ApndFiles.Length > 0)
            {
                foreach (HApndFile apnf in sendback.ApndFiles)
                {
                    apnf.PatientReference = sendback.Ptnt.Referenced;
                    if (sendback.Ptnt.Name != null)
                    {
                        apnf.PatientName = sendback.Ptnt.Name.Family + sendback.Ptnt.Name.Given;
                    }
                    // New attachments are created fresh and flagged Create; the others are rebuilt
                    // against the whole old array and flagged Modify.
                    if (apnf.Type == HModelType.Create)
                    {
                        apnf.CreateResource();
                        apnf.SetReferenceValue(HModelType.Create);
                    }
                    else
                    {
                        apnf.CreateResource(oldSendback.ApndFiles);
                        apnf.SetReferenceValue(HModelType.Modify);
                    }
                    apnf.CreateEntry();
                    childrens.Add(apnf.EntryComponent);
                }
            }


            sendback.CreateSection();
            // The old Composition id is copied before the Composition is rebuilt, so it updates
            // the existing Composition.
            sendback.CompositionID = oldSendback.CompositionID;
            sendback.CreateCompositionResource();
            sendback.SetCompositionReferenceValue(HModelType.Modify);
            sendback.CreateCompositionEntry();
            childrens.Add(sendback.CompositionEntryComponent);

            // The old send-back id is copied before its resource is rebuilt; this resource's entry
            // is the last one in the bundle.
            sendback.Id = oldSendback.Id;
            sendback.CreateResource(sendback);
            sendback.SetReferenceValue(HModelType.Modify);
            sendback.CreateEntry();
            childrens.Add(sendback.EntryComponent);
            #endregion

            return bundle;
        }

        /// <summary>
        /// 검색된 Yadm Bundle 을 체크하기 때문에.
        /// </summary>
        /// <param name="organizations"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static HYadm FindOrganization(HYadm[] organizations, string code)
        {
            // Returns the first organization whose Code equals the given code. A null or empty
            // array, or no match, gives null; a null code matches only an organization whose Code
            // is also null.
            if (organizations != null && organizations.Length > 0)
            {
                foreach (HYadm yadm in organizations)
                {
                    if (yadm.Code == code)
                    {
                        return yadm;
                    }
                }
            }
            return null;
        }

        public static Bundle AddSignature(Bundle bundle, string signedData)
        {
            // The signed text is stored as its UTF-8 bytes in Blob, and any earlier Signature on
            // the bundle is replaced.
            Signature sign = new Signature();
            sign.Blob = Encoding.UTF8.GetBytes(signedData);
            bundle.Signature = sign;
            // The same bundle instance is changed and returned, which lets the call be chained.
            return bundle;
        }
    }
}
