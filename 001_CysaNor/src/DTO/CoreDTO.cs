/*
 * Defines menu, message and password-expiry enums. MenuTypeEnum is Serializable and fixed at 1 to
 * 6, so its zero default has no name.
 */
namespace CysaNor.DTO {
    using System;
    using DAL;
    using Entity.Core;
    using Util;

    [Serializable]
    public enum MenuTypeEnum {
        Application = 1,
        EditorScaffold = 2,
        EditorScaffoldBatch = 3,
        Report = 4,
        EditorRelation = 5,
        Action = 6
    }
    public enum MessageType {
        Asterisk = 0,
        Error = 1,
        Exclamation = 2,
        Hand = 3,
        Information = 4,
        Question = 5,
        Warning = 6
    }
    /// <summary>
    /// Values are 0, 1 and 2, so NotExpired is the default value.
    /// </summary>
    public enum PasswordExpiredStatus {
        NotExpired,
        Expired,
        AskChangeAlmostExpiredPassword,
    }
}
