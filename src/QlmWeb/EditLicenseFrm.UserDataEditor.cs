/*
 * Adds a nested two-value enum, Text or Json, to the partial form.
 */
#nullable disable

using DevExpress.XtraEditors;

namespace QlmWeb
{
    public partial class EditLicenseFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Text is zero, so it is the enum's default value.
        /// </summary>
        public enum EUserDataEditor { Text, Json }
    }
}
