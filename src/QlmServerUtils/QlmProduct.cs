using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using QlmLicenseLib;
using PelreBex;
using System.ComponentModel;
using System.Linq;

namespace QlmServerUtils {
    public partial class QlmProduct : IComparable {
       private const string THIS = "QlmProduct";
      public const int MAX_FEATURES = 8;
      public const int MAX_FEATURE_SET = 4;

      #region Members
      private string name = string.Empty;
      int productID = -1;
      int majorVersion;
      int minorVersion;
      string encryptionKey = string.Empty;
      private string guid = string.Empty;
      private string latestVersion;
      private string latestVersionUrl;
      private string latestVersionNotes;
      private string productData;
      private string engineVersion = QlmLicenseLib.QlmLicense.QLM_ENGINE_VERSION;
      private QlmProductProperties productProperties = new QlmProductProperties();
      private List<QlmFeatureInfo> features = new List<QlmFeatureInfo>();
      private DateTime releaseDate = DateTime.MinValue;
      private DateTime modifiedDate = DateTime.MinValue;
      private string vendorID = string.Empty;
      private string vendorProductID = string.Empty;
      QlmKeyPair activeKeyPair = new QlmKeyPair();
      private QlmKeysManager keysManager = new QlmKeysManager();
      private bool includeInCheckForUpdates = true;
      private bool includeOnCustomerSite = true;
      private bool selected; // use when selecting products
      private string uniqueID = string.Empty;
      public enum EProductStatus {
        Valid,
        Deleted,
        DeletedUploaded,
      }
      EProductStatus status;

      public enum FeatureMatchOptions {
        [Description("MatchOne: Match at least one selected feature")]
        MatchOne,
        [Description("MatchAll: Match all selected features ")]
        MatchAll,
        [Description("MatchAllExclusive: Match selected features exclusively")]
        MatchAllExclusive,
      }

      public enum MergeResultsOptions {
        [Description("Union: Include all records")]
        Union,
        [Description("Intersect: Include records that intersect")]
        Intersect,
      }

      public enum ProductPropertyMatchOptions {
        [Description("MatchOne: Match at least one selected product property")]
        MatchOne,
        [Description("MatchAll: Match all selected product properties ")]
        MatchAll,
      }

      /// <summary>
      /// Determines whether two <see cref="T:QlmServerUtils.QlmProduct"/> instances are different values.
      /// </summary>
      /// <param name="lhs">Lhs.</param>
      /// <param name="rhs">Rhs.</param>
      /// <remarks><para><see href="https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/builtin-types/reference-types">Reference types</see> use reference equality unless a type overrides the equality methods.</para>
      /// <para><c>QlmProduct</c> is a reference type so <see cref="op_Inequality">its inequality method</see> is invoked to determine whether values are different for the <paramref name="rhs"/> parameter.</para>
      /// <para><c>QlmProduct</c> overrides the <c>!=</c> operator.</para></remarks>
      public static bool operator !=(
        QlmProduct lhs,
        QlmProduct rhs
      ) => !(lhs == rhs);

      /// <summary>
      /// Determines whether the specified <see cref="T:QlmServerUtils.QlmProduct"/> instances are considered equal.
      /// </summary>
      /// <param name="lhs">Lhs.</param>
      /// <param name="rhs">Rhs.</param>
      /// <remarks><para><see href="https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/builtin-types/reference-types">Reference types</see> use reference equality unless a type overrides the equality methods.</para>
      /// <para><c>QlmProduct</c> is a reference type so <see cref="op_Equality">its equality method</see> is invoked to determine whether values are the same for the <paramref name="rhs"/> parameter.</para>
      /// <para><c>QlmProduct</c> overrides the <c>==</c> operator.</para></remarks>
      public static bool operator ==(
        QlmProduct lhs,
        QlmProduct rhs
      ) {
        // Determine whether they are both null.
        if(lhs is null) {
          return rhs is null;
        }
        // Only one of them is null.
        if(rhs is null) {
          // Reached only when lhs is not null, so this always returns false.
          return lhs is null;
        }
        // Equality uses ID, UniqueID and both version numbers; name, keys and features are
        // ignored, so two products differing only in those compare equal.
        if ((lhs.ID == rhs.ID) &&
            string.Equals(lhs.UniqueID, rhs.UniqueID) &&
            (lhs.MajorVersion == rhs.MajorVersion) &&
            (lhs.MinorVersion == rhs.MinorVersion)) {
          return true;
        }
        return false;
      }

      /// <summary>
      /// Clones the features list making a deep copy
      /// </summary>
      /// <returns>A list of <see cref="QlmLicenseLib.QlmFeatureInfo"/></returns>
      public List<QlmFeatureInfo> CloneFeatures () {
        // Each feature is copied with its copy constructor, so changing the returned items leaves
        // this product's features untouched.
        List<QlmFeatureInfo> features = new List<QlmFeatureInfo>(Features.Count);
        foreach (QlmFeatureInfo fi in Features) {
          QlmFeatureInfo fiClone = new(fi);
          features.Add(fiClone);
        }
        return features;
      }

