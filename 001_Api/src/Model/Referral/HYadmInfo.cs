/*
 * Aggregates the detail of one institution for a detail lookup. It holds a base record, a sick-bed
 * object, an array of diagnosis subjects, an array of doctors and an outfit object, each mapped to
 * a JSON key. It derives from AbstractResource and implements IDisposable, but every member is a
 * plain get/set over its field.
 */
using Elmetro.Di.Api.Model.Abstract;
using Hl7.Fhir.Model;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Elmetro.Token;

namespace Elmetro.Di.Api.Model.Referral
{
    #region 2.6. 요양기관 상세조회
    [Guid("254ACC25-68DB-4832-BB47-3C973606ED79")]
    [DataContract]
    public class HYadmInfo : AbstractResource, IDisposable
    {
        private HYadm yadmInfm;

        private HSickBed sickBedCount;

        private HDiagnosisSubject[] dignosisSubject;

        private HDoctor[] doctorCount;

        private HOutfit outfitCount;

        [DataMember, JsonProperty(PropertyName = "yadmInfm")]
        public HYadm Yadm
        {
            get { return this.yadmInfm; }
            set { this.yadmInfm = value; }
        }

        [DataMember, JsonProperty(PropertyName = "sickBedCount")]
        public HSickBed SickBed
        {
            get { return this.sickBedCount; }
            set { this.sickBedCount = value; }
        }

        /// <summary>
        /// The wire key keeps the spelling dignosisSubject, so only that key, matched
        /// case-insensitively by Json.NET on read, fills DiagnosisSubject.
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "dignosisSubject")]
        public HDiagnosisSubject[] DiagnosisSubject
        {
            get { return this.dignosisSubject; }
            set { this.dignosisSubject = value; }
        }

        /// <summary>
        /// doctorCount maps to an array, while sickBedCount and outfitCount map to single objects,
        /// so payloads must match those shapes or deserialization fails.
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "doctorCount")]
        public HDoctor[] Doctor
        {
            get { return this.doctorCount; }
            set { this.doctorCount = value; }
        }

        [DataMember, JsonProperty(PropertyName = "outfitCount")]
        public HOutfit Outfit
        {
            get { return this.outfitCount; }
            set { this.outfitCount = value; }
        }


        /// <summary>
        /// The body is empty, so disposing, or leaving a using block, releases nothing and leaves
        /// the nested objects untouched.
        /// </summary>
        public void Dispose()
        {
        }
    }
    #endregion
}
