using DevExpress.XtraGrid;
using LANRERIASoftUtility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace JalroNix
{
    /// <summary>
    /// Grid Row User Tags class.
    /// This class is for storing user objects associated to a grid row.
    /// </summary>
    public class LANRERIAGridRowTagItem
    {
        /// <summary>
        /// Grid row status constructor.
        /// </summary>
        public LANRERIAGridRowTagItem()
        {
            // RowID stays null, and both status fields keep their enum default. IsReadOnly is not
            // set and stays false.
            this.IsPredefined = false;
            this.IsEditable = false;
            this.IsGroup = false;
            this.IsBold = false;
        }

        /// <summary>
        /// Grid row status constructor.
        /// </summary>
        /// <param name="rowStatus">Grid row status</param>
        /// <param name="id">ID</param>
        /// <param name="isPreDefined">indicate if the record is predefined</param>
        /// <param name="isEditable">indicate if the record is editable</param>
        /// <param name="rowDocDataStatus">indicate the document data status for the row</param>
        /// <param name="attachedFileName">the file name of the attached file</param>
        /// <param name="attachedFileBinaryData">the binary data of the attached file</param>
        public LANRERIAGridRowTagItem(LANRERIAGridRowStatus rowStatus, object id, int isPreDefined = 0, bool isEditable = false, LANRERIADocumentStatus rowDocDataStatus = LANRERIADocumentStatus.LANRERIA_DOCSTAT_NORMAL, string attachedFileName="", byte[] attachedFileBinaryData = null)
        {
            RowStatus = rowStatus;
            RowID = id;
            // The previous status starts out equal to the current status.
            RowPreviousStatus = rowStatus;
            IsEditable = isEditable;
            RowDocDataStatus = rowDocDataStatus;
            // The raw int is kept, so any nonzero value counts as predefined.
            m_IsPredefined = isPreDefined;
            this.AttachedFileName = attachedFileName;
            this.AttachedFileBinaryData = attachedFileBinaryData;
            this.IsGroup = false;
            this.IsBold = false;
        }

        /// <summary>
        /// grid row ID.
        /// </summary>
        public object RowID;

        /// <summary>
        /// Document data status for the row.
        /// </summary>
        public LANRERIADocumentStatus RowDocDataStatus;

        /// <summary>
        /// Grid row status.
        /// </summary>
        public LANRERIAGridRowStatus RowStatus;

        /// <summary>
        /// Grid row previous status.
        /// </summary>
        public LANRERIAGridRowStatus RowPreviousStatus;

        /// <summary>
        /// object for miscellaneous purpose.
        /// </summary>
        public object MiscObject;

        /// <summary>
        /// The attached file name
        /// </summary>
        public string AttachedFileName = string.Empty;

        /// <summary>
        /// Attached File Binary Data
        /// </summary>
        public byte[] AttachedFileBinaryData;

        /// <summary>
        /// The getter maps any nonzero value to true. The setter only ever stores 0 or 1.
        /// </summary>
        private int m_IsPredefined;
        /// <summary>
        /// Indicates if the row is predefined.
        /// </summary>
        public bool IsPredefined { 
            get
            {
                if (m_IsPredefined == 0)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == false)
                    m_IsPredefined = 0;
                else
                    m_IsPredefined = 1;
            }
        }

        /// <summary>
        /// Indicates if the record is editable.
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// Indicates if the record is read only.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Indicates if the record is a group
        /// </summary>
        public bool IsGroup { get; set; }


        /// <summary>
        /// Indicates if the record is in bold font
        /// </summary>
        public bool IsBold { get; set; }

        private Dictionary<string, object> m_CellTags = new Dictionary<string, object>();

        internal List<string> ReadOnlyCells = new List<string>();

        /// <summary>
        /// Get/set the value with the key of the column name.
        /// </summary>
        /// <param name="columnName">Column name which is the key to the row item</param>
        /// <returns>the tag item associated with the column name</returns>
        public object this[string columnName]
        {
            get
            {
                object val = null;
                // A null or blank column name reads as null and is ignored on write. A missing key
                // also reads as null, so a stored null looks the same as an absent entry.
                if (string.IsNullOrWhiteSpace(columnName) || m_CellTags == null)
                    return null;

                if (m_CellTags.ContainsKey(columnName))
                    val = m_CellTags[columnName];
                
                return val;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(columnName) || m_CellTags == null)
                    return;

                // Setting an existing key replaces its value instead of throwing on the duplicate.
                if (m_CellTags.ContainsKey(columnName))
                    m_CellTags[columnName] = value;
                else
                    m_CellTags.Add(columnName, value);
            }
        }

        /// <summary>
        /// These element names are the XML format that DeSerializeGridRowTags reads back, so
        /// renaming one breaks reading XML that was already written.
        /// </summary>
        private static string GRID_ROW_TAGS = "RowTags";
        private static string GRID_ROW_TAG = "RowTag";
        private static string GRID_KEY = "Key";
        private static string GRID_CELL_TAGS = "CellTags";
        private static string GRID_CELL_TAG_OBJECT_TYPE = "Type";
        private static string GRID_CELL_TAG = "CellTag";
        private static string GRID_CELL_VALUE = "CellValue";
        private static string GRID_READONLY_CELLS = "ReadOnlyCells";
        private static string GRID_READONLY_CELL = "ReadOnlyCell";
        /// <summary>
        /// Serialize the Tags XML of a GridControl
        /// </summary>
        /// <param name="xmlWriter">Native XML Writer</param>
        /// <param name="dicRowTags">Row Tags dictionary</param>
        public static void SerializeGridRowTags(XmlWriter xmlWriter, Dictionary<Guid, LANRERIAGridRowTagItem> dicRowTags)
        {
            // A null dictionary writes nothing, not even an empty RowTags element. The reader
            // returns early when that element is missing.
            if (dicRowTags == null)
                return;

            xmlWriter.WriteStartElement(GRID_ROW_TAGS);

            foreach (Guid rowKey in dicRowTags.Keys)
            {
                xmlWriter.WriteStartElement(GRID_ROW_TAG);

                FCAXMLUtility.WriteAttribute(xmlWriter, GRID_KEY, LANRERIAConvert.ToString(rowKey));

                // These literal element names must match the ones read in DeSerializeGridRowTags.
                FCAXMLUtility.WriteElement(xmlWriter, "IsPredefined", dicRowTags[rowKey].IsPredefined);
                FCAXMLUtility.WriteElement(xmlWriter, "IsEditable", dicRowTags[rowKey].IsEditable);
                FCAXMLUtility.WriteElement(xmlWriter, "IsReadOnly", dicRowTags[rowKey].IsReadOnly);
                FCAXMLUtility.WriteElement(xmlWriter, "IsGroup", dicRowTags[rowKey].IsGroup);
                FCAXMLUtility.WriteElement(xmlWriter, "IsBold", dicRowTags[rowKey].IsBold);


                xmlWriter.WriteStartElement(GRID_CELL_TAGS);
                foreach (string cellKey in dicRowTags[rowKey].m_CellTags.Keys)
                {
                    // Null values and Controls are skipped. Only the listed types are written, so
                    // any other cell tag is dropped and will not come back on load.
                    if (dicRowTags[rowKey].m_CellTags[cellKey] != null && !(dicRowTags[rowKey].m_CellTags[cellKey] is System.Windows.Forms.Control))
                    {
                        if (dicRowTags[rowKey].m_CellTags[cellKey].GetType() == typeof(Guid) ||
                            dicRowTags[rowKey].m_CellTags[cellKey].GetType() == typeof(string) ||
                            dicRowTags[rowKey].m_CellTags[cellKey].GetType() == typeof(int) ||
                            dicRowTags[rowKey].m_CellTags[cellKey].GetType() == typeof(double) ||
                            dicRowTags[rowKey].m_CellTags[cellKey].GetType() == typeof(bool) ||
                            dicRowTags[rowKey].m_CellTags[cellKey].GetType() == (typeof(float)) ||
                            dicRowTags[rowKey].m_CellTags[cellKey].GetType() == (typeof(DateTime)))
                        {
                            xmlWriter.WriteStartElement(GRID_CELL_TAG);
                            // The reader resolves this attribute with Type.GetType, so it must
                            // hold a name that method accepts.
                            FCAXMLUtility.WriteAttribute(xmlWriter, GRID_CELL_TAG_OBJECT_TYPE, LANRERIAConvert.ToString(dicRowTags[rowKey].m_CellTags[cellKey].GetType()));

                            FCAXMLUtility.WriteElement(xmlWriter, GRID_KEY, cellKey);

                            // The reader parses this text with CultureInfo.CurrentCulture, so
                            // numbers and dates must be written in a form that culture can read.
                            FCAXMLUtility.WriteElement(xmlWriter, GRID_CELL_VALUE, dicRowTags[rowKey].m_CellTags[cellKey]);

                            xmlWriter.WriteEndElement();
                        }
                    }
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(GRID_READONLY_CELLS);
                foreach (string cellKey in dicRowTags[rowKey].ReadOnlyCells)
                {
                    FCAXMLUtility.WriteElement(xmlWriter, GRID_READONLY_CELL, cellKey);
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// De-serialize the Tags XML of a GridControl
        /// </summary>
        /// <param name="gridControlNode">Native Xml that serilized tags</param>
        /// <param name="dicRowTags">Row Tags dictionary</param>
        public static void DeSerializeGridRowTags(XmlElement gridControlNode, Dictionary<Guid, LANRERIAGridRowTagItem> dicRowTags)
        {
            if (gridControlNode == null || dicRowTags == null)
                return;

            // GetElementsByTagName searches all descendants, and only the first RowTags found is
            // used. An out-of-range index returns null.
            XmlElement rowTagsNode = (XmlElement)gridControlNode.GetElementsByTagName(GRID_ROW_TAGS)[0];
            if (rowTagsNode == null)
                return;

            XmlNodeList rowTagNodeList = rowTagsNode.GetElementsByTagName(GRID_ROW_TAG);

            foreach (XmlElement rowTagNode in rowTagNodeList)
            {
                // A RowTag without a Key attribute throws NullReferenceException here.
                Guid rowKey = LANRERIAConvert.ToGuid(rowTagNode.Attributes[GRID_KEY].InnerText);

                LANRERIAGridRowTagItem itemRowTag = new LANRERIAGridRowTagItem();

                // Each flag element must be present; a missing one gives a null node and throws.
                itemRowTag.IsPredefined = LANRERIAConvert.ToBoolean(rowTagNode.GetElementsByTagName("IsPredefined")[0].InnerText);
                itemRowTag.IsEditable = LANRERIAConvert.ToBoolean(rowTagNode.GetElementsByTagName("IsEditable")[0].InnerText);
                itemRowTag.IsReadOnly = LANRERIAConvert.ToBoolean(rowTagNode.GetElementsByTagName("IsReadOnly")[0].InnerText);
                itemRowTag.IsGroup = LANRERIAConvert.ToBoolean(rowTagNode.GetElementsByTagName("IsGroup")[0].InnerText);
                itemRowTag.IsBold = LANRERIAConvert.ToBoolean(rowTagNode.GetElementsByTagName("IsBold")[0].InnerText);

                XmlElement cellTagsNode = (XmlElement)rowTagNode.GetElementsByTagName(GRID_CELL_TAGS)[0];

                XmlNodeList cellTagNodeList = cellTagsNode.GetElementsByTagName(GRID_CELL_TAG);

                foreach (XmlElement cellTagNode in cellTagNodeList)
                {
                    // Guid is converted separately because Convert.ChangeType cannot turn a string
                    // into a Guid. A type name that does not resolve gives null, and ChangeType
                    // then throws.
                    Type cellType = Type.GetType(cellTagNode.GetAttribute(GRID_CELL_TAG_OBJECT_TYPE));
                    string cellValue = cellTagNode.GetElementsByTagName(GRID_CELL_VALUE)[0].InnerText;
                    // Add throws if the same cell key appears twice within one row.
                    itemRowTag.m_CellTags.Add(cellTagNode.GetElementsByTagName(GRID_KEY)[0].InnerText,
                        cellType == typeof(Guid) ? LANRERIAConvert.ToGuid(cellValue) : Convert.ChangeType(cellValue, cellType, CultureInfo.CurrentCulture));
                }

                foreach (XmlElement readOnlyCellNode in rowTagNode.GetElementsByTagName(GRID_READONLY_CELL))
                {
                    itemRowTag.ReadOnlyCells.Add(readOnlyCellNode.InnerText);
                }

                // The first tag for a row key wins, and entries already in the dictionary are
                // kept.
                if(!dicRowTags.ContainsKey(rowKey))
                    dicRowTags.Add(rowKey, itemRowTag);
            }
        }
    }
}
