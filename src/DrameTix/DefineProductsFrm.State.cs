namespace DrameTix
{
    public partial class DefineProductsFrm
    {
        /// <summary>Marks the shown product as changed (or not) since it was loaded or saved.</summary>
        private void SetModified(bool modified)
        {
            isDirty = modified;
        }
    }
}
