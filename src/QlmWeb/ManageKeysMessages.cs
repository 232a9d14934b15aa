namespace QlmWeb
{
    /// <summary>
    /// The key list's message resources. Their .resx is not in the sources, so each string is read
    /// through the placeholder manager and is its own resource name when not embedded.
    /// </summary>
    internal static class ManageKeysMessages
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::QlmControls.PlaceholderResourceManager("QlmWeb.ManageKeysMessages", typeof(ManageKeysMessages).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string GetString(string name) => ResourceManager.GetString(name);

        internal static string GetInvalidCodeMessage() => GetString("InvalidCodeMessage");
        internal static string GetRenewSelectionMessage() => GetString("RenewSelectionMessage");
        internal static string GetArchiveNotAllowedMessage() => GetString("ArchiveNotAllowedMessage");
        internal static string GetUnarchiveRightsMessage() => GetString("UnarchiveRightsMessage");
        internal static string GetUnarchiveSelectionMessage() => GetString("UnarchiveSelectionMessage");
        internal static string GetUnarchiveConfirmationFormat() => GetString("UnarchiveConfirmationFormat");
    }

    /// <summary>The key list's row messages (same placeholder resources).</summary>
    internal static class QlmStrings
    {
        internal static string NoRowSelected => ManageKeysMessages.GetString("NoRowSelected");
        internal static string ConfirmDeleteSelectedLines => ManageKeysMessages.GetString("ConfirmDeleteSelectedLines");
        internal static string CannotDeleteKey => ManageKeysMessages.GetString("CannotDeleteKey");
    }

    /// <summary>The key list's mail messages (same placeholder resources).</summary>
    internal static class Messages
    {
        internal static string NoRowsSelected => ManageKeysMessages.GetString("NoRowsSelected");
        internal static string CouldNotLoadEmailTemplates => ManageKeysMessages.GetString("CouldNotLoadEmailTemplates");
    }
}
