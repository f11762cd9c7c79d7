using System;
using System.Data;
using System.Text.RegularExpressions;

namespace ELMETRO.EformEntry.Util
{
    public static class UtilMethods
    {
        #region Linq select 행 to DataTable;

        /// <summary>
        /// Linq select 행 to DataTable;
        /// </summary>
        /// <param name="dataRows">복사할 데이터로우 배열</param>
        /// <returns>DataTable</returns>
        public static System.Data.DataTable CopyToDataTable(DataRow[] dataRows)
        {
            DataTable dataTable = new DataTable();

            if (dataRows.Length != 0)
            {
                dataTable = dataRows[0].Table.Clone();
            }
            for (int i = 0; i < dataRows.Length; ++i)
                dataTable.Rows.Add(dataRows[i].ItemArray);

            return dataTable;
        }
        #endregion
        /// <summary>
        /// RegularExpressions 유효성 체크 처리(공백, 개행값은 제거후 실행)
        /// </summary>
        /// <param name="pattern">패턴</param>
        /// <param name="value">필드 값</param>
        /// <returns>유효성 체크 결과값</returns>
        public static Boolean IsMatch(string pattern, string value)
        {
            Boolean IsMatch = false;
            try
            {
                Regex replace = new Regex("(\r\n|\r|\n)");
                value = replace.Replace(value, string.Empty);

                Regex regex = new Regex(pattern);
                IsMatch = regex.IsMatch(value);
            }
            catch
            {
                throw new ArgumentException();
            }
            return IsMatch;
        }

        /// <summary>
        /// null 값은 빈 문자열로
        /// </summary>
        public static string IsNull(string value)
        {
            return value ?? string.Empty;
        }
    }
}
