/*
 * Holds three string values: a key, a type name and an error code. DataMember opts each of them
 * into DataContract serialization, while JsonProperty maps them to their wire keys, for example
 * Hpin as jnoTranKey.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model;

namespace Elmetro.Di.Api.Model.Referral {
	[Guid("5BD42FAA-546D-4645-B3ED-13BCD155C6ED")]
	[DataContract]
	public class HInsurance {
		private string hpin;
		[DataMember]
		[JsonProperty(PropertyName = "jnoTranKey")]
		public string Hpin {
			get { return hpin; }
			set { hpin = value; }
		}

		private string errorCd;
		private string insuranceTypeName;
		[DataMember]
		[JsonProperty(PropertyName = "gaibjaTypeNm")]
		public string InsuranceTypeName {
			get { return insuranceTypeName; }
			set { insuranceTypeName = value; }
		}

		[DataMember]
		[JsonProperty(PropertyName = "errorCode")]
		public string ErrorCd {
			get { return errorCd; }
			set { errorCd = value; }
		}
	}
}
