/// <summary>
/// Declares the enumerations for WORM initialization state, user identity, entry type, firmware
/// update selection and error codes. The first four use implicit values numbered from zero in
/// declaration order, so reordering or inserting members changes their numbers. A zero-initialized
/// field of these four reads as the first member. WormError assigns every value explicitly, and a
/// few names share a value.
/// </summary>
public enum WormInitializationState
{
    /// <summary>
    /// As value 0, this is what an unassigned field of this type holds.
    /// </summary>
    WORM_INIT_UNINITIALIZED,
    WORM_INIT_INITIALIZED,
    WORM_INIT_DECOMMISSIONED
}
public enum WormUserId
{
    /// <summary>
    /// This member has value 0, so a default WormUserId reads as unauthenticated.
    /// </summary>
    WORM_USER_UNAUTHENTICATED,
    WORM_USER_ADMIN,
    WORM_USER_TIME_ADMIN
}
public enum WormEntryType
{
    WORM_ENTRY_TYPE_TRANSACTION,
    WORM_ENTRY_TYPE_SYSTEM_LOG_MESSAGE,
    WORM_ENTRY_TYPE_SE_AUDIT_LOG_MESSAGE
}
public enum WormTseFirmwareUpdate
{
    /// <summary>
    /// This member, not WORM_FW_NONE, has value 0 and is what a default-initialized variable holds.
    /// </summary>
    WORM_FW_1_1_0_USB,
    WORM_FW_NONE
}
public enum WormError
{
    /// <summary>
    /// Codes 0x0001 to 0x001A are contiguous. All later codes lie between
    /// WORM_ERROR_FROM_CARD_FIRST (0x1000) and WORM_ERROR_FROM_CARD_LAST (0xFFFF), so a range test
    /// against those two separates the groups: for example, 0x1017 lies inside the range and 0x0013
    /// outside it.
    /// </summary>
    WORM_ERROR_NOERROR                                  = 0x0000,
    WORM_ERROR_INVALID_PARAMETER                        = 0x0001,
    WORM_ERROR_NO_WORM_CARD                             = 0x0002,
    WORM_ERROR_IO                                       = 0x0003,
    WORM_ERROR_TIMEOUT                                  = 0x0004,
    WORM_ERROR_OUTOFMEM                                 = 0x0005,
    WORM_ERROR_INVALID_RESPONSE                         = 0x0006,
    WORM_ERROR_STORE_FULL_INTERNAL                      = 0x0007,
    WORM_ERROR_RESPONSE_MISSING                         = 0x0008,
    WORM_ERROR_EXPORT_NOT_INITIALIZED                   = 0x0009,
    WORM_ERROR_EXPORT_FAILED                            = 0x000A,
    WORM_ERROR_INCREMENTAL_EXPORT_INVALID_STATE         = 0x000B,
    WORM_ERROR_INCREMENTAL_EXPORT_NO_DATA               = 0x000C,
    WORM_ERROR_POWER_CYCLE_DETECTED                     = 0x000D,
    WORM_ERROR_FIRMWARE_UPDATE_NOT_APPLIED              = 0x000E,
    WORM_ERROR_THREAD_START_FAILED                      = 0x000F,
    WORM_ERROR_NETWORK                                  = 0x0010,
    WORM_ERROR_CMD_NOT_SUPPORTED                        = 0x0011,
    WORM_ERROR_LAN_INVALID_API_TOKEN                    = 0x0012,
    WORM_ERROR_NETWORK_TIMEOUT                          = 0x0013,
    WORM_ERROR_CONNECTION_FAILED                        = 0x0014,
    WORM_ERROR_LAN_UNBALANCED_LOCKS                     = 0x0015,
    WORM_ERROR_LAN_INVALID_SERVER_RESPONSE              = 0x0016,
    WORM_ERROR_INVALID_STATE                            = 0x0017,
    WORM_ERROR_TSE_NOT_FOUND                            = 0x0018,
    WORM_ERROR_INCREMENTAL_EXPORT_LIMIT_TOO_LOW         = 0x0019,
    WORM_ERROR_FWU_NOT_AVAILABLE                        = 0x001A,
    WORM_ERROR_FROM_CARD_FIRST                          = 0x1000,
    WORM_ERROR_UNKNOWN                                  = 0x1001,
    WORM_ERROR_NO_TIME_SET                              = 0x1002,
    /// <summary>
    /// The sequence has gaps such as 0x1003 and 0x100b. Casting an unlisted integer to WormError
    /// still succeeds, but Enum.IsDefined returns false for it and ToString gives the bare number.
    /// </summary>
    WORM_ERROR_NO_TRANSACTION_IN_PROGRESS               = 0x1004,
    WORM_ERROR_INVALID_CMD_SYNTAX                       = 0x1005,      // 0x1005 == WORM_ERROR_WRONG_LENGTH,
    /// <summary>
    /// Two names with one value are aliases. A switch may list only one of them, and ToString on
    /// 0x1005 may return either name.
    /// </summary>
    WORM_ERROR_WRONG_LENGTH                             = 0x1005,
    WORM_ERROR_NOT_ENOUGH_DATA_WRITTEN                  = 0x1006,
    WORM_ERROR_TSE_INVALID_PARAMETER                    = 0x1007,
    WORM_ERROR_TRANSACTION_NOT_STARTED                  = 0x1008,
    WORM_ERROR_MAX_PARALLEL_TRANSACTIONS                = 0x1009,
    WORM_ERROR_CERTIFICATE_EXPIRED                      = 0x100a,
    WORM_ERROR_NO_LAST_TRANSACTION                      = 0x100c,
    WORM_ERROR_CMD_NOT_ALLOWED                          = 0x100d,
    WORM_ERROR_TRANSACTION_SIGNATURES_EXCEEDED          = 0x100e,
    WORM_ERROR_NOT_AUTHORIZED                           = 0x100f,
    WORM_ERROR_MAX_REGISTERED_CLIENTS_REACHED           = 0x1010,
    WORM_ERROR_CLIENT_NOT_REGISTERED                    = 0x1011,
    WORM_ERROR_EXPORT_UNACKNOWLEDGED_DATA               = 0x1012,
    WORM_ERROR_CLIENT_HAS_UNFINISHED_TRANSACTIONS       = 0x1013,
    WORM_ERROR_TSE_HAS_UNFINISHED_TRANSACTIONS          = 0x1014,
    WORM_ERROR_TSE_NO_RESPONSE_TO_FETCH                 = 0x1015,
    WORM_ERROR_NOT_ALLOWED_EXPORT_IN_PROGRESS           = 0x1016,
    WORM_ERROR_STORE_FULL                               = 0x1017,
    WORM_ERROR_WRONG_STATE_NEEDS_PUK_CHANGE             = 0x1050,
    WORM_ERROR_WRONG_STATE_NEEDS_PIN_CHANGE             = 0x1051,
    WORM_ERROR_WRONG_STATE_NEEDS_ACTIVE_CTSS            = 0x1053,
    WORM_ERROR_WRONG_STATE_NEEDS_ACTIVE_ERS             = 0x1053,
    WORM_ERROR_WRONG_STATE_NEEDS_SELF_TEST              = 0x1054,
    WORM_ERROR_WRONG_STATE_NEEDS_SELF_TEST_PASSED       = 0x1055,
    WORM_ERROR_FWU_INTEGRITY_FAILURE                    = 0x1061, 
    WORM_ERROR_FWU_DECRYPTION_FAILURE                   = 0x1062, 
    WORM_ERROR_FWU_WRONG_FORMAT                         = 0x1064, 
    WORM_ERROR_FWU_INTERNAL_ERROR                       = 0x1065, 
    WORM_ERROR_FWU_DOWNGRADE_PROHIBITED                 = 0x1067, 
    WORM_ERROR_TSE_ALREADY_INITIALIZED                  = 0x10FD, 
    WORM_ERROR_TSE_DECOMMISSIONED                       = 0x10FE, 
    WORM_ERROR_TSE_NOT_INITIALIZED                      = 0x10FF, 
    WORM_ERROR_AUTHENTICATION_FAILED                    = 0x1100, 
    WORM_ERROR_AUTHENTICATION_PIN_BLOCKED               = 0x1201, 
    WORM_ERROR_AUTHENTICATION_USER_NOT_LOGGED_IN        = 0x1202, 
    WORM_ERROR_SELF_TEST_FAILED_FW                      = 0x1300, 
    WORM_ERROR_SELF_TEST_FAILED_CSP                     = 0x1310, 
    WORM_ERROR_SELF_TEST_FAILED_RNG                     = 0x1320, 
    WORM_ERROR_FWU_BASE_FW_ERROR                        = 0x1400, 
    WORM_ERROR_FWU_FWEXT_ERROR                          = 0x1500, 
    WORM_ERROR_FWU_CSP_ERROR                            = 0x1600, 
    /// <summary>
    /// These export codes at 0x2001 to 0x2003 are separate from the WORM_ERROR_EXPORT_* codes at
    /// 0x0009 to 0x000C, which lie below WORM_ERROR_FROM_CARD_FIRST.
    /// </summary>
    WORM_ERROR_EXPORT_NONE_IN_PROGRESS                  = 0x2001, 
    WORM_ERROR_EXPORT_RETRY                             = 0x2002, 
    WORM_ERROR_EXPORT_NO_DATA_AVAILABLE                 = 0x2003, 
    WORM_ERROR_CMD_NOT_FOUND                            = 0xF000, 
    WORM_ERROR_SIG_ERROR                                = 0xFF00, 
    /// <summary>
    /// The underlying type is int, so integers above 0xFFFF can also be cast to WormError, but no
    /// member names them.
    /// </summary>
    WORM_ERROR_FROM_CARD_LAST                           = 0xFFFF
};
