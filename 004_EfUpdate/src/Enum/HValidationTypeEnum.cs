using System;
namespace Elmetro.Ef.Agent.Update.Enum
{
    /// <summary>
    /// ValidationResult error codes use the member name, not this number.
    /// </summary>
    public enum HValidationTypeEnum
    {
        None = 0, //검증 체크 없음

        Null = 1, //Null 체크

        Type = 2, //Type 체크

        Length = 3, //Length 체크

        Value = 4, //Value 체크

        Size = 5 //Size 체크
    }

}
