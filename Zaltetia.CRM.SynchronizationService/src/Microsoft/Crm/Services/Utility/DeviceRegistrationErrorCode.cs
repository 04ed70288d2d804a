/*
 * Error codes for device registration; the numbering has gaps (no 2, 5, 10 or 12), so values are
 * fixed codes rather than a sequence.
 */
namespace Microsoft.Crm.Services.Utility
{
    public enum DeviceRegistrationErrorCode
    {
        Unknown = 0,
        InterfaceDisabled = 1,
        InvalidRequestFormat = 3,
        UnknownClientVersion = 4,
        BlankPassword = 6,
        MissingDeviceUserNameOrPassword = 7,
        InvalidParameterSyntax = 8,
        InvalidCharactersInCredentials = 9,
        InternalError = 11,
        DeviceAlreadyExists = 13
    }
}
