namespace DrameTix
{
    public partial class DefineProductsFrm
    {
        /// <summary>Marks the shown product as changed (or not) since it was loaded or saved.</summary>
        private void SetModified(bool modified)
        {
            isDirty = modified;
        }

        /// <summary>
        /// Shows the product's features in the feature grid (ClearFields empties it; the add and remove
        /// commands edit the selected product's Features and refresh this grid).
        /// </summary>
        private void LoadFeatures(QlmServerUtils.QlmProduct product)
        {
            featureGrid.DataSource = product.Features;
        }
    }
}
