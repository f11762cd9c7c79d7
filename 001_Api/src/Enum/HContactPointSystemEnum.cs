using System;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 
    /// 
    ///	01	전화
    ///	02	FAX
    ///	03	Email
    ///	04	Pager
    ///	05	URL
    ///	06	SMS
    ///	07	기타
    ///	
    /// </summary>
    /// 
    public enum HContactPointSystemEnum
    {
        /// <summary>
        /// 01 - The value is a telephone number used for voice calls. Use of full internationalized terms may be appropriate.
        /// </summary>
        /// <value>01</value>
        Phone,
        /// <summary>
        /// 02 - The value is a fax machine.
        /// </summary>
        /// <value>02</value>
        Fax,
        /// <summary>
        /// 03
        /// </summary>
        /// <value>03</value>
        Email,
        /// <summary>
        /// 04 - The value is a pager number
        /// </summary>
        /// <value>04</value>
        Pager,
        /// <summary>
        /// 05 - URL
        /// </summary>
        /// <value>05</value>
        Url,
        /// <summary>
        /// 06 - SMS
        /// </summary>
        /// <value>06</value>
        Sms,
        /// <summary>
        /// 07 - Other
        /// </summary>
        /// <value>07</value>
        Other
    }

}