      /// <summary>
      /// Convert this product object to a string
      /// </summary>
      /// <returns>the name, majorVersion and minorVersion in string format</returns>
      public override string ToString() {
        return $"{name} ({MajorVersion}.{MinorVersion})";
      }

      public string UniqueName() {
        return $"({productID}.{MajorVersion}.{MinorVersion})";
      }

      /// <summary>
      /// Comparison method to support sorting
      /// </summary>
      /// <param name="other"></param>
      /// <returns>QlmProduct comparison</returns>
      public int CompareTo_Old(object other) {
        return Comparer.Default.Compare(this.ToString(), other.ToString());
      }

      /// <summary>
      /// Comparison method to support sorting
      /// </summary>
      /// <param name="other"></param>
      /// <returns>QlmProduct comparison</returns>
      /// <remarks>adjusts comparison to sort properly when the only difference is in version numbers</remarks>
      public int CompareTo(object other) {
        int retVal = 0;
        try {
          QlmProduct otherProduct = (QlmProduct)other;
          retVal =
            Comparer.Default.Compare((this as QlmProduct).Name, (otherProduct as QlmProduct).Name);
          if (retVal == 0) {
            try {
              // Version orders numerically, so 1.10 sorts after 1.9, which a plain string
              // comparison of ToString would not do; negative numbers throw and are logged,
              // leaving the name result of 0.
              Version ourVersion  = new(this.MajorVersion, this.MinorVersion);
              Version otherVersion = new(otherProduct.MajorVersion, otherProduct.MinorVersion);
              // Equal names with equal versions return 0; a non-QlmProduct argument is logged and
              // compared as 0.
              retVal = ourVersion.CompareTo(otherVersion);
            } catch (Exception ex) {
              TelroNex.WriteError(ex.Message, 25, THIS);
            }
          }
        }
        catch (Exception ex) {
          TelroNex.WriteError(ex.Message, 30, THIS);
        }
        return retVal;
      }
      #endregion
      public QlmProduct() {
      }
      /// <summary>
      /// Main constructor for this class
      /// </summary>
      /// <param name="name">product name</param>
      /// <param name="productID">product ID</param>
      /// <param name="majorVersion">product major version</param>
      /// <param name="minorVersion">product minor version</param>
      /// <param name="encryptionKey">the key used to encrypt and decrypt a license</param>
      /// <param name="guid">the guid used to identify the product</param>
      /// <param name="featureList">list of all possible features for this product</param>
      /// <param name="releaseDate">the release date of this product version</param>
      /// <param name="modifiedDate">the last modified date of this product</param>
      /// <param name="uniqueID">the unique id of the product</param>
      public QlmProduct(
        string name, int productID, int majorVersion,
        int minorVersion, string encryptionKey, string guid,
        string featureList, DateTime releaseDate,
        DateTime modifiedDate, string uniqueID) {
        this.name = name;
        this.productID = productID;
        this.majorVersion = majorVersion;
        this.minorVersion = minorVersion;
        this.encryptionKey = encryptionKey;
        this.guid = guid;
        this.releaseDate = releaseDate;
        this.modifiedDate = modifiedDate;
        this.uniqueID = uniqueID;
        InitializeFeatures(featureList);
      }
      /// <summary>
      /// Constructor that clones a product, including features and keys, and allows you to
      /// force all features to be deselected.
      /// </summary>
      /// <param name="product">The product to copy.</param>
      /// <param name="deselectFeatures">Pass true to deselect all features
      /// when copying; pass false to keep the selection state of each feature.</param>
      public QlmProduct(QlmProduct product, bool deselectFeatures) {
        name = product.Name;
        ID = product.ID;
        MajorVersion = product.MajorVersion;
        MinorVersion = product.MinorVersion;
        EncryptionKey = product.EncryptionKey;
        EngineVersion = product.EngineVersion;
        GUID = product.GUID;
        latestVersion = product.LatestVersion;
        latestVersionUrl = product.LatestVersionUrl;
        latestVersionNotes = product.LatestVersionNotes;
        productData = product.ProductData;
        // The properties object is shared with the source product, not copied, so changes through
        // either product affect both.
        ProductProperties = product.ProductProperties;
        Features = new List<QlmFeatureInfo>();
        foreach (QlmFeatureInfo fi in product.Features) {
          // Features are copied one by one so selection changes on the copy do not touch the
          // source product's features.
          QlmFeatureInfo fiClone = new(fi);
          if (deselectFeatures)
            fiClone.Selected = false;
          Features.Add(fiClone);
        }
        // The key strings are copied into this product's own key manager rather than sharing the
        // source manager, so later changes to the active pair of one product do not reach the
        // other.
        keysManager.EccKey.PublicKey = product.KeysManager.EccKey.PublicKey;
        keysManager.EccKey.PrivateKey = product.KeysManager.EccKey.PrivateKey;
        keysManager.RsaKey.PublicKey = product.KeysManager.RsaKey.PublicKey;
        keysManager.RsaKey.PrivateKey = product.KeysManager.RsaKey.PrivateKey;
        // The previous key pairs are added by reference, so both products hold the same QlmKeyPair
        // objects.
        foreach (QlmKeyPair keyPair in product.KeysManager.PreviousEccKeys) {
          KeysManager.PreviousEccKeys.Add(keyPair);
        }
        foreach (QlmKeyPair keyPair in product.KeysManager.PreviousRSAKeys) {
          KeysManager.PreviousRSAKeys.Add(keyPair);
        }
        ReleaseDate = product.ReleaseDate;
        ModifiedDate = product.ModifiedDate;
        VendorID = product.VendorID;
        VendorProductID = product.VendorProductID;
        IncludeInCheckForUpdates = product.IncludeInCheckForUpdates;
        IncludeOnCustomerSite = product.IncludeOnCustomerSite;
        Selected = product.Selected;
        UniqueID = product.UniqueID;
        Status = product.Status;
      }
      #region Properties
      /// <summary>
      /// <see cref="QlmProduct"/> Name property
      /// </summary>
      public string Name {
        get {
          return this.name;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            this.name = value.Trim();
          }
          else {
            this.name = string.Empty;
          }
        }
      }

