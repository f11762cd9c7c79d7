/*
 * Groups the code lists used for a hospital list inquiry. One object holds three arrays, read from
 * the JSON keys sidoCd, dgsbjtCd and oftDivCd. Two element types here each pair a code with its
 * display name. All members are plain properties, so the types only carry data for serialization.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Elmetro.Token;

namespace Elmetro.Di.Api.Model.Referral
{
    #region 病院の一覧照会
    [Guid("35A9BF2C-D962-4A84-AE85-1BF161D372AD")]
    [DataContract]
    public class HSdbkYadmInfo
    {
        private HSdbkYadmSidoInfo[] sdbkYadmSidoInfos;

		private HSdbkYadmDeptInfo[] sdbkYadmDeptInfos;

		private HSdbkYadmDivInfo[] sdbkYadmDivInfos;

        /// <summary>
        /// Property names differ from their JSON keys, so a sidoCd array in the payload fills
        /// SdbkYadmSidoInfos. A missing key leaves the array null, not empty.
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "sidoCd")]
        public HSdbkYadmSidoInfo[] SdbkYadmSidoInfos { get => sdbkYadmSidoInfos; set => sdbkYadmSidoInfos = value; }
		[DataMember, JsonProperty(PropertyName = "dgsbjtCd")]
		public HSdbkYadmDeptInfo[] SdbkYadmDeptInfos { get => sdbkYadmDeptInfos; set => sdbkYadmDeptInfos = value; }
		[DataMember, JsonProperty(PropertyName = "oftDivCd")]
		public HSdbkYadmDivInfo[] SdbkYadmDivInfos { get => sdbkYadmDivInfos; set => sdbkYadmDivInfos = value; }
	}

	[Guid("D1BDF90D-EF47-4E8A-A2AE-9837F191024A")]
	[DataContract]
	public class HSdbkYadmDeptInfo
	{
		/// <summary>
		/// Each element is read from the parent's dgsbjtCd array, and its own code key is also
		/// dgsbjtCd. An item {"dgsbjtCd":..,"dgsbjtCdNm":..} fills both properties.
		/// </summary>
		private string dgsbjtCd;

		private string dgsbjtCdNm;
		[DataMember, JsonProperty(PropertyName = "dgsbjtCd")]
		public string DgsbjtCd { get => dgsbjtCd; set => dgsbjtCd = value; }
		[DataMember, JsonProperty(PropertyName = "dgsbjtCdNm")]
		public string DgsbjtCdNm { get => dgsbjtCdNm; set => dgsbjtCdNm = value; }
	}

	[Guid("B95776B6-FC87-43D1-B49E-2379D5A1CB80")]
	[DataContract]
	public class HSdbkYadmDivInfo
	{
		/// <summary>
		/// Each element mirrors the dept pair: it is read from the parent's oftDivCd array and
		/// holds a code plus its name.
		/// </summary>
		private string oftDivCd;

		private string oftDivCdNm;
		[DataMember, JsonProperty(PropertyName = "oftDivCd")]
		public string OftDivCd { get => oftDivCd; set => oftDivCd = value; }
		[DataMember, JsonProperty(PropertyName = "oftDivCdNm")]
		public string OftDivCdNm { get => oftDivCdNm; set => oftDivCdNm = value; }
	}

    #endregion
}
