/*
 * Builds an XML export as an in-memory array of lines, myOutput, by reading a tab-separated input
 * file and inserting Recset, Node, Section, embedded and Field lines at computed indexes. The
 * constructor loads name = number ID entries from an embedded resource into myIDs. AddRecord
 * resolves each input line's IDs against them, checks registries of created keys to see which
 * enclosing elements are missing, and shifts the array to insert them. It then rewraps the
 * document, prunes duplicate call-ID nodes, blank phone numbers and empty frequency options, and
 * logs each stage via Print. Location sets the output folder and name; AddRadioProfiles adds
 * profile lines and a Header, writes the final file and empties the array, which Init refills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace QuareTix
{
    public partial class XML_Creator
    {
        //Persistent variables
        private string ConventionalPersonalityGeneralSecID;
        private string TrunkingPersonalityGeneralSecID;
        /// <summary>
        /// Set once in the constructor from the ID table; AddRadioProfiles searches myOutput for a
        /// line carrying this ID to find where profile lines go.
        /// </summary>
        private string RadioProfilesFeatureID;
        /// <summary>
        /// Raw text after '= ' on the last line containing 'SectionIdStart =', trailing semicolon
        /// included; it is parsed into mySectionIdStart or, when not numeric, read as an expression
        /// relative to SectionIdStart.
        /// </summary>
        private string strSectionIdStart = null;
        /// <summary>
        /// Same role as strSectionIdStart, for lines containing 'FeatureIdStart ='.
        /// </summary>
        private string strFeatureIdStart = null;
        private string myInputLocation = null;
        /// <summary>
        /// Folder for the final XML file; set by Location and used by Print when no log folder is
        /// passed.
        /// </summary>
        private string myOutputLocation = null;
        /// <summary>
        /// Current line of whichever reader is active; shared by the resource loader, AddRecord and
        /// Embedded, which splits this field rather than its own argument.
        /// </summary>
        private string myLine = null;
        /// <summary>
        /// Set per input line by newLineIDs: the recset's number as text, or '-14' when no table
        /// entry matched.
        /// </summary>
        private string myNodesID = null;
        /// <summary>
        /// Recset name for the current line; inside newLineIDs it is the lookup key ending in
        /// 'FeatureID', afterwards the plain name.
        /// </summary>
        private string myNodeSName = null;
        /// <summary>
        /// Section ID for the current line, or '-13' when no table entry matched.
        /// </summary>
        private string mySectionID = null;
        /// <summary>
        /// Section name for the current line; a lookup key inside newLineIDs and a plain name
        /// afterwards. The resource loader also leaves number text here.
        /// </summary>
        private string mySectionName = null;
        /// <summary>
        /// Total-record text from the second input field: the third piece of an 'o' split with its
        /// first character dropped.
        /// </summary>
        private string myTotalRecords = null;
        /// <summary>
        /// Current record number text from the second input field; compared with the previous
        /// line's value to tell whether a line continues the same record.
        /// </summary>
        private string myCurrentRecord = null;
        /// <summary>
        /// Node key for the current line: 'Recset - N' for plain lines, the bare recset name for
        /// embedded lines, whose record number is appended by MakeNewNode.
        /// </summary>
        private string myRecordNumberName = null;
        /// <summary>
        /// Previous line's recset name; a new recset is placed after the closing tag of this one.
        /// </summary>
        private string myOldNodeSName = null;
        /// <summary>
        /// Last tab field of an embedded line, naming its embedded recset.
        /// </summary>
        private string myEmbRecsetName = null;
        /// <summary>
        /// Embedded recset ID from the table, or '-12' when none matched; values keep the space
        /// that follows '=' in table entries.
        /// </summary>
        private string myEmbRecsetID = null;
        /// <summary>
        /// Embedded section ID from the table, or '-11' when none matched; Embedded's return value
        /// is decided by whether this is null.
        /// </summary>
        private string myEmbSectionID = null;
        private string typeOfUCL = null;
        /// <summary>
        /// The document being built, one XML element per string. Content goes in before the
        /// trailing closing tags, and the insert helpers grow and shift the array in place.
        /// </summary>
        private string[] myOutput = new string[5];
        /// <summary>
        /// Registry of recset IDs already written, searched by AddRecord to decide whether a line
        /// needs a new recset.
        /// </summary>
        private string[] myInputNodeS = null;
        /// <summary>
        /// Registry of node keys already written, each built as recset ID plus node key.
        /// </summary>
        private string[] myInputNode = null;
        /// <summary>
        /// Registry of section keys already written; embedded keys end in ' - ' and the record
        /// number, plain keys end in the section name.
        /// </summary>
        private string[] myInputSection = null;
        /// <summary>
        /// Recset names for which no table ID was found.
        /// </summary>
        private string[] MissingNodeSID = null;
        /// <summary>
        /// Feature names recorded when mySectionNameID finds no section entry.
        /// </summary>
        private string[] MissingSectionID = null;
        /// <summary>
        /// Lines whose target index was 2 or less and so could not be placed inside the document.
        /// </summary>
        private string[] Unrecorded = new string[1];
        /// <summary>
        /// Values from 'Radio Profile Selection_C' input lines; each value fills the last slot and
        /// a new empty slot is appended, so the last element is always null.
        /// </summary>
        private string[] radioProfileSelector_C = new string[1];
        /// <summary>
        /// Same collection for 'Radio Profile Selection_T' lines.
        /// </summary>
        private string[] radioProfileSelector_T = new string[1];
        /// <summary>
        /// ID table filled from the embedded resource, one 'name = number' string per matching
        /// constant line.
        /// </summary>
        private string[] myIDs = new string[0];
        /// <summary>
        /// Insertion cursor shared by the insert helpers. Its start value 3 is the index of the
        /// inner closing Root in the fresh skeleton, and AddRecord treats 3 as no recset placed
        /// yet. Resize only grows arrays while this is above 2.
        /// </summary>
        private int myNewNodesLocation = 3;
        /// <summary>
        /// Base values from the resource's SectionIdStart and FeatureIdStart constants; relative
        /// constants add their offset to the current base, so a base must come before the lines
        /// that use it.
        /// </summary>
        private int mySectionIdStart = 0;
        private int myFeatureIdStart = 0;
        /// <summary>
        /// Scratch number during resource parsing, reset to 0 once the resource is read.
        /// </summary>
        private int localRecodNumber = 0;

        private Assembly myAssembly;

        /// <summary>
        /// Loads the ID table, resolves the radio-profiles feature ID, then builds the five-line
        /// skeleton that AddRecord later rewraps.
        /// </summary>
        public XML_Creator()
        {
            // Must come first, because the next lookup searches the table this fills; it also
            // changes the process's current directory to Form1.exeDir.
            myFeaturesandSectionID();
            // Looks up 'RadioProfiles' once spaces are removed; with no matching feature entry the
            // result is null and the name goes to MissingNodeSID.
            RadioProfilesFeatureID = myNodeSnameID("Radio Profiles");
            
            //Fixed Section Header
            myOutput[0] = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?> ";
            // Index 1 is the outer root, 2 and 3 the inner root pair, 4 the outer close; the first
            // recset is inserted at the inner close, index 3.
            myOutput[1] = "<Root ExportedAllFeatures=\"True\" ConverterGenerated=\"True\">";
            myOutput[2] = "<Root>";
            myOutput[3] = "</Root>";
            myOutput[4] = "</Root>";
        }
                
        public void Init ()
        {
            // Only the document array is renewed; the key registries, cursor and missing-ID lists
            // keep their values from earlier runs.
            myOutput = new string [5];
            //Fixed Section Header
            myOutput[0] = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?> ";
            myOutput[1] = "<Root ExportedAllFeatures=\"True\" ConverterGenerated=\"True\">";
            myOutput[2] = "<Root>";
            myOutput[3] = "</Root>";
            myOutput[4] = "</Root>";
        }
        //======
        private bool Embedded(string line)
        {
            // Returns false for a null line or an empty last tab field. Otherwise it fills the
            // embedded IDs and returns true whenever myIDs has entries, because the '-11' fallback
            // is set on the first non-matching entry. It splits the myLine field, so callers keep
            // that field equal to the line passed in.
            if (line != null)
            {
                //Initialize the simple Embedded ID's
                myEmbSectionID = null;
                myEmbRecsetID = null;

                string[] filds = myLine.Split('\t');

                // A line ending in a tab has an empty last field, which marks it as not embedded;
                // AddRecord relies on this for short lines.
                if (filds[filds.Length-1].Length == 0) return false;

                myEmbRecsetName = filds[filds.Length - 1];
                foreach (string ids in myIDs)
                {
                    // Key is the sixth-from-last field plus the last field, spaces removed, plus
                    // 'InnerSectionSecID'; 'Zone List' and 'Channel Entry' give
                    // 'ZoneListChannelEntryInnerSectionSecID'. Contains is a substring test, and
                    // each match overwrites the last, so the final matching entry wins.
                    if (ids.Contains(filds[filds.Length - 6].Replace(" ", "") + myEmbRecsetName.Replace(" ", "") + "InnerSectionSecID"))
                    {
                        // Takes the text after '=', which keeps its leading space.
                        myEmbSectionID = ids.Split('=')[1];
                    }
                    else {
                        // Fallback set on the first miss and kept only if no later entry matches.
                        if (myEmbSectionID == null) myEmbSectionID = "-11";
                    }
                    if (ids.Contains(filds[filds.Length - 6].Replace(" ", "") + myEmbRecsetName.Replace(" ", "") + "InnerFeatureID"))
                    {
                        myEmbRecsetID = ids.Split('=')[1];
                    }
                    if (myEmbRecsetID == null) myEmbRecsetID = "-12";

                }
           
                // When no section entry matched, appends a line to LogEmb_IDs.txt in the log
                // folder, opening it in append mode each time.
                if (myEmbSectionID == "-11")
                {
                    StreamWriter logOut = new StreamWriter(Form1.myLogFilesLocation + "\\LogEmb_IDs.txt", true);
                    logOut.WriteLine (myEmbRecsetID + " for EmbRecset Name = \"" + myEmbRecsetName +
                        "\"" + myEmbSectionID + "\" for EmbSection Name = \"" + filds[filds.Length - 6].Replace(" ", "") +
                        myEmbRecsetName.Replace(" ", "")
                     );
                    logOut.Close();
                    logOut.Dispose();

                }
                if (myEmbSectionID == null) return false; else return true;

            }
            else
                return false;
        }

        //=============================

        private void newLineIDs(string newLine)
        {
            // Derives the table keys '<Recset>FeatureID' and '<Recset><Section>SecID' from tab
            // fields counted from the end of the line, looks both up in myIDs, then trims the keys
            // back to plain names in myNodeSName and mySectionName.
            string[] filds = null;
            if (newLine != null)
            {
                //Fill the fields from newline
                filds = newLine.Split('\t');
                // Exception: Controls Switches
                if (newLine.Contains("Controls\tSwitches"))
                {
                    // Drops the 'Controls' field and adds an empty one after 'Switches', so the
                    // field count and from-end indexes stay the same: 'A\tControls\tSwitches\tB'
                    // gives fields A, Switches, empty, B. The last replace joins a field ending in
                    // ' Switches' to the field after it.
                    filds = newLine.Replace("Controls\t", "").Replace("Switches\t", "Switches\t\t").Replace(" Switches\t", " Switches").Split('\t');
                }
                //
                //Compute Section Name
                mySectionName = filds[filds.Length - 4].Replace(" ", "") + "SecID";
                //Compute Node Name

                for (int fromEnd =6; fromEnd < 10; fromEnd++)
                {
                    if (filds[filds.Length - fromEnd].Length > 1)
                    {
                        myNodeSName = filds[filds.Length - fromEnd].Replace(" ", "");
                        mySectionName = myNodeSName + mySectionName;
                        myNodeSName = myNodeSName + "FeatureID";
                        fromEnd = 11;
                    }
                }

                //Initialize all IDs and fill them
                myNodesID = null;
                mySectionID = null;
                // Case-sensitive replace of every 'and' with 'And' in both keys; '/' and '-' are
                // removed from the section key only.
                mySectionName = mySectionName.Replace("and", "And");
                myNodeSName = myNodeSName.Replace("and", "And");
                mySectionName = mySectionName.Replace("/", "");
                mySectionName = mySectionName.Replace("-", "");



                foreach (string ids in myIDs)
                {
                    // IndexOf(' = ') - 1 drops the character just before ' = ', the extra space
                    // table names end with, so the bare key is compared exactly.
                    if (ids.Substring(0, ids.IndexOf(" = ") - 1) == mySectionName)
                    {
                        // The ID is everything after ' = '.
                        mySectionID = ids.Substring(ids.IndexOf(" = ") + 3, ids.Length - ids.IndexOf(" = ") - 3);
                    }
                    else
                    {
                        // The '-13' and '-14' fallbacks are set on the first miss and overwritten
                        // only by a later match, so the IDs stay null only when myIDs is empty.
                        if (mySectionID == null) mySectionID = "-13";
                    }
                    if (ids.Substring(0, ids.IndexOf(" = ") - 1) == myNodeSName)
                    {
                        myNodesID = ids.Substring(ids.IndexOf(" = ") + 3, ids.Length - ids.IndexOf(" = ") - 3);
                    }
                    else
                    {
                        if (myNodesID == null) myNodesID = "-14";
                    }
                }

                // Strips 'FeatureID', then cuts the recset prefix and 'SecID' from the section
                // key: 'ConventionalPersonalityGeneralSecID' minus its 23-character prefix gives
                // 'General'.
                myNodeSName = myNodeSName.Substring(0, myNodeSName.IndexOf("FeatureID"));
                mySectionName = mySectionName.Substring(myNodeSName.Length, mySectionName.IndexOf("SecID") - myNodeSName.Length);
                // If missing log it
                if (myNodesID == null)
                {

                    // Reached only with an empty table; the new slot starts as null, so its text
                    // begins with ' replaced with - '.
                    if (MissingNodeSID == null)
                        Array.Resize<string>(ref MissingNodeSID, 1);
                    else
                        Array.Resize<string>(ref MissingNodeSID, MissingNodeSID.Length + 1);
                    MissingNodeSID[MissingNodeSID.Length - 1] = MissingNodeSID[MissingNodeSID.Length - 1] + " replaced with - " + myNodeSName + "  " + myNodesID;
                }

            }
        mySectionName = Form1.RestoreWhiteSpace(mySectionName);
        mySectionName = Form1.RestoreWhiteSpace(mySectionName);
        // Maps one trunking-ID section name to the spaced form that EliminateDuppedUCLCallIds
        // searches for.
        if (mySectionName == "ASTRO25 TrunkingID") mySectionName = "ASTRO 25 Trunking ID";

        // Runs even for a null line; appends names and IDs to LogMissing_IDs.txt when either
        // lookup fell back to its '-13' or '-14' value.
        if (myNodesID == "-14" || mySectionID == "-13")
        {
            StreamWriter logOut = new StreamWriter(Form1.myLogFilesLocation + "\\LogMissing_IDs.txt", true);
            logOut.WriteLine(myNodesID + " for Recset Name = " + myNodeSName + mySectionID + " for Section Name = " + mySectionName);
            logOut.Close();
            logOut.Dispose();
        }

        }

        /// <summary>
        /// Reads the embedded ID resource line by line and turns constant declarations into myIDs
        /// entries. Only lines containing ' const ' are used, and four substring tests pick base
        /// values, base-relative constants, section constants whose text contains 'SecID = 10' and
        /// feature constants whose text contains 'FeatureID = 2'. One line can match more than one
        /// test.
        /// </summary>
        private void myFeaturesandSectionID()
        {
        // Changes the process-wide current directory; the resource itself is read from the
        // assembly, not from disk.
        Directory.SetCurrentDirectory(Form1.exeDir); 

        //find the C5203 common ID list in resources and stream it in
        
        StreamReader Findit=new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuareTix.CommonC5203_V51.txt"));
            do
            {
                myLine = Findit.ReadLine();

                if (myLine != null && myLine.Contains(" const "))
                {
                    // A line containing 'SectionIdStart =' sets the base when the value before ';'
                    // parses; on FormatException, if the value mentions SectionIdStart, the number
                    // after '+' is added to the current base. Example: base 100 and value
                    // 'SectionIdStart + 5;' record 105. Only FormatException is caught, so an
                    // Int16 overflow ends construction.
                    if (myLine.Contains("SectionIdStart ="))
                    {
                        strSectionIdStart = myLine.Substring(myLine.IndexOf('=') + 2);
                        try
                        {
                            mySectionIdStart = Convert.ToInt16(strSectionIdStart.Substring(0, strSectionIdStart.IndexOf(';')));
                        }
                        catch (FormatException)
                        {
                            if (strSectionIdStart.Contains("SectionIdStart"))
                            {
                                localRecodNumber = Convert.ToInt16(myLine.Substring(myLine.IndexOf('+') + 1, myLine.IndexOf(';') - myLine.IndexOf('+') - 1)) + mySectionIdStart;
                                mySectionName = localRecodNumber.ToString();
                                Array.Resize<string>(ref myIDs, myIDs.Length + 1);
                                // The name slice runs from after 'int ' up to and including the
                                // space before ' = ', so 'public const int FooSecID = 105;' yields
                                // 'FooSecID ' + ' = 105'; newLineIDs and myNodeSnameID both depend
                                // on that extra space.
                                myIDs[myIDs.Length - 1] = myLine.Substring(myLine.IndexOf("int") + 4, myLine.IndexOf(" = ") - myLine.IndexOf(" int ") - 4) + " = " + mySectionName;
                            }
                            else
                            {
                            }
                        }
                    }
                    // Same base-or-offset parsing for feature constants, using myFeatureIdStart.
                    if (myLine.Contains("FeatureIdStart ="))
                    {
                        strFeatureIdStart = myLine.Substring(myLine.IndexOf('=') + 2);
                        try
                        {
                            myFeatureIdStart = Convert.ToInt16(strFeatureIdStart.Substring(0, strFeatureIdStart.IndexOf(';')));
                        }
                        catch (FormatException)
                        {
                            if (strFeatureIdStart.Contains("FeatureIdStart"))
                            {
                                localRecodNumber = Convert.ToInt16(myLine.Substring(myLine.IndexOf('+') + 1, myLine.IndexOf(';') - myLine.IndexOf('+') - 1)) + myFeatureIdStart;
                                myNodeSName = localRecodNumber.ToString();
                                Array.Resize<string>(ref myIDs, myIDs.Length + 1);
                                myIDs[myIDs.Length - 1] = myLine.Substring(myLine.IndexOf("int") + 4, myLine.IndexOf(" = ") - myLine.IndexOf(" int ") - 4) + " = " + myNodeSName;
                            }
                            else
                            {
                            }
                        }
                    }
                    // The number is read between '=' and ';', and Int16 parsing accepts the
                    // leading space: for 'public const int FooSecID = 105;' the entry is 'FooSecID
                    // = 105'.
                    if (myLine.Contains("SecID = 10"))
                    {
                        localRecodNumber = Convert.ToInt16(myLine.Substring(myLine.IndexOf('=') + 1, myLine.IndexOf(';') - myLine.IndexOf('=') - 1));
                        mySectionName = localRecodNumber.ToString();
                        Array.Resize<string>(ref myIDs, myIDs.Length + 1);
                        myIDs[myIDs.Length - 1] = myLine.Substring(myLine.IndexOf("int") + 4, myLine.IndexOf(" = ") - myLine.IndexOf(" int ") - 4) + " = " + mySectionName;
                    }
                    // Same parsing for feature constants.
                    if (myLine.Contains("FeatureID = 2"))
                    {
                        localRecodNumber = Convert.ToInt16(myLine.Substring(myLine.IndexOf('=') + 1, myLine.IndexOf(';') - myLine.IndexOf('=') - 1));
                        myNodeSName = localRecodNumber.ToString();
                        Array.Resize<string>(ref myIDs, myIDs.Length + 1);
                        myIDs[myIDs.Length - 1] = myLine.Substring(myLine.IndexOf("int") + 4, myLine.IndexOf(" = ") - myLine.IndexOf(" int ") - 4) + " = " + myNodeSName;
                    }
                    
                 }       
            }
            while(myLine != null);
            Findit.Close();
            localRecodNumber = 0;
        }
                
        /// <summary>
        /// Returns the number from the last table entry containing the space-free feature name and
        /// 'Feature' but not 'Section'. Splitting 'NameFeatureID  = 7' on spaces gives
        /// 'NameFeatureID', '', '=', '7', so the piece after '=' is the value. On no match it
        /// records the name in MissingNodeSID and returns null; in both cases myNodeSName ends as
        /// the space-free name.
        /// </summary>
        private string myNodeSnameID(string myfeature)
        {   
            string[] IDsplitted = null;
            myfeature = myfeature.Replace(" ", "");
            int setnext = -1;
            foreach (string ids in myIDs)
            {if(ids.Contains(myfeature) && ids.Contains("Feature") && !ids.Contains("Section"))
                {
                    IDsplitted = ids.Split(' ');
                    setnext = Array.IndexOf(IDsplitted, "=");
                }
            }
            
            if (setnext < 0)
            {
                if (MissingNodeSID == null)
                    Array.Resize<string>(ref MissingNodeSID, 1);
                else
                    Array.Resize<string>(ref MissingNodeSID, MissingNodeSID.Length + 1);
                MissingNodeSID[MissingNodeSID.Length - 1] = Form1.RestoreWhiteSpace(myfeature);
                myNodeSName = myfeature;
                return null;
            }
            else
            {
                myNodeSName = myfeature;
                return IDsplitted[setnext + 1].Replace(";", "");                
            }
        }

        /// <summary>
        /// Like myNodeSnameID, but an entry must contain the section name, the feature name and the
        /// literal 'Section'; keys ending only in 'SecID' do not contain 'Section'. A miss records
        /// the feature name in MissingSectionID and returns null.
        /// </summary>
        private string mySectionNameID(string mysection, string myfeature)
        {
            string[] IDsplitted = null;
            mysection = mysection.Replace(" ", "");
            myfeature = myfeature.Replace(" ", "");
            int setnext = -1;
            foreach (string ids in myIDs)
            {
                if (ids.Contains(mysection) && ids.Contains("Section") && ids.Contains(myfeature))
                {
                    IDsplitted = ids.Split(' ');
                    setnext = Array.IndexOf(IDsplitted, "=");
                }
            }

            if (setnext < 0)
            {
                if (MissingSectionID == null)
                    Array.Resize<string>(ref MissingSectionID, 1);
                else
                    Array.Resize<string>(ref MissingSectionID, MissingSectionID.Length + 1);
                MissingSectionID[MissingSectionID.Length - 1] = Form1.RestoreWhiteSpace(myfeature);
                mySectionName = mysection;
                return null;
            }
            else
            {
                mySectionName = mysection;
                return IDsplitted[setnext + 1].Replace(";", "");
            }
        }


        //Make space for a new node
        //If location >2 we're dealing with a recordset
        private void Resize(ref string[] Input)
        {
            // Adds one trailing null slot only while the shared cursor myNewNodesLocation is above
            // 2, whatever the caller's own position, so the cursor must be set before the insert
            // helpers call this. A null array becomes a one-slot array.
            if (myNewNodesLocation > 2) // Valid recordset
            {
                if (Input == null)
                {
                    Array.Resize<string>(ref Input, 1);
                }
                else
                {
                    Array.Resize<string>(ref Input, Input.Length + 1);
                }                
            }
        }

        /// <summary>
        /// Expects the array already grown by two. Each element from index position-1 up moves two
        /// places, leaving copies at position and position+1 for the caller to overwrite.
        /// [a,b,c,d,e,_,_] with position 3 becomes [a,b,c,d,c,d,e]; writing indexes 3 and 4 inserts
        /// before d, writing 4 and 5 inserts after d. A position of 2 or less moves nothing.
        /// </summary>
        private void PrepareForRecord(ref string[] myArray, int position)
        {
            if (position > 2)
            {
            for (int i = myArray.Length - 1; i > position; i--)
            {
                myArray[i] = myArray[i - 2];
            }
            }
        }

        //Find any Ucl call id that is the same as another one
        //Save this call ID  into UpdateNeeded
        private void DuppedCallIds(string[] input, ref string[] output)
        {
            // Drops trailing nulls, sorts, and collects each value equal to its sorted
            // predecessor: ['7','3','7'] sorts to ['3','7','7'] and yields ['7'], and three '7's
            // yield ['7','7']. output always ends non-null, possibly empty.
            int position = 0;
            int outputPosition = 0;
            foreach (string N in input)
            {
                // Each null shrinks the local array by one from its end, removing exactly the
                // nulls because callers fill from index 0. With no nulls present, the sort below
                // works on the caller's own array.
                if (N == null) Array.Resize<string>(ref input, input.Length - 1);
            }
 
            Array.Sort(input);
            Array.Resize<string>(ref output, 1);
            foreach (string item in input)
            {
                if (position > 0 && item == input[position - 1])
                {
                    output[outputPosition] = item;
                    Array.Resize<string>(ref output, output.Length + 1);
                    outputPosition++;
                }
                position++;
            }
            // Drops the spare slot left after the last write.
            Array.Resize<string>(ref output, output.Length - 1);
        }




        /// <summary>
        /// Deletes runs of lines that start at indexes listed in position. For each row index pos
        /// it keeps deleting the line at pos while pos is listed, until the line there is
        /// '&lt;/EmbeddedNode&gt;', which is deleted too and its entry set to -1. With the
        /// one-element array EliminateDuppedUCLCallIds passes, this removes one embedded node from
        /// its start through its closing tag. The foreach walks the array captured on entry, so it
        /// runs once per original line.
        /// </summary>
        private void DeleteEmbNode(ref string[] myArray, int[] position)
        {
            int pos = 0; //row
            int pos2 = 0;
            int posPos = 0; //location
            int tempPos = -1;

            foreach (string item in myArray)
            {
                do
                {
                    if (Array.IndexOf(position, pos, posPos) != -1)
                    {
                        posPos = Array.IndexOf(position, pos, posPos);
                        tempPos = position[posPos];                         // the start of the record to delete
                        // posPos advances so the next search starts after this entry, except at
                        // the last entry.
                        if (posPos < position.Length-1) posPos++;     //Next Address of the distribution position without DupCallId;
                    }
                    else
                    {
                        tempPos = -1;
                    }

                    // Delete Node start mark and A-end mark  
                    if (tempPos != -1 && myArray[tempPos] == "</EmbeddedNode>")
                    {
                        // -1 keeps later rows from matching this entry again.
                        position[posPos] = -1;   //−1 means that this address has been deleted
                        pos2 = tempPos;
                        while (pos2 < myArray.Length - 1)
                        {
                            myArray[pos2] = myArray[pos2 + 1];
                            pos2++;
                        }
                        Array.Resize<string>(ref myArray, myArray.Length - 1);          // Delete the A end

                        tempPos = -1;
                    }
                    pos2 = tempPos;
                    while (tempPos != -1 && pos2 < myArray.Length - 1)
                    {
                        myArray[pos2] = myArray[pos2 + 1];
                        pos2++;
                    }           

                    // Resize the array

                    if (tempPos != -1)
                    Array.Resize<string>(ref myArray, myArray.Length - 1);          // Delete the A end
                    

                } while (tempPos != -1);

                pos++;
            }
        }


        /// <summary>
        /// Moves later lines down over position and drops the last slot; position must be an index
        /// within myOutput.
        /// </summary>
        private void DeleteALine(short position)
        {
            for (int i = position; i < myOutput.Length - 1; i++)
            {
                myOutput[i] = myOutput[i + 1];
            }
            Array.Resize<string>(ref myOutput, myOutput.Length - 1);
        }



        /// <summary>
        /// Walks back from position to the nearest 'EmbeddedSection Name' line and forward to the
        /// next '/EmbeddedSection', then deletes the first line in that range containing filedName.
        /// position must lie inside an embedded section, since the backward walk has no lower
        /// bound. Nothing changes when no line matches.
        /// </summary>
        private void DeleteALineInEmbSec(int position, string filedName)
        {
            int EmbSecStart = 0;
            int EmbSecEnd = 0;
            bool flag = false;

            while (myOutput[position].Contains("EmbeddedSection Name") == false)
            {
                position--;
            }
            EmbSecStart = position;
            while (myOutput[position].Contains("/EmbeddedSection") == false)
            {
                position++;
            }
            EmbSecEnd = position;

            for (int i = EmbSecStart; i <= EmbSecEnd; i++)
            {
                if (myOutput[i].Contains(filedName) == true)
                {
                    flag = true;
                    position = i;
                    break;
                }
            }
            for (int i = position; i <= myOutput.Length - 2 && flag; i++)
            {
                myOutput[i] = myOutput[i + 1];
            }
            if (flag == true)
            {
                Array.Resize<string>(ref myOutput, myOutput.Length - 1);
            }
        }




        /// <summary>
        /// Checks each line but the last for a 'Conventional Frequency Option' field with nothing
        /// between '&gt;' and '&lt;'; the Length bound is re-read each pass, so deletions shorten
        /// the scan.
        /// </summary>
        private void DeleteTRK_FreqOpt()
        {
            for (int i = 0; i <= myOutput.Length - 2; i++)
            {
                bool DataValueIsNull;
                if (myOutput[i].Contains("Field Name= \"Conventional Frequency Option"))
                {
                    // For '<Field Name= "Conventional Frequency Option" ></Field>' the text after
                    // the first '>' is '</Field', so the part before '<' is empty.
                    string filedString = myOutput[i].Split('>')[1];
                    DataValueIsNull = (filedString.Split('<')[0].Length == 0);
                }
                else
                    DataValueIsNull = false;

                if (DataValueIsNull) DeleteALineInEmbSec(i, "Conventional Frequency Option");

            }
        }


        /// <summary>
        /// Inside each section named for trunking IDs, collects values from up to five matching
        /// embedded-node lines; on the first line after the section closes, repeated values are
        /// located and their embedded nodes deleted. The foreach walks the array captured when it
        /// started, while deletions replace myOutput, so lookups after a delete search the
        /// shortened array.
        /// </summary>
        private void EliminateDuppedUCLCallIds()
        {
            int j = 0;
            int[] myDeletePosition = null;
            bool flag = false;
            // Five slots match the five switch cases; further matching lines in the same section
            // are ignored.
            string[] callIDsRecord = new string[5];
            string[] UpdateNeeded = null;

            // One slot, rewritten with the start index of each delete.
            Array.Resize<int>(ref myDeletePosition, 1);

            foreach (string item in myOutput)
            {
                if (flag)
                {
                    if (item.Contains("<EmbeddedNode Name=\"ASTRO 25 Trunking ID\" ReferenceKey="))
                    {
                        switch (j)
                        {
                            case 0:
                                // Case 0 takes the text between the first '>' and the next '<';
                                // later cases take the quoted value after the second '=' in the
                                // line.
                                callIDsRecord[j] = item.Split('>')[1].Split('<')[0];
                                j++;
                                break;
                            case 1:
                                callIDsRecord[j] = item.Split('=')[2].Split('"')[1];
                                j++;
                                break;
                            case 2:
                                callIDsRecord[j] = item.Split('=')[2].Split('"')[1];
                                j++;
                                break;
                            case 3:
                                callIDsRecord[j] = item.Split('=')[2].Split('"')[1];
                                j++;
                                break;
                            case 4:
                                callIDsRecord[j] = item.Split('=')[2].Split('"')[1];
                                j++;
                                break;
                            default:
                                break;
                        }
                    }

                }

                // Runs on the line after a section closes, when flag has been cleared and values
                // were collected.
                if (j > 0 && flag == false)
                {
                    DuppedCallIds(callIDsRecord, ref UpdateNeeded);
                    if (UpdateNeeded != null)
                    {
                        foreach (string N in UpdateNeeded)
                        {
                            // The start index is one before the line LocateRecord returns: the
                            // first trunking-ID line at or after the first line holding value N.
                            myDeletePosition[myDeletePosition.Length - 1] = LocateRecord(N, "ASTRO 25 Trunking ID") - 1;
                            DeleteEmbNode(ref myOutput, myDeletePosition);
                        }
                        flag = true;
                    }

                    j = 0;
                    callIDsRecord = new string[5];
                }

                if (item.Contains("<Section Name=\"ASTRO 25 Trunking ID\""))
                {
                    flag = true;
                }
                // A closing section line ends collection and clears the collected values and
                // duplicates.
                if (item == "</Section>")
                {
                    flag = false;
                    callIDsRecord = new string[5];
                    UpdateNeeded = null;
                }
            }
        }

        //===================================

        private void EliminateBlankPhoneNfromUCL()
        {
            // Each Phone Number embedded node whose Number field is blank is removed whole.
            List<string> lines = new List<string>(myOutput);
            // node holds the start index of the current embedded node only when it is a Phone
            // Number node; any other embedded-node start resets it to -1, so Number fields
            // elsewhere are left alone.
            int node = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].StartsWith("<EmbeddedNode"))
                    node = lines[i].StartsWith("<EmbeddedNode Name=\"Phone Number\"") ? i : -1;
                else if (node >= 0 && lines[i].StartsWith("<Field Name= \"Number\" >") && lines[i].Split('>')[1].Split('<')[0].Trim() == "")
                {
                    // Removes from the node start through the next '</EmbeddedNode>' at or after
                    // the field; i = node - 1 makes the loop resume at the line that moved into
                    // the node's slot. Without a closing tag the count is negative and RemoveRange
                    // throws.
                    lines.RemoveRange(node, lines.IndexOf("</EmbeddedNode>", i) - node + 1);
                    i = node - 1;
                    node = -1;
                }
            }
            myOutput = lines.ToArray();
        }

        //===============
        private int CreateEmbRec(ref string[] myArray, int position, string EmbRecsetName, string EmbRecsetID, string EmbSectionID)
        {
            // Grows by two, then inserts the EmbeddedRecset pair after the line at position + 1,
            // which for a cursor from MakeNewSection is the new Section's opening line, so the
            // recset lands inside that section. Returns the recset's opening index, or -1 when
            // position is 2 or less, which makes the following Create calls return -1 as well.
            Resize(ref myArray);
            Resize(ref myArray);

            if (position > 2)
            {
                PrepareForRecord(ref myArray, position + 1);
                myArray[position + 2] = "<EmbeddedRecset Name=\"" + EmbRecsetName + "\" Id=\"" + EmbRecsetID + "\">";
                myArray[position + 3] = "</EmbeddedRecset>";
                return position + 2;
            }
            else return -1;
        }




        /// <summary>
        /// Inserts the EmbeddedNode pair right after the line at position, so given an
        /// EmbeddedRecset opening index the node goes inside it; returns the node's opening index,
        /// or -1 for a position of 2 or less.
        /// </summary>
        private int CreateEmbNode(ref string[] myArray, int position, string EmbRecsetName)
        {
            Resize(ref myArray);
            Resize(ref myArray);
            if (position > 2)
            {
                PrepareForRecord(ref myArray, position);
                myArray[position + 1] = "<EmbeddedNode Name=\"" + EmbRecsetName + "\" ReferenceKey =\"" + EmbRecsetName + "\">";
                myArray[position + 2] = "</EmbeddedNode>";

                return position + 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Inserts the EmbeddedSection pair right after the line at position, inside the
        /// EmbeddedNode whose opening index is passed; returns the section's opening index. Callers
        /// subtract one so that CreateRecord, which writes at position + 1, puts the field directly
        /// after this opening line.
        /// </summary>
        private int CreateEmbSection(ref string[] myArray, int position, string EmbRecsetName, string EmbSectionID)
        {
            Resize(ref myArray);
            Resize(ref myArray);
            if (position > 2)
            {
                PrepareForRecord(ref myArray, position);
                myArray[position + 1] = "<EmbeddedSection Name=\"" + EmbRecsetName + "\" id =\"" + EmbSectionID + "\">";
                myArray[position + 2] = "</EmbeddedSection>";
                return position + 1;
            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// Expects the array already grown by one: every line after position moves up one and the
        /// field goes at position + 1. [h,h,h,S,x,_] with position 3 becomes [h,h,h,S,field,x]. For
        /// position 2 or less the field is added to Unrecorded instead.
        /// </summary>
        private void CreateRecord(ref string[] myArray, int position, string Name, string Value)
        {
            if (position > 2)
            {
                for (int i = myArray.Length - 1; i > position; i--)
                {
                    myArray[i] = myArray[i - 1];
                }

                myArray[position + 1] = "<Field Name= \"" + Name + "\" >" + Value + "</Field>";
            }
            else
            {
                Array.Resize<string>(ref Unrecorded, Unrecorded.Length + 1);
                Unrecorded[Unrecorded.Length - 1] = "<Field Name= \"" + Name + " \" >" + Value + "</Field>";
            }
        }



        //location of a known attribute
        private int LocateRecord(string record)
        {
            // Returns the first index where any quote-delimited piece equals record exactly, or
            // -1. '<Recset Name="Zone" Id="12">' splits into '<Recset Name=', 'Zone', ' Id=', '12'
            // and '>', so a name or an ID can be found. Null slots are skipped but still counted.
            int position = 0;
            string[] splitter = null;
            foreach (string item in myOutput)
            {
                if (item != null)
                {
                    splitter = item.Split('"');
                    foreach (string t in splitter)
                    {
                        if (t == record)
                            return position;

                    }
                }
                position++;
            }
            return -1;
        }


        /// <summary>
        /// Latches once any piece on any line equals record, then returns the first line from there
        /// on with a piece equal to section, both trimmed. After a Node line keyed 'Zone - 3', the
        /// next '&lt;Section Name="General" ...&gt;' line is returned for section 'General'.
        /// Passing the same text twice returns the first line containing it. Lines must not be
        /// null.
        /// </summary>
        private int LocateRecord(string record, string section)
        {
            int recordLine = 0;
            string[] mySplitter = null;
            bool foundIt = false;
            foreach (string item in myOutput)
            {
                mySplitter = item.Split('"');
                foreach (string t in mySplitter)
                {
                    if (t == record) foundIt = true;
                    if (t.Trim() == section.Trim() && foundIt)
                    {
                        return recordLine;
                    }
                }
                recordLine++;
            }
            return -1;
        }

        /// <summary>
        /// Inserts a Recset open/close pair before the line at location and records its ID in
        /// myInputNodeS. A location below 2 is replaced by Length - 2, just before the last two
        /// lines, and the cursor follows it; location 2 goes to Unrecorded. On the five-line
        /// skeleton with location 3 the pair lands at 3 and 4, and the inner closing Root moves to
        /// 5.
        /// </summary>
        private void MakeNewNodeS(string name, string ID, int location)
        {
            if (location < 2 && (ID != null || ID != ""))
            {
                location = myOutput.Length - 2;
                myNewNodesLocation = myOutput.Length - 2;
            }
            if (location > 2)
            {

                Resize(ref myInputNodeS);
                myInputNodeS[myInputNodeS.Length - 1] = ID;
                Resize(ref myOutput);
                Resize(ref myOutput);
                PrepareForRecord(ref myOutput, location);
                myOutput[location] = "<Recset Name=\"" + name + "\" Id=\"" + ID + "\">";
                myOutput[location + 1] = "</Recset>";
            }
            else
            {
                Array.Resize<string>(ref Unrecorded, Unrecorded.Length + 1);
                Unrecorded[Unrecorded.Length - 1] = "<Recset Name=\"" + name + "\" id=\"" + ID + "\" DataXferOrder=\"X\">";
            }
        }

        /// <summary>
        /// Used for embedded lines: name is the bare recset name, and the record number is appended
        /// to both the registry key and the ReferenceKey. The Node pair goes before the line at
        /// location, so a location on a '&lt;/Recset&gt;' line makes it that recset's last node.
        /// </summary>
        private void MakeNewNode(string name, int location, string currentRecord)
        {
            if (location > 2)
            {

                Resize(ref myInputNode);
                myInputNode[myInputNode.Length - 1] = myNodesID + name + " - " + currentRecord;
                Resize(ref myOutput);
                Resize(ref myOutput);
                PrepareForRecord(ref myOutput, location);
                myOutput[location] = "<Node Name=\"" + name + "\" ReferenceKey=\"" + name + " - " + currentRecord + "\">";
                myOutput[location + 1] = "</Node>";
            }
            else
            {
                Array.Resize<string>(ref Unrecorded, Unrecorded.Length + 1);
                Unrecorded[Unrecorded.Length - 1] = "<Node Name=\"" + myRecordNumberName + "\" ReferenceKey=\"" + myRecordNumberName + "\">";
            }
        }

        /// <summary>
        /// Used for plain lines, whose name already ends in ' - ' and the record number. Returns
        /// without inserting when a registered node key contains the current recset ID and no ' -'.
        /// </summary>
        private void MakeNewNode(string name, int location)
        {
            bool flag = false;
            if (myInputNode != null && myNodesID != null)
            {
                foreach (string S in myInputNode)
                {
                    if (S.Contains(myNodesID) && !S.Contains(" -")) flag = true;
                }
            }
            if (flag) return;

            if (location > 2)
            {
                Resize(ref myInputNode);
                myInputNode[myInputNode.Length - 1] = myNodesID + name;
                Resize(ref myOutput);
                Resize(ref myOutput);
                PrepareForRecord(ref myOutput, location);
                // Node Name is the key up to the character before ' -': 'Zone - 3' gives 'Zone'. A
                // name with no '-' gives a negative length and throws.
                myOutput[location] = "<Node Name=\"" + name.Substring(0, name.LastIndexOf('-') - 1) + "\" ReferenceKey=\"" + name + "\">";
                myOutput[location + 1] = "</Node>";
            }
            else
            {
                Array.Resize<string>(ref Unrecorded, Unrecorded.Length + 1);
                Unrecorded[Unrecorded.Length - 1] = "<Node Name=\"" + myRecordNumberName + "\" ReferenceKey=\"" + myRecordNumberName + "\">";
            }
        }

        /// <summary>
        /// Inserts a Section pair right after the Node line that LocateNode finds for recordName
        /// and the record, registers its key, and returns that Node index, so the section's opening
        /// line sits at the returned index + 1. Embedded sections are tagged Embedded="True" and
        /// registered with ' - ' and myCurrentRecord appended.
        /// </summary>
        private int MakeNewSection(string name, string ID, string recordName, bool embedded, string currentrecord)
        {
            int currentRecordNo = 0;
            bool foundIt = false;


            // A plain section whose embedded-style key is already registered is reused: the return
            // is one less than the Section line after recordName, keeping the index + 1
            // convention.
            if (!embedded)
            {
                if (myInputSection != null)
                {
                 foreach (string S in myInputSection)
                   {
                     if (S.Contains(name) && S.Contains(recordName.Substring(0, recordName.LastIndexOf('-') + 1)))
                     {
                       if (S == recordName + name + " - " + currentrecord)
                       {
                         foundIt = true;
                         break;
                         }
                       }
                   }
                 }
                     if (foundIt && embedded == false)
                        {
                            if (myInputSection != null)
                            {
                            foreach (string S in myInputSection)
                              {
                                if (S.Contains(name) && S.Contains(recordName.Substring(0, recordName.LastIndexOf('-') - 1)))
                                 {
                                   currentRecordNo = LocateRecord(recordName, name);
                                   if (myOutput[currentRecordNo].Contains("Section")) return currentRecordNo - 1;
                                }
                              }
                           }
                        }
                    }

            if (embedded)
            {
                myNewNodesLocation = LocateNode (recordName, currentrecord);
            }
            else myNewNodesLocation = LocateNode (recordName, currentrecord);

            // LocateNode gives -1 when no node matches, which sends the section to Unrecorded.
            if (myNewNodesLocation >= 3)
            {
                Resize(ref myInputSection);
                if (embedded) myInputSection[myInputSection.Length - 1] = recordName + name + " - " + myCurrentRecord;
                else myInputSection[myInputSection.Length - 1] = recordName + name;
                Resize(ref myOutput);
                Resize(ref myOutput);
                PrepareForRecord(ref myOutput, myNewNodesLocation);
                // The opening line ends with a space; AddRecord matches this whole text, space
                // included, through LocateAend.
                if (embedded) myOutput[myNewNodesLocation + 1] = "<Section Name=\"" + name + "\" id =\"" + ID + "\"  Embedded=\"True\"> ";
                else myOutput[myNewNodesLocation + 1] = "<Section Name=\"" + name + "\" id =\"" + ID + "\"> ";
                myOutput[myNewNodesLocation + 2] = "</Section>";
                return myNewNodesLocation;
            }
            else
            {
                Array.Resize<string>(ref Unrecorded, Unrecorded.Length + 1);
                Unrecorded[Unrecorded.Length - 1] = "<Section Name=\"" + name + "\" id =\"" + ID + "\"> ";
                myOutput[myNewNodesLocation + 2] = "</Section>";
                return myNewNodesLocation;
            }
        }

        /// <summary>
        /// Returns the first index from start, excluding the last line, whose whole text equals
        /// match. A bare name such as 'Recset' becomes '&lt;/Recset&gt;'; text starting with '&lt;'
        /// is matched as given, which lets AddRecord search for a full Section opening line. A
        /// start of -1 gives -1.
        /// </summary>
        private int LocateAend(int start, string match)
        {
            if (start == -1) return -1;

            if (!match.StartsWith("<")) 
                      match = "</" + match + ">";

            for (int position = start; position < myOutput.Length - 1; position++)
            {
                if (myOutput[position] == match)
                    return position;
            }
            return -1;
        }

        /// <summary>
        /// Returns the first Node line whose fourth quote piece, its ReferenceKey, equals match + '
        /// - ' + currentRecord, or match alone when it already contains ' - '. '&lt;Node
        /// Name="Zone" ReferenceKey="Zone - 3"&gt;' gives 'Zone - 3'. EmbeddedNode lines also
        /// contain 'Node Name=' and are checked the same way; the last line is never checked.
        /// </summary>
        private int LocateNode(string match, string currentRecord)
        {
            for (int position = 0; position < myOutput.Length - 1; position++)
            {
                if (!match.Contains(" - "))
                {
                    if (myOutput[position].Contains("Node Name=") && myOutput[position].Split('"')[3] == match + " - " + currentRecord)
                    {
                        return position;
                    }
                }
                else
                {
                    if (myOutput[position].Contains("Node Name=") && myOutput[position].Split('"')[3] == match)
                    {
                        return position;
                    }
                }
            }

            return -1;
        }
        //===============================================================

        public void AddRadioProfiles()
        {
            // Inserts each line of the profiles resource right after the line carrying
            // RadioProfilesFeatureID, locating it again for every line, so the resource lines end
            // up in reverse order below it.
            string radioProfileSelectorline;
            int location = 0;

            StreamReader myDef_Radio_Preofiles = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuareTix.Def_RadioProfiles.txt"));

            while ((radioProfileSelectorline = myDef_Radio_Preofiles.ReadLine()) != null)
            {
                location = LocateRecord(RadioProfilesFeatureID);
                Array.Resize<string>(ref myOutput, myOutput.Length + 1);
                for (int i = myOutput.Length - 1; i > location; i--)
                {
                    myOutput[i] = myOutput[i - 1];
                }
                myOutput[location + 1] = radioProfileSelectorline;

            }
            myDef_Radio_Preofiles.Close();

            location = 4;
            Array.Resize<string>(ref myOutput, myOutput.Length + 1);
            for (int i = myOutput.Length - 1; i >= location; i--)
            {
                myOutput[i] = myOutput[i - 1];
            }

            myOutput[3] = "<Header>XTS_CP_" + Form1.cpVersionPat + "_CCCT_R04.00.00_VMode:" + Form1.valueValidationMode + "</Header>";
            // When Form1.deleteLOG is set, the log folder and everything in it are deleted before
            // the final write, and Form1.logDirectoryCreated is cleared.
            if(Form1.deleteLOG)
                  {
                    DirectoryInfo myLogDir = new DirectoryInfo(Form1.myLogFilesLocation);
                    myLogDir.Delete(true);
                    Form1.logDirectoryCreated = false;
                  }
            // Final write to the output folder; the current line count becomes part of the file
            // name.
            Print(myOutput.Length, null);
            // Leaves five null slots; Init rebuilds the skeleton.
            myOutput = new string[5];
        }

        //calls Embedded, newLineIDs, Resize, MakeNewNodeS, CreateEmbRec,
        //MakeNewNode, MakeNewSection, CreateEmbNode, and CreateEmbSection
        public void AddRecord()
        {
            // Places each input line's value as a Field inside a Recset, Node and Section path,
            // creating whichever levels are missing; embedded lines get a further EmbeddedRecset,
            // EmbeddedNode and EmbeddedSection path. Each line is compared with the previous one,
            // through the saved record number and first field, to tell whether an embedded line
            // continues the same embedded record. Afterwards the document is rewrapped and the
            // cleanup passes run.
            string FolderInHomeDirectory = null;
            string oldLine = null;
            string recordName = null;
            string currentRecordInput = null;
            bool notInNodeS = true;
            bool notInNode = true;
            bool notInSection = true;
            bool flag = false; //Indicates an embedded section
            int foundIndex = -1;
            int oldOutputLength = 0;
            int oldRecord = 0;
            int dummy1 = 30;
            int Rcount = 1;
            string[] CLRecord = null;
            string oldEmbRecset = null;
            string newEmbRecset = null;
            int tempLocation = 0;
            string savedRecord = null;
            string[] tmpArr2;

            // The input file is read from the folder of the path in Form1.buff: 'C:\in\data.csv'
            // gives 'C:\in\'.
            tmpArr2 = Form1.buff.Split('\\');
            for (int i = 0; i <= tmpArr2.Length - 2; i++)
              {
                FolderInHomeDirectory = FolderInHomeDirectory + tmpArr2[i] + "\\";
              }
           StreamReader myMACK_DataDictionary_CP = new StreamReader(FolderInHomeDirectory + "MACK_FORM1.txt");

            string[] filds = null;
            do
            {
                //Save the current variables into temporarily ones
                oldLine = myLine;
                currentRecordInput = myCurrentRecord;
                oldEmbRecset = newEmbRecset;

                myLine = myMACK_DataDictionary_CP.ReadLine();

                if (myLine != null)
                {
                    filds = myLine.Split('\t');

                    // Default values and radio profile selections are not written as fields.
                    // Selection values go into the two selector arrays, and the inner loop keeps
                    // reading while lines stay skippable; 'Not Found' and 'Does not exist' lines
                    // are skipped only inside such a run. It stops on the next line to process, or
                    // on null.
                    if (filds[filds.Length - 2] == "Default" || filds[filds.Length - 3] == "Radio Profile Selection_T"
                        || filds[filds.Length - 3] == "Radio Profile Selection_C")
                    {
                        if (filds[filds.Length - 3] == "Radio Profile Selection_C")
                        {
                            radioProfileSelector_C[radioProfileSelector_C.Length - 1] = filds[filds.Length - 2];
                            Array.Resize<string>(ref radioProfileSelector_C, radioProfileSelector_C.Length + 1);
                        }

                        if (filds[filds.Length - 3] == "Radio Profile Selection_T")
                        {
                            radioProfileSelector_T[radioProfileSelector_T.Length - 1] = filds[filds.Length - 2];
                            Array.Resize<string>(ref radioProfileSelector_T, radioProfileSelector_T.Length + 1);
                        }

                        do
                        {
                            myLine = myMACK_DataDictionary_CP.ReadLine();
                            if (myLine != null)
                            {
                                filds = myLine.Split('\t');
                                if (filds[filds.Length - 3] == "Radio Profile Selection_C")
                                {
                                       radioProfileSelector_C[radioProfileSelector_C.Length - 1] = filds[filds.Length - 2];
                                       Array.Resize<string>(ref radioProfileSelector_C, radioProfileSelector_C.Length + 1);
                                }

                                if (filds[filds.Length - 3] == "Radio Profile Selection_T")
                                {
                                       radioProfileSelector_T[radioProfileSelector_T.Length - 1] = filds[filds.Length - 2];
                                       Array.Resize<string>(ref radioProfileSelector_T, radioProfileSelector_T.Length + 1);
                                }

                            }
                             } while (myLine != null && (filds[filds.Length - 2] == "Default" || filds[filds.Length - 2] == "Not Found"
                                                         || filds[filds.Length - 1] == "Does not exist" || filds[filds.Length - 3] == "Radio Profile Selection_T" ||
                                                            filds[filds.Length - 3] == "Radio Profile Selection_C"));

                    }

                    if (myLine != null)
                    {
                        if (myLine != null) flag = Embedded(myLine);
                        newEmbRecset = filds[0];

                        CLRecord = null;
                        // The second field is split on 'o': piece 0 is the current record and
                        // piece 2, minus its first character, the total; fewer than two 'o'
                        // characters makes this throw.
                        CLRecord = filds[1].Split('o');
                        myCurrentRecord = CLRecord[0];
                        myTotalRecords = CLRecord[2].Remove(0, 1);

                        // Short lines get one more empty field; Embedded then sees an empty last
                        // field and returns false, so they are handled as plain lines.
                        if (filds.Length < 10)
                        {
                            myLine += "\t";
                            flag = Embedded(myLine);
                        }

                        // Also sets the IDs every registry check below depends on.
                        newLineIDs(myLine);                 //Get mySectionName, myNodeSName and their IDs
                        
                        //Restorewhitespace
                        if (myNodeSName != null) myNodeSName = Form1.RestoreWhiteSpace(myNodeSName);
                        if (mySectionName != null) mySectionName = Form1.RestoreWhiteSpace(mySectionName);
                        //

                        if (myCurrentRecord == currentRecordInput && oldEmbRecset == newEmbRecset && flag == true)      //if it is an embedded section
                            oldRecord++;
                        else
                            oldRecord = 1;

                        // A recset counts as present when its ID is in myInputNodeS; a null ID
                        // always counts as missing.
                        if (myInputNodeS != null) foundIndex = Array.IndexOf(myInputNodeS, myNodesID);

                        if (foundIndex < 0 || (myNodesID == null))
                            notInNodeS = true;
                        else
                            notInNodeS = false;

                        foundIndex = -1;

                        // A continuing embedded line shares the previous line's node; otherwise
                        // the node key is recset ID + 'Recset - N', as MakeNewNode registers it.
                        if (flag == true && oldEmbRecset == newEmbRecset && myCurrentRecord == currentRecordInput)
                        {
                            notInNode = false;
                        }
                        else
                        {
                            recordName = myNodesID + myNodeSName + " - " + myCurrentRecord;
                            if (myInputNode != null) foundIndex = Array.IndexOf(myInputNode, recordName);
                            if (foundIndex >= 0)
                            {
                                notInNode = false;
                            }
                        }

                        foundIndex = -1;

                        // The unbraced if covers the whole if/else below. Keys mirror
                        // MakeNewSection: embedded 'Recset' + 'Section' + ' - N', plain 'Recset -
                        // N' + 'Section'.
                        if (myInputSection != null)

                            if (flag == true)
                                foundIndex = Array.IndexOf(myInputSection, myNodeSName + mySectionName + " - " + myCurrentRecord);
                            else
                                foundIndex = Array.IndexOf(myInputSection, myNodeSName + " - " + myCurrentRecord + mySectionName);

                        if (foundIndex >= 0)
                            notInSection = false;

                        // An existing section in the same record implies its node exists.
                        if (notInSection == false && (myCurrentRecord == currentRecordInput))
                            notInNode = false;


                        if (!flag)
                            myRecordNumberName = myNodeSName + " - " + myCurrentRecord;
                        else
                            myRecordNumberName = myNodeSName;




                        if (notInNodeS)
                        {
                           // After the first recset, a new one goes right after the '</Recset>' of
                           // the previous line's recset; the first uses the starting cursor 3.
                           if (myNewNodesLocation != 3)
                              {
                                myNewNodesLocation = LocateRecord(myOldNodeSName);
                                myNewNodesLocation = LocateAend(myNewNodesLocation, "Recset") + 1;
                              }

                            MakeNewNodeS(myNodeSName, myNodesID, myNewNodesLocation);
                            // Steps onto the '</Recset>' line so the node is inserted inside the
                            // new recset.
                            myNewNodesLocation++;
                            if (!flag) MakeNewNode(myRecordNumberName, myNewNodesLocation);
                            else MakeNewNode(myRecordNumberName, myNewNodesLocation, myCurrentRecord);
                            if (flag) myNewNodesLocation = MakeNewSection(mySectionName, mySectionID, myRecordNumberName, flag, myCurrentRecord);
                            else myNewNodesLocation = MakeNewSection(mySectionName, mySectionID, myRecordNumberName, false, myCurrentRecord);
                            if (flag)
                            {
                                myNewNodesLocation = CreateEmbRec(ref myOutput, myNewNodesLocation, myEmbRecsetName, myEmbRecsetID, myEmbSectionID);
                                myNewNodesLocation = CreateEmbNode(ref myOutput, myNewNodesLocation, myEmbRecsetName);
                                myNewNodesLocation = CreateEmbSection(ref myOutput, myNewNodesLocation, myEmbRecsetName, myEmbSectionID);
                                // CreateRecord writes at position + 1, so one is taken off to put
                                // the field directly after the EmbeddedSection opening line.
                                myNewNodesLocation -= 1;
                            }
                            // The one-slot growth CreateRecord expects; the field name comes from
                            // filds[7] and its value from filds[8].
                            Resize(ref myOutput);
                            CreateRecord(ref myOutput, myNewNodesLocation + 1, filds[7], filds[8]);
                        }
                        else
                        {
                            if (notInNode)
                            {
                                // The recset exists but this record has no node: the node goes
                                // just before the recset's '</Recset>', becoming its last node.
                                // When the recset line is not found, the input line adds nothing.
                                myNewNodesLocation = LocateRecord(myNodeSName);//position
                                if (myNewNodesLocation != -1)
                                {
                                    myNewNodesLocation = LocateAend(myNewNodesLocation, "Recset");   //position added A
                                    if (!flag) MakeNewNode(myRecordNumberName, myNewNodesLocation);
                                    else MakeNewNode(myRecordNumberName, myNewNodesLocation, myCurrentRecord);
                                    if (flag) myNewNodesLocation = MakeNewSection(mySectionName, mySectionID, myRecordNumberName, flag, myCurrentRecord);
                                    else myNewNodesLocation = MakeNewSection(mySectionName, mySectionID, myRecordNumberName, false, myCurrentRecord);
                                    if (flag)
                                    {
                                        myNewNodesLocation = CreateEmbRec(ref myOutput, myNewNodesLocation, myEmbRecsetName, myEmbRecsetID, myEmbSectionID);
                                        myNewNodesLocation = CreateEmbNode(ref myOutput, myNewNodesLocation, myEmbRecsetName);
                                        myNewNodesLocation = CreateEmbSection(ref myOutput, myNewNodesLocation, myEmbRecsetName, myEmbSectionID);
                                        myNewNodesLocation -= 1;
                                    }
                                    Resize(ref myOutput);
                                    CreateRecord(ref myOutput, myNewNodesLocation + 1, filds[7], filds[8]);
                                }
                            }
                            else
                            {
                                if (notInSection)
                                {


                                    // The node exists but not the section: the section is added
                                    // right after the node's opening line, followed by the
                                    // embedded levels for embedded lines.
                                    if (flag)
                                    {
                                        myNewNodesLocation = MakeNewSection(mySectionName, mySectionID, myRecordNumberName, flag, myCurrentRecord);
                                        myNewNodesLocation = CreateEmbRec(ref myOutput, myNewNodesLocation, myEmbRecsetName, myEmbRecsetID, myEmbSectionID);
                                        myNewNodesLocation = CreateEmbNode(ref myOutput, myNewNodesLocation, myEmbRecsetName);
                                        myNewNodesLocation = CreateEmbSection(ref myOutput, myNewNodesLocation, myEmbRecsetName, myEmbSectionID);
                                        myNewNodesLocation -= 1;
                                    }
                                    else
                                        myNewNodesLocation = MakeNewSection(mySectionName, mySectionID, myRecordNumberName, false, myCurrentRecord);
                                    Resize(ref myOutput);
                                    CreateRecord(ref myOutput, myNewNodesLocation + 1, filds[7], filds[8]);
                                }
                                else
                                {




                                    // Every level exists, so only the field's place inside the
                                    // existing structure is needed.
                                    if (flag)
                                    {
                                        savedRecord = myCurrentRecord;
                                        Rcount = 0;
                                        // A continuing embedded line starts from the
                                        // EmbeddedRecset line under this record's node; otherwise
                                        // from this record's embedded Section opening line,
                                        // matched as whole text.
                                        if (myCurrentRecord == currentRecordInput && oldEmbRecset == newEmbRecset)

                                        {

                                            myNewNodesLocation = LocateRecord(myNodeSName + " - " + myCurrentRecord, myEmbRecsetName);
                                        }

                                        else
                                        {
                                            myNewNodesLocation = LocateRecord(myNodeSName, myNodeSName + " - " + myCurrentRecord);
                                            myNewNodesLocation = LocateAend(myNewNodesLocation, "<Section Name=\"" + mySectionName + "\" id =\"" + mySectionID + "\"  Embedded=\"True\"> ");
                                        }
                                        // Temporarily holds oldRecord so the loop stops at the
                                        // oldRecord-th '</EmbeddedSection>' after the start: for
                                        // oldRecord 2 the first pass finds one closing tag (Rcount
                                        // 1) and the second pass the next (Rcount 2).
                                        myCurrentRecord = oldRecord.ToString();
                                        do
                                        {
                                            myNewNodesLocation++;
                                            myNewNodesLocation = LocateAend(myNewNodesLocation, "EmbeddedSection");   //position added A
                                            Rcount++;
                                        } while (Rcount != Convert.ToInt16(myCurrentRecord) && (myNewNodesLocation != -1));

                                        myCurrentRecord = savedRecord;
                                        tempLocation = myNewNodesLocation;




                                        // A closing tag beyond this embedded recset's
                                        // '</EmbeddedRecset>' counts as not found.
                                        if (myNewNodesLocation > LocateAend(LocateRecord(myNodeSName + " - " + myCurrentRecord, myEmbRecsetName), "EmbeddedRecset"))
                                        {
                                            myNewNodesLocation = -1;
                                        }



                                        // No EmbeddedSection for this count yet: an EmbeddedNode
                                        // and EmbeddedSection are added just before the recset's
                                        // '</EmbeddedRecset>'; the -1 makes CreateEmbNode, which
                                        // inserts after its position, land ahead of that closing
                                        // tag.
                                        if (myNewNodesLocation == -1)
                                        {
                                            if (myCurrentRecord == currentRecordInput && myOldNodeSName == myNodeSName)
                                            {

                                                myNewNodesLocation = LocateRecord(myNodeSName + " - " + myCurrentRecord, myEmbRecsetName);
                                            }

                                            else
                                            {
                                                // Passing the name as both arguments returns the
                                                // first line containing it.
                                                myNewNodesLocation = LocateRecord(myEmbRecsetName, myEmbRecsetName);
                                            }
                                            myNewNodesLocation = LocateAend(myNewNodesLocation,
                                            "EmbeddedRecset") - 1;
                                            myNewNodesLocation = CreateEmbNode(ref myOutput, myNewNodesLocation, myEmbRecsetName);

                                            myNewNodesLocation = CreateEmbSection(ref myOutput, myNewNodesLocation, myEmbRecsetName, myEmbSectionID);
                                            myNewNodesLocation -= 1;
                                        }
                                        else
                                        {
                                            // With the closing tag found at C, C - 2 makes
                                            // CreateRecord insert at C, so the field becomes the
                                            // last one in that embedded section.
                                            myNewNodesLocation -= 2;
                                        }
                                    }
                                    else
                                    {
                                        // The cursor is the Section opening line, so CreateRecord
                                        // at cursor + 1 places the new field directly after the
                                        // section's first field.
                                        myNewNodesLocation = LocateRecord(myRecordNumberName, mySectionName);
                                    }
                                    Resize(ref myOutput);
                                    CreateRecord(ref myOutput, myNewNodesLocation + 1, filds[7], filds[8]);
                                }
                            }
                        }

                    }
                }
                    // Bookkeeping for the next line; the saved recset name decides where a new
                    // recset is placed.
                    typeOfUCL = mySectionName;
                    foundIndex = -1;
                    myOldNodeSName = myNodeSName;
                    notInNodeS = true;
                    notInNode = true;
                    notInSection = true;
                    if (0 < myOutput.Length - oldOutputLength - dummy1 || myOutput.Length - oldOutputLength - dummy1 < 9 && myOutput.Length - oldOutputLength - dummy1 > 0)
                    {
                        oldOutputLength = myOutput.Length;
                        dummy1 += 1;
                    }

            } while (myLine != null);
            myMACK_DataDictionary_CP.Close();
            myMACK_DataDictionary_CP.Dispose();

            // Moves each line from index 3 down one, overwriting the inner '<Root>' at index 2;
            // with the resize below this drops that line and one closing '</Root>'.
            for (int i = 3; i < myOutput.Length - 1; i++)
            {
                myOutput[i - 1] = myOutput[i];
                // The DOS Coast Time value is reparsed and rewritten: '<Field Name= "...Time"
                // >0.50</Field>' becomes '<Field Name= "...Time">0.5</Field>', the space before
                // '>' trimmed. Conversion uses the current culture both ways, and a non-numeric
                // value throws.
                if (myOutput[i - 1].Contains("Data Operated Squelch Enable DOS Coast Time"))
                {
                    filds = myOutput[i - 1].Split('>');
                    filds[2] += filds[1].Substring(filds[1].IndexOf('<'));
                    filds[1] = filds[1].Substring(0, filds[1].IndexOf('<'));
                    double temp = Convert.ToDouble(filds[1]);
                    filds[1] = temp.ToString();
                    myOutput[i - 1] = filds[0].Trim() + ">" + filds[1] + filds[2] + ">";
                }
            }

            Array.Resize<string>(ref myOutput, myOutput.Length - 2);

            ModifyValue("index", "conv_sys");
            ModifyValue("index", "zone_ch"); 

            // Resize grows here only if the cursor is still above 2. PrepareForRecord(3) with the
            // writes to indexes 1 to 3 keeps the declaration at 0 and puts '<import_export_doc>',
            // '<Version>' and the Root line ahead of the content, which moves down two places.
            Resize(ref myOutput);
            Resize(ref myOutput);

            PrepareForRecord(ref myOutput, 3);
            myOutput[1] = "<import_export_doc>";
            myOutput[2] = "<Version>1</Version>";
            myOutput[3] = "<Root ExportedAllFeatures=\"True\" ConverterGenerated=\"True\">";
            // One more slot, for the closing document tag.
            Resize(ref myOutput);
            myOutput[myOutput.Length - 1] = "</import_export_doc>";

            // Each stage writes a log copy named with the current line count; a stage that leaves
            // the count unchanged overwrites the previous copy.
            Print(myOutput.Length, Form1.myLogFilesLocation);
            EliminateDuppedUCLCallIds();
            EliminateBlankPhoneNfromUCL();
            Print(myOutput.Length, Form1.myLogFilesLocation);
            DeleteTRK_FreqOpt();
            Print(myOutput.Length, Form1.myLogFilesLocation);
        }
        //========
        private int MakeUniqe(ref string[] myArray)
        {
            // Renames the last element until no other element equals it and returns the suffix
            // number used, 0 if it was unique. ['a','b','a'] becomes ['a','b','a_1'] and returns
            // 1. A name already containing '_' has its text after the last '_' replaced, so
            // ['x_1','x_1'] passes through 'x_1' again and ends as 'x_2'. Elements must not be
            // null.
            int num = 0;
            string myStr;
            int tempNum;
            bool found = true;
            myStr = myArray[myArray.Length - 1];
            do
            {
                tempNum = num;
                int i = 0;
                foreach (string S in myArray)
                {
                    if (S.Equals(myStr) && i != myArray.Length - 1)
                    {
                        num++;
                        if (myStr.Contains("_"))
                            myArray[myArray.Length - 1] = myStr = myStr.Substring(0, myStr.LastIndexOf('_')) + "_" + num.ToString();
                        else
                            myArray[myArray.Length - 1] = myStr = myArray[myArray.Length - 1] + "_" + num.ToString();
                    }
                    i++;
                }
                if (tempNum.Equals(num)) found = false;
            } while (found);
            return num;
        }

        /// <summary>
        /// Snaps a number to the grid min_value, min_value + step, up to max_value, and returns it
        /// as text. The value is truncated to int, then compared with the first grid point above it
        /// and the one before; ties go to the lower point. With step 5 from 0 to 30, '18' gives
        /// '20' and '17.9' gives '15', since 17 is 2 from 15 and 3 from 20.
        /// </summary>
        private string StepValue(string value, int step, int min_value, int max_value)
        {
            bool foundAbove = false;
            bool lastOne = false;
            double stringInDouble;
            int intValue;
            int intValue1 = 0;
            int intValue2 = 0;
            try
            {
                stringInDouble = Convert.ToDouble(value);
            }
            catch
            {
                return "invalid";
            }
            intValue = (int)stringInDouble;
            for (int i = min_value; i <= max_value; i += step)
            {
                if (i > intValue)
                {
                    foundAbove = true;
                    intValue2 = i;
                    intValue1 = i - step;
                    break;
                }
                // Once no grid point lies above the value, 'maxout' is returned if the loop
                // reached max_value exactly, else 'invalid'; non-numeric text also gives
                // 'invalid'.
                if (i == max_value) lastOne = true;
            }
            if (foundAbove)
            {
                if ((intValue - intValue1) > (intValue2 - intValue))
                    return intValue2.ToString();
                else
                    return intValue1.ToString();
            }
            else
            {
                if (lastOne)
                {
                    return "maxout";
                }
                else
                {
                    return "invalid";
                }
            }
        }








        /// <summary>
        /// Writes myOutput to an XML file named from Form1.myOutputName without '.csv' plus k. With
        /// location null it goes to myOutputLocation and repeated sections are regrouped; otherwise
        /// it goes to location with a 'Log_' prefix.
        /// </summary>
        private void Print(int k, string location)
        {
            StreamWriter myOut;
            bool notInNode = true;
            string[] EmbUCL_Buffer = { null };
            string[] eachRecord = { null };
            string eachNodeS = null;
            string[] tempArry = { null };
            if (location == null)
                myOut = new StreamWriter(myOutputLocation + "\\" + Form1.myOutputName.Replace(".csv", "") + k + ".xml");
            else
                myOut = new StreamWriter(location + "\\Log_" + Form1.myOutputName.Replace(".csv", "") + k + ".xml");

            // First pass, final output only: per Node, collects into tempArry the section ids seen
            // twice as plain sections or both as plain and embedded ones. The id is the fourth
            // quote piece of a Section line, ' 105' in '<Section Name="General" id =" 105">'.
            if (location == null)
            {

                foreach (string item in myOutput)
                {
                    // On the first line after a Node closes, ids present in both buffers are
                    // copied to tempArry and both buffers reset.
                    if (notInNode && eachRecord.Length != 1 || notInNode && EmbUCL_Buffer.Length != 1)
                    {
                        foreach (string y in eachRecord)
                        {
                            foreach (string x in EmbUCL_Buffer)
                            {
                                if (y == x && y != null)
                                {
                                    tempArry[tempArry.Length - 1] = y;
                                    Array.Resize<string>(ref tempArry, tempArry.Length + 1);
                                }
                            }
                        }
                        eachRecord = new string[1];
                        EmbUCL_Buffer = new string[1];
                    }
                    if (item.Contains("</Node>")) notInNode = true;
                    if (item.Contains("<Node Name=")) notInNode = false;
                    if (item.Contains("Section Name="))
                    {
                        eachNodeS = item.Split('"')[3];
                        if (item.Contains("Embedded") && Array.IndexOf(EmbUCL_Buffer, eachNodeS) < 0)
                        {
                            EmbUCL_Buffer[EmbUCL_Buffer.Length - 1] = eachNodeS;
                            Array.Resize<string>(ref EmbUCL_Buffer, EmbUCL_Buffer.Length + 1);
                        }
                        else
                        {
                            if (!item.Contains("Embedded"))
                            {
                                if (Array.IndexOf(eachRecord, eachNodeS) < 0)
                                {
                                    eachRecord[eachRecord.Length - 1] = eachNodeS;
                                    Array.Resize<string>(ref eachRecord, eachRecord.Length + 1);
                                }
                                else
                                {
                                    tempArry[tempArry.Length - 1] = eachNodeS;
                                    Array.Resize<string>(ref tempArry, tempArry.Length + 1);
                                }
                            }
                        }
                    }
                }
            }
            // Second pass: lines of sections whose id is in tempArry are held back instead of
            // written. For log output tempArry holds only null, so every line is written as it
            // stands.
            eachRecord = new string[1];
            string[] SpecialEmbUCL_Buffer = { null };
            string[] SpecialEmbUCL_Buffer1 = { null };
            string[] SpecialEmbUCL_Buffer2 = { null };
            string[] SpecialEmbUCL_Buffer3 = { null };
            string[] tempEachRecord = { null };
            string[] tempEmbUCL_Buffer = { null };
            string[] tempEmbUCL_Buffer1 = { null };
            string[] tempEmbUCL_Buffer2 = { null };
            string[] tempEmbUCL_Buffer3 = { null };
            int multiRecordPosition = 0;
            int positionALL = 0;
            string[] startInALine = { null };
            string[] tempStartInALine = { null };
            bool EmbedF = false;
            bool EmbedFB = false;
            foreach (string item in myOutput)
            {
                if (item.Contains("<Section Name="))
                {
                    eachNodeS = item.Split('"')[3];
                    // tempArry ids are matched in order; each newly matched id takes the next of
                    // up to four buffer slots, its slot being its index in tempStartInALine.
                    if (eachNodeS == tempArry[multiRecordPosition] && Array.IndexOf(tempStartInALine, eachNodeS) < 0)
                    {
                        multiRecordPosition++;
                        EmbedF = true;
                        tempStartInALine[tempStartInALine.Length - 1] = eachNodeS;
                        Array.Resize<string>(ref tempStartInALine, tempStartInALine.Length + 1);
                    }
                    if (Array.IndexOf(tempStartInALine, eachNodeS) >= 0) EmbedF = true;
                    positionALL = Array.IndexOf(tempStartInALine, eachNodeS);
                }

                // At the Node's end the held sections are written before '</Node>': each slot's
                // embedded buffer is written with the plain buffer's Field lines placed just
                // before its '</Section>', and a slot with no embedded buffer writes its plain
                // buffer as is. All buffers then reset.
                if (item.Contains("</Node>"))
                {
                    for (int i = 1; i <= tempStartInALine.Length - 1; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                tempEachRecord = tempEmbUCL_Buffer;
                                eachRecord = SpecialEmbUCL_Buffer;
                                break;
                            case 2:
                                tempEachRecord = tempEmbUCL_Buffer1;
                                eachRecord = SpecialEmbUCL_Buffer1;
                                break;
                            case 3:
                                tempEachRecord = tempEmbUCL_Buffer2;
                                eachRecord = SpecialEmbUCL_Buffer2;
                                break;
                            case 4:
                                tempEachRecord = tempEmbUCL_Buffer3;
                                eachRecord = SpecialEmbUCL_Buffer3;
                                break;
                        }
                        if (tempEachRecord.Length != 1)
                        {
                            foreach (string specialLUCL in tempEachRecord)
                            {
                                if (specialLUCL != null && specialLUCL != "</Section>")
                                    myOut.WriteLine(specialLUCL);
                                else
                                {
                                    if (specialLUCL != null && eachRecord.Length != 1)
                                    {
                                        foreach (string EmbUCL in eachRecord)
                                        {
                                            if (EmbUCL != null && EmbUCL.Contains("<Field Name="))
                                                myOut.WriteLine(EmbUCL);
                                        }
                                        myOut.WriteLine(specialLUCL);
                                    }
                                    else
                                    {
                                        if (specialLUCL != null)
                                            myOut.WriteLine(specialLUCL);
                                    }

                                }
                            }
                        }
                        else
                        {

                            foreach (string specialLUCL in eachRecord)
                            {
                                if (specialLUCL != null)
                                    myOut.WriteLine(specialLUCL);
                            }
                            eachRecord = new string[1];
                        }
                    }
                    eachRecord = new string[1];
                    tempEachRecord = new string[1];
                    tempStartInALine = new string[1];
                    SpecialEmbUCL_Buffer = new string[1];
                    SpecialEmbUCL_Buffer1 = new string[1];
                    SpecialEmbUCL_Buffer2 = new string[1];
                    SpecialEmbUCL_Buffer3 = new string[1];
                    tempEmbUCL_Buffer = new string[1];
                    tempEmbUCL_Buffer1 = new string[1];
                    tempEmbUCL_Buffer2 = new string[1];
                    tempEmbUCL_Buffer3 = new string[1];
                    startInALine = new string[1];
                }
                // While a section is held, lines go to the embedded buffer once any line
                // containing 'Embedded' is seen (EmbedFB), and to the plain buffer otherwise.
                if (EmbedF)
                {



                    switch (positionALL + 1)
                    {
                        case 1:
                            if (SpecialEmbUCL_Buffer.Length != 1 && eachRecord[0] == null && (item.Contains("Embedded") == false && EmbedFB == false))
                                eachRecord = SpecialEmbUCL_Buffer;
                            if (tempEmbUCL_Buffer.Length != 1 && tempEachRecord[0] == null && (item.Contains("Embedded") == true || EmbedFB == true))
                                tempEachRecord = tempEmbUCL_Buffer;
                            break;
                        case 2:
                            if (tempEmbUCL_Buffer1.Length != 1 && tempEachRecord[0] == null && (item.Contains("Embedded") == true || EmbedFB == true))
                                tempEachRecord = tempEmbUCL_Buffer1;
                            if (SpecialEmbUCL_Buffer1.Length != 1 && eachRecord[0] == null && (item.Contains("Embedded") == false && EmbedFB == false))
                                eachRecord = SpecialEmbUCL_Buffer1;
                            break;
                        case 3:
                            if (tempEmbUCL_Buffer2.Length != 1 && tempEachRecord[0] == null && (item.Contains("Embedded") == true || EmbedFB == true))
                                tempEachRecord = tempEmbUCL_Buffer2;
                            if (SpecialEmbUCL_Buffer2.Length != 1 && eachRecord[0] == null && (item.Contains("Embedded") == false && EmbedFB == false))
                                eachRecord = SpecialEmbUCL_Buffer2;
                            break;
                        case 4:
                            if (tempEmbUCL_Buffer3.Length != 1 && tempEachRecord[0] == null && (item.Contains("Embedded") == true || EmbedFB == true))
                                tempEachRecord = tempEmbUCL_Buffer3;
                            if (SpecialEmbUCL_Buffer3.Length != 1 && eachRecord[0] == null && (item.Contains("Embedded") == false && EmbedFB == false))
                                eachRecord = SpecialEmbUCL_Buffer3;
                            break;
                    }

                    if (item.Contains("Embedded") || EmbedFB)
                    {
                        tempEachRecord[tempEachRecord.Length - 1] = item;
                        Array.Resize<string>(ref tempEachRecord, tempEachRecord.Length + 1); EmbedFB = true;

                    }
                    else
                    {
                        if (Array.IndexOf(startInALine, eachNodeS) < 0)
                        {
                            eachRecord[eachRecord.Length - 1] = item;
                            Array.Resize<string>(ref eachRecord, eachRecord.Length + 1);
                        }
                        else
                        {
                            // A later plain occurrence of an id already closed in this node merges
                            // into the first: its Field lines are slotted before the stored
                            // '</Section>', and its Section lines are dropped.
                            if (item.Contains("Section") == false)
                            {
                                eachRecord[eachRecord.Length - 1] = eachRecord[eachRecord.Length - 2];
                                eachRecord[eachRecord.Length - 2] = item;
                                Array.Resize<string>(ref eachRecord, eachRecord.Length + 1);
                            }
                        }
                    }
                }

                if (EmbedF == false)
                    myOut.WriteLine(item);  //print start

                // At a held plain section's close its buffer is saved into the slot and the id
                // marked as started.
                if (item.Contains("</Section>") && EmbedF != false && EmbedFB == false)
                {
                    switch (positionALL + 1)
                    {
                        case 1:
                            SpecialEmbUCL_Buffer = eachRecord;
                            break;
                        case 2:
                            SpecialEmbUCL_Buffer1 = eachRecord;
                            break;
                        case 3:
                            SpecialEmbUCL_Buffer2 = eachRecord;
                            break;
                        case 4:
                            SpecialEmbUCL_Buffer3 = eachRecord;
                            break;
                    }
                    if (Array.IndexOf(startInALine, eachNodeS) < 0 && positionALL + 1 > startInALine.Length)
                        Array.Resize<string>(ref startInALine, positionALL + 1);
                    startInALine[positionALL] = eachNodeS;
                    eachRecord = new string[1];
                    EmbedF = false;
                }
                // At a held embedded section's close its buffer is saved into the slot and both
                // hold flags clear.
                if (item.Contains("</Section>") && EmbedF != false && EmbedFB == true)
                {
                    switch (positionALL + 1)
                    {
                        case 1:
                            tempEmbUCL_Buffer = tempEachRecord;
                            break;
                        case 2:
                            tempEmbUCL_Buffer1 = tempEachRecord;
                            break;
                        case 3:
                            tempEmbUCL_Buffer2 = tempEachRecord;
                            break;
                        case 4:
                            tempEmbUCL_Buffer3 = tempEachRecord;
                            break;
                    }
                    tempEachRecord = new string[1];
                    EmbedF = false;
                    EmbedFB = false;
                }
            }
            myOut.Close();
        }
        //–––––––––––––––––––––––––
        public string Location(string location)
        {
            // Splits location on '+': a first part longer than one character is the output folder;
            // otherwise the folder is the last part's directory plus a fixed subfolder, created
            // here. Either way the last path segment becomes Form1.myOutputName. '+C:\data\in.csv'
            // gives 'C:\data\MACK_XML_CP' and name 'in.csv'; 'D:\out+C:\data\in.csv' gives
            // 'D:\out'.
            string[] splitters;
            string[] subDirectorySplitters;

            splitters = location.Split('+');
            subDirectorySplitters = null;
            if (splitters[0].Length > 1)
            {
                myOutputLocation = splitters[0];
                subDirectorySplitters = (splitters[splitters.Length - 1]).Split('\\');
            }
            else
            {
                subDirectorySplitters = (splitters[splitters.Length - 1]).Split('\\');
                myOutputLocation = null;
                foreach (string s in subDirectorySplitters)
                {
                    if (s != subDirectorySplitters[subDirectorySplitters.Length - 1])
                        myOutputLocation += s + "\\";
                    else
                        myOutputLocation += "MACK_XML_CP";
                }
                try
                {
                    DirectoryInfo myDirectoryInfo = new DirectoryInfo(myOutputLocation);
                    myDirectoryInfo.Create();
                }
                catch
                {
                    // A failed creation only shows a message box; the folder path is still
                    // returned.
                    MessageBox.Show(" Can't create subdirectory in " + myOutputLocation);
                }
            }

            Form1.myOutputName = subDirectorySplitters[subDirectorySplitters.Length - 1];
            return myOutputLocation;
        }
    }
}
