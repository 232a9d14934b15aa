namespace IsVisualStudios
{
    /// <summary>
    /// The project changes ReferenceAdder.StartSTA makes on its STA thread.
    /// </summary>
    public enum ProjOperation
    {
        AddReference,
        AddNewFolder,
        AddExistingFile,
        AddLinkToFile
    }
}
