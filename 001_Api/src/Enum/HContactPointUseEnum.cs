using System;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// ContectTpIEnum
    /// 
    /// 01	전화번호 (집)
    ///	02	전화번호 (사무실)
    ///	03	전화번호 (임시)
    ///	04	팩스번호
    ///	05	전화번호 (개인 휴대번호)
    /// </summary>
    /// 
    public enum HContactPointUseEnum
    {

        /// <summary>
        /// 01 - A communication contact point at a home; attempted contacts for business purposes might intrude privacy and chances are one will contact family or other household members instead of the person one wishes to call. Typically used with urgent cases, or if no other contacts are available.
        /// </summary>
        /// <value>01</value>
        Home,
        /// <summary>
        /// 02 - An office contact point. First choice for business related contacts during business hours.
        /// </summary>
        /// <value>02</value>
        Work,
        /// <summary>
        /// 03 - A temporary contact point.
        /// </summary>
        /// <value>03</value>
        Temp,

        /// <summary>
        /// 04 - This contact point is no longer in use (or was never correct, but retained for records).
        /// </summary>
        /// <value>04</value>
        Old,

        /// <summary>
        /// 05  - A telecommunication device that moves and stays with its owner.May have characteristics of all other use codes.
        /// </summary>
        /// <value>05</value>
        Mobile
       }
}
