using System;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// UseTp
    /// 
    ///	01	집
    ///	02	직장
    ///	03	임시
    ///	04	이전
    /// </summary>
    ///
    public enum HAddressUseEnum
    {
        /// <summary>
        /// Home - A communication address at a home
        /// </summary>
        /// <value>01</value>
        Home,

        /// <summary>
        /// 02 - An office address; may be a work address or a home office address.
        /// </summary>
        /// <value>02</value>
        Work,

        /// <summary>
        /// Temp - A temporary address, may be good for visit or mailing even if not the person's permanent address
        /// </summary>
        /// <value>03</value>
        Temp,

        /// <summary>
        /// Old - This address is no longer in use
        /// </summary>
        /// <value>04</value>
        Old
    }

}