      public string FullName {
        get {
          return $"{this.Name}-{this.MajorVersion}.{this.MinorVersion}";
        }
      }

      public string FullVersion
      {
        get
        {
          return $"{this.MajorVersion}.{this.MinorVersion}";
        }
      }

      public int ID {
        get {
          return this.productID;
        }
        set {
          this.productID = value;
        }
      }

      /// <summary>
      /// Major version of the <see cref="QlmProduct"/>
      /// </summary>
        public int MajorVersion {
        get {
          return this.majorVersion;
        }
        set {
          this.majorVersion = value;
        }
      }

      /// <summary>
      /// Minor version of the <see cref="QlmProduct"/>
      /// </summary>
      public int MinorVersion {
        get {
          return this.minorVersion;
        }
        set {
          this.minorVersion = value;
        }
      }

      /// <summary>
      /// <see cref="QlmProduct"/> Encryption Key property
      /// </summary>
      public string EncryptionKey {
        get {
          return this.encryptionKey;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            this.encryptionKey = value.Trim();
          }
          else {
            this.encryptionKey = string.Empty;
          }
        }
      }

      /// <summary>
      /// <see cref="QlmProduct"/> Engine Version property
      /// </summary>
      public string EngineVersion {
        get {
          return this.engineVersion;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            this.engineVersion = value.Trim();
          }
          else {
            this.engineVersion = string.Empty;
          }
        }
      }

      public string GUID {
        get {
          return this.guid;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            this.guid = value.Trim();
          }
          else {
            this.guid = string.Empty;
          }
        }
      }

      public string LatestVersion {
        get {
          return this.latestVersion;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            this.latestVersion = value.Trim();
          }
          else {
            this.latestVersion = string.Empty;
          }
        }
      }

      public string LatestVersionUrl {
        get {
          return this.latestVersionUrl;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            this.latestVersionUrl = value.Trim();
          }
          else {
            this.latestVersionUrl = string.Empty;
          }
        }
      }

      public string LatestVersionNotes {
        get {
          return this.latestVersionNotes;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            this.latestVersionNotes = value.Trim();
          }
          else {
            this.latestVersionNotes = string.Empty;
          }
        }
      }

      /// <summary>
      /// <see cref="QlmProduct"/> Product Data field
      /// </summary>
      public string ProductData {
        get {
          return this.productData;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            this.productData = value.Trim();
          }
          else {
            this.productData = string.Empty;
          }
        }
      }

      /// <summary>
      /// <see cref="QlmProduct"/> ProductProperties property
      /// </summary>
      public QlmProductProperties ProductProperties {
        get {
          return productProperties;
        }
        set {
          productProperties = value;
        }
      }

      /// <summary>
      /// <see cref="QlmProduct"/> features list property
      /// </summary>
      public List<QlmFeatureInfo> Features {
        get {
          return features;
        }
        set {
          features = value;
        }
      }


      public DateTime ReleaseDate {
        get {
          return releaseDate;
        }
        set {
          releaseDate = value;
        }
      }

      public DateTime ModifiedDate {
        get {
          return modifiedDate;
        }
        set {
          modifiedDate = value;
        }
      }
      /// <summary>
      /// <see cref="QlmProduct"/> private key property, stored in the
      /// active key pair of the <see cref="KeysManager"/>
      /// </summary>
      public string PrivateKey {
        get {
          return keysManager.EccKey.PrivateKey;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            keysManager.EccKey.PrivateKey = value.Trim();
          }
          else {
            keysManager.EccKey.PrivateKey = string.Empty;
          }
        }
      }
      /// <summary>
      /// <see cref="QlmProduct"/> public key property, stored in the
      /// active key pair of the <see cref="KeysManager"/>
      /// </summary>
      public string PublicKey {
        get {
          return keysManager.EccKey.PublicKey;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            keysManager.EccKey.PublicKey = value.Trim();
          }
          else {
            keysManager.EccKey.PublicKey = string.Empty;
          }
        }
      }
      /// <summary>
      /// <see cref="QlmProduct"/> vendor ID property
      /// </summary>
      public string VendorID {
        get {
          return vendorID;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            vendorID = value.Trim();
          }
          else {
            vendorID = string.Empty;
          }
        }
      }

      public string VendorProductID {
        get {
          return vendorProductID;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            vendorProductID = value.Trim();
          }
          else {
            vendorProductID = string.Empty;
          }
        }
      }
      /// <summary>
      /// <see cref="QlmProduct"/> Mobile private key property, stored in the
      /// active mobile key pair of the <see cref="KeysManager"/>
      /// </summary>
      public string MobilePrivateKey {
        get {
          return keysManager.RsaKey.PrivateKey;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            keysManager.RsaKey.PrivateKey = value.Trim();
          }
          else {
            keysManager.RsaKey.PrivateKey = string.Empty;
          }
        }
      }
      /// <summary>
      /// <see cref="QlmProduct"/> Mobile public key property, stored in the
      /// active mobile key pair of the <see cref="KeysManager"/>
      /// </summary>
      public string MobilePublicKey {
        get {
          return keysManager.RsaKey.PublicKey;
        }
        set {
          if (!(String.IsNullOrEmpty(value))) {
            keysManager.RsaKey.PublicKey = value.Trim();
          }
          else {
            keysManager.RsaKey.PublicKey = string.Empty;
          }
        }
      }

      public bool IncludeInCheckForUpdates {
        get {
          return includeInCheckForUpdates;
        }
        set {
          includeInCheckForUpdates = value;
        }
      }

      public bool IncludeOnCustomerSite {
        get {
          return includeOnCustomerSite;
        }
        set {
          includeOnCustomerSite = value;
        }
      }

      public bool Selected {
        get {
          return selected;
        }
        set {
          selected = value;
        }
      }

      public string UniqueID {
        get {
          return uniqueID;
        }
        set {
          uniqueID = value;
        }
      }

      public EProductStatus Status {
        get {
          return status;
        }
        set {
          status = value;
        }
      }
      /// <summary>
      /// <see cref="QlmProduct"/> Previous keys property
      /// </summary>
      public List<QlmKeyPair> PreviousEncryptionKeys {
        get {
          return keysManager.PreviousEccKeys;
        }
        set {
          keysManager.PreviousEccKeys = value;
        }
      }
      /// <summary>
      /// <see cref="QlmProduct"/> Mobile previous keys property
      /// </summary>
      public List<QlmKeyPair> PreviousMEncryptionKeys {
        get {
          return keysManager.PreviousRSAKeys;
        }
        set {
          keysManager.PreviousRSAKeys = value;
        }
      }
      /// <summary>
      /// <see cref="QlmProduct"/> KeysManager property containing public and
      /// private key pairs and previous key pairs, and public and
      /// private mobile key pairs and previous mobile key pairs.
      /// </summary>
      public QlmKeysManager KeysManager { get => keysManager; set => keysManager = value; }
      /// <summary>
      /// <see cref="QlmProduct"/> ActiveKeyPair wraps a QlmKeyPair class instance.
      /// </summary>
      public QlmKeyPair ActiveKeyPair { get => activeKeyPair; set => activeKeyPair = value; }
      /// <summary>
      /// Descriptive fields of the product kept with its definition (products table, console).
      /// </summary>
      public string Description { get; set; } = string.Empty;
      public string Notes { get; set; } = string.Empty;
      public string Price { get; set; } = string.Empty;
      public string Currency { get; set; } = string.Empty;
      public int LicenseModel { get; set; }
      public string Modules { get; set; } = string.Empty;
      public string Website { get; set; } = string.Empty;
      public string Culture { get; set; } = string.Empty;
      public bool AvailableInServer { get; set; }
      public bool Enabled { get; set; } = true;
      public string NewestOfflineInstallerFile { get; set; } = string.Empty;
      // 0 for a main product, else the category of a sub-product (NewProductFrm lists the main products).
      public int CategoryID { get; set; }
      /// <summary>
      /// The license that validated a key of this product (QlmProductMgr.GetProduct attaches it).
      /// </summary>
      public QlmLicense License { get; private set; }
      public void AttachLicense(QlmLicense license) {
        License = license;
      }
      #endregion

      /// <summary>
      /// Returns an array of enabled features based on the features string passed
      /// </summary>
      /// <param name="featureList">Feature list in the format set:id;set:id</param>
      /// <returns>integer array of features</returns>
      /// <remarks>
      /// Feature list format
      /// feature1Set1 = 1;
      /// feature2Set1 = 2;
      /// feature3Set1 = 4;
      /// feature1Set2 = 8;
      /// feature2Set2 = 16......
      /// </remarks>
      public static int[] GetSelectedFeatures(string featureList) {
        int[] retVal = new int[MAX_FEATURE_SET];
        if (!(String.IsNullOrEmpty(featureList))) {
          char[] delimiters = new char[] { ',', ';', '|' };
          char[] delimiters2 = new char[] { ':', '|' };
          // ',', ';' and '|' separate entries, and ':' separates set from ID, so the output
          // of BuildFeatureString parses here as well.
          string[] strFeatures = featureList.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
          for (int count = 0; count < strFeatures.Length; ++count) {
            try {
              string strFeature = strFeatures[count];
              string[] fArray = strFeature.Split(delimiters2, StringSplitOptions.RemoveEmptyEntries);
              int featureSet = Convert.ToInt32(fArray[0]);
              int featureID = Convert.ToInt32(fArray[1]);
              // Feature IDs are bit values, so entries of the same set are ORed; for "0:1;0:4;1:2"
              // the result is [5, 2, 0, 0]. A set outside 0..3, a missing ID or a non-numeric part
              // throws and that entry is skipped silently.
              retVal[featureSet] |= featureID;
            }
            catch {
            }
          }
        }
        return retVal;
      }

      public static string BuildFeatureString(string featureSet, string featureID, string featureName) {
        string featureString = $"{featureSet}:{featureID}";
        if (!(String.IsNullOrEmpty(featureName))) {
          // A name adds a third part; the trailing '|' ends each entry so several feature strings
          // can be concatenated, for example "0:1:Print|0:2|".
          featureString = featureString + ":" + featureName + "|";
        } else
          featureString = featureString + "|";
        return featureString;
      }

      /// <summary>
      /// Creates a list of QlmFeatureInfo objects parsed from a string in the format
      /// set:id:name;set:id:name or id:name;id:name and
      /// sets this product's feature list
      /// </summary>
      /// <param name="featureList">The feature list string to parse.</param>
      public void InitializeFeatures(string featureList) {
        char[] delimiters = new char[] { ',', ';' };
        char[] delimiters2 = new char[] { ':' };
        // A null featureList throws here, before the list is replaced, so the product keeps its
        // previous features.
        featureList = featureList.Trim();
        string[] strFeatures = featureList.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
        // The feature list is replaced rather than appended to, so calling this again discards
        // earlier features and their selection.
        features = new List<QlmFeatureInfo>();
        int count = 0;
        foreach (string strFeature in strFeatures) {
          try {
            string strFeatureT = strFeature.Trim();
            if (strFeatureT.Length > 0) {
              // Only ':' splits here, so a feature name that contains ':' adds parts; a name after
              // the third part is lost.
              string[] fArray = strFeatureT.Split(delimiters2);
              QlmFeatureInfo newFeature = new QlmFeatureInfo();
              // Two parts means the "id:name" form, placed in feature set 0; any other count is
              // read as "set:id:name", and fewer than three parts throws and is logged, skipping
              // that entry.
              if (fArray.Length == 2) {
                newFeature.Set = 0;
                newFeature.Id = Convert.ToInt32(fArray[0]);
                newFeature.Name = fArray[1];
              }
              else {
                newFeature.Set = Convert.ToInt32(fArray[0]);
                newFeature.Id = Convert.ToInt32(fArray[1]);
                newFeature.Name = fArray[2];
              }
              newFeature.Selected = false;
              Features.Add(newFeature);
              ++count;
            }
          }
          catch (Exception ex) {
            TelroNex.WriteException(ex, "Feature parse error", 5, "QlmProduct");
          }
        } // Ends the foreach loop
      }
      /// <summary>
      /// Marks each product feature as selected when the license contains it
      /// </summary>
      /// <param name="license">The license whose features are tested.</param>
      public void InitializeSelectedFeatures(QlmLicense license) {
        if (Features != null) {
          foreach (QlmFeatureInfo fi in Features) {
            if (license.IsFeatureEnabledEx(fi.Set, fi.Id)) {
              fi.Selected = true;
            }
            else {
              fi.Selected = false;
            }
          }
        }
      }

      /// <summary>
      /// Builds a string of the selected features as one bit mask per feature set
      /// </summary>
      /// <param name="featuresInfo">The features to combine.</param>
      /// <returns>feature sets and their bit masks separated by ';'</returns>
      public static string GetSelectedFeaturesBitmaskString(BindingList<QlmFeatureInfo> featuresInfo) {
        int[] featureMasks = new int[MAX_FEATURE_SET];
        foreach (QlmFeatureInfo fi in featuresInfo) {
          // Features whose set falls outside 0..MAX_FEATURE_SET-1 are dropped rather than indexing
          // past the mask array.
          if (fi.Selected && (fi.Set >= 0) && (fi.Set < MAX_FEATURE_SET)) {
            featureMasks[fi.Set] |= fi.Id;
          }
        }
        StringBuilder sb = new StringBuilder();
        for (int featureSet = 0; featureSet < MAX_FEATURE_SET; ++featureSet) {
          // Sets with no selected bits are left out, so selecting 1 and 4 in set 0 and 2 in set 2
          // gives "0:5;2:2"; with nothing selected the result is empty.
          if (featureMasks[featureSet] != 0) {
            if (sb.Length > 0) {
              sb.Append(';');
            }
            sb.Append($"{featureSet}:{featureMasks[featureSet]}");
          }
        }
        return sb.ToString();
      }

      /// <summary>
      /// Validates a license against this product.
      /// </summary>
      /// <param name="license">The license to be validated.</param>
      /// <param name="licenseKey">The license key corresponding to the license to be validated.</param>
      /// <param name="computerID">It is not mandatory but would be validated against the license if passed.</param>
      /// <param name="errorMessage">The error message reported by the license.</param>
      /// <param name="status">The resulting license status.</param>
      /// <returns>True if the license status shows none of the failure flags.</returns>
      public bool ValidateLicense(QlmLicense license, string licenseKey, string computerID,
                ref string errorMessage, out ELicenseStatus status) {
        bool bValidationPerformed = false;
        errorMessage = string.Empty;
        status = ELicenseStatus.EKeyNotSet;

        // The product identity and keys must be pushed into the license before CheckErrorMessage
        // and CheckStatus, since both read the license state set here.
        license.DefineProduct(ID, Name, MajorVersion, MinorVersion, EncryptionKey, GUID);
        license.PublicKey = PublicKey;
        license.PrivateKey = PrivateKey;
        errorMessage = license.ValidateLicenseEx2(licenseKey, computerID, true, false);
        status = license.GetStatus();

        int licenseStatus = (int)status;
        // The license is accepted only when none of the status bits 8, 16, 32, 128 and 256 are
        // set; any other combination of bits, including a zero status, counts as validated.
        if (((licenseStatus & 8) == 0) &&
            ((licenseStatus & 16) == 0) &&
            ((licenseStatus & 32) == 0) &&
            ((licenseStatus & 256) == 0) &&
            ((licenseStatus & 128) == 0)) {
          // Product names on the license are updated only for a license that passed the status
          // check, after CheckStatus has run against this product's definition.
          UpdateLicenseProductNames(license);
          bValidationPerformed = true;
        }
        return bValidationPerformed;
      } // End ValidateLicense

    /// <summary>
    /// Constructs a simple product string that does not contain feature information.
    /// </summary>
    /// <param name="productName">The product name.</param>
    /// <param name="productID">The product ID.</param>
    /// <param name="majorVersion">The major version.</param>
    /// <param name="minorVersion">The minor version.</param>
    /// <returns>productName.majorVersion.minorVersion, or productID.majorVersion.minorVersion without a name</returns>
    public static string ConstructSimpleProductString(string productName, int productID,
      int majorVersion, int minorVersion) {
      // An empty or null name falls back to the product ID, so "Editor.2.1" becomes "7.2.1" when
      // no name is given.
      if (!(String.IsNullOrEmpty(productName))) {
        return $"{productName}.{majorVersion}.{minorVersion}";
      }
      return $"{productID}.{majorVersion}.{minorVersion}";
    }
    /// <summary>
    /// Constructs the product string.
    /// </summary>
    /// <param name="productName">The product name.</param>
    /// <param name="productID">The product ID.</param>
    /// <param name="majorVersion">The major version.</param>
    /// <param name="minorVersion">The minor version.</param>
    /// <returns>productName.majorVersion.minorVersion.productID</returns>
    public static string ConstructProductString(string productName, int productID,
      int majorVersion, int minorVersion) {
      return $"{productName}.{majorVersion}.{minorVersion}.{productID}";
      }

    /// <summary>
    /// Constructs the product string.
    /// </summary>
    /// <param name="productName">The product name.</param>
    /// <param name="productID">The product ID.</param>
    /// <param name="majorVersion">The major version.</param>
    /// <param name="minorVersion">The minor version.</param>
    /// <returns>productName.majorVersion.minorVersion.productID</returns>
    public static string ConstructProductString(string productName, int productID, string majorVersion, string minorVersion) {
      return $"{productName}.{majorVersion}.{minorVersion}.{productID}";
    }

    /// <summary>
    /// Request the names of the enabled features of the product
    /// </summary>
    /// <param name="productID">The product ID.</param>
    /// <param name="majorVersion">The major version.</param>
    /// <param name="minorVersion">The minor version.</param>
    /// <param name="features"></param>
    /// <param name="featureSetSeparator"></param>
    /// <returns>string representing the enabled features of the product</returns>
    public static string GetEnabledFeatures(int productID, int majorVersion, int minorVersion, string features, string featureSetSeparator) {
      string featureString = string.Empty;
      try {
        // -1 in any part is treated as unset, matching the productID field's initial value.
        if ((productID != -1) && (majorVersion != -1) && (minorVersion != -1)) {
          QlmProduct Product = QlmApp.productMgr.FindProduct(productID, majorVersion, minorVersion);
          // A null lookup result counts as not found and is logged instead of dereferenced.
          if (!(Product?.Equals(default) ?? true)) {
            featureString = Product.ConvertToFeatureNames(features, featureSetSeparator);
          }
          else {
            TelroNex.WriteError($"Product({productID}.{majorVersion}.{minorVersion}) not found.", 10, "GetEnabledFeatures");
          }
        }
        else {
          TelroNex.WriteError($"Version({productID}.{majorVersion}.{minorVersion}) not found.", 15, "GetEnabledFeatures");
        }
      }
      catch(Exception ex) {
        TelroNex.WriteException(ex, 5, "GetEnabledFeatures");
      }
      return featureString;
    }

    public void SelectFeatures(int featureSet, int selectedFeatures) {
      foreach (QlmFeatureInfo fi in Features) {
        if (fi.Set == featureSet) {
          // Features in other sets keep their current selection; only the given set is rewritten
          // from the mask.
          fi.Selected = IsFeatureEnabled(fi.Id, selectedFeatures);
        }
      }
    }

    public bool IsFeatureEnabled(int featureID, int selectedFeatures) {
      // A feature is enabled only when all of its bits are present; for ID 3 and mask 1 the result
      // is false. An ID of 0 is always enabled.
      return ((selectedFeatures & featureID) == featureID);
    }

    public void AddFeature(QlmFeatureInfo feature) {
      Features.Add(feature);
    }
    /// <summary>
    /// Request an array of selected features from the Feature Set
    /// </summary>
    /// <param name="featureSet">The product's feature set ID to get features for.</param>
    /// <returns>returns an arrays of selected fetaures from the Feature Set</returns>
    public QlmFeatureInfo[] GetSelectedFeatures(int featureSet) {
      // Two passes, first to size the array exactly, then to fill it in the list's order.
      int count = 0;
      foreach (QlmFeatureInfo fi in Features) {
        if ((fi.Selected) && (featureSet == fi.Set)) {
          ++count;
        }
      }
      QlmFeatureInfo[] fTable = new QlmFeatureInfo[count];
      count = 0; // reuse
      foreach (QlmFeatureInfo fi in Features) {
        if ((fi.Selected) && (featureSet == fi.Set)) {
          fTable[count] = fi;
          ++count;
        }
      }
      return fTable;
    }

    public QlmFeatureInfo[] SelectedFeatures {
      get {
        int count = 0;
        foreach (QlmFeatureInfo fi in Features) {
          if (fi.Selected) {
            ++count;
          }
        }
        QlmFeatureInfo[] fTable = new QlmFeatureInfo[count];
        count = 0; // reuse
        foreach (QlmFeatureInfo fi in Features) {
          if (fi.Selected) {
            fTable[count] = fi;
            ++count;
          }
        }
        return fTable;
      }
    }

    public QlmFeatureInfo GetFeatureInfo(int featureSet, int featureID) {
      QlmFeatureInfo featureInfo = null;
      if (features != null) {
        foreach (QlmFeatureInfo fi in Features) {
          // Null entries in the list are skipped; null is returned when no feature matches both
          // set and ID.
          if (fi != null) {
            if (fi.Set == featureSet) {
              if (fi.Id == featureID) {
                featureInfo = fi;
                break;
              }
            }
          }
        }
      }
      return featureInfo;
    }

      /// <summary>
      /// Request the number of feature sets in the product
      /// </summary>
      public int GetNumFeatureSets() {
        Hashtable htFeatureSets = new Hashtable();
        foreach (QlmFeatureInfo fi in Features) {
          // Counts distinct set values actually used, not the highest set number; features in sets
          // 0 and 3 give 2.
          if (!(htFeatureSets.Contains(fi.Set))) {
            htFeatureSets.Add(fi.Set, fi);
          }
        }
        return htFeatureSets.Count;
      }

      public string GetAllSelectedFeatures() {
        return GetAllSelectedFeatures(true);
      }

      public string GetAllSelectedFeatures(bool includeName) {
        string strFeatures = string.Empty;
        foreach (QlmFeatureInfo fi in Features) {
          if (fi.Selected) {
            string strFeatureName = string.Empty;
            if (includeName) {
              strFeatureName = fi.Name;
            }
            strFeatures += BuildFeatureString(fi.Set.ToString(), fi.Id.ToString(), strFeatureName);
          }
        }
        return strFeatures;
      }

      public string GetAllFeatures() {
        string strFeatures = string.Empty;
        foreach (QlmFeatureInfo fi in Features) {
          strFeatures += BuildFeatureString(fi.Set.ToString(), fi.Id.ToString(), fi.Name);
        }
        return strFeatures;
      }

      /// <summary>
      /// Converts a featureList to a String of Feature Names
      /// </summary>
      /// <param name="featureList">
      /// Feature list in the format set:id;set:id, containing the features
      /// that would be in the license.
      /// </param>
      /// <param name="featureSetSeparator">Text appended after the names of each entry.</param>
      /// <returns>the feature names</returns>
      public string ConvertToFeatureNames(string featureList, string featureSetSeparator) {
        string strFeatures = string.Empty;
        char[] delimiters = new char[] { ',', ';' };
        char[] delimiters2 = new char[] { ':', '|' };
        string[] strFeaturesArray = featureList.Trim().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
        if (strFeaturesArray.Length > 0) {
          for (int count = 0; count < strFeaturesArray.Length; ++count) {
            string[] fArray = strFeaturesArray[count].Split(delimiters2, StringSplitOptions.RemoveEmptyEntries);
            // Unlike the static GetSelectedFeatures, there is no try here, so an entry without a
            // ':' or with a non-numeric part throws out of the whole method.
            int featureSet = Convert.ToInt32(fArray[0]);
            int featureID = Convert.ToInt32(fArray[1]);
            // This resolves to a GetSelectedFeatures overload taking a list, set and ID, not the
            // instance method taking only a feature set; a null result skips the entry and its
            // separator.
            List<QlmFeatureInfo> features = GetSelectedFeatures(this.features, featureSet, featureID);
            if (features != null) {
              strFeatures += ConvertToFeatureName(features);
              strFeatures += featureSetSeparator;
            }
          }
        }
        // Only trailing ';' characters are stripped, so a featureSetSeparator made of other
        // characters stays after the last entry; a separator of ";" leaves no trailing separator.
        while (!(String.IsNullOrEmpty(strFeatures)) &&
                (strFeatures[strFeatures.Length - 1] == ';')) {
          strFeatures = strFeatures.Remove(strFeatures.Length - 1, 1);
        }
        return strFeatures;
      }

      #region Private member functions used by above public functions
      /// <summary>
      /// The features of a list with the given set and ID (several may share them), or null when none has.
      /// </summary>
      private static List<QlmFeatureInfo> GetSelectedFeatures(List<QlmFeatureInfo> featureList, int featureSet, int featureID) {
        List<QlmFeatureInfo> found = featureList?.FindAll(fi => fi.Set == featureSet && fi.Id == featureID);
        return (found == null || found.Count == 0) ? null : found;
      }

      /// <summary>
      /// Gives the license this product's name.
      /// </summary>
      private void UpdateLicenseProductNames(QlmLicense license) {
        license.ProductName = Name;
      }

      private string ConvertToFeatureName(List<QlmFeatureInfo> featureInfoList) {
        string retVal = string.Empty;
        if (featureInfoList != null) {
          foreach (QlmFeatureInfo fi in featureInfoList) {
            if (!(string.IsNullOrEmpty(retVal))) {
              // Several features that share the same set and ID are joined with a single space.
              retVal += " "; // Features with the same feature ID
            }
            retVal += fi.Name;
          }
        }
        return retVal;
      }
      #endregion // End Private member functions used by above public functions

      #region Feature lists and license details used by QlmProductMgr
      // The product's license template, as the Products table keeps it (QlmDbUtils sets both from its Template column).
      public class ProductSettings {
        public string Template { get; set; } = string.Empty;
        public string DefaultTemplate { get; set; } = string.Empty;
      }
      public ProductSettings Settings { get; } = new ProductSettings();

      // The optional features of the product, as products.xml keeps them beside its features.
      public List<QlmFeatureInfo> OptionalFeatures { get; set; } = new List<QlmFeatureInfo>();

      // The features as QlmProductMgr writes them to products.xml: "set:id:name" entries joined by ';',
      // the form InitializeFeatures and QlmFeatureInfo.ParseFeatureString read back.
      public string GetFeatureList() {
        return ToFeatureList(Features);
      }

      public string GetOptionalFeatures() {
        return ToFeatureList(OptionalFeatures);
      }

      private static string ToFeatureList(List<QlmFeatureInfo> featureList) {
        if (featureList == null)
          return string.Empty;
        return string.Join(";", featureList.Select(fi => fi.Set + ":" + fi.Id + ":" + fi.Name));
      }

      // Validates licenseKey on computerID with the license defined for this product and returns the
      // license's status message and status; false when the key does not validate.
      public bool GetLicenseInfoFromLicense(QlmLicense license, string licenseKey, string computerID, ref string licenseInfo, ref ELicenseStatus licenseStatus) {
        licenseInfo = license.GetLicenseDetails(licenseKey, computerID);
        licenseStatus = license.GetStatus();
        return ((int)licenseStatus & ((int)ELicenseStatus.EKeyPermanent | (int)ELicenseStatus.EKeyDemo)) != 0;
      }
      #endregion
    }  // End QlmProduct
  } // End namespace
