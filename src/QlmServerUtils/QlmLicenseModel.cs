/*
 * Pairs a numeric license model id with its display caption, so a model can be sorted by id, shown
 * by its caption, and asked whether it needs expiry criteria.
 */
using System;
using QlmLicenseLib;

namespace QlmServerUtils
{
    public class QlmLicenseModel : IComparable<QlmLicenseModel>
    {
        private string caption;
        private int id;

        public QlmLicenseModel(int id, string caption)
        {
            this.id = id;
            this.caption = caption;
        }

        public override string ToString()
        {
            return this.caption;
        }

        /// <summary>
        /// Orders by id; a null other sorts before this instance.
        /// </summary>
        public int CompareTo(QlmLicenseModel other)
        {
            if (other == null)
            {
                return 1;
            }
            return this.id.CompareTo(other.id);
        }

        public int CompareTo(object obj)
        {
            // Compares text with the operands reversed, so the result is positive when the
            // argument's text sorts after this caption.
            return string.Compare(Convert.ToString(obj), this.ToString());
        }

        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
            }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public bool LicenseModelRequiresExpiryCriteria()
        {
            // Ids 0, 1, 4 and 7 (Permanent, Subscription, Permanent-Floating and Rental in the
            // manager's list) need no expiry criteria; any other id, including -1, does.
            return !((((this.id == 0) || (this.id == 1)) || (this.id == 4)) || (this.id == 7));
        }
    }
}
