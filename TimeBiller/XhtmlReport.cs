/*
 * Renders the rows of the first table of a DataSet as an HTML report written to a file. Generate
 * first copies fields flagged IsTotal into the total list, then opens a fragment-mode XmlWriter
 * and writes the head, the optional title and header markup, the data tables through
 * ProcessSections, and a closing paragraph with footer markup and the date. With no sections, one
 * table holds all rows; each section instead splits the rows by the distinct values of its group
 * column, giving each value a heading, a table and an optional subtotal row. Totals travel as
 * Hashtables keyed by field name holding doubles: InitializeTotals creates them, WriteDetail sums
 * into them and WriteFooter prints them.
 */
namespace TimeBiller
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Collections;
    using System.Xml;
    using System.IO;
    using System.Data;
    
    /// <summary>
    /// Define break groups
    /// </summary>
    public class RptSection
    {
        /// <summary>
        /// Column name read from each row by GetGroupDistinctValues and also placed on the left of
        /// a DataTable.Select filter, so it must be a column name valid in that expression syntax.
        /// </summary>
        public string GroupField;
        /// <summary>
        /// When true, ProcessSection writes a subtotal row after each group's table; the
        /// constructor sets it to false.
        /// </summary>
        public bool HasTotal;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="GroupBy">Group by field.</param>
        public RptSection(string GroupBy)
        {
            GroupField = GroupBy;
            HasTotal = false;
        }
    }
    /// <summary>
    /// Define field characteristics
    /// </summary>
    public class RptField
    {
        public string FieldName;
        public string FieldTitle;
        /// <summary>
        /// When set, WriteDetail formats DateTime, decimal and double values with it, and
        /// WriteFooter formats totals with it; when null, detail values use ToString and bool
        /// fields print Y or N.
        /// </summary>
        public string FieldFormat;
        /// <summary>
        /// Generate copies every field with this flag into the total list before writing.
        /// </summary>
        public bool IsTotal;
        /// <summary>
        /// Written through ToString() as the cell's align attribute, so the enum member name
        /// becomes the attribute text, e.g. Left gives "Left".
        /// </summary>
        public FieldAlign Alignment;
        /// <summary>
        /// WriteDetail checks it only for the Y/N rendering of bools; WriteFooter uses it to choose
        /// double or int conversion of a total, and any other type leaves the total cell empty.
        /// </summary>
        public Type FieldType;

        /// <summary>
        /// Object constructor for optional parameters
        /// </summary>
        public RptField(string Name, string Title)
        {
            FieldName = Name;
            FieldTitle = Title;
            IsTotal = false;
            Alignment = FieldAlign.Left;
            FieldType = typeof(string);
        }
    }

    /// <summary>
    /// Summary description for XmlReport
    /// </summary>
    public class XhtmlReport
    {
        private string mReportTitle;
        private string mHeaderXhtml;
        private string mFooterXhtml;
        private Encoding mTextEncoding;
        private DataSet mDataSource;
        private List<RptField> mRptFields;
        private List<RptField> mTotalFields;
        private List<RptSection> mSections;
        private Hashtable mRptTotals;
        private string mTotalName = "Total";
        private bool mShowTotals;
        private bool mShowReportDate;
        private string mTotalFormat = "n2";

        /// <summary>
        /// Object constructor.
        /// </summary>
        public XhtmlReport()
        {
            // All three lists are created here, so the read-only list properties never return null
            // and callers fill them in place.
            mRptFields=new List<RptField>();
            mTotalFields = new List<RptField>();
            mSections = new List<RptSection>();
        }
        /// <summary>
        /// Report title
        /// </summary>
        public string ReportTitle
        {
            get { return mReportTitle; }
            set { mReportTitle = value; }
        }

        public Encoding TextEncoding
        {
            get { return mTextEncoding; }
            set { mTextEncoding = value; }
        }


        #region Public Properties
        /// <summary>
        /// Report source data
        /// </summary>
        public DataSet DataSource
        {
            get { return mDataSource; }
            set { mDataSource = value; }
        }

        /// <summary>
        /// Fields shown in the report.
        /// </summary>
        public List<RptField> RptFields
        {
            get { return mRptFields; }
            private set { }
        }

        /// <summary>
        /// Fields that are totaled.
        /// </summary>
        public List<RptField> TotalFields
        {
            get { return mTotalFields; }
            private set { }
        }

        /// <summary>
        /// Break groups of the report.
        /// </summary>
        public List<RptSection> Sections
        {
            get { return mSections; }
            private set { }
        }

        /// <summary>
        /// Indicate whether to show a total row when the report has no sections.
        /// </summary>
        public bool ShowTotals
        {
            get { return mShowTotals; }
            set { mShowTotals = value; }
        }

        /// <summary>
        /// Caption written in the first cell of a total row.
        /// </summary>
        public string TotalName
        {
            get { return mTotalName; }
            set { mTotalName = value; }
        }

        /// <summary>
        /// Format of total amounts.
        /// </summary>
        public string TotalFormat
        {
            get { return mTotalFormat; }
            set { mTotalFormat = value; }
        }

        /// <summary>
        /// Opens a table element and leaves it open; the caller writes the rows and must then call
        /// EndDetail so the element nesting stays balanced.
        /// </summary>
        private void BeginDetail(XmlWriter Doc)
        {
            Doc.WriteStartElement("table");
            Doc.WriteAttributeString("class", "Data");
            Doc.WriteAttributeString("width", "100%");
            Doc.WriteAttributeString("border", "1");
            Doc.WriteAttributeString("cellspacing", "1");
            Doc.WriteAttributeString("cellpadding", "1");
        }
        
        private void EndDetail(XmlWriter Doc)
        {
            Doc.WriteEndElement();
        }

        /// <summary>
        /// Writes one row with one cell per report field: the first cell always holds TotalName,
        /// even when that field is totaled; cells of totaled fields show their formatted sum, and
        /// the rest get a single space.
        /// </summary>
        private void WriteFooter(XmlWriter Doc, Hashtable Totals)
        {
            RptField F = null;
            int n = 0;

            Doc.WriteStartElement("tr");
            foreach (RptField Fld in mRptFields)
            {
                F = Fld;
                Doc.WriteStartElement("td");
                Doc.WriteAttributeString("class", "Data");
                Doc.WriteAttributeString("align", F.Alignment.ToString());
                if (n == 0)
                {
                    Doc.WriteString(mTotalName);
                } else if (Totals.Contains(F.FieldName)) {
                    if (F.FieldType == typeof(double)) {
                        // Totals are stored as doubles, so for int fields Convert.ToInt32 rounds
                        // to the nearest integer with ties going to even, e.g. 7.5 becomes 8 and
                        // 2.5 becomes 2.
                        double Amt = Convert.ToDouble(Totals[F.FieldName]);
                        Doc.WriteString(Amt.ToString(F.FieldFormat));
                    } else {
                        // A totaled field whose FieldType is neither double nor int gets a cell
                        // with no text.
                        if (F.FieldType == typeof(int)) {
                            int Amt = Convert.ToInt32(Totals[F.FieldName]);
                            Doc.WriteString(Amt.ToString(F.FieldFormat));
                        }
                    }
                } else {
                    // A space is written so the cell is not an empty element.
                    Doc.WriteWhitespace(" ");
                }
                n++;
                Doc.WriteEndElement();
            }
            Doc.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Specify the XHTML embedded right after the report title.
        /// </summary>
        public string HeaderXhtml
        {
            get { return mHeaderXhtml; }
            set { mHeaderXhtml = value; }
        }

        /// <summary>
        /// Specify the XHTML embedded right before the report ending or trailer.
        /// </summary>
        public string FooterXhtml
        {
            get { return mFooterXhtml; }
            set { mFooterXhtml = value; }
        }

        /// <summary>
        /// Indicate whether to show a print justification date at right bottom.
        /// </summary>
        public bool ShowReportDate
        {
            get { return mShowReportDate; }
            set { mShowReportDate = value; }
        }

        /// <summary>
        /// Writes a header row of field titles, then one row per DataRow matching Criteria, and
        /// returns new totals summed over those rows only, so each call's totals are independent.
        /// </summary>
        private Hashtable WriteDetail(XmlWriter Doc, string Criteria)
        {
            Hashtable T=null;
            object F;
            RptField fld,ft;
            string txt;
            int i;
            DataRow r;
            DataRow[] rows = null;
            r = null;
            fld = null;
            F = null;
            txt = null;
            ft = null;

            T = InitializeTotals();

            Doc.WriteStartElement("tr");
            foreach (RptField Fld in mRptFields)
            {
                ft = Fld;
                Doc.WriteStartElement("th");
                Doc.WriteAttributeString("class", "Data");
                Doc.WriteString(ft.FieldTitle);
                Doc.WriteEndElement();
            }
            Doc.WriteEndElement();

            // An empty criteria string makes Select return all rows; rows come out in whatever
            // order Select yields, since no sort expression is passed.
            rows = mDataSource.Tables[0].Select(Criteria);
            for (i = 0; i < rows.Length; i++)
            {
                r = rows[i];
                Doc.WriteStartElement("tr");
                foreach (RptField Fld in mRptFields)
                {
                    fld = Fld;
                    Doc.WriteStartElement("td");
                    Doc.WriteAttributeString("class", "Data");
                    Doc.WriteAttributeString("align", fld.Alignment.ToString());
                    // The indexer throws if a field name is not a column of the table.
                    F = r[fld.FieldName];
                    if (fld.FieldFormat != null)
                    {
                        // The format is chosen by the runtime type of the value, not by FieldType,
                        // so an int column with a format still prints through plain ToString.
                        if (F.GetType() == typeof(DateTime))
                        {
                            DateTime dtValue = Convert.ToDateTime(F);
                            txt = dtValue.ToString(fld.FieldFormat);
                        }
                        else if (F.GetType() == typeof(decimal))
                        {
                            Decimal amt = Convert.ToDecimal(F);
                            txt = amt.ToString(fld.FieldFormat);
                        }
                        else if (F.GetType() == typeof(Double))
                        {
                            Double amt = Convert.ToDouble(F);
                            txt = amt.ToString(fld.FieldFormat);
                        }
                        else
                        {
                            // DBNull values fall through to here and print as an empty string.
                            txt = F.ToString();
                        }
                        Doc.WriteString(txt);
                    }
                    else
                    {
                        // Without a format, FieldType decides: fields declared as bool print Y or
                        // N, everything else prints ToString.
                        if (fld.FieldType == typeof(bool))
                        {
                            string yn;
                            if (Convert.ToBoolean(F))
                            {
                                yn = "Y";
                            }
                            else
                            {
                                yn = "N";
                            }
                            Doc.WriteString(yn);
                        }
                        else
                        {
                            Doc.WriteString(F.ToString());
                        }
                    }
                    Doc.WriteEndElement();
                }
                Doc.WriteEndElement();

                foreach (RptField tf in mTotalFields)
                {
                    if (Convert.IsDBNull(r[tf.FieldName]))
                    {
                        continue;
                    }
                    double decAmt = Convert.ToDouble(r[tf.FieldName]);
                    // Each key starts at 0.0 from InitializeTotals, so rows of 1.5 and 2.25 leave
                    // a total of 3.75.
                    T[tf.FieldName] = Convert.ToDouble(T[tf.FieldName]) + decAmt;
                }

            }
            return T;
        }

        private void WriteHeadSection(XmlWriter Doc)
        {
            string strCSS=null;

            // The rules target the "Data" class that BeginDetail, WriteDetail and WriteFooter put
            // on tables and cells.
            strCSS = "body { font-size: 10pt; } table { font-size: 10pt } "
            + "table.Data { border : 2px solid Black; border-collapse : collapse; font-size : 10pt; } "
            + "th.Data, td.Data { border : 1px solid black;  } ";
            Doc.WriteStartElement("head");

            if (mReportTitle != null && mReportTitle.Length > 0)
            {
                Doc.WriteElementString("title", mReportTitle);
            }
            else
            {
                // A title element is always written, holding a single space when no report title
                // is set.
                Doc.WriteElementString("title", " ");
            }
            Doc.WriteStartElement("meta");
            Doc.WriteAttributeString("name", "Generator");
            Doc.WriteAttributeString("content", "Desktop TimeBiller");
            Doc.WriteEndElement();

            Doc.WriteStartElement("style");
            Doc.WriteAttributeString("type", "text/css");
            Doc.WriteString(strCSS);
            Doc.WriteEndElement();

            Doc.WriteEndElement();
        }

        /// <summary>
        /// Every section is processed against the whole table with empty criteria, so sections are
        /// not nested: two sections print the full data twice, grouped two ways. ShowTotals applies
        /// only when there are no sections.
        /// </summary>
        private void ProcessSections(XmlWriter Doc)
        {
            if (this.mSections.Count ==0)
            {
                Hashtable Totals = null;
                BeginDetail(Doc);
                Totals = WriteDetail(Doc, String.Empty);
                if (mShowTotals)
                {
                    WriteFooter(Doc, Totals);
                }
                EndDetail(Doc);
            } else {
                RptSection Sec = null;
                foreach (RptSection S in this.mSections) {
                    Sec = S;
                    ProcessSection(Doc, Sec, String.Empty);
                }
            }
        }

        /// <summary>
        /// For each distinct value of the section's group column, in sorted key order, writes an h3
        /// heading, a table of the matching rows and, if HasTotal is set, a subtotal row from that
        /// group's own totals.
        /// </summary>
        private void ProcessSection(XmlWriter Doc, RptSection ASection, string Criteria)
        {
            //'Perform section computations
            RptField Fld;
            SortedList<string, string> l;
            string t, fld;
            Hashtable T=null;
            Hashtable R=null;
            string s;

            T = null;
            l = null;
            t = null;
            fld = null;
            s = null;
            R = null;
            Fld = null;

            l = GetGroupDistinctValues(ASection.GroupField, Criteria);
            // now get the totals
            T = InitializeTotals();


            //' run through the query totaling up certain things as we go.
            System.Collections.Generic.IEnumerator<KeyValuePair<string, string>> enumerator =null;
            try {
                enumerator = l.GetEnumerator();
                while (enumerator.MoveNext()) {
                    KeyValuePair<string, string> kp = enumerator.Current;
                    string strKey;
                    t = kp.Value;
                    // No heading is written when the display text is empty, e.g. for a group of
                    // null values.
                    if (t != null && t.Length > 0) {
                        Doc.WriteElementString("h3", kp.Value);
                    }
                    
                    strKey = kp.Key;
                    // Builds a Select filter on the stored key with single quotes doubled, so the
                    // key O'Brien becomes Client = 'O''Brien' for a group column named Client.
                    fld = ASection.GroupField + " = '" + strKey.Replace("'", "''") + "'";

                    // write the table beginnings
                    BeginDetail(Doc);

                    // write the table content for the specific criterion
                    R = WriteDetail(Doc, fld);
                    foreach (RptField Fld2 in this.mTotalFields) {
                        Fld = Fld2;
                        T[Fld.FieldName] = Convert.ToDouble(T[Fld.FieldName]) + Convert.ToDouble(R[Fld.FieldName]);
                    }

                    if (ASection.HasTotal) {
                        WriteFooter(Doc, R);
                    }
                    // write the table ending tags
                    EndDetail(Doc);
                }
            } finally {
                // The explicit enumerator is disposed in finally so it is released even if writing
                // a group throws.
                if (enumerator != null) {
                    enumerator.Dispose();
                }
            }
        }

        /// <summary>
        /// Maps each distinct group key to its display text. SortedList orders keys with the
        /// default string comparer, so numeric values sort as text, e.g. "10" before "9". For
        /// DateOfEntry the key is the sortable "s" form, which orders chronologically, while the
        /// display text is the short date.
        /// </summary>
        private SortedList<string, string> GetGroupDistinctValues(string GroupBy, string Where)
        {
            string mykey=null;
            SortedList<string, string> x = null;
            DataRow r;
            int i;
            DataRow[] rows = null;
            r = null;
            mykey = null;
            x = new SortedList<string,string>();
            rows = mDataSource.Tables[0].Select(Where);
            for (i = 0; i<rows.Length; i++) {
                r = rows[i];
                
                if( string.CompareOrdinal( GroupBy, "DateOfEntry") == 0 ) {
                    mykey = Convert.ToDateTime(r[GroupBy]).ToString("s");
                } else {
                    // A DBNull value yields an empty key, so all null rows form one group.
                    mykey = r[GroupBy].ToString();
                }

                if (x.ContainsKey(mykey) == false) {
                    if (string.CompareOrdinal(GroupBy, "DateOfEntry") == 0) {
                        DateTime xDt = Convert.ToDateTime(r[GroupBy]);
                        x.Add(mykey, xDt.ToShortDateString());
                    } else {
                        x.Add(mykey, mykey);
                    }
                }
            }
            return x;
        }

        /// <summary>
        /// Creates one entry per distinct total field name, set to 0.0; repeated names are skipped
        /// because Hashtable.Add throws on a duplicate key.
        /// </summary>
        private Hashtable InitializeTotals()
        {
            RptField Fld = null;
            Hashtable T = null;
            T = new Hashtable();
            foreach (RptField r in mTotalFields)
            {   //key name, total amount
                Fld = r;
                if (!T.Contains(Fld.FieldName)) {
                    T.Add(Fld.FieldName, 0.0);
                }
            }
            return T;
        }
        /// <summary>
        /// Generate and write the report content to the provided filename.
        /// </summary>
        /// <param name="Filename">Path and name of new report file to be created.</param>
        /// <returns>True for success, otherwise exception.</returns>
        public bool Generate(string Filename)
        {
            XmlWriter Doc;
            XmlWriterSettings Settings;
            FileStream fs = null;

            Settings = null;
            Doc = null;
            
            //create a list of fields for report totals
            foreach (RptField r in this.mRptFields)
            {
                // Fields are compared by reference, so repeated Generate calls do not add a field
                // twice; a field whose IsTotal is later cleared, or that is removed from
                // RptFields, stays in the total list.
                if (!this.mTotalFields.Contains(r))
                {
                    if (r.IsTotal)
                    {
                        mTotalFields.Add(r);
                    }
                }
            }

            // FileMode.Create overwrites an existing file, and FileShare.None blocks other access
            // while the report is being written.
            fs = new FileStream(Filename, FileMode.Create, FileAccess.Write, FileShare.None);
            Settings = new XmlWriterSettings();
            
            //set the conformance level for fragments
            Settings.ConformanceLevel = ConformanceLevel.Fragment;
            // Fragment conformance with no XML declaration makes the output begin directly with
            // the html element.
            Settings.OmitXmlDeclaration = true;
            // Without an encoding, the XmlWriterSettings default of UTF-8 is used.
            if (mTextEncoding != null) {
                Settings.Encoding = mTextEncoding;
            }

            Doc = XmlTextWriter.Create(fs, Settings);

            try {
                Doc.WriteStartElement("html");
                WriteHeadSection(Doc);

                Doc.WriteStartElement("body");
                if (mReportTitle != null && mReportTitle.Length > 0) {
                    Doc.WriteElementString("h1", mReportTitle);
                }

                if (mHeaderXhtml != null) {
                    // WriteRaw inserts the markup unescaped, so it must be well-formed for the
                    // output to stay valid XHTML.
                    Doc.WriteRaw(mHeaderXhtml);
                }

                ProcessSections(Doc);

                // The paragraph holds both the footer markup and the optional date, so the date
                // follows the footer on the same line.
                Doc.WriteStartElement("p");

                if (mFooterXhtml != null) {
                    Doc.WriteRaw(mFooterXhtml);
                }
                if (mShowReportDate) {
                    Doc.WriteStartElement("span");
                    Doc.WriteAttributeString("style", "font-size: xx-small;");
                    Doc.WriteString(DateTime.Today.ToShortDateString());
                    Doc.WriteEndElement();
                }
                // Closes the paragraph, then body, then html, in the reverse of their opening
                // order.
                Doc.WriteEndElement();
                Doc.WriteEndElement();

                Doc.WriteEndElement();
            } finally {
                // The writer is closed before the stream so its buffered output is flushed; any
                // exception still propagates, so true is returned only when writing completed.
                Doc.Close();
                fs.Close();
            }
            return true;
        }
    }
}
