/*
 * Collects result messages of three severities into a list, optionally nested under parent items,
 * while keeping per-severity counts and flags that callers can check without walking the list.
 * ResultDataMgr.AddItem is the one place here that changes those counters and flags, and
 * MergeItems replays another manager's top-level items through it. ResultData holds one message
 * with its severity, an image index and its child details.
 */
using System;
using System.Collections.Generic;

namespace QlmLicenseLib {
    public class ResultDataMgr {
        private List<ResultData> m_ListItems = new List<ResultData>();
        /// <summary>
        /// AddItem only ever raises these flags and counters, but the public setters can overwrite
        /// them without touching ListItems.
        /// </summary>
        private bool m_HasErrors = false;
        private bool m_HasWarning = false;
        private bool m_HasRows = false;
        private int m_NumInfoMessages = 0;
        private int m_NumWarningMessages = 0;
        private int m_NumErrorMessages = 0;

        public List<ResultData> ListItems { get => m_ListItems; set => m_ListItems = value; }
        public bool HasErrors { get => m_HasErrors; set => m_HasErrors = value; }
        public bool HasWarning { get => m_HasWarning; set => m_HasWarning = value; }
        public bool HasRows { get => m_HasRows; set => m_HasRows = value; }
        public int NumInfoMessages { get => m_NumInfoMessages; set => m_NumInfoMessages = value; }
        public int NumWarningMessages { get => m_NumWarningMessages; set => m_NumWarningMessages = value; }
        public int NumErrorMessages { get => m_NumErrorMessages; set => m_NumErrorMessages = value; }

        /// <summary>
        /// Only each source item's text and type are copied, as new top-level items, so the source
        /// items' Details are not carried over. The counters here rise once per merged item:
        /// merging two errors and one warning adds 2 to NumErrorMessages and 1 to
        /// NumWarningMessages.
        /// </summary>
        public void MergeItems(ResultDataMgr mgrSource ) {
            foreach (var rd in mgrSource.ListItems) {
                AddItem(rd.ItemValue, rd.ItemType);
            }
        }
        public ResultData AddItem(string item, ResultData.EItemType itemType) {
            return AddItem(null, item, itemType);
        }
        /// <summary>
        /// The message is counted before its text is checked, so a null or empty item still raises
        /// the counter and flag for its type but creates no entry, leaves HasRows unchanged and
        /// returns null. Any type other than Error or Warning is counted as information. A non-null
        /// parent receives the new item in its Details instead of the top-level list.
        /// </summary>
        public ResultData AddItem(ResultData parent, string item, ResultData.EItemType itemType) {
            ResultData rdRet = null;
            try {
                switch (itemType) {
                case ResultData.EItemType.Error:
                    m_HasErrors = true;
                    ++m_NumErrorMessages;
                    break;
                case ResultData.EItemType.Warning:
                    m_HasWarning = true;
                    ++m_NumWarningMessages;
                    break;
                default:
                    ++m_NumInfoMessages;
                    break;
                }
                if (!string.IsNullOrEmpty(item)) {
                    m_HasRows = true;
                    rdRet=new ResultData(item, itemType );
                    if (parent == null) {
                        m_ListItems.Add(rdRet);
                    } else {
                        parent.Details.Add(rdRet);
                    }
                }
            } catch (Exception ex) {
                throw;
            }
            return rdRet;
        }
    }

    public class ResultData {
        private string m_ItemValue;
        /// <summary>
        /// -1 is the default image index, kept when no index is given.
        /// </summary>
        private int m_ImageIndex = -1;
        private EItemType m_ItemType;
        private List<ResultData> m_Details = new List<ResultData>();

        /// <summary>
        /// These image indexes line up with the values Severity returns: 0 for ok, 1 for warning, 2
        /// for error.
        /// </summary>
        public const int IMG_OK = 0;
        public const int IMG_WARNING = 1;
        public const int IMG_ERROR = 2;

        /// <summary>
        /// Passing -1 leaves the default of -1 in place instead of assigning a new index.
        /// </summary>
        public ResultData(string item, int imageIndex, EItemType itemType) {
            ItemValue = item;
            if (imageIndex == -1) {
                ImageIndex = ImageIndex;
            } else {
                ImageIndex = imageIndex;
            }
            ItemType = itemType;
        }
        public ResultData(string item, EItemType itemType) {
            ItemValue = item;
            ImageIndex = ImageIndex;
            ItemType = itemType;
        }
        public enum EItemType {
            Information,
            Warning,
            Error,
        }

        public string ItemValue { get => m_ItemValue; set => m_ItemValue = value; }
        public int ImageIndex { get => m_ImageIndex; set => m_ImageIndex = value; }
        public EItemType ItemType { get => m_ItemType; set => m_ItemType = value; }
        public List<ResultData> Details { get => m_Details; set => m_Details = value; }

        /// <summary>
        /// Maps Warning to 1 and Error to 2; Information and any other value yield 0.
        /// </summary>
        private int Severity() {
            int ret = 0;
            try {
                if (ItemType != EItemType.Information) {
                    switch (ItemType) {
                    case EItemType.Warning: ret = 1; break;
                    case EItemType.Error: ret = 2; break;
                    }
                }
            } catch (Exception ex) {

                throw;
            }
            return ret;
        }

    }
}
