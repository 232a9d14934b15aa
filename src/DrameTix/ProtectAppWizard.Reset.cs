namespace DrameTix
{
    public partial class ProtectAppWizard
    {
        /// <summary>The main window's wizard-reset command: the wizard's own reset of the property grid to its defaults (asks first).</summary>
        public void ResetWizard()
        {
            ResetGridDefaults(this, null);
        }
    }
}
