/*
 * Lists whether a communication is a request or a reception, plus None.
 */
using System;

namespace Elmetro.Di.Api.Enum
{
    public enum HYadmTpEnum
    {
        None,
        Request, //통신요청
        Recipient //통신수신
    }
}
