/*
 * Keeps the list of license models offered for an engine version and answers rule questions about
 * them: which models need expiry criteria, which conversions are allowed, and which engine version
 * to use when none is chosen. The list starts empty and is filled only by InitializeStatuses,
 * AddStatus or the list setter, so FindStatus finds nothing before one of them runs. The two
 * static helpers work on ELicenseModel values alone and use no instance state.
 */
using System;
using System.Collections.Generic;
using QlmLicenseLib;

namespace QlmServerUtils
{
    public class QlmLicenseModelMgr
    {
        private QlmLicenseModel currentLicenseModel;
        private List<QlmLicenseModel> licenseModelList = new List<QlmLicenseModel>();

        public QlmLicenseModelMgr()
        {
        }

        public List<QlmLicenseModel> LicenseModelList
        {
            get
            {
                return this.licenseModelList;
            }
            set
            {
                this.licenseModelList = value;
            }
        }

        public QlmLicenseModel CurrentLicenseModel
        {
            get
            {
                return this.currentLicenseModel;
            }
            set
            {
                this.currentLicenseModel = value;
            }
        }

        public void AddStatus(int id, string caption)
        {
            this.licenseModelList.Add(new QlmLicenseModel(id, caption));
        }

        public void InitializeStatuses()
        {
            this.InitializeStatuses("");
        }

        public void InitializeStatuses(string engineVersion)
        {
            // Clearing first means a repeated call replaces the entries instead of adding to them.
            this.licenseModelList.Clear();
            // Any version other than exactly "V9", including the empty default, gets all eleven
            // entries, while "V9" gets five; both lists start with id -1 and an empty caption.
            if (engineVersion != "V9")
            {
                this.AddStatus(-1, "");
                this.AddStatus(0, "Permanent");
                this.AddStatus(1, "Subscription");
                this.AddStatus(7, "Rental");
                this.AddStatus(4, "Permanent-Floating");
                this.AddStatus(3, "Evaluation");
                this.AddStatus(9, "Basic Trial");
                this.AddStatus(6, "Trial");
                this.AddStatus(2, "Timed");
                this.AddStatus(8, "Lease");
                this.AddStatus(5, "Demo");
            }
            else
            {
                this.AddStatus(-1, "");
                this.AddStatus(0, "Permanent");
                this.AddStatus(1, "Subscription");
                this.AddStatus(2, "Timed");
                this.AddStatus(3, "Evaluation");
            }
        }

        public QlmLicenseModel FindStatus(string caption)
        {
            // caption must not be null, since Trim is called on it; the match ignores case and
            // returns the first hit or null, so " permanent " finds the Permanent entry.
            caption = caption.Trim();
            foreach (QlmLicenseModel status in this.licenseModelList)
            {
                if (string.Compare(caption, status.ToString(), true) == 0)
                {
                    return status;
                }
            }
            return null;
        }

        public bool LicenseModelRequiresExpiryCriteria(string licenseModel)
        {
            if (!string.IsNullOrEmpty(licenseModel))
            {
                try
                {
                    // Enum.Parse accepts a member name with matching case or a numeric string;
                    // anything else throws and is reported as false.
                    ELicenseModel model = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), licenseModel);
                    return this.LicenseModelRequiresExpiryCriteria(model);
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        public bool LicenseModelRequiresExpiryCriteria(ELicenseModel licenseModel)
        {
            // Only the three permanent kinds skip expiry criteria, and every other value,
            // including one not named in the enum, needs them.
            switch (licenseModel)
            {
            case ELicenseModel.permanent:
            case ELicenseModel.permanent_cloud:
            case ELicenseModel.permanent_floating:
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decides whether a license may move from oldLicenseModel to newLicenseModel; leaving the
        /// model unchanged is always allowed.
        /// </summary>
        public static bool ValidateLicenseModelConversion(ELicenseModel newLicenseModel, ELicenseModel oldLicenseModel)
        {
            bool allowed = true;
            if (oldLicenseModel != newLicenseModel)
            {
                // From a trial, a move to permanent_floating is refused, and a move to anything
                // other than permanent returns true at once; trial to permanent falls through to
                // the floating check and stays allowed.
                if ((oldLicenseModel == ELicenseModel.basicTrial) || (oldLicenseModel == ELicenseModel.trial))
                {
                    if (newLicenseModel == ELicenseModel.permanent_floating)
                    {
                        allowed = false;
                    }
                    else if (newLicenseModel != ELicenseModel.permanent)
                    {
                        return allowed;
                    }
                }
                // The models always differ here, so a floating license can never be converted:
                // permanent_floating to permanent gives false, while subscription to lease gives
                // true.
                if (allowed && (oldLicenseModel == ELicenseModel.permanent_floating))
                {
                    allowed = (newLicenseModel == ELicenseModel.permanent_floating);
                }
            }
            return allowed;
        }

        public static string GetMostSuitableEngineVersion(string activationKey, string computerKey, ELicenseModel licenseModel, string defaultVersion)
        {
            string str = defaultVersion;
            // Only an empty or "Auto" default is replaced; any other value, such as "V11", is
            // returned as given.
            if (string.IsNullOrEmpty(defaultVersion) || (defaultVersion == "Auto"))
            {
                // Every model except basicTrial resolves to V9, and a basicTrial resolves to V12
                // when a computer key is present.
                if (licenseModel != ELicenseModel.basicTrial)
                {
                    str = "V9";
                }
                else if (!string.IsNullOrEmpty(computerKey))
                {
                    str = "V12";
                }
                else if (!string.IsNullOrEmpty(activationKey))
                {
                    switch (licenseModel)
                    {
                        case ELicenseModel.permanent:
                        case ELicenseModel.demo:
                        case ELicenseModel.rental:
                        case ELicenseModel.permanent_cloud:
                        case ELicenseModel.permanent_floating:
                            str = "V12";
                            break;
                        case ELicenseModel.subscription:
                        case ELicenseModel.trial:
                        case ELicenseModel.timed:
                        case ELicenseModel.evaluation:
                        case ELicenseModel.lease:
                            str = "V11";
                            break;
                    }
                }
            }
            return str;
        }
    }
}
