/*
 * Holds one bundled product's license data, finds a product by name, and builds a feature list
 * from a definition string, then narrows it to the features the license carries. Until SetFeatures
 * runs, features is empty, so SelectedFeatures returns an empty list.
 */
using System;
using System.Collections.Generic;
using QlmLicenseLib;

namespace QlmControls.v10 {
	public class BundleProduct {

		public string name;
		public string activationKey;
		public string settingsFile;
		public DateTime expiryDate;
		public bool canDeactivate = false;
		public int numLicenses = 0;
		public int licenseID;

		public List<QlmFeatureInfo> features = [];
        public static BundleProduct FindProduct(List<BundleProduct> products, string productName) {
            foreach (var prod in products) {
                // The name match ignores case and the first match wins; an empty list or no match
                // gives null.
                if (string.Compare(prod.name, productName, true) == 0)
                    return prod;
            }
            return null;
        }
        public void SetFeatures(QlmLicense license, string featuresDefinition) {
            // Reads the license's own feature code first; the steps below then replace the whole
            // features list.
            string featCode = license.ConvertFeaturesToString(license.GetFeatures());

            // populate the container with all the features and their default values
            features = QlmFeatureInfo.ParseFeatureString(featuresDefinition);

            // select only the features required by the license SKU
            QlmFeatureInfo.SelectFeatures(features, featCode);
        }
        
        public List<QlmFeatureInfo> SelectedFeatures {
            get {
                // A new list is built on every read, so adding to or removing from it leaves
                // features unchanged, though the items are the same objects.
                var selectedFeatures = new List<QlmFeatureInfo>();
                foreach (var feat in features) {
                    if (!feat.Selected)
                        continue;
                    selectedFeatures.Add(feat);
                }
                return selectedFeatures;
            }
        }
	}	
}
