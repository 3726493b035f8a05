/*
 * Converts parallel per-alias columns into tab-separated call list and hot list rows, groups the
 * rows by their first field, sorts the groups and writes them to the StreamWriter given to the
 * constructor. The constructor copies the eight columns and prepares empty groups. CreateUCL then
 * loads the trunking system types, buffers a contact row per new alias and its ID rows through
 * CreatContact and CreateIDrecords, runs CreateHotList, buffers phone contacts, and finally prints
 * outHotList and then outUCL. Every row goes through Buffer, and only PrintBuffer writes to the
 * output. HotListName must run before HotListFields, because it refills callListIndexes, the row
 * list HotListFields walks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace QuareTix
{
    //buffers output to source Codeplug XML file
    public class UCL_Creator
    {
        /// <summary>
        /// Row numbers, as strings, of the myUCLdata rows that share one call list index and one
        /// personality type. HotListName refills it and HotListFields skips the null slots that are
        /// left over. It has one slot per data row, so it can hold every row at once.
        /// </summary>
        private string[] callListIndexes;
        /// <summary>
        /// Aliases that already have a contact row, in creation order. Slot n holds the alias whose
        /// Contact Name row is numbered n + 1, which is how CreateUCL turns a found position into a
        /// contact number.
        /// </summary>
        private string[] namesUCL;
        /// <summary>
        /// Eight parallel columns indexed by the same row number. The constructor stores the
        /// caller's column arrays here, so the caller and this class share those arrays.
        /// </summary>
        private string[][] myUCLdata = new string[8][];
        //myUCLdata[0] = aliases as string
        //myUCLdata[1] = type of personality as string: ASTRO, MDC, Trunking, or Type II Trunking
        //myUCLdata[2] = call IDs per alias as string
        //myUCLdata[3] = call type per alias as string: IND or GRP
        //myUCLdata[4] = hotlist name as string
        //myUCLdata[5] = index to call list
        //myUCLdata[6] = system number as string
        //myUCLdata[7] = Default calllist recNums
        private StringBuilder[][] outUCL = new StringBuilder[14][];
        /// <summary>
        /// Row groups for Buffer. Each group keeps its key, the first tab field of its rows, in
        /// slot 0 and one row in each later slot. outUCL has 14 groups and outHotList 18, and
        /// PrintBuffer tells them apart by checking Length &lt; 15, so the two sizes must stay on
        /// either side of 15. When every group is claimed and none has a row's key, that row is not
        /// stored.
        /// </summary>
        private StringBuilder[][] outHotList = new StringBuilder[18][];
        /// <summary>
        /// Scratch row text reused by every method that builds a row before handing it to Buffer.
        /// </summary>
        private string temp_line = null; //Output to source Codeplug XML file
        private int hotlistsASTRO = 1;
        private int hotlistsMDC = 1;
        private int hotlistsTRK = 1;
        private int hotlistsTII = 1;
        /// <summary>
        /// Trunking system type values, one per system in read order. CreateUCL fills it and
        /// GetSysName counts through it to turn a per-type system number into a position.
        /// </summary>
        private string[] trkType = new string[1];//The trk sys type. either ASTRO 25 or Type II Trunking
        /// <summary>
        /// Running numbers per personality type, used only to label skipped rows in the validation
        /// report. CreateIDrecords resets one to 1 when consecutive rows of that type change hot
        /// list name.
        /// </summary>
        private int ccAstro = 1;
        private int ccMDC = 1;
        private int cctTrnk = 1;
        private int ccTypeII = 1;

        /// <summary>
        /// Receives the out argument of every Form1.IDDBtoPatrValue call; its content is not read
        /// in this class.
        /// </summary>
        private string[] dmmy = new string[8];
        private StreamWriter localOutput;
        /// <summary>
        /// During the search in CreateUCL this holds the alias's position in namesUCL, then its
        /// 1-based contact number, which CreateIDrecords uses as the row number of the ID rows. The
        /// value carries over to the next alias as that search's starting point.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Current data row in CreateUCL, read by CreateIDrecords for every column lookup.
        /// CreateHotList and HotListFields declare their own line locals that hide it.
        /// </summary>
        private int line = 0;
        /// <summary>
        /// Number of contacts created so far, which is also the next free slot in namesUCL.
        /// </summary>
        private int record = 0;
        /// <summary>
        /// Scratch values passed by ref to Form1.IDDBtoPatrValue. Callers reset them before each
        /// call, since the call can change them.
        /// </summary>
        private string dmy1 = null, dmy2 = null;

        /// <summary>
        /// Each table pairs a name (array 0) with the number of times it has been placed in a hot
        /// list of that kind (array 1, as a string). The last slot of both arrays is an empty
        /// placeholder that is filled when a name is first used, after which both arrays grow by
        /// one. The tables live as long as the object, so counts carry across all hot lists of a
        /// type.
        /// </summary>
        private string[][] ctASTRO = new string[2][]; //ASTRO hot list contact-reccounter table.
        private string[][] ctMDC = new string[2][]; //MDC hot list contact-reccounter table.
        private string[][] ctTRNK = new string[2][]; //Trunking hot list contact-reccounter table.
        private string[][] ctT2 = new string[2][]; //Type II Trunking hot list contact-reccounter table.
        private string[][] ctPh = new string[2][]; //Phone hot list PAT to MACK number cross reference table
        //ctAstro[0] stores contact names
        //ctASTRO[1] stores # of times call ID has been recycled and number to append to "CNV-1" + # (ccAstro)
        //ctMDC[0] stores contact names
        //ctMDC[1] stores # of times call ID has been recycled and number to append to hot list name
        //ctTRNK[0] stores contact names
        //ctTRNK[1] stores # of times call ID has been recycled and number to append to hot list name
        //ctT2[0] stores contact names
        //ctT2[1] stores # of times call ID has been recycled and number to append to hot list name
        public UCL_Creator(string[][] myUCLData, StreamWriter Output)
        {
            int i;
            // Only the first eight columns of the argument are taken, so it must have at least
            // eight.
            for (i = 0; i < myUCLdata.Length; i++)
            {
                myUCLdata[i] = myUCLData[i];
            }
            // Each group starts as a single empty StringBuilder, which Buffer reads as an
            // unclaimed group.
            for (i = 0; i < outUCL.Length; i++)
            {
                outUCL[i] = new StringBuilder[1];
                outUCL[i][0] = new StringBuilder();
            }
            for (i = 0; i < outHotList.Length; i++)
            {
                outHotList[i] = new StringBuilder[1];
                outHotList[i][0] = new StringBuilder();
            }
            
            localOutput = Output;
            // Both arrays get one slot per data row, the most contacts or matching rows one run
            // can need.
            namesUCL = new string[myUCLData[1].Length];
            callListIndexes = new string[myUCLData[1].Length];
            // Each table starts with a single null slot. Convert.ToInt16 of a null string returns
            // 0, so the first count written for a name is "1".
            ctASTRO[0] = new string[1];
            ctASTRO[1] = new string[1];
            ctMDC[0] = new string[1];
            ctMDC[1] = new string[1];
            ctTRNK[0] = new string[1];
            ctTRNK[1] = new string[1];
            ctT2[0] = new string[1];
            ctT2[1] = new string[1];
            ctPh[0] = new string[1];
            ctPh[1] = new string[1];
        }//constructor

        /// <summary>
        /// Runs the whole conversion: load trunking system types, buffer contacts and ID records
        /// per alias, build hot lists, add phone contacts, then print both buffers. line, trkType
        /// and dmy2 are reset on entry, but record, index, namesUCL and the ct tables keep their
        /// values from the constructor or an earlier call.
        /// </summary>
        public void CreateUCL()
        {
            line = 0;
            bool skipHotList = false;
            trkType = new string[1];
            int k = 1;
            dmy2 = null;
            string TrkSys = null; 
            // Reads the trunking system type for k = 1, 2, and so on until the value "Default"
            // comes back. Each value goes into the last slot, and then the array grows by one
            // empty slot.
            while (TrkSys != "Default")
            {
                dmy1 = null;
                TrkSys = Form1.IDDBtoPatrValue("LISTINFO_TRK_SYS_PATH_TRK_SYS_TYPE_+_Trunking System", ref Form1.buff, ref dmy1, k.ToString(), ref dmy2, ref dmy1, ref dmy2, false, out dmmy);
                trkType[trkType.Length - 1] = TrkSys;
                Array.Resize(ref trkType, trkType.Length + 1);
                k++;
            }
            // Drops the "Default" value and the empty slot after it. For example, reads of "ASTRO
            // 25", "II" and "Default" leave {"ASTRO 25", "II", "Default", null}, which shrinks to
            // {"ASTRO 25", "II"}.
            Array.Resize(ref trkType, trkType.Length - 2);

            // Data is column 0, so each alias and line advance together, and line indexes the
            // other columns of the same row.
            string[] Data = myUCLdata[0];
            
            foreach (string alias in Data)
            {
                // Once set, skipHotList stays true for the rest of the loop and stops
                // CreateHotList from running at all.
                if (line > 0 && myUCLdata[1][line] == myUCLdata[1][line - 1] && myUCLdata[5][line] == myUCLdata[1][line - 1])
                    skipHotList = true;

                // Rows whose column 7 is "None" get neither a contact row nor ID rows, but line
                // still moves past them.
                if (myUCLdata[7][line] != "None")
                {
                    // Searches namesUCL starting just after the previous index. When a search
                    // finds nothing, index becomes -1, so the next try starts again at slot 0. The
                    // tries limit stops the loop after namesUCL.Length searches.
                    int tries = 0;
                    do
                    {
                        index = Array.IndexOf(namesUCL, alias, index + 1);
                        tries++;
                    } while (index == -1 && tries < namesUCL.Length);

                    // When the alias is not in namesUCL, its contact row is buffered first.
                    // IndexOf + 1 then gives the same number, record + 1, that CreatContact gave
                    // that row, so the ID rows sort beside it.
                    if (index == -1)
                    {
                        CreatContact(alias);
                        index = Array.IndexOf(namesUCL, alias) + 1;
                        CreateIDrecords();
                    }
                    else if (tries < namesUCL.Length)
                    {
                        // When the alias is found, its 0-based position becomes the 1-based
                        // contact number. A repeated alias therefore adds more ID rows under its
                        // existing contact instead of creating a second contact.
                        index++;
                        CreateIDrecords();
                    }
                }

                line++;
            }
            // Hot lists are built once, after all aliases, from UCL_data.myPersInfo rather than
            // inside the alias loop.
            if (!skipHotList) CreateHotList();

            string phoneText = null, category = null, phoneNumber = null;
            int recDataElem = 0, counter = 1, c = 0; 
            // PhPersInfo[0] counts, per contact position, the phones added to an existing contact.
            // PhPersInfo[1] holds the phone texts seen so far. PhPersInfo[2] is the current
            // contact row split at tabs.
            string[][] PhPersInfo = new string[3][];
            PhPersInfo[0] = new string[1];
            PhPersInfo[1] = new string[1];
            PhPersInfo[2] = new string[1];
            int i = 1;
            // Reads phone list entries for counter = 1, 2, and so on until the text is "Default".
            // That last entry still runs through the body, but every Buffer call guarded by
            // Contains("Default") leaves it out.
            while (phoneText != "Default")
            {
                // dmy1 and dmy2 are reset before both reads because they are passed by ref and can
                // come back changed.
                dmy1 = "159";
                dmy2 = null;
                category = "Mobile: ";
                phoneText = Form1.IDDBtoPatrValue("NEW_MACK_FIELD_PHONE_TEXT", ref Form1.buff, ref dmy1, counter.ToString(), ref dmy2, ref dmy1, ref dmy2, false, out dmmy);
                dmy1 = "159";
                dmy2 = null;
                phoneNumber = Form1.IDDBtoPatrValue("STRING_PHN_LST_TBL_PATH_PHN_NUM_GUI", ref Form1.buff, ref dmy1, counter.ToString(), ref dmy2, ref dmy1, ref dmy2, false, out dmmy);
                // A phone text seen before is labelled "Work: ", otherwise "Mobile: ". The first
                // stored name is at slot 0, so any index from 0 counts.
                if (Array.IndexOf(PhPersInfo[1], phoneText) >= 0)
                {
                    category = "Work: ";
                }
                else
                {
                    PhPersInfo[1][PhPersInfo[1].Length - 1] = phoneText;
                    category = "Mobile: ";
                    Array.Resize(ref PhPersInfo[1], PhPersInfo[1].Length + 1);
                }
                recDataElem = 0;
                // Searches the already buffered Contact Name rows for this phone text, limited as
                // contact names are, bare or with "Ph " in front. recDataElem counts rows up to
                // the match. Index 0 of a split row is the key, so only i > 0 counts.
                foreach(StringBuilder outElem in outUCL[0])
                {
                    // outUCL[0] is always the Contact Name group, because a contact row is the
                    // first row any path buffers into outUCL.
                    PhPersInfo[2] = outElem.ToString().Split('\t');
                    i = Array.IndexOf(PhPersInfo[2], UCL_Contact_Name_Constraint(phoneText)); //Contact index
                    if (i < 0)
                    {
                        i = Array.IndexOf(PhPersInfo[2], "Ph " + UCL_Contact_Name_Constraint(phoneText));
                        if (i > 0)
                            phoneText = "Ph " + phoneText;
                    }
                    if (i > 0) break; 
                    recDataElem++;
                }
                // A negative i means no buffered contact has this name. The foreach always visits
                // at least the key slot, so i always comes from a search made for this entry
                // rather than from its earlier value.
                if (i < 0)
                {
                    // A new phone contact is only added while the contact group holds at most 2500
                    // entries; past that, the entry adds no rows.
                    if (outUCL[0].Length <= 2500) 
                    {
                        // The new contact is numbered with the group's current length, which
                        // counts the key slot, so it follows the existing contacts. With the key
                        // and contacts 1 to 3 buffered, Length is 4 and the new row is number 4.
                        // After the unmatched search recDataElem is also 4, so the Category row
                        // below gets the same number.
                        temp_line = "10133\t" + outUCL[0].Length + "outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tGeneral" + "\tContact Name\tPh " + UCL_Contact_Name_Constraint(phoneText) + "\t"; 
                        if (!phoneText.Contains("Default")) Buffer(outUCL,temp_line);
                        // In validation mode, a phone number of a single space is reported as not
                        // imported instead of producing rows; otherwise the number is written as
                        // it is.
                        if (phoneNumber != " " || !Form1.valueValidationMode)
                        {
                            c = Array.IndexOf(ctPh[0], phoneText);

                            // Once the contact row is buffered, the group length minus one is that
                            // contact's number, so the Number row lines up with it.
                            temp_line = "8573\t" + (outUCL[0].Length - 1) + "outofTotUCL\tSTRING_PHN_LST_TBL_PATH_PHN_NUM_GUI\tCall List Configuration\tUnified Call List\t\tPhone Number\tNumber\t" + phoneNumber + "\tPhone Number";
                            if (!phoneText.Contains("Default")) Buffer(outUCL, temp_line);

                            // category.Substring(0, category.Length - 2) removes the trailing
                            // ": ", giving "Mobile" or "Work".
                            temp_line = "11451\t" + recDataElem + "outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tPhone Number\tCategory\t" + category.Substring(0, category.Length - 2) + "\tPhone Number";
                            if (!phoneText.Contains("Default")) Buffer(outUCL, temp_line);

                            temp_line = "PHNHL_CA\t1outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tPhone Hot List\t\tPhone Hot List\tContact\tPh " + UCL_Contact_Name_Constraint(phoneText) + "\tPhone Hot List";
                            if (!phoneText.Contains("Default")) Buffer(outHotList,temp_line);

                            // A text not yet in ctPh fills the placeholder slot, its count becomes
                            // "1", and c is 1. A text already there has its stored count raised,
                            // and c takes the new value: a stored "1" becomes "2" and c is 2. c is
                            // the leading number of the Call ID text below.
                            if (c < 0)
                            {
                                ctPh[0][ctPh[0].Length - 1] = phoneText;
                                ctPh[1][ctPh[1].Length - 1] = (Convert.ToInt16(ctPh[1][ctPh[0].Length - 1]) + 1).ToString();
                                c = 1;
                                Array.Resize(ref ctPh[0], ctPh[0].Length + 1);
                                Array.Resize(ref ctPh[1], ctPh[1].Length + 1);
                            }
                            else
                            {
                                ctPh[1][c] = (Convert.ToInt16(ctPh[1][c]) + 1).ToString();
                                c = Convert.ToInt16(ctPh[1][c]);
                            }

                            temp_line = "PHNHL_CI\t1outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tPhone Hot List\t\tPhone Hot List\tCall ID\t" + c + "-(" + category + phoneNumber + ")" + "\tPhone Hot List";
                            if (!phoneText.Contains("Default")) Buffer(outHotList,temp_line);
                        }
                        else
                        {
                            // The skipped entry is reported twice, once for the call list number
                            // and once for the hot list pair, both keyed by counter.
                            DisplayValReport.AddNewRow("8573", counter.ToString(), "Unified Call List Phone Number List Number", "Not Imported", "Radio Configuration", null, " ",
                                "Phone List", "Number", phoneNumber + "(\" blank \")", null, DisplayValReport.ValidReport, Form1.CPname);
                            DisplayValReport.AddNewRow("8573", counter.ToString(), "Phone Hot List Contact + Call ID", "Not Imported", "Radio Configuration", null, " ",
                                "Phone List", "Number", phoneNumber + "(\" blank \")", null, DisplayValReport.ValidReport, Form1.CPname);
                        }
                    }
                }
                else
                {
                    // The contact already exists at position recDataElem of the contact group. The
                    // loop normally runs its body once. If PhPersInfo[0] is too short, the read
                    // throws, the catch grows the array to cover recDataElem, and the body runs
                    // again.
                    while (true)
                    {
                        try
                        {
                            // A newly grown slot holds null, so the first phone for an existing
                            // contact is written and its count becomes "1". Any later phone for
                            // that contact finds "1" and goes to LogTooManyPhones.txt instead, so
                            // each existing contact gets at most one phone through this branch.
                            if (PhPersInfo[0][recDataElem] != "1")
                            {
                                // These rows use recDataElem as the row number. Contacts are
                                // buffered in number order after the key slot, so a contact's
                                // position in the group equals its number.
                                temp_line = "11451\t" + recDataElem + "outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tPhone Number\tCategory\t" + category.Substring(0, category.Length - 2) + "\tPhone Number";
                                Buffer(outUCL,temp_line);

                                temp_line = "8573\t" + recDataElem + "outofTotUCL\tSTRING_PHN_LST_TBL_PATH_PHN_NUM_GUI\tCall List Configuration\tUnified Call List\t\tPhone Number\tNumber\t" + phoneNumber + "\tPhone Number"; 
                                Buffer(outUCL,temp_line);

                                temp_line = "PHNHL_CA\t1outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tPhone Hot List\t\tPhone Hot List\tContact Alias\t" + UCL_Contact_Name_Constraint(phoneText) + "\tPhone Hot List";
                                if (!phoneText.Contains("Default")) Buffer(outHotList,temp_line);

                                temp_line = "PHNHL_CI\t1outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tPhone Hot List\t\tPhone Hot List\tCall ID\t" + category + phoneNumber + "\tPhone Hot List";
                                if (!phoneText.Contains("Default")) Buffer(outHotList,temp_line);
                                if (PhPersInfo[0].Length - 1 < recDataElem)
                                    Array.Resize(ref PhPersInfo[0], recDataElem + 1);
                                PhPersInfo[0][recDataElem] = (Convert.ToInt16(PhPersInfo[0][recDataElem]) + 1).ToString();
                            }
                            else
                            {
                                // The log file is opened for appending, so earlier entries are
                                // kept.
                                StreamWriter error = new StreamWriter(Form1.myLogFilesLocation + "\\" + "LogTooManyPhones.txt", true);
                                error.WriteLine(phoneNumber + " is a phone number that has not been transfered to MACK codeplug" + "\t The phone number was for  \"" + phoneText + "\" in PAT codeplug !");
                                error.Close();
                                error.Dispose();
                            }
                            
                        }
                        catch (IndexOutOfRangeException)
                        {
                            Array.Resize(ref PhPersInfo[0], recDataElem + 1);
                            continue;
                        }
                        // Reached only after a pass without an exception, which ends the retry
                        // loop.
                        break;
                    }
                }
                counter++;
            }

            // Hot list rows are written before call list rows.
            PrintBuffer(outHotList);
            PrintBuffer(outUCL);
                   
        }

        private void Buffer(StringBuilder[][] buffer, string output)
        {
            //Create a seperate list for each UCL category
            //When all recs have been created in a category, they are printed to SourceCodeplug file
            //Use this seperata list to properly order and print records out of IDDB/MACK's index
            string uclRec = output.Substring(0, output.IndexOf("\t"));
            bool uclRecMatch = false;
            // First pass: the first empty group is claimed for this key and gets the row in slot
            // 1. Reaching a group that already has this key stops the pass without storing
            // anything.
            for (int i = 0; i < buffer.Length; i++)
            {
                if (buffer[i][0].ToString() == "")
                {
                    buffer[i][0].Append(uclRec);
                    Array.Resize(ref buffer[i], buffer[i].Length + 1);
                    buffer[i][1] = new StringBuilder();
                    buffer[i][1].AppendLine(output);
                    uclRecMatch = true;
                    break;
                }
                if (buffer[i][0].ToString() == uclRec)
                {
                    break;
                }
            }

            // Second pass, run only when no group was just claimed: the row is appended to the
            // group whose key matches, which grows by one slot. Each row ends with the line break
            // AppendLine adds, so two "7600" rows end up as {"7600", row, row}.
            for (int i = 0; i < buffer.Length; i++)
            {
                if (!uclRecMatch)
                {
                    if (buffer[i][0].ToString() != "" && uclRec == buffer[i][0].ToString())
                    {
                        Array.Resize(ref buffer[i],buffer[i].Length + 1);
                        buffer[i][buffer[i].Length-1] = new StringBuilder();
                        buffer[i][buffer[i].Length - 1].AppendLine(output);
                        uclRecMatch = true;
                    }
                }
                if (uclRecMatch) return;
            }
        }

        /// <summary>
        /// Returns the hot list name (myUCLdata[4]) of the first row whose call list index
        /// (myUCLdata[5]) equals callListNumber and whose personality type matches, or null when
        /// no row does. As a side effect it refills callListIndexes with the row numbers of all
        /// such rows, which HotListFields then walks. "ASTRO 25" and "II" are mapped to the type
        /// names used in myUCLdata[1].
        /// </summary>
        private string HotListName(string type, string callListNumber) //returns the hot list name from index callListNumber
        {
            int count = 0; //number of duplicate hot list records
            string retVal; //string to return
            // Every slot is cleared first, so row numbers from the previous lookup cannot remain
            // in the list.
            foreach (string Ind in callListIndexes)
            {
                callListIndexes[count] = null; //clear previous indexes
                count++;
            }
            count = 0;
            retVal = null;
            if (type == "ASTRO 25") type = "Trunking";
            if (type == "II") type = "Type II Trunking";
            // In the first loop, -1 means no row has been accepted yet. In the second loop, -2
            // means the latest search found no row of the right type.
            int rec = -1;
            int start = 0;

            //some tricky indexing here. When you fix this
            // the rest of the code falls apart.
            do
            {
                // First loop: find the next row that carries callListNumber. A row of another type
                // is rejected and the search resumes one row after it. callListNumber is matched
                // literally, so a key such as "3 , 1" only finds rows whose column 5 holds exactly
                // that text.
                rec = Array.IndexOf(myUCLdata[5], callListNumber, start);
                if (rec != -1) start = rec;
                if (rec != -1 && myUCLdata[1][rec] != type) rec = -1;
                start++;
            } while (rec == -1 && rec < myUCLdata[5].Length - 1 && start <= myUCLdata[5].Length - 1);
            if (rec == -1) return null; //no row of this type has the call list number, e.g. "None"
            retVal = myUCLdata[4][rec];

            // Second loop: records each accepted row, then searches again from the row after it. A
            // row of another type sets -2, but the loop keeps searching while start is below the
            // last index. For example, column 5 {"3","3","5","3"}, all rows of the requested type
            // and callListNumber "3" leave {"0","1","3"} in callListIndexes.
            do
            {
                if (rec != -2)
                {
                    callListIndexes[count] = rec.ToString();
                    start = rec + 1;
                    count++;
                }
                rec = Array.IndexOf(myUCLdata[5], callListNumber, start);
                if (rec == -1 || type != myUCLdata[1][rec])
                    rec = -2;
                start++;
            } while (rec != -2 || start < myUCLdata[5].Length - 1);
            return retVal;
        } //HotListName()

        /// <summary>
        /// Buffers the ID rows for the current row, line, numbered with index so they sort beside
        /// their contact row; the fields written depend on the personality type in column 1. Column
        /// 6 must parse as a short, because GetSysName receives it as the system number. When
        /// GetSysName returns the single name checked below, or the type matches none of the four
        /// cases, nothing is written.
        /// </summary>
        private void CreateIDrecords()
        {
            string sysName = null;
            string callType = null;
            string callID = null;
            sysName = GetSysName(myUCLdata[1][line], Convert.ToInt16(myUCLdata[6][line]));
            if (sysName != "MACK2") 
            {
                int val1;

                switch (myUCLdata[1][line])
                {
                    case "ASTRO":
                        // The counter restarts at 1 when this row's hot list name differs from
                        // that of the previous row of the same type, so report labels count within
                        // one hot list.
                        if (line > 0 && myUCLdata[4][line - 1] != myUCLdata[4][line] && myUCLdata[1][line - 1] == myUCLdata[1][line]) ccAstro = 1;

                        // For this type, a call ID of "0" means no ID.
                        if (myUCLdata[2][line] == "0") callID = "Unassigned";
                        else callID = myUCLdata[2][line];

                        // In validation mode an unassigned ID is reported twice, as the call list
                        // record and as the hot list pair, and no rows are buffered. Outside
                        // validation mode the rows are written with "Unassigned" as the ID.
                        if (callID != "Unassigned" || !Form1.valueValidationMode)
                        {
                            temp_line = "666001\t" + index + "outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tAstro Conventional ID\tSystem Name\t" + sysName + "\tAstro Conventional ID";
                            Buffer(outUCL, temp_line);

                            temp_line = "7600\t" + index + "outofTotUCL\tINTEGER_ASTRO_SYS_PATH_CALL_ID\tCall List Configuration\tUnified Call List\t\tAstro Conventional ID\tIndividual ID\t" + callID + "\tAstro Conventional ID";
                            Buffer(outUCL, temp_line);
                            // Call type codes are spelled out: "Grp" becomes "Group" and "Ind"
                            // becomes "Individual".
                            callType = myUCLdata[3][line].Replace("Grp", "Group");
                            callType = callType.Replace("Ind", "Individual");
                            temp_line = "9577\t" + index + "outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tAstro Conventional ID\tCall Type\t" + callType + "\tAstro Conventional ID";
                            Buffer(outUCL, temp_line);
                        }
                        else
                        {
                            DisplayValReport.AddNewRow("9577", ccAstro.ToString() + " at " + myUCLdata[4][line],
                                "Call List Configuration Unified Call List Astro Conventional ID Record",
                                "Not Imported", " Conventional ", null, "ASTRO Systems ", "ASTRO Call List", "Call ID", "0", null, DisplayValReport.ValidReport, Form1.CPname);
                            DisplayValReport.AddNewRow("9577", ccAstro.ToString() + " at " + myUCLdata[4][line],
                                "Call List Configuration ASTRO Conventional Hot List Contact + Call ID",
                                "Not Imported", " Conventional ", null, "ASTRO Systems ", "ASTRO Call List", "Call ID", "0", null, DisplayValReport.ValidReport, Form1.CPname);
                        }

                        // The counter advances whether or not rows were written, so report labels
                        // follow row order.
                        ccAstro++;

                        break;
                    case "MDC":
                        if (line > 0 && myUCLdata[4][line - 1] != myUCLdata[4][line] && myUCLdata[1][line - 1] == myUCLdata[1][line]) ccMDC = 1;

                        // callID stays null unless the ID column reads "Unassigned", so that is
                        // the only value held back in validation mode. Outside validation mode
                        // such a row still gets the placeholder as its system name.
                        if (myUCLdata[2][line] == "Unassigned")
                        {
                            // "&lt;Unassigned&gt;" is the XML-escaped form of "<Unassigned>", so
                            // it can be embedded in the XML output.
                            sysName = "&lt;Unassigned&gt;";
                            callID = "Unassigned";
                        }

                        if (callID != "Unassigned" || !Form1.valueValidationMode)
                        {
                            temp_line = "666011\t" + index + "outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tMDC Conventional ID\tSystem Name\t" +
                                sysName + "\tMDC Conventional ID";
                            Buffer(outUCL, temp_line);

                            temp_line = "7601\t" + index + "outofTotUCL\tRANGE_MDC_CALL_LST_TBL_PATH_CALL_ID\tCall List Configuration\tUnified Call List\t\tMDC Conventional ID\tPrimary ID\t" +
                                myUCLdata[2][line] + "\tMDC Conventional ID";
                            Buffer(outUCL, temp_line);
                        }
                        else
                        {
                            DisplayValReport.AddNewRow("7601", ccMDC.ToString() + " at " + myUCLdata[4][line],
                               "Call List Configuration Unified Call List MDC Conventional ID Record", 
                               "Not Imported", " Conventional ", null, "MDC ", "MDC Call List", "Call ID", "Unassigned", null, DisplayValReport.ValidReport, Form1.CPname);
                            DisplayValReport.AddNewRow("7601", ccMDC.ToString() + " at " + myUCLdata[4][line],
                               "Call List Configuration MDC Conventional Hot List Contact + Call ID", 
                               "Not Imported", " Conventional ", null, " MDC ", "MDC Call List", "Call ID", "Unassigned", null, DisplayValReport.ValidReport, Form1.CPname);
                        }

                        ccMDC++;

                        break;
                    case "Trunking":
                        if (line > 0 && myUCLdata[4][line - 1] != myUCLdata[4][line] && myUCLdata[1][line - 1] == myUCLdata[1][line]) cctTrnk = 1;

                        // Here the ID column itself is compared, so "Unassigned" is the only value
                        // reported instead of written.
                        if (myUCLdata[2][line] != "Unassigned" || !Form1.valueValidationMode)
                        {
                            val1 = 0;
                            int val2 = 0;
                            temp_line = "6660111\t" + index + "outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tASTRO 25 Trunking ID\tSystem Name\t" +
                                sysName + "\tASTRO 25 Trunking ID";
                            Buffer(outUCL, temp_line);

                            dmy2 = null; dmy1 = null;
                            temp_line = "7605\t" + index + "outofTotUCL\tRANGE_TRK_SYS_PATH_INDV_ID_HEX\tCall List Configuration\tUnified Call List\t\tASTRO 25 Trunking ID\tUnit ID\t" +
                                myUCLdata[2][line] + "\tASTRO 25 Trunking ID";
                            Buffer(outUCL, temp_line);
                            
                            dmy1 = null;
                            // Both values are read for this row's column 7 key, parsed as
                            // hexadecimal and written in decimal, so "1A" becomes 26. A null value
                            // parses as 0. Text that is not hex throws a FormatException out of
                            // this method.
                            val1 = Convert.ToInt32(Form1.IDDBtoPatrValue("RANGE_TRK_SYS_PATH_HOME_RAS_SYS", ref Form1.buff, ref dmy1, myUCLdata[7][line], ref dmy2, ref dmy1, ref dmy2, false, out dmmy), 16);
                            dmy1 = null;
                            val2 = Convert.ToInt32(Form1.IDDBtoPatrValue("RANGE_TRK_SYS_PATH_HOME_RAS_WACN_+_Trunking System", ref Form1.buff, ref dmy1, myUCLdata[7][line], ref dmy2, ref dmy1, ref dmy2, false, out dmmy), 16);

                            temp_line = "13164\t" + index + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tASTRO 25 Trunking ID\tRAS WACN ID\t" +
                                val2.ToString() + "\tASTRO 25 Trunking ID";
                            Buffer(outUCL, temp_line);

                            temp_line = "13162\t" + index + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tASTRO 25 Trunking ID\tSystem ID\t" +
                                val1.ToString() + "\tASTRO 25 Trunking ID";
                            Buffer(outUCL,temp_line);
                        }
                        else
                        {
                            DisplayValReport.AddNewRow("7605", cctTrnk.ToString() + " at " + myUCLdata[4][line],
                               "Call List Configuration Unified Call List ASTRO 25 Trtunking ID Record", "Not Imported", " Trunking ", null,
                                " ", "Trunking Call List", "Call List ID", "Unassigned", null, DisplayValReport.ValidReport, Form1.CPname);
                            DisplayValReport.AddNewRow("7605", cctTrnk.ToString() + " at " + myUCLdata[4][line],
                               "Call List Configuration ASTRO 25 Trtunking Hot List Contact + Call ID", "Not Imported", " Trunking ", null, 
                               "  ", "Trunking Call List", "Call List ID", "Unassigned", null, DisplayValReport.ValidReport, Form1.CPname);
                        }
                        cctTrnk++;
                        break;
                    case "Type II Trunking":
                        if (line > 0 && myUCLdata[4][line - 1] != myUCLdata[4][line] && myUCLdata[1][line - 1] == myUCLdata[1][line]) ccTypeII = 1;

                        if (myUCLdata[2][line] != "Unassigned" || !Form1.valueValidationMode)
                        {
                            temp_line = "666111\t" + index + "outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tType II Trunking ID\tSystem Name\t" +
                                sysName + "\tType II Trunking ID";
                            Buffer(outUCL, temp_line);

                            // The Type II ID is written as it stands, with no parsing.
                            temp_line = "9585\t" + index + "outofTotUCL\tSTRING_TYPE_II_TRK_CALL_LST_ID\tCall List Configuration\tUnified Call List\t\tType II Trunking ID\tUnit ID\t" +
                                myUCLdata[2][line] + "\tType II Trunking ID";
                            Buffer(outUCL, temp_line);
                        }
                        else
                        {
                            DisplayValReport.AddNewRow("9585", ccTypeII.ToString() + " at " + myUCLdata[4][line],
                                "Call List Configuration Unified Call List Type II Trtunking ID Record", "Not Imported", " Trunking ", null, " ",
                                "Type II Trunking Call List", "Type II Trk Call List ID", "Unassigned", null, DisplayValReport.ValidReport, Form1.CPname);
                            DisplayValReport.AddNewRow("9585", ccTypeII.ToString() + " at " + myUCLdata[4][line],
                                "Call List Configuration Type II Trtunking Hot List Contact + Call ID", "Not Imported", " Trunking ", null, "  ",
                                "Type II Trunking Call List", "Type II Trk Call List ID", "Unassigned", null, DisplayValReport.ValidReport, Form1.CPname);
                        }
                        ccTypeII++;
                        break;
                }
            }
        } //CreateIDrecords()

        //Contact names are limited to alphanumerical characters and spaces
        private string UCL_Contact_Name_Constraint(string name)
        {
            // Each character is tested in lower case but removed from the original text, so letter
            // case is kept. For example, "Car 7, Unit." becomes "Car 7  Unit": the comma turns
            // into a space and the period is dropped.
            string lowerCase = name.ToLower();
            foreach (char c in lowerCase)
            {
                if (!(c >= 'a' && c <= 'z') && !(c >= '0' && c <= '9') && c != ' ')
                {
                    if (c == ',') name = name.Replace(c.ToString(), " ");
                    else name = name.Replace(c.ToString(), "");
                }
            }
            return name;
        }//UCL_Contact_Name_Constraint()

        /// <summary>
        /// Records the alias in the next namesUCL slot and buffers its Contact Name row numbered
        /// record + 1, so the first contact is 1. The local temp_line hides the field of the same
        /// name.
        /// </summary>
        private void CreatContact(string name)
        {
            string temp_line = null;
            namesUCL[record] = name;
            temp_line = "10133\t" + (record + 1) + "outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tGeneral"+ "\tContact Name\t" + UCL_Contact_Name_Constraint(name) + "\t";
            record += 1;
            Buffer(outUCL,temp_line);
        } //CreatContact()

        /// <summary>
        /// For each personality in UCL_data.myPersInfo of one of the four handled types, writes a
        /// hot list alias row and its member rows once per distinct hot list name, and a
        /// personality reference row every time. Column 0 of myPersInfo is the type code, column 1
        /// the personality record number, and column 2 the call list number or "None".
        /// </summary>
        private void CreateHotList()
        {
            string hotListName = null;
            // Local row counter over myPersInfo; it hides the field line.
            int line = 0;
            int recordASTRO = 0;
            int recordMDC = 0;
            int recordTRK = 0;
            int recordTII = 0;
            int val1 = 0;
            int val2 = 0;
            int[] ASTROdupChk = new int[1];
            int[] MDCdupChk = new int[1];
            int[] Trunkdupchk = new int[1];
            int[] Trunk_IIdupChk = new int[1];
            int indtII = 1; //index of Type II hot lists

            // Each of these counters advances for every non-"None" personality of its type,
            // whether or not an alias row was written, so alias rows are numbered by personality
            // position and can skip numbers.
            int Astro_metrc_index = 1; //index of ASTRO hot lists
            int MDC_metrc_index = 1;   //index of MDC hot lists
            int tII_metrc_index = 1;   //index of trunking personality hot list references
            int Trk_metrc_index = 1, rt_metrc_index = 1;

            // Each call shortens all three UCL_data.myPersInfo arrays by one element before
            // reading them.
            Array.Resize(ref UCL_data.myPersInfo[0], UCL_data.myPersInfo[0].Length - 1);
            Array.Resize(ref UCL_data.myPersInfo[1], UCL_data.myPersInfo[1].Length - 1);
            Array.Resize(ref UCL_data.myPersInfo[2], UCL_data.myPersInfo[2].Length - 1);
            // The work arrays map a personality record number to the first hot list name it used.
            // The ind arrays list names whose alias row has already been written. Each starts with
            // one null slot, which never matches a non-null name.
            string[] workAstro = new string[1];
            string[] workMdc = new string[1];
            string[] workTrunk = new string[1];
            string[] workT2 = new string[1];
            string[] indAstros = new string[1];
            string[] indMdcs = new string[1];
            string[] indtrks = new string[1];
            string[] indtIIs = new string[1];

            foreach (string per in UCL_data.myPersInfo[0])
            {
                if (per == "ASTRO" || per == "MDC" || per == "ASTRO 25" || per == "II")
                {
                    // This call also refills callListIndexes with the rows of this call list and
                    // type, which the HotListFields calls below read.
                    hotListName = HotListName(per, UCL_data.myPersInfo[2][line]);
                    switch (per)
                    {
                        case "ASTRO":
                            if (UCL_data.myPersInfo[2][line] != "None") //weed out defaults
                            {
                                recordASTRO = Convert.ToInt16(UCL_data.myPersInfo[1][line]); //get personality record number
                                val1 = Convert.ToInt16(UCL_data.myPersInfo[2][line]); //get call list number
                                // Both arrays grow on demand so that the record number and the
                                // call list number can index them directly.
                                if (workAstro.Length - 1 < recordASTRO)
                                    Array.Resize(ref workAstro, recordASTRO + 1);
                                if (ASTROdupChk.Length <= val1)
                                    Array.Resize(ref ASTROdupChk, val1 + 1);
                                // With dupASTRO[3] = "2" and call list 3, the first personality
                                // keeps the plain name and raises the counter to 1. The next uses
                                // the name found for "3 , 1" plus "-D-1" and raises the counter to
                                // 2. The one after that uses "3 , 2" plus "-D-2", and since 2
                                // exceeds 2 - 1 the counter returns to 0, so the cycle starts
                                // over.
                                if (UCL_data.dupASTRO[val1] != "0" && (ASTROdupChk[val1] != 0))
                                {
                                  hotListName = HotListName(per, UCL_data.myPersInfo[2][line] + " , " + ASTROdupChk[val1]);
                                    hotListName = hotListName + "-D-" + ASTROdupChk[val1];
                                }

                                if (UCL_data.dupASTRO[val1] != "0" && (ASTROdupChk[val1] != 0) && Array.IndexOf(workAstro, hotListName) < 0)
                                {
                                    val2 = Convert.ToInt16(UCL_data.dupASTRO[val1]) - 1;
                                    if (ASTROdupChk[val1] <= val2)
                                    {
                                        ASTROdupChk[val1]++;
                                    }
                                    else ASTROdupChk[val1] = 0;
                                }
                                else
                                {
                                    if (UCL_data.dupASTRO[val1] != "0")
                                        if (Array.IndexOf(workAstro, hotListName) < 0)
                                        //Only increment ASTROdupChk if this worID hasn't been passed before
                                            ASTROdupChk[val1]++;
                                }

                                // Alias and member rows are written only for a name not seen
                                // before. HotListFields reads the current callListIndexes, so in
                                // the duplicate case it lists the rows of the "n , k" key.
                                if (Array.IndexOf(indAstros, hotListName) < 0)
                                {
                                    temp_line = "8439\t" + Astro_metrc_index + "outofTotUCL\tSTRING_ASTRO_SYS_CALL_LST_PATH_LST_ALS\tCall List Configuration\tAstro Call Hot List\t\tASTRO CALL HOT LIST\tHot List Alias\t" + hotListName + "\t";
                                    Buffer(outHotList,temp_line);

                                    HotListFields(Astro_metrc_index.ToString(), 0);

                                    Array.Resize(ref indAstros, indAstros.Length + 1);
                                    indAstros[indAstros.Length - 1] = hotListName;
                                }
                                // Only the first name a personality record uses is kept.
                                if (workAstro[recordASTRO] == null)
                                {
                                    workAstro[recordASTRO] = hotListName;
                                }
                                 // A reference row is written for every personality, even when the
                                 // name repeats. rt_metrc_index is shared with the MDC reference
                                 // rows, so the two kinds are numbered in one sequence.
                                 temp_line = "7488\t" + rt_metrc_index + "outofTotUCL\tRECREF_CNVCONFIG_CNVPER_ASTROHOTLIST\tConventional Configuration\tConventional Personality\t\tASTRO Call\tASTRO Call Hot List\t" +
                                        hotListName + "\t";
                                    Buffer(outHotList,temp_line);
                                rt_metrc_index++;
                                Astro_metrc_index++;
                            }
                            break;
                        // Same scheme as the "ASTRO" case, using dupMDC and MDCdupChk.
                        case "MDC":
                            if (UCL_data.myPersInfo[2][line] != "None") //weed out defaults
                            {
                                recordMDC = Convert.ToInt16(UCL_data.myPersInfo[1][line]); //get personality record number
                                val1 = Convert.ToInt16(UCL_data.myPersInfo[2][line]); //get call list number
                                if (workMdc.Length - 1 < recordMDC)
                                    Array.Resize(ref workMdc, recordMDC + 1);
                                if (MDCdupChk.Length <= val1)
                                    Array.Resize(ref MDCdupChk, val1 + 1);
                                if (UCL_data.dupMDC[val1] != "0" && (MDCdupChk[val1] != 0))
                                {
                                    hotListName = HotListName(per, UCL_data.myPersInfo[2][line] + " , " + MDCdupChk[val1]);
                                    hotListName = hotListName + "-D-" + MDCdupChk[val1];
                                }

                                if (UCL_data.dupMDC[val1] != "0" && (MDCdupChk[val1] != 0) && Array.IndexOf(workMdc, hotListName) < 0)
                                {
                                    val2 = Convert.ToInt16(UCL_data.dupMDC[val1]) - 1;
                                    if (MDCdupChk[val1] <= val2)
                                    {
                                        MDCdupChk[val1]++;
                                    }
                                    else MDCdupChk[val1] = 0;
                                }
                                else
                                {
                                    if (UCL_data.dupMDC[val1] != "0")
                                        if (Array.IndexOf(workMdc, hotListName) < 0)
                                        //Only increment MDCdupChk if this worID hasn't been passed before
                                            MDCdupChk[val1]++;
                                }

                                if (Array.IndexOf(indMdcs, hotListName) < 0)
                                {
                                    temp_line = "8441\t" + MDC_metrc_index + "outofTotUCL\tSTRING_MDC_CALL_LST_PATH_LST_ALS\tCall List Configuration\tMDC Call Hot List\t\tMDC CALL HOT LIST\tHot List Alias\t" + hotListName + "\t";
                                    Buffer(outHotList,temp_line);

                                    HotListFields(MDC_metrc_index.ToString(), 0);

                                    Array.Resize(ref indMdcs, indMdcs.Length + 1);
                                    indMdcs[indMdcs.Length - 1] = hotListName;
                                }
                                if (workMdc[recordMDC] == null)
                                {
                                    workMdc[recordMDC] = hotListName;
                                }
                                // Numbered from rt_metrc_index, the sequence the "ASTRO" reference
                                // rows also use.
                                temp_line = "21918\t" + rt_metrc_index + "outofTotUCL\tRECREF_CNVCONFIG_CNVPER_NONASTROHOTLIST\tConventional Configuration\tConventional Personality\t\tNon-ASTRO Call\tNon-ASTRO Call Hot List\t" +
                              hotListName + "\t";
                                Buffer(outHotList,temp_line);
                                rt_metrc_index++;
                                MDC_metrc_index++;
                            }
                            break;
                        // Same scheme as the "ASTRO" case, using dupTRK and Trunkdupchk.
                        case "ASTRO 25":
                            if (UCL_data.myPersInfo[2][line] != "None") //weed out defaults
                            {
                                recordTRK = Convert.ToInt16(UCL_data.myPersInfo[1][line]); //get personality record number
                                val1 = Convert.ToInt16(UCL_data.myPersInfo[2][line]); //get call list number
                                if (workTrunk.Length - 1 < recordTRK)
                                    Array.Resize(ref workTrunk, recordTRK + 1);
                                if (Trunkdupchk.Length <= val1)
                                    Array.Resize(ref Trunkdupchk, val1 + 1);
                                if (UCL_data.dupTRK[val1] != "0" && (Trunkdupchk[val1] != 0))
                                {
                                    hotListName = HotListName(per, UCL_data.myPersInfo[2][line] + " , " + Trunkdupchk[val1]);
                                    hotListName = hotListName + "-D-" + Trunkdupchk[val1];
                                }

                                if (UCL_data.dupTRK[val1] != "0" && (Trunkdupchk[val1] != 0) && Array.IndexOf(workTrunk, hotListName) < 0)
                                {
                                    val2 = Convert.ToInt16(UCL_data.dupTRK[val1]) - 1;
                                    if (Trunkdupchk[val1] <= val2)
                                    {
                                        Trunkdupchk[val1]++;
                                    }
                                    else Trunkdupchk[val1] = 0;
                                }
                                else
                                {
                                    if (UCL_data.dupTRK[val1] != "0")
                                        if (Array.IndexOf(workTrunk, hotListName) < 0)
                                        //Only increment Trunkdupchk if this worID hasn't been passed before
                                            Trunkdupchk[val1]++;
                                }

                                if (Array.IndexOf(indtrks, hotListName) < 0)
                                {
                                    temp_line = "8443\t" + Trk_metrc_index + "outofTotUCL\tSTRING_TRK_CALL_LST_PATH_LST_ALS\tCall List Configuration\tTrunking Call Hot List\t\tTRUNKING CALL HOT LIST\tHot List Alias\t" + hotListName + "\t";
                                    Buffer(outHotList,temp_line);

                                    HotListFields(Trk_metrc_index.ToString(), 0);
                                    Array.Resize(ref indtrks, indtrks.Length + 1);
                                    indtrks[indtrks.Length - 1] = hotListName;
                                }
                                if (workTrunk[recordTRK] == null)
                                {
                                    workTrunk[recordTRK] = hotListName;
                                }
                                // Numbered from tII_metrc_index, the sequence the "II" reference
                                // rows also use.
                                temp_line = "19982\t" + tII_metrc_index + "outofTotUCL\tNEW_RECREF_TRKPER_CALLPAGE_HOTLIST\tTrunking Configuration\tTrunking Personality\t\tCall / Page\tTrunking Call Hot List\t" +
                                        hotListName + "\t";
                                Buffer(outHotList,temp_line);
                                tII_metrc_index++;
                                Trk_metrc_index++;
                            } //weed None setting
                            break;
                        // Same scheme again, using dupTRK_II and Trunk_IIdupChk. Alias rows are
                        // numbered by indtII, and HotListFields gets tII_metrc_index as the
                        // personality number it uses to look up the system value.
                        case "II":
                            if (UCL_data.myPersInfo[2][line] != "None") //weed out defaults
                            {
                                recordTII = Convert.ToInt16(UCL_data.myPersInfo[1][line]); //get personality record number
                                val1 = Convert.ToInt16(UCL_data.myPersInfo[2][line]); //get call list number
                                if (workT2.Length - 1 < recordTII)
                                    Array.Resize(ref workT2, recordTII + 1);
                                if (Trunk_IIdupChk.Length <= val1)
                                    Array.Resize(ref Trunk_IIdupChk, val1 + 1);
                                if (UCL_data.dupTRK_II[val1] != "0" && (Trunk_IIdupChk[val1] != 0))
                                {
                                    hotListName = HotListName(per, UCL_data.myPersInfo[2][line] + " , " + Trunk_IIdupChk[val1]);
                                    hotListName = hotListName + "-D-" + Trunk_IIdupChk[val1];
                                }

                                if (UCL_data.dupTRK_II[val1] != "0" && (Trunk_IIdupChk[val1] != 0) && Array.IndexOf(workT2, hotListName) < 0)
                                {
                                    val2 = Convert.ToInt16(UCL_data.dupTRK_II[val1]) - 1;
                                    if (Trunk_IIdupChk[val1] <= val2)
                                    {
                                        Trunk_IIdupChk[val1]++;
                                    }
                                    else Trunk_IIdupChk[val1] = 0;
                                }
                                else
                                {
                                    if (UCL_data.dupTRK_II[val1] != "0")
                                        if (Array.IndexOf(workT2, hotListName) < 0)
                                        //Only increment Trunk_IIdupChk if this worID hasn't been passed before
                                            Trunk_IIdupChk[val1]++;
                                }
                                // This is set before the alias check, but the order has no effect
                                // on the rows written, since that check uses indtIIs.
                                if (workT2[recordTII] == null)
                                {
                                    workT2[recordTII] = hotListName;
                                }

                                if (Array.IndexOf(indtIIs, hotListName) < 0)
                                {
                                    temp_line = "8444\t" + indtII + "outofTotUCL\tSTRING_TYPE_II_TRK_CALL_LST_PATH_LST_ALS\tCall List Configuration\tTrunking Type II Call List\t\tT2 CALL HOT LIST\tHot List Alias\t" + hotListName + "\t";
                                    Buffer(outHotList,temp_line);

                                    HotListFields(indtII.ToString(), tII_metrc_index);

                                    Array.Resize(ref indtIIs, indtIIs.Length + 1);
                                    indtIIs[indtIIs.Length - 1] = hotListName;
                                }

                                temp_line = "19982\t" + tII_metrc_index + "outofTotUCL\tNEW_RECREF_TRKPER_CALLPAGE_HOTLIST\tTrunking Configuration\tTrunking Personality\t\tCall / Page\tTrunking Call Hot List\t" +
                                    hotListName + "\t";
                                Buffer(outHotList,temp_line);
                                tII_metrc_index++;
                                indtII++;
                            }
                            break;
                    }
                }
                line++;
            } //foreach passing personality of this call list
        } //CreateHotList()

        /// <summary>
        /// For each row number left in callListIndexes, buffers a contact row and a Call ID row
        /// under hot list number hotListIndex, laid out according to the row's personality type.
        /// currentPersonality is used only in the Type II case.
        /// </summary>
        private void HotListFields(string hotListIndex, int currentPersonality)
        {
            int val1 = 0; //index of alias used in this hotlist previously
            int val2 = 0;
            int sysID = 0;
            string callID = null;
            string callType = null; //equals "Group" or "Individual";
            // Null slots are those HotListName cleared and did not refill.
            foreach (string Ind in callListIndexes)
            {
                if (Ind != null)
                {
                    int line = Convert.ToInt16(Ind);
                    val1 = 0; val2 = 0; sysID = 0;
                    switch (myUCLdata[1][line])
                    {
                        case "ASTRO":
                            callID = null; callType = null;
                            callID = myUCLdata[2][line];

                            string c = null;
                            if (callID == "0") c = "Unassigned";
                            else c = callID;

                            if (myUCLdata[3][line] == "Ind") callType = "Individual";
                            else if (myUCLdata[3][line] == "Grp") callType = "Group";

                            // val1 is the alias's position in ctASTRO, or -1 if the alias has not
                            // been used in any ASTRO hot list yet.
                            val1 = Array.IndexOf(ctASTRO[0], myUCLdata[0][line]);

                            // In validation mode an unassigned ID puts the placeholder in both
                            // rows and leaves the use count unchanged.
                            if (c == "Unassigned" && Form1.valueValidationMode) temp_line = "ASTHL_CA\t"+hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tAstro Call Hot List\t\tASTRO CALL HOT LIST\tContact\t" +
                            "&lt;Unassigned&gt;" + "\tASTRO Conventional Hot List";
                            else temp_line = "ASTHL_CA\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tAstro Call Hot List\t\tASTRO CALL HOT LIST\tContact\t" +
                             UCL_Contact_Name_Constraint(myUCLdata[0][line]) + "\tASTRO Conventional Hot List";
                            Buffer(outHotList, temp_line);
                            
                            if (c == "Unassigned" && Form1.valueValidationMode) temp_line = "ASTHL_CI\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tAstro Call Hot List\t\tASTRO CALL HOT LIST\tCall ID\t" +
                            "&lt;Unassigned&gt;" + "\tASTRO Conventional Hot List";
                            else {
                                // The first use of an alias sets its count to 1, and each later
                                // use raises it. An alias with ID "12" and type "Grp" gets
                                // "1-(1-12-Group)" the first time and "2-(1-12-Group)" the next.
                                if (val1 < 0)
                                {
                                    ctASTRO[0][ctASTRO[0].Length - 1] = myUCLdata[0][line];
                                    ctASTRO[1][ctASTRO[1].Length - 1] = (Convert.ToInt16(ctASTRO[1][ctASTRO[0].Length - 1]) + 1).ToString();
                                    val1 = 1;
                                    Array.Resize(ref ctASTRO[0], ctASTRO[0].Length + 1);
                                    Array.Resize(ref ctASTRO[1], ctASTRO[1].Length + 1);
                                }
                                else
                                {
                                    ctASTRO[1][val1] = (Convert.ToInt16(ctASTRO[1][val1]) + 1).ToString();
                                    val1 = Convert.ToInt16(ctASTRO[1][val1]);
                                }
                                temp_line = "ASTHL_CI\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tAstro Call Hot List\t\tASTRO CALL HOT LIST\tCall ID\t" +
                                  val1 + "-(" + "1-" + c + "-" + callType + ")" + "\tASTRO Conventional Hot List";
                            }
                            Buffer(outHotList,temp_line);
                            break;
                        case "MDC":
                            // Same counting as the "ASTRO" case. The Call ID reads "k-(1-id)",
                            // with the ID column as written.
                            val1 = Array.IndexOf(ctMDC[0], myUCLdata[0][line]);//index of alias has been used in this hotlist previously
                            if (myUCLdata[2][line] != "Unassigned" || !Form1.valueValidationMode)
                                temp_line = "MDCHL_CA\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tMDC Call Hot List\t\tMDC CALL HOT LIST\tContact\t" +
                               UCL_Contact_Name_Constraint(myUCLdata[0][line]) + "\tMDC Conventional Hot List";
                            else temp_line = "MDCHL_CA\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tMDC Call Hot List\t\tMDC CALL HOT LIST\tContact\t" +
                                "&lt;Unassigned&gt;" + "\tMDC Conventional Hot List";
                            Buffer(outHotList,temp_line);
                            if (myUCLdata[2][line] == "Unassigned" && Form1.valueValidationMode) temp_line = "MDCHL_CI\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tMDC Call Hot List\t\tMDC CALL HOT LIST\tCall ID\t"
                              + "&lt;Unassigned&gt;" + "\tMDC Conventional Hot List";
                            else {
                                if (val1 < 0)
                                {
                                    ctMDC[0][ctMDC[0].Length - 1] = myUCLdata[0][line];
                                    ctMDC[1][ctMDC[1].Length - 1] = (Convert.ToInt16(ctMDC[1][ctMDC[0].Length - 1]) + 1).ToString();
                                    val1 = 1;
                                    Array.Resize(ref ctMDC[0], ctMDC[0].Length + 1);
                                    Array.Resize(ref ctMDC[1], ctMDC[1].Length + 1);
                                }
                                else
                                {
                                    ctMDC[1][val1] = (Convert.ToInt16(ctMDC[1][val1]) + 1).ToString();
                                    val1 = Convert.ToInt16(ctMDC[1][val1]);
                                }
                                temp_line = "MDCHL_CI\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tMDC Call Hot List\t\tMDC CALL HOT LIST\tCall ID\t"
                                + val1 + "-(" + "1-" + myUCLdata[2][line] + ")" + "\tMDC Conventional Hot List";
                            }
                            Buffer(outHotList, temp_line);
                            break;
                        case "Trunking":
                            val1 = Array.IndexOf(ctTRNK[0], myUCLdata[0][line]);//index of alias has been used in this hotlist previously

                            if (myUCLdata[2][line] != "Unassigned" || !Form1.valueValidationMode)
                            {
                                temp_line = "TRKHL_CA\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tTrunking Call Hot List\t\tTRUNKING CALL HOT LIST\tContact\t" +
                                  UCL_Contact_Name_Constraint(myUCLdata[0][line]) + "\tASTRO 25 Trunking Hot List";
                            }
                            else
                            {
                                temp_line = "TRKHL_CA\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tTrunking Call Hot List\t\tTRUNKING CALL HOT LIST\tContact\t" +
                                   "&lt;Unassigned&gt;" + "\tASTRO 25 Trunking Hot List";
                            }
                            Buffer(outHotList, temp_line);

                            dmy1 = null;
                            dmy2 = null;
                            // System and WACN values are read for the row's column 7 key and
                            // parsed as hexadecimal. The Call ID then reads "k-(wacn-system-id)",
                            // with the ID passed through UCL_data.NoZeros. A WACN of "A" and a
                            // system of "5" give 10 and 5 in the text.
                            dmy1 = Form1.IDDBtoPatrValue("RANGE_TRK_SYS_PATH_HOME_RAS_SYS", ref Form1.buff, ref dmy1, myUCLdata[7][line], ref dmy2, ref dmy1, ref dmy2, false, out dmmy);
                            sysID = Convert.ToInt32(dmy1, 16);
                            dmy1 = null;
                            val2 = Convert.ToInt32(Form1.IDDBtoPatrValue("RANGE_TRK_SYS_PATH_HOME_RAS_WACN_+_Trunking System", ref Form1.buff, ref dmy1, myUCLdata[7][line], ref dmy2, ref dmy1, ref dmy2, false, out dmmy), 16);
                            if (myUCLdata[2][line] == "Unassigned" && Form1.valueValidationMode)
                            {
                                temp_line = "TRKHL_CI\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tTrunking Call Hot List\t\tTRUNKING CALL HOT LIST\tCall ID\t" +
                                   "&lt;Unassigned&gt;" + "\tASTRO 25 Trunking Hot List";
                            }
                            else {
                                if (val1 < 0)
                                {
                                    ctTRNK[0][ctTRNK[0].Length - 1] = myUCLdata[0][line];
                                    ctTRNK[1][ctTRNK[1].Length - 1] = (Convert.ToInt16(ctTRNK[1][ctTRNK[0].Length - 1]) + 1).ToString();
                                    val1 = 1;
                                    Array.Resize(ref ctTRNK[0], ctTRNK[0].Length + 1);
                                    Array.Resize(ref ctTRNK[1], ctTRNK[1].Length + 1);
                                }
                                else
                                {
                                    ctTRNK[1][val1] = (Convert.ToInt16(ctTRNK[1][val1]) + 1).ToString();
                                    val1 = Convert.ToInt16(ctTRNK[1][val1]);
                                }
                                temp_line = "TRKHL_CI\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tTrunking Call Hot List\t\tTRUNKING CALL HOT LIST\tCall ID\t"
                                 + val1 + "-(" + val2 + "-" + sysID + "-" + UCL_data.NoZeros(myUCLdata[2][line]) + ")" + "\tASTRO 25 Trunking Hot List";
                            }
                            Buffer(outHotList,temp_line);
                            break;
                        case "Type II Trunking":
                            dmy1 = null;
                            val1 = Array.IndexOf(ctT2[0], myUCLdata[0][line]);//index of alias has been used in this hotlist previously
                            // The system value is read per personality number and parsed as
                            // hexadecimal. The Call ID reads "k-(system-id)".
                            val2 = Convert.ToInt32(Form1.IDDBtoPatrValue("INTEGER_TRK_PER_PATH_TRK_SYS_ID_+_Trunking Personality", ref Form1.buff, ref dmy1, currentPersonality.ToString(), ref dmy2, ref dmy1, ref dmy2, false, out dmmy), 16);
                            if (myUCLdata[2][line] != "Unassigned" || !Form1.valueValidationMode)
                            {
                                temp_line = "TIIHL_CA\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tTrunking Type II Call List\t\tT2 CALL HOT LIST\tContact\t" +
                                     UCL_Contact_Name_Constraint(myUCLdata[0][line]) + "\tType II Trunking Hot List";
                            }
                            else
                            {
                                temp_line = "TIIHL_CA\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tTrunking Type II Call List\t\tT2 CALL HOT LIST\tContact\t" +
                               "&lt;Unassigned&gt;" + "\tType II Trunking Hot List";
                            }
                            Buffer(outHotList,temp_line);

                            if (myUCLdata[2][line] == "Unassigned" && Form1.valueValidationMode)
                            {
                                temp_line = "TIIHL_CI\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tTrunking Type II Call List\t\tT2 CALL HOT LIST\tCall ID\t" +
                                  "&lt;Unassigned&gt;" + "\tType II Trunking Hot List";
                            }
                            else
                            {
                                if (val1 < 0)
                                {
                                    ctT2[0][ctT2[0].Length - 1] = myUCLdata[0][line];
                                    ctT2[1][ctT2[1].Length - 1] = (Convert.ToInt16(ctT2[1][ctT2[0].Length - 1]) + 1).ToString();
                                    val1 = 1;
                                    Array.Resize(ref ctT2[0], ctT2[0].Length + 1);
                                    Array.Resize(ref ctT2[1], ctT2[1].Length + 1);
                                }
                                else
                                {
                                    ctT2[1][val1] = (Convert.ToInt16(ctT2[1][val1]) + 1).ToString();
                                    val1 = Convert.ToInt16(ctT2[1][val1]);
                                }
                                temp_line = "TIIHL_CI\t" + hotListIndex + "outofTotUCL\tNEW_HOT_LIST_MACK_FIELD\tCall List Configuration\tTrunking Type II Call List\t\tT2 CALL HOT LIST\tCall ID\t"
                               + val1 + "-(" + val2 + "-" + UCL_data.NoZeros(myUCLdata[2][line]) + ")" + "\tType II Trunking Hot List";
                            }
                            Buffer(outHotList,temp_line);
                            break;
                    } //switch index == personality type index corresponding to callList index

                } //if

            }//foreach
        } //HotListFields()

        /// <summary>
        /// Builds the system name of the given type and per-type number. For trunking it counts
        /// positions in trkType up to the number-th matching entry: with {"II","ASTRO 25","ASTRO
        /// 25"}, number 2 gives "TRK-3". If the number is never reached, the count is
        /// trkType.Length.
        /// </summary>
        private string GetSysName(string type, int number)
        {
            int index1 = 1;
            string sysName = null;
            int index2 = 0;
            int count = 0;
            if (type.Contains("Trunking"))
            {
                if (!type.Contains("Type II"))
                {
                    foreach (string keyWord in trkType)
                    {
                        count++;
                        if (keyWord == "ASTRO 25") index2++;
                        if (index2 == number)
                        {
                            break;
                        }
                    }
                    sysName = "TRK-" + count;
                }
                else
                {
                    // Same counting as above, but matching "II" entries, giving "Type2-" plus the
                    // position.
                    index1 = 0;
                    count = 0;
                    foreach (string keyWord in trkType)
                    {
                        count++;
                        if (keyWord == "II") index1++;
                        if (index1 == number)
                        {
                            break;
                        }
                    }
                    sysName = "Type2-" + count;
                }
            }
            else
            {
                // Walks Form1.myCSTbuffer by 1-based position, comparing each item's prefix with
                // type, and stops at a match whose position, or position minus the non-matching
                // items seen so far, equals number. With {"MDC x", "ASTRO y"}, type "ASTRO" and
                // number 1, the second item matches because 2 - 1 = 1, giving "ASTRO CNV-2". If
                // nothing matches, the result is null.
                int skipCount = 0;
                foreach (string item in Form1.myCSTbuffer)
                {
                    if (type == item.Substring(0, type.Length) && index1 == number)
                    {
                        sysName = type + " CNV-" + index1;
                        break;
                    }
                    else if (type == item.Substring(0, type.Length) && number == index1 - skipCount)
                    {
                        sysName = type + " CNV-" + index1;
                        break;
                    }
                    else if(type != item.Substring(0, type.Length)) skipCount++;
                    index1++;
                }
            }
            return sysName;
        } //GetSysName()

        /// <summary>
        /// Sorts each group and writes every entry except the one in slot 0 to localOutput. For
        /// call list groups it also checks, across groups, that entries at the same position came
        /// from the same buffer position.
        /// </summary>
        private void PrintBuffer(StringBuilder[][] buffer)
        {
            bool isFirst = true;
            string[] valueChkInfo = null;
            
           
            int outerCount = 0;
            // Only outUCL has fewer than 15 groups. Each of its entries gets a "++n" tag holding
            // its position at buffer time. The tag lands after the line break, so cutting from
            // "++" to the end later restores the row together with its line break.
            if (buffer.Length < 15)
            {
                foreach (StringBuilder[] outerElem in buffer)
                {
                    int innerCount = 0;
                    foreach (StringBuilder innerElem in outerElem)
                    {
                        // Append changes the StringBuilder in place and returns it, so the
                        // assignment keeps the same object.
                        buffer[outerCount][innerCount] = innerElem.Append("++" + innerCount);
                        innerCount++;
                    }
                    outerCount++;
                }
            }
            outerCount = 0;
            valueChkInfo = new string[1];
            int count = 0;
            foreach (StringBuilder[] outerElem in buffer)
            {
                count = 0;
                if (buffer.Length < 15)
                {
                    Array.Sort(outerElem,new Comparison<StringBuilder>(GroupRec));
                }
                // valueChkInfo is cleared only when it has more than one slot and slot 1 is empty.
                if (valueChkInfo.Length > 1 && valueChkInfo[1] == null)
                    foreach (string check in valueChkInfo)
                    {
                        valueChkInfo[count] = null;
                        count++;
                    }
                // Groups whose last entry contains one of these labels are sorted by row number;
                // other hot list groups are written in buffer order.
                if (outerElem[outerElem.Length - 1].ToString().Contains("System Name") || outerElem[outerElem.Length - 1].ToString().Contains("Individual ID") ||
                    outerElem[outerElem.Length - 1].ToString().Contains("Primary ID") || outerElem[outerElem.Length - 1].ToString().Contains("Phone Number") ||
                    outerElem[outerElem.Length - 1].ToString().Contains("Unit ID"))
                {
                    Array.Sort(outerElem, new Comparison<StringBuilder>(GroupRec));
                }
                count = 0;
                isFirst = true;
                // valueChkInfo pairs entries at the same position across groups. The first tagged
                // entry to reach a position records its tag, unless its text contains "10133" or
                // "9577". A later entry at that position is written only if its tag equals the
                // recorded one, which clears the slot; otherwise it goes to
                // LogContacInfoNotInXML.txt and is not written.
                foreach (StringBuilder innerElem in outerElem)
                {
                    if (!isFirst)
                    {
                        if (innerElem.ToString().Contains("++"))
                        {
                            if (valueChkInfo.Length - 1 < count)
                                Array.Resize(ref valueChkInfo,count+1);
                            if (valueChkInfo[count] == null)
                            {
                                if (!innerElem.ToString().Contains("10133") && !innerElem.ToString().Contains("9577")) valueChkInfo[count] = innerElem.ToString().Split('+').Last();
                                localOutput.Write(innerElem.Remove(innerElem.ToString().IndexOf("++"), innerElem.Length - innerElem.ToString().IndexOf("++")));
                            }
                            else if (valueChkInfo[count] == innerElem.ToString().Split('+').Last())
                            {
                                localOutput.Write(innerElem.Remove(innerElem.ToString().IndexOf("++"), innerElem.Length - innerElem.ToString().IndexOf("++")));
                                valueChkInfo[count] = null;
                            }
                            else
                            {
                                StreamWriter logContactInfo = new StreamWriter(Form1.myLogFilesLocation + "\\" + "LogContacInfoNotInXML.txt", true);
                                logContactInfo.WriteLine("For Contact Info: \n" + innerElem + "\nthe info did not get saved in the XML file\n");
                                logContactInfo.Close();
                                logContactInfo.Dispose();
                            }
                        }
                        else
                        { 
                            // Untagged entries, the hot list rows, are written as they are.
                            localOutput.Write(innerElem);
                        }
                    }
                    
                    // Entries after the first are written. The key has no tab, so GroupRec orders
                    // it against rows by length alone.
                    isFirst = false;
                    count++;
                }
                outerCount++;
            }
        } //PrintBuffer()

        /// <summary>
        /// Comparison for Array.Sort: rows are ordered by the number between the first tab and
        /// "out", then by the number after the last '+' (the "++n" tag PrintBuffer appends). A
        /// row with no tab, such as the category key in slot 0, is ordered by length only. For
        /// example, "7600\t3outofTotUCL...++1" sorts before "7600\t3outofTotUCL...++4", which sorts
        /// before "7600\t5outofTotUCL...++0".
        /// </summary>
        private int GroupRec(StringBuilder row1, StringBuilder row2)
        {
            // If either entry has no tab, as a group key does not, the two are ordered by length
            // alone.
            if (!row1.ToString().Contains("\t") || !row2.ToString().Contains("\t"))
            {
                if (row1.Length > row2.Length) return 1;
                if (row1.Length < row2.Length) return -1;
                else return 0;
            }
            else if (Convert.ToInt16((row1.ToString().Substring(row1.ToString().IndexOf("\t") + 1, row1.ToString().IndexOf("out") - row1.ToString().IndexOf("\t") - 1))) >
                    Convert.ToInt16((row2.ToString().Substring(row2.ToString().IndexOf("\t") + 1, row2.ToString().IndexOf("out") - row2.ToString().IndexOf("\t") - 1))))
                return 1; //row1 has a higher value use index followed by tab
            else if (Convert.ToInt16((row1.ToString().Substring(row1.ToString().IndexOf("\t") + 1, row1.ToString().IndexOf("out") - row1.ToString().IndexOf("\t") - 1))) <
                    Convert.ToInt16((row2.ToString().Substring(row2.ToString().IndexOf("\t") + 1, row2.ToString().IndexOf("out") - row1.ToString().IndexOf("\t") - 1))))
                return -1; //row1 has a lower value use index followed by +
            else if (Convert.ToInt16(row1.ToString().Split('+').Last()) < Convert.ToInt16(row2.ToString().Split('+').Last())) return -1;
            else if (Convert.ToInt16(row1.ToString().Split('+').Last()) > Convert.ToInt16(row2.ToString().Split('+').Last())) return 1;
            return 0;
        }//GroupRec()
    }//class UCL_Creator
}//namespace
