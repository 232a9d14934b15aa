using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using PelreBex;
using DrameTix;
using QlmServerUtils;
using QlmWeb;

namespace DrameTix
{
    public partial class DefineProductsFrm : QlmForm
    {
        /// <summary>
        /// Reports whether the mail module address or either registry value contains one of the two
        /// section markers. Any exception while reading counts as not restricted.
        /// </summary>
        private static bool IsLicenseRestricted()
        {
            try
            {
                // A null address becomes empty, so the IndexOf checks below never see null.
                string f = ApiSoapAttachParams.QlmModule_MailAddress() ?? string.Empty;
                string sOutlookMAPISection = f;

                if (sOutlookMAPISection.IndexOf(s_OutlookMAPISection_Other, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    sOutlookMAPISection.IndexOf(s_OutlookMAPISection, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;

                // Each source is checked only if the earlier ones held no marker. The first match
                // returns true.
                string L = RegistryAccess.ReadRegistryString(HKEY.LM, Mail.s_RegRelPath_OutlookMAPISection);
                if (L == null) L = string.Empty;
                string s_MAPI = L;

                if (s_MAPI.IndexOf(s_OutlookMAPISection_Other, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    s_MAPI.IndexOf(s_OutlookMAPISection, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;

                string C = RegistryAccess.ReadRegLocalMachineKeyString(Mail.s_RegRelPath_ThunderbirdOutlookMAPISection);
                if (C == null) C = string.Empty;
                string s_TBirdOMAPISect = C;

                if (s_TBirdOMAPISect.IndexOf(s_OutlookMAPISection, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    s_TBirdOMAPISect.IndexOf(s_OutlookMAPISection_Other, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            }
            catch
            {
                return false;
            }

            return false;
        } //IsLicenseRestricted
    } //DefineProductsFrm
} //DrameTix
