/*
 * Serialisable pair of most-recent-first path lists that CSF loads from and saves to
 * RecentFile.xml.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CBase;
using System.Xml.Serialization;

namespace CS.Base.Doc
{
    [Serializable]
    public class RecentFiles
    {
        public List<string> SMPFiles = new List<string>();
        public List<string> DLLFiles = new List<string>();
    }
}
