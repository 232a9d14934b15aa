namespace DrameTix
{
    public partial class DefineProductsFrm
    {
        /// <summary>
        /// Marks a product load in progress: the change handlers then leave the modified flag alone
        /// (LoadProduct's finally block ends the load).
        /// </summary>
        private void SetLoadingMode(bool loading)
        {
            downloadChecked = loading;
        }

        /// <summary>A field the user changed marks the product modified, unless a product is being loaded.</summary>
        private void UpdateStatus()
        {
            if (!downloadChecked)
            {
                SetModified(true);
            }
        }

        /// <summary>Redraws the grids from the product lists they show.</summary>
        private void RefreshGrids()
        {
            featureGrid.RefreshDataSource();
            limitsGrid.RefreshDataSource();
            actionsGrid.RefreshDataSource();
            secondaryGrid.RefreshDataSource();
        }

        /// <summary>
        /// Commits a feature cell still being edited: the feature grid edits the product's own
        /// Features list, so the posted value is what SaveProduct keeps.
        /// </summary>
        private void ApplyFeatures()
        {
            featureGridView.PostEditor();
            featureGridView.UpdateCurrentRow();
        }
    }
}
