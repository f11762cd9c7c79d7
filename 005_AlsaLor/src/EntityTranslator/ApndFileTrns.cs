/*
 * Converts attachment records between the local ApndFile model and the API's HApndFile, in both
 * directions, one at a time or as arrays. ApndFilesTrns handles arrays by calling ApndFileTrns
 * once per element. ApndFileTrns copies the fields one by one and maps the file-type enum member
 * by member. A null input gives null at both levels.
 */
using System;

using Elmetro.Di.Api.Model.Referral;
using AlsaLor.Model;
using Api = Elmetro.Di.Api;

namespace AlsaLor.EntityTranslator
{
    [System.Runtime.InteropServices.ComVisible(false)]
	public class ApndFilesTrns
	{
		public ApndFilesTrns()
		{
		}


		/// <summary>
		/// Builds a result array of the same length, converting elements in order. An empty array
		/// gives an empty array, and a null element becomes a null entry because the element
		/// converter returns null for it.
		/// </summary>
		public static HApndFile[] ConvertToApi(ApndFile[] value)
		{
			if (value == null)
				return null;

			HApndFile[] objs = new HApndFile[value.Length];
			for (int i = 0; i < value.Length; i++)
			{
				objs[i] = ApndFileTrns.ConvertToApi(value[i]);
			}

			return objs;
		}

		/// <summary>
		/// Mirror of the API-direction array conversion: null gives null, and each element goes
		/// through ApndFileTrns.ConvertToCom at the same index.
		/// </summary>
		public static ApndFile[] ConvertToCom(HApndFile[] value)
		{
			if (value == null)
				return null;

			ApndFile[] objs = new ApndFile[value.Length];

			for (int i = 0; i < value.Length; i++)
			{
				objs[i] = ApndFileTrns.ConvertToCom(value[i]);
			}

			return objs;
		}
	}
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ApndFileTrns
	{
        public static HApndFile ConvertToApi(ApndFile value)
        {
            if (value == null)
                return null;

            // Two fields change names on the way: LocalFilePth becomes LocalFilePath, and FileNo
            // becomes Id.
            return new HApndFile
                       {
                           FileTp = ApndFileTrns.ConvertToApi(value.FileTp),
                           LocalFilePath = value.LocalFilePth,
                           FileNm = value.FileNm,
                           FileViewSz = value.FileViewSz,
                           FileSz = value.FileSz,
                           Id = value.FileNo

                       };
        }

        /// <summary>
        /// Maps each listed member to the API member with the same name. Any other value, including
        /// None, falls through to HFileTpEnum.None. A new file type must be added here and in the
        /// reverse mapping, or it silently becomes None.
        /// </summary>
        private static Api.Enum.HFileTpEnum ConvertToApi(Enum.FileTpEnum value)
        {
            if (value == AlsaLor.Enum.FileTpEnum.Assessment)
                return Api.Enum.HFileTpEnum.Assessment;
            if (value == AlsaLor.Enum.FileTpEnum.MedicalRecordFile)
                return Api.Enum.HFileTpEnum.MedicalRecordFile;
            if (value == AlsaLor.Enum.FileTpEnum.TestResultFile)
                return Api.Enum.HFileTpEnum.TestResultFile;
            if (value == AlsaLor.Enum.FileTpEnum.ImageResultFile)
                return Api.Enum.HFileTpEnum.ImageResultFile;
            if (value == AlsaLor.Enum.FileTpEnum.EtcFile)
                return Api.Enum.HFileTpEnum.EtcFile;

            return Api.Enum.HFileTpEnum.None;

        }

        public static ApndFile ConvertToCom(HApndFile value)
        {
            if (value == null)
                return null;

            // The size passes through System.Convert.ToString, so an API size of 2048 becomes the
            // string "2048".
            return new ApndFile
	                   {
                            FileTp = ApndFileTrns.ConvertToCom(value.FileTp),
                            LocalFilePth = value.LocalFilePath,
                            FileNm = value.FileNm,
                            FileViewSz = value.FileViewSz,
                            FileSz = System.Convert.ToString(value.FileSz),
                            FileNo = value.Id
                 
	                   };
        }

        /// <summary>
        /// Reverse of the API-direction enum mapping; unlisted API values become FileTpEnum.None.
        /// </summary>
        private static AlsaLor.Enum.FileTpEnum ConvertToCom(Api.Enum.HFileTpEnum value)
        {
            if (value == Api.Enum.HFileTpEnum.Assessment)
                return AlsaLor.Enum.FileTpEnum.Assessment;
            if (value == Api.Enum.HFileTpEnum.MedicalRecordFile)
                return AlsaLor.Enum.FileTpEnum.MedicalRecordFile;
            if (value == Api.Enum.HFileTpEnum.TestResultFile)
                return AlsaLor.Enum.FileTpEnum.TestResultFile;
            if (value == Api.Enum.HFileTpEnum.ImageResultFile)
                return AlsaLor.Enum.FileTpEnum.ImageResultFile;
            if (value == Api.Enum.HFileTpEnum.EtcFile)
                return AlsaLor.Enum.FileTpEnum.EtcFile;

            return AlsaLor.Enum.FileTpEnum.None;

        }

	}
}
