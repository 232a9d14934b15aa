/*
 * Represents a feature as a set number, an ID within that set, an optional name and a selection
 * flag, plus static helpers that work on lists of features. ParseFeatureString builds a fully
 * selected list from text such as "1:2:Pro;3:4". SelectFeatures first clears every flag in an
 * existing list, then marks the entries its text names, matching them through FindFeaturesInfo.
 */
using System;
using System.Collections.Generic;


using System.Runtime.InteropServices;


namespace QlmLicenseLib
{
    [ProgId("Bratelor.QlmFeatureInfo")]
    [Guid("393B13DF-F013-42B7-8DBC-DCB705908A59")]
    [ComVisible(true)]
    [System.ComponentModel.ToolboxItem(false)]
    public class QlmFeatureInfo
    {
        private int       set;
		private int      id;
		private string    name;
        private bool      selected;

		public QlmFeatureInfo()
		{
		}

        /// <summary>
        /// Copies all four values; fi must not be null.
        /// </summary>
        public QlmFeatureInfo(QlmFeatureInfo fi)
        {
            set = fi.Set;
            id = fi.Id;
            name = fi.Name;
            selected = fi.Selected;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Entries are split on ',' or ';', and each entry on ':'. Example: "1:2:Pro;3:4" gives
        /// (1,2,"Pro") and (3,4,null), both selected; in "1:2:a:b" the name is "a" and the later
        /// pieces are dropped. A null list throws, an entry with fewer than two pieces throws
        /// IndexOutOfRangeException, and a non-numeric set or ID throws FormatException. Entries
        /// are not trimmed, but " 1:2" still parses because int.Parse accepts surrounding spaces.
        /// </summary>
        public static List<QlmFeatureInfo> ParseFeatureString(string featureList)
        {
            List<QlmFeatureInfo> features = new List<QlmFeatureInfo>();
            char[] colon = { ':' };
            char[] separators = { ',', ';' };

            string[] finfos = featureList.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            for (int ii = 0; ii < finfos.Length; ii++)
            {
                string[] ff = finfos[ii].Split(colon, StringSplitOptions.RemoveEmptyEntries);
                QlmFeatureInfo f = new QlmFeatureInfo();
                f.Set = int.Parse(ff[0]);
                f.Id = int.Parse(ff[1]);

                // There may be no name
                if (ff.Length > 2)
                    f.Name = ff[2];

                f.Selected = true;
                features.Add(f);
            }
            return features;
        }

        /// <summary>
        /// Null or empty text leaves every feature unselected. Here ':' or '|' may separate set and
        /// ID, and entries are trimmed; an entry that matches no feature is ignored, and one that
        /// matches several duplicates selects them all. Example: "1|2, 3:4" selects features (1,2)
        /// and (3,4).
        /// </summary>
        public static void SelectFeatures(List<QlmFeatureInfo> features, string featureList)
        {
            UnselectAllFeatures(features);
            if (!String.IsNullOrEmpty(featureList))
            {
                char[] separators = { ',', ';' };
                char[] pseparators = { ':', '|' };
                string[] finfos = featureList.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                for (int ii = 0; ii < finfos.Length; ii++)
                {
                    string finfo = finfos[ii].Trim();
                    if (String.IsNullOrEmpty(finfo))
                        continue;

                    string[] pieces = finfo.Split(pseparators, StringSplitOptions.RemoveEmptyEntries);
                    int featureSet = int.Parse(pieces[0]);
                    int featureID = int.Parse(pieces[1]);

                    List<QlmFeatureInfo> fi = FindFeaturesInfo(features, featureSet, featureID);
                    if (fi != null)
                    {
                        foreach (QlmFeatureInfo f in fi)
                            f.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns every match in list order, or an empty list, never null.
        /// </summary>
        public static List<QlmFeatureInfo> FindFeaturesInfo(List<QlmFeatureInfo> features, int featureSet, int featureID)
        {
            List<QlmFeatureInfo> s = new List<QlmFeatureInfo>();
            foreach (QlmFeatureInfo f in features)
            {
                if (f.Set == featureSet && f.Id == featureID)
                    s.Add(f);
            }
            return s;
        }

        public static void UnselectAllFeatures(List<QlmFeatureInfo> features)
        {
            foreach (QlmFeatureInfo f in features)
                f.Selected = false;
        }

        private static bool IsInFeatures(int n1, int n2)
        {
            // a constraint may not set features
            if (n1 == 0 || n2 == 0)
                return n1 == n2;

            if ((n1 & n2) == n2 || // n2 in n1
                (n1 & n2) == n1)   // n1 in n2
                return true;

            return false;
        }

        public int Set
        {
            get { return set; }
            set { set = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
    }
}
