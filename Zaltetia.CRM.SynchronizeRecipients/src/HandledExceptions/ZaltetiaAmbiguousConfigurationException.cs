/*
 * Exception type for a Zaltetia configuration that is ambiguous; it derives from HandledException,
 * and its parameterless constructor supplies a fixed default message.
 */
namespace Zaltetia.CRM.SynchronizeRecipients.HandledExceptions
{
using System;

public class ZaltetiaAmbiguousConfigurationException : HandledException
{
    #region Constructors
    public ZaltetiaAmbiguousConfigurationException()
        : base("Ambiguous zaltetia configuration.")
    {
    }

    public ZaltetiaAmbiguousConfigurationException(string message)
        : base(message)
    {
    }

    public ZaltetiaAmbiguousConfigurationException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
    #endregion
}
}
