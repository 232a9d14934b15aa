using System;

namespace QlmLicenseLib
{
    /// <summary>
    /// Results and messages of the floating licence database manager (QlmFloatingLicenseMgrDb).
    /// </summary>
    public enum QlmLicenseErrors
    {
        ELicenseOk,
        ActivationKeyMissing,
        AlreadyActivatedNode,
        DBNotFound,
        DBNotInitialized,
        DBPathNotFound,
        ELicenseDbFileNotFound,
        ELicenseDbIsReadOnly,
        ELicenseNodeReleaseException,
        FloatingLicenseActivated,
        FloatingLicenseNotReleased,
        FloatingLicenseReleased,
        InvalidActivationData,
        MaxNodesReached,
        NodeNotActivated
    }

    public static class QlmLicenseErrorsExtensions
    {
        /// <summary>
        /// The value's description (its Description attribute, else its name) formatted with args.
        /// </summary>
        public static string EnumDescription(this QlmLicenseErrors value, params object[] args)
        {
            return string.Format(PelreBex.IsMiscPT.GetEnumDescription(value), args);
        }
    }
}
