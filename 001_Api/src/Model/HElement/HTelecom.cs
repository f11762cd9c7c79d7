/*
 * Converts between a FHIR ContactPoint and flat System, Use and Value properties for data-contract
 * transport. The FHIR constructor maps the enums through EnumExtension.Convert. CreateResource
 * maps them back with Enum.Parse on the member names, so each local enum must share member names
 * with its FHIR counterpart. Dispose only drops the held FHIR object.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Hl7.Fhir.Model;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.HElement
{
    [DataContract]
    [Guid("402DFC47-0C18-4A54-9116-F00344AB40E7")]
    public class HTelecom : IDisposable
    {
        #region Model
        private ContactPoint contactPoint;
        private HContactPointSystemEnum system;
        private HContactPointUseEnum use;
        private string value;

        /// <summary>
        /// This property is not a DataMember, so only System, Use and Value are serialized.
        /// </summary>
        public Hl7.Fhir.Model.ContactPoint ContactPoint
        {
            get { return contactPoint; }
            set { contactPoint = value; }
        }

        public HTelecom() { }

        /// <summary>
        /// Expects a non-null contactPoint, because its members are read directly.
        /// </summary>
        public HTelecom(Hl7.Fhir.Model.ContactPoint contactPoint)
        {
            // When System or Use is absent, the local enum keeps its default value.
            if (contactPoint.System.HasValue)
            {
                this.System = EnumExtension.Convert<HContactPointSystemEnum>(contactPoint.System);
            }

            if (contactPoint.Use.HasValue)
            {
                Use = EnumExtension.Convert<HContactPointUseEnum>(contactPoint.Use);
            }

            this.Value = contactPoint.Value;
        }

        public HTelecom(HContactPointSystemEnum system, HContactPointUseEnum use, string value)
        {
            this.System = system;
            this.Value = value;
            this.Use = use;
        }

        [DataMember]
        public HContactPointSystemEnum System
        {
            get { return system; }
            set { system = value; }
        }

        [DataMember]
        public HContactPointUseEnum Use
        {
            get { return use; }
            set { use = value; }
        }

        [DataMember]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        #region createResource 메소드

        /// <summary>
        /// The held ContactPoint is created only when absent, and later calls overwrite its fields.
        /// </summary>
        public void CreateResource()
        {
            if (contactPoint == null)
            {
                contactPoint = new Hl7.Fhir.Model.ContactPoint();
            }

            // Parse looks up the local member name in the FHIR enum and throws ArgumentException
            // when no member matches; both enums are written even if they were never set, so
            // default values are emitted.
            contactPoint.System = (Hl7.Fhir.Model.ContactPoint.ContactPointSystem)global::System.Enum.Parse(typeof(Hl7.Fhir.Model.ContactPoint.ContactPointSystem), System.ToString());
            contactPoint.Use = (Hl7.Fhir.Model.ContactPoint.ContactPointUse)global::System.Enum.Parse(typeof(Hl7.Fhir.Model.ContactPoint.ContactPointUse), Use.ToString());
            contactPoint.Value = Value;
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            if (contactPoint != null)
            {
                contactPoint = null;
            }
        }

        #endregion
        #endregion
    }
}
