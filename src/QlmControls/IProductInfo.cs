/*
 * Declares an internal contract for objects that expose a settable product name, with designer
 * category and description attributes so the property shows grouped in a property grid.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors.Controls;
using Microsoft.Win32;
using QlmLicenseLib;
using System.Diagnostics.CodeAnalysis;

namespace QlmControls
{
    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    internal interface IProductInfo
    {
        [System.ComponentModel.Category("Quick License Manager")]
        [System.ComponentModel.Description("Name of the product.")]
        string ProductName { get; set; }
    }
}
