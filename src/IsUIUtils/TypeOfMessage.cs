namespace IsUIUtils
{
    /// <summary>The kind of a splash-screen status message; it sets the message colour.</summary>
    public enum TypeOfMessage
    {
        Success,
        Warning,
        Error
    }
}
