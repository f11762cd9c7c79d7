/*
 * Declares the integer-backed enums used for contacts, referral reasons, attached files, gender,
 * patient state and referral status and type, most of them marked visible to COM. Each member's
 * name and integer value match the member of the same name in the `H`-prefixed data-contract enum
 * of `Elmetro.Di.Api.Enum`, so the two sets must be edited together to keep the integers lining
 * up. Some enums also carry `EnumStringValue` and `EnumDisplayValue` attributes that pair each
 * member with a short code and a label.
 */
namespace AlsaLor.Enum {
    using System;
    
    
    /// <summary>
    /// Same members and values as `HContactPointUseEnum`, e.g. `Mobile` is 4 in both.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CttPcEnum : int {
        
        Home = 0,
        
        Work = 1,
        
        Temp = 2,
        
        Old = 3,
        
        Mobile = 4,
    }
    
    /// <summary>
    /// Same members and values as `HContactPointSystemEnum`, from `Phone` = 0 to `Other` = 6.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum CttTpEnum : int {
        
        Phone = 0,
        
        Fax = 1,
        
        Email = 2,
        
        Pager = 3,
        
        Url = 4,
        
        Sms = 5,
        
        Other = 6,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum DiagReqCliRsEnum : int {
        
        None = 0,
        
        Diagnosis = 1,
        
        Test = 2,
        
        Surgery = 3,
        
        InternalMedicine = 4,
        
        Etc = 5,
    }
    
    /// <summary>
    /// Same members and values as `HDiagReqNonCliRsEnum`. Unlike most enums here, it has no
    /// `ComVisible(true)` attribute.
    /// </summary>
    public enum DiagReqNonCliRsEnum : int {
        
        None = 0,
        
        OutOfService = 1,
        
        Request = 2,
        
        Etc = 3,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum DiagSdbkCliRsEnum : int {
        
        None = 0,
        
        PostSurgery = 1,
        
        GeneralManagement = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum DiagSdbkNonCliRsEnum : int {
        
        None = 0,
        
        OutOfService = 1,
        
        Request = 2,
        
        Etc = 3,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum FileTpEnum : int {
        
        None = 0,
        
        Assessment = 1,
        
        MedicalRecordFile = 2,
        
        TestResultFile = 3,
        
        ImageResultFile = 4,
        
        EtcFile = 5,
    }
    
    /// <summary>
    /// Paired with `HGenderEnum`. Each member's string code is a single letter, e.g. `Female`
    /// carries "F" while its integer is 2, so the code and the integer are separate values.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum GenderEnum : int {
        
        /// <summary>
        /// `Unknown` carries empty string and display values.
        /// </summary>
        [AlsaLor.ElementModel.EnumStringValue("")]
        [AlsaLor.ElementModel.EnumDisplayValue("")]
        Unknown = 0,
        
        [AlsaLor.ElementModel.EnumStringValue("M")]
        [AlsaLor.ElementModel.EnumDisplayValue("남")]
        Male = 1,
        
        [AlsaLor.ElementModel.EnumStringValue("F")]
        [AlsaLor.ElementModel.EnumDisplayValue("여")]
        Female = 2,
        
        [AlsaLor.ElementModel.EnumStringValue("O")]
        [AlsaLor.ElementModel.EnumDisplayValue("그외")]
        Other = 3,
    }
    
    public enum PtntCurStatEnum : int {
        
        None = 0,
        
        Fit = 1,
        
        Nonfit = 2,
    }
    
    /// <summary>
    /// Paired with `HReqSdbkStatEnum`, which the service's search and status-update operations
    /// take. For members 0 to 4, the string code is the integer written as a digit, e.g.
    /// `Completed` is 2 with code "2".
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum ReqSdbkStatEnum : int {
        
        [AlsaLor.ElementModel.EnumStringValue("0")]
        [AlsaLor.ElementModel.EnumDisplayValue("없음")]
        None = 0,
        
        [AlsaLor.ElementModel.EnumStringValue("1")]
        [AlsaLor.ElementModel.EnumDisplayValue("접수전")]
        Active = 1,
        
        [AlsaLor.ElementModel.EnumStringValue("2")]
        [AlsaLor.ElementModel.EnumDisplayValue("접수")]
        Completed = 2,
        
        [AlsaLor.ElementModel.EnumStringValue("3")]
        [AlsaLor.ElementModel.EnumDisplayValue("거절")]
        Suspended = 3,
        
        [AlsaLor.ElementModel.EnumStringValue("4")]
        [AlsaLor.ElementModel.EnumDisplayValue("삭제")]
        Cancelled = 4,
        
        /// <summary>
        /// `All` breaks that pattern: its integer is 5 but its string code is empty.
        /// </summary>
        [AlsaLor.ElementModel.EnumStringValue("")]
        [AlsaLor.ElementModel.EnumDisplayValue("전체")]
        All = 5,
    }
    
    /// <summary>
    /// Paired with `HReqSdbkTpEnum`. The codes here are two digits with a leading zero, unlike the
    /// one-digit codes of `ReqSdbkStatEnum`.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum ReqSdbkTpEnum : int {
        
        [AlsaLor.ElementModel.EnumStringValue("")]
        [AlsaLor.ElementModel.EnumDisplayValue("전체")]
        All = 0,
        
        /// <summary>
        /// Integer 1 carries code "01", and `Sendback` (2) carries "02".
        /// </summary>
        [AlsaLor.ElementModel.EnumStringValue("01")]
        [AlsaLor.ElementModel.EnumDisplayValue("의뢰서")]
        Request = 1,
        
        [AlsaLor.ElementModel.EnumStringValue("02")]
        [AlsaLor.ElementModel.EnumDisplayValue("회송서")]
        Sendback = 2,
    }
    
    /// <summary>
    /// Paired with `HRpyReqEnum`. `Yes` and `No` carry "Y" and "N", and `None` carries empty
    /// strings.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum RpyReqEnum : int {
        
        [AlsaLor.ElementModel.EnumStringValue("")]
        [AlsaLor.ElementModel.EnumDisplayValue("")]
        None = 0,
        
        [AlsaLor.ElementModel.EnumStringValue("Y")]
        [AlsaLor.ElementModel.EnumDisplayValue("Yes")]
        Yes = 1,
        
        [AlsaLor.ElementModel.EnumStringValue("N")]
        [AlsaLor.ElementModel.EnumDisplayValue("No")]
        No = 2,
    }
    
    /// <summary>
    /// Same members and values as `HSdbkTpEnum`, e.g. `ReturnInpatient` is 3 in both.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum SdbkTpEnum : int {
        
        None = 0,
        
        ReturnOutPatient = 1,
        
        TransferOutpatient = 2,
        
        ReturnInpatient = 3,
    }
    
    /// <summary>
    /// Same one-letter members and values as `HSmitTpEnum`, with `None` at 0.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum SmitTpEnum : int {
        
        None = 0,
        
        W = 1,
        
        D = 2,
        
        E = 3,
        
        H = 4,
    }
}
