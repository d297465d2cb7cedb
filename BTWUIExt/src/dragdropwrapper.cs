/*
 * Recognises which kind of drag-and-drop source is being dropped from the data format names it
 * offers, and picks the one format to read from it. Each allowedDragDropDataType pairs a
 * dragDSFormat with the format names that identify it and the index of the name to read.
 * allowedDragDropDataTypes builds a fixed table of four such entries. A caller passes the offered
 * format names to isAllowedUpdate to get the source kind, then passes that kind to
 * getDragReadFormat to get the name to request.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Microsoft.Office.Interop.Outlook;
using System.Windows.Interop;
using System.Diagnostics; // for debug

namespace BTWUIExt
{
    internal class allowedDragDropDataType
    {
        public dragDSFormat m_dsFormat = dragDSFormat.dsUnknown;
        /// <summary>
        /// Index into m_supportedFormats of the name that getDragReadFormat returns; it must be
        /// less than that array's length.
        /// </summary>
        public int m_nReadDataTypeIndex = 0;
        public string[] m_supportedFormats;


        public allowedDragDropDataType(dragDSFormat dsFormat, string[] supportedFormats, int nReadDataTypeIndex)
        {
            m_dsFormat = dsFormat;
            m_supportedFormats = supportedFormats;
            m_nReadDataTypeIndex = nReadDataTypeIndex;
        }

        public bool isvalidDataType(string sDataType)
        {
            foreach (string each in m_supportedFormats)
            {
                if (each.CompareTo(sDataType) == 0)
                    return true;
            }
            return false;
        }
    }
    

    internal class allowedDragDropDataTypes : ObservableCollection<allowedDragDropDataType>
    {
        public allowedDragDropDataTypes()
        {
            string[] supportedFormatsO2k = new string[] {"RenPrivateMessages", "FileGroupDescriptor", "FileContents"};
            string[] supportedFormatsO3k = new string[] { "Outlook Express Messages", "FileGroupDescriptor", "FileContents", "Internet Message (rfc822/rfc1522)" };
            string[] supportedFormatsNotes = new string[] { "Link Source Descriptor", "Link Source" };
            string[] supportedFormatsWAB = new string[] { "WABEntryIDList" };

            allowedDragDropDataType allowedDataType;

            // add O2K DS format
            allowedDataType = new allowedDragDropDataType (dragDSFormat.dsOutlook, supportedFormatsO2k, 0);
            this.Add(allowedDataType);

            // add O3K/OLKX DS format
            allowedDataType = new allowedDragDropDataType(dragDSFormat.dsOutlookX, supportedFormatsO3k, 3); // preferred format is "Internet Message (rfc822/rfc1522)"
            this.Add(allowedDataType);

            // add NOTES DS format
            allowedDataType = new allowedDragDropDataType(dragDSFormat.dsNotes, supportedFormatsNotes, 1);
            this.Add(allowedDataType);

            // add WAB DS format
            allowedDataType = new allowedDragDropDataType(dragDSFormat.dsWAB, supportedFormatsWAB, 0);
            this.Add(allowedDataType);
        }

        /// <summary>
        /// The first offered name that any entry recognises decides the result, with entries
        /// checked in table order. Take offered names ["FileGroupDescriptor", "Internet Message
        /// (rfc822/rfc1522)"]: the first name is in both Outlook lists, and dsOutlook wins because
        /// it was added first. An empty array returns dsUnknown.
        /// </summary>
        public dragDSFormat isAllowedUpdate(string[] dragDropDataTypes)
        {
            foreach (string datatype in dragDropDataTypes)
            {
                foreach (allowedDragDropDataType allowedDataType in this)
                {
                    if (allowedDataType.isvalidDataType(datatype))
                    {
                        return allowedDataType.m_dsFormat;
                    }
                }
            }
            return dragDSFormat.dsUnknown;
        }

        /// <summary>
        /// Returns "" for a kind not in the table, including dsUnknown. For dsNotes, index 1 gives
        /// "Link Source".
        /// </summary>
        public string getDragReadFormat(dragDSFormat dsFormat)
        {
            foreach (allowedDragDropDataType allowedDataType in this)
            {
                if (allowedDataType.m_dsFormat == dsFormat)
                {
                    return allowedDataType.m_supportedFormats[allowedDataType.m_nReadDataTypeIndex];
                }
            }
            return "";
        }
    }
}
