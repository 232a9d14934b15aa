using DevExpress.XtraGrid.Views.Grid;
using QlmControls;
using QlmLicenseLib;
using QlmServerUtils;
using QlmWeb;
using QuickLicenseMgr;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrameTix;

public partial class DefineProductsFrm : QlmForm
{
    private void AddFeatureButton_Click(object sender, EventArgs e)
    {
        int bitValue = default;
        QlmServerUtils.QlmProduct product = bsi.bbrf(this);
        if (ProductComparer.bbwt(product, null))
        {
            return;
        }

        // A product holds at most 32 features, so the warning is shown before the add dialog opens
        // and the user cannot fill in a feature that would be refused.
        if (LengthCounter.bbzz(ProductCodeReader.bbzx(product)) == 32)
        {
            bwv.bcad(MessageFormatter2.axzi(bwu.bcab(), 32), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        AddFeatureFrm addFeatureFrm = bww.bcaf(PelreBex.TelroNex.PRODUCT_NAME);
        if (StartupLauncher.ayye(addFeatureFrm, this) == DialogResult.OK)
        {
            if (ObjectComparer.bbrh(product, null))
            {
                QlmLicenseLib.QlmFeatureInfo featureInfo = bwx.bcah();
                bwz.bcal(featureInfo, bwy.bcaj(addFeatureFrm));
                // A result of -1 means every bit in the chosen feature set is taken. The warning
                // then reports the limit of 8 features per set.
                bitValue = bxa.bcan(this, bwy.bcaj(addFeatureFrm));
                if (bitValue == -1)
                {
                    bwv.bcad(MessageFormatter2.axzi(bxb.bcap(), 8), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The bit is assigned before the feature is attached to the product, so a feature
                // never enters the product's list without a value.
                bxc.bcar(featureInfo, bitValue);
                bxe.bcav(featureInfo, bxd.bcat(addFeatureFrm));
                bxf.bcax(product, featureInfo);
                // After the feature list changes, the grid is refreshed and the form is marked
                // modified, so the change is saved later.
                wi.ayac(featureGrid);
                buu.bbwb(this);
                bum.bbvl(this, true);
            }
            else
            {
                bwv.bcad(MessageFormatter2.axzi(bxb.bcap(), 8), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }

    private void RemoveFeatureButton_Click(object sender, EventArgs e)
    {
        QlmLicenseLib.QlmFeatureInfo featureInfo = bxg.bcaz(this);
        if (featureInfo != null)
        {
            // Nothing happens when no feature row is selected.
            bxh.bcbb(ProductCodeReader.bbzx(bsi.bbrf(this)), featureInfo);
            wi.ayac(featureGrid);
            buu.bbwb(this);
            bum.bbvl(this, true);
        }
    }

    /// <summary>
    /// Searches four passes of bit positions 0 through 7 and returns the first power of two (1, 2,
    /// 4 ... 128) that no existing feature of this product uses within the given feature set. For
    /// example, if bits 1 and 2 are taken in that set, it returns 4. The outer counter does not
    /// change the search, so all four passes give the same answer. Returns -1 when all eight bits
    /// are in use.
    /// </summary>
    private int FindFreeFeatureBit(int featureSet)
    {
        int fsIndex = default, bitValue = default, msgAlert = -1, minorVersionNumber = 0;
        QlmServerUtils.QlmProduct product = bsi.bbrf(this);

        while (true)
        {
            if (minorVersionNumber > 3)
            {
                break;
            }

            fsIndex = 0;
            while (true)
            {
                if (fsIndex > 7)
                {
                    break;
                }

                // Feature values are single bits within a set, so each candidate is a distinct
                // power of two rather than a running count.
                bitValue = 1 << fsIndex;
                bool found = false;
                // The list enumerator is a struct passed by ref, so a copy would not advance. It
                // is disposed in the finally block even when the scan breaks early.
                List<QlmLicenseLib.QlmFeatureInfo>.Enumerator enumerator = FeatureEnumeratorSource.bcbd(ProductCodeReader.bbzx(product));
                try
                {
                    while (FeatureCursorMoveNext.bcbl(ref enumerator))
                    {
                        QlmLicenseLib.QlmFeatureInfo fInfo = FeatureCursorCurrent.bcbf(ref enumerator);
                        if (bxk.bcbh(fInfo) == featureSet && bxl.bcbj(fInfo) == bitValue)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                if (!found)
                {
                    // Returning on the first unused bit fills the lowest free position first, so
                    // removing a feature frees its bit for reuse.
                    return bitValue;
                }
                fsIndex = fsIndex + 1;
            }
            minorVersionNumber = minorVersionNumber + 1;
        }
        return msgAlert;
    }

    private void HandleLayoutChanged(object sender, System.Windows.Forms.LayoutEventArgs e)
    {

    }

    private void SaveProductChanges(object sender, EventArgs e)
    {
        bsz.bbsn(this);

        // When validation succeeds, the current product is reloaded by its major version, edition
        // and build, so the form shows the stored values. When it fails, the failure handler runs
        // instead.
        if (aee.aypk(this))
        {
            bwq.bbzt(this, false);
            if (ObjectComparer.bbrh(_origProduct, null))
            {
                _origProduct = bvc.bbwr(QlmServerUtils.QlmApp.productMgr, SingletonHolder082.azgs(_origProduct), ProductEditionSource.axyy(_origProduct), ProductBuildSource.axza(_origProduct));
                bta.bbsp(this, _origProduct);
            }
        }
        else
        {
            bxn.bcbn(this);
        }
    }

    private void ExportGridToFile()
    {
        string tmpDir;
        // The export file is written under the user directory, not the working directory.
        tmpDir = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(49971));
        SingletonHolder037.azdg(featureGridView, tmpDir, SingletonHolder036.azde());
    }

    public void barBtnNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        int nNewMinorVersion = default;
        QlmServerUtils.QlmProduct tempProduct = default;
        NewProductFrm newProductFrm = null;
        // Expired or invalid licenses block creating products entirely. Trial use only shows a
        // notice and then continues.
        if ((SingletonHolder412.bagc() == PelreBex.TelroNex.ELicenseState.LicenseExpired) || (SingletonHolder412.bagc() == PelreBex.TelroNex.ELicenseState.LicenseInvalid))
        {
            string strMsg = "";
            strMsg = bxo.bcbp();
            SingletonHolder011.azbg(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        if (SingletonHolder412.bagc() == PelreBex.TelroNex.ELicenseState.LicenseEvalOK)
        {
            MessageDisplay.bcbx(AppContext2.bcbr(), this, DialogSizer.bcbt(RegistryReader.bbmh(DrameTix.Properties.Settings.Default), new System.Drawing.Size(500, 320)), bxr.bcbv(), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxIcon.Information, DialogResult.OK);
        }

        // When bestCost is not -1, it caps the number of products that may exist. If the combo
        // already holds that many, creation is refused.
        if (bestCost != -1)
        {
            if (cboxProducts.Properties.Items.Count >= bestCost)
            {
                string strMsg = "";
                strMsg = MessageFormatter2.axzi(bxt.bcbz(), bestCost);
                SingletonHolder011.azbg(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

        }
        newProductFrm = bxu.bccb();
        if (StartupLauncher.ayye(newProductFrm, this) == DialogResult.OK)
        {
            bsz.bbsn(this);
            bum.bbvl(this, false);
            btc.bbst(this, true);
            if (newProductFrm.m_bNewProduct)
            {
                QlmServerUtils.QlmProduct product = null;
                product = bxv.bccd(this);
                bwh.bbzb(uv.axxc(QlmServerUtils.QlmApp.productMgr), wb.axzo(product), product);
                adr.ayok(cboxProducts.Properties.Items, product);
                bxw.bccf(cboxProducts, product);
                bxx.bcch(this);
                bvv.bbyd(product, SingletonHolder238.azss(majorVersionEdit));
                bvw.bbyf(product, SingletonHolder238.azss(minorVersionEdit));
                bxz.bccl(this, bxy.bccj(DrameTix.Properties.Settings.Default));
                bvx.bbyh(product, SingletonHolder238.azss(maskFirstEdit));
                bvy.bbyj(product, SingletonHolder238.azss(maskSecondEdit));
                bux.bbwh(nameEdit);
                bya.bccn(nameEdit);
            }
            else
            {
                string strProductCode = newProductFrm.m_guidProduct;
                QlmServerUtils.QlmProduct qProduct = byb.bccp(QlmServerUtils.QlmApp.productMgr, newProductFrm.m_nProductID, newProductFrm.m_majorVersion, newProductFrm.m_minorVersion, false);
                if (ObjectComparer.bbrh(qProduct, null))
                {
                    largestProdId = SingletonHolder082.azgs(qProduct);
                    codeEdit.Enabled = false;
                    nNewMinorVersion = ProductEditionSource.axyy(qProduct);
                    tempProduct = qProduct;
                    // Probes successive minor version numbers by product ID and then by product
                    // code, until neither lookup finds a product. The loop stops on the first
                    // unused number.
                    while (ObjectComparer.bbrh(tempProduct, null))
                    {
                        nNewMinorVersion = nNewMinorVersion + 1;
                        tempProduct = byb.bccp(QlmServerUtils.QlmApp.productMgr, newProductFrm.m_nProductID, nNewMinorVersion, 0, false);
                        if (ProductComparer.bbwt(tempProduct, null))
                        {
                            tempProduct = byc.bccr(QlmServerUtils.QlmApp.productMgr, qProduct.Name, nNewMinorVersion, 0, false);
                        }
                    }
                    if (!productPricingVisible)
                    {
                        addButton.Enabled = false;
                    }
                    // The final lookup passes true, unlike the probes. A product returned here is
                    // reused and marked Valid instead of creating a duplicate.
                    tempProduct = byc.bccr(QlmServerUtils.QlmApp.productMgr, qProduct.Name, nNewMinorVersion, 0, true);
                    if (ProductComparer.bbwt(tempProduct, null))
                    {
                        string product_code = qProduct.Name;
                        int major_version = SingletonHolder082.azgs(qProduct);
                        int minor_version = nNewMinorVersion;
                        int build_version = 0;
                        string product_name = WebServiceUrlSource.bbtf(qProduct);
                        string product_id = strProductCode;
                        string notes_file = "";
                        DateTime utc_date_created = Clock2.ayqw();
                        DateTime utc_date_expires = DateTime.Now;
                        Guid guidLicAuthKey = default;
                        guidLicAuthKey = byd.bcct();
                        string licAuthKey = guidLicAuthKey.ToString();
                        // The new version keeps the major version, product code and display name
                        // of its source, starts at build 0 and gets a fresh license authorization
                        // key.
                        tempProduct = bye.bccv(product_code, major_version, minor_version, build_version, product_name, product_id, notes_file, utc_date_created, utc_date_expires, licAuthKey);
                        // The settings below are copied from the source version, so the new
                        // version starts with the same configuration.
                        bvv.bbyd(tempProduct, btm.bbtn(qProduct));
                        bvw.bbyf(tempProduct, WebServiceNameSource.bbtp(qProduct));
                        bvx.bbyh(tempProduct, CryptoProfileReader.bbtr(qProduct));
                        bvy.bbyj(tempProduct, ProfileNameSource.bbtt(qProduct));
                        bvs.bbxx(tempProduct, SingletonHolder113.azjc(StringTable.GetString2(49397), nNewMinorVersion, 0));
                        bvu.bbyb(tempProduct, btg.bbtb(qProduct));
                        bvt.bbxz(tempProduct, btf.bbsz(qProduct));
                        bvz.bbyl(tempProduct, btw.bbuh(qProduct));
                        byg.bccz(tempProduct, byf.bccx(qProduct));
                        bud.bbuv(this, qProduct);
                        byj.bcdf(tempProduct, byi.bcdd(byh.bcdb(qProduct)));
                        byk.bcdh(tempProduct, buj.bbvf(qProduct));
                        byl.bcdj(tempProduct, buk.bbvh(qProduct));
                        bwh.bbzb(uv.axxc(QlmServerUtils.QlmApp.productMgr), wb.axzo(tempProduct), tempProduct);
                    }
                    else
                    {
                        bym.bcdl(tempProduct, QlmServerUtils.QlmProduct.EProductStatus.Valid);
                    }
                    bsn.bbrp(this, false);
                    adr.ayok(cboxProducts.Properties.Items, tempProduct);
                    bxw.bccf(cboxProducts, tempProduct);
                    buu.bbwb(this);
                }
            }

            // This flag and state are set whether a new product or a new version was created.
            latestVersionPage = true;
            bun.bbvn(this, 1);
            bsy.bbsl(this);
        }
    }

    public void barBtnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        int nIndex = default;
        QlmServerUtils.QlmProduct qProduct = default;
        string strMsg;
        if ((SingletonHolder412.bagc() == PelreBex.TelroNex.ELicenseState.LicenseExpired) || (SingletonHolder412.bagc() == PelreBex.TelroNex.ELicenseState.LicenseInvalid))
        {
            strMsg = bxo.bcbp();
            SingletonHolder011.azbg(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        if (SingletonHolder412.bagc() == PelreBex.TelroNex.ELicenseState.LicenseEvalOK)
        {
            MessageDisplay.bcbx(AppContext2.bcbr(), this, DialogSizer.bcbt(RegistryReader.bbmh(DrameTix.Properties.Settings.Default), new System.Drawing.Size(500, 320)), bxr.bcbv(), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxIcon.Information, DialogResult.OK);
        }
        else if (cboxProducts.Properties.Items.Count == 0)
        {
            return;
        }

        string strErrorMsg = string.Empty;
        try
        {
            strMsg = byn.bcdn();

            // The name, major and minor version are built into the message before any change is
            // made, so the catch block can report which product failed.
            strErrorMsg = ErrorMessageBuilder.axzc(StringTable.GetString2(57037), SingletonHolder238.azss(nameEdit), SingletonHolder238.azss(htmlEdit2), SingletonHolder238.azss(htmlEdit1));
            strMsg = MessageFormatter2.axzi(strMsg, strErrorMsg);

            if (SingletonHolder011.azbg(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // The index is captured before removal so that a neighbouring entry can be selected
            // afterwards.
            nIndex = SingletonHolder236.azso(cboxProducts);
            qProduct = bsi.bbrf(this);

            if (ObjectComparer.bbrh(qProduct, null))
            {
                // The product is first marked Deleted. It is removed from the store only when no
                // Enterprise, Pro or document-protection edition is enabled, so in those editions
                // the record stays with Deleted status.
                bym.bcdl(qProduct, QlmServerUtils.QlmProduct.EProductStatus.Deleted);
                if (!QlmServerUtils.QlmApp.qlmEntEnabled && !QlmServerUtils.QlmApp.qlmProEnabled && !QlmServerUtils.QlmApp.qlmDocProtectionEnabled)
                {
                    bsu.bbsd(QlmServerUtils.QlmApp.productMgr, qProduct);
                }
                byp.bcdr(QlmServerUtils.QlmApp.productMgr, byo.bcdp(), StringTable.GetString2(56980));
                byq.bcdt(cboxProducts.Properties.Items, qProduct);
            }
            else
            {
                strMsg = byr.bcdv();
                strMsg = MessageFormatter2.axzi(strMsg, SingletonHolder238.azss(nameEdit));
                SingletonHolder011.azbg(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            bsn.bbrp(this, false);

            latestVersionPage = false;
            bum.bbvl(this, false);
            bux.bbwh(cboxProducts);
            SingletonHolder033.azcy(cboxProducts, bys.bcdx(this, nIndex));

            // An index of -1 means the list is now empty, so the editor is cleared and disabled
            // instead of loading another product.
            if (SingletonHolder236.azso(cboxProducts) == -1)
            {
                btb.bbsr(this);
                btc.bbst(this, false);
                cboxProducts.Text = "";
            }
            else
            {
                bsn.bbrp(this, false);
                btc.bbst(this, true);
                bwm.bbzl(this, cboxProducts, null);
            }
            bsn.bbrp(this, false);
            bum.bbvl(this, false);
            bux.bbwh(cboxProducts);
            bsy.bbsl(this);
        }
        catch (Exception ex)
        {
            string strDetails;
            strDetails = SingletonHolder113.azjc(byt.bcdz(), strErrorMsg, ex.Message);

            SingletonHolder011.azbg(this, strDetails, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            SingletonHolder552.baqw(PelreBex.TelroNex.m_evtLog, ex, 35, StringTable.GetString2(57271));

            // On failure the form is reloaded and marked modified, because the status change may
            // already have been applied before the exception.
            latestVersionPage = false;
            bsn.bbrp(this, false);
            bux.bbwh(cboxProducts);
            SingletonHolder033.azcy(cboxProducts, byu.bceb(this));
            bwl.bbzj(this);
            bum.bbvl(this, true);
        }
    }

    private void UpdateCountLabel()
    {
        // The count shown is the number of entries in the product combo, so it reflects products
        // added or removed on this form.
        SingletonHolder274.azvm(countLayoutItem, MessageFormatter2.axzi(StringTable.GetString2(56390), cboxProducts.Properties.Items.Count));
    }
}
