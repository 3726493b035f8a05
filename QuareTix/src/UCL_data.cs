/*
 * Builds tables of personalities and call lists from text records, one record per PopUCL call, and
 * then links them in Merge. Each record is split on double quotes, and field 6 is read as a name
 * and field 8 as its value. Personality records fill the static myPersInfo columns (type, system,
 * call ID list). Call list records fill a jagged matrix whose columns hold text, call list type,
 * ID, type, General value and a per-type call list number. Every growing column keeps its last
 * element as an empty slot for the next value. Merge counts how many extra personalities share
 * each call list, appends copies of those rows, and adds two columns for the matching personality
 * number and its system; records must come in order, because flags and names carry over between
 * PopUCL calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix
{
    public class UCL_data
    {
        private string callListType;
        private string convPersType;
        private string convSystemName;
        private string convSystemIndex;
        /// <summary>
        /// Number of the current call list within a run of same-type call lists, kept as a string;
        /// it starts at "1" and is written to column 5 of each ID row.
        /// </summary>
        private string callListIndex;
        private string lastCallListType;
        /// <summary>
        /// True while inside a Quik-Call call list; its records are ignored until the next record
        /// that contains "General".
        /// </summary>
        private Boolean skip;
        /// <summary>
        /// Set on the voice type record of a conventional personality and cleared once that
        /// personality's call ID list, or a "None" signaling type, has been recorded.
        /// </summary>
        private Boolean readNonAstro;
        private Boolean readAstro;
        /// <summary>
        /// Set when a system number (or an ASTRO system) completes a conventional personality, and
        /// cleared in the same call after the type and system have been appended.
        /// </summary>
        private Boolean persDone;
       /// <summary>
       /// Three parallel columns shared by every instance: [0] personality type, [1] system, [2]
       /// call ID list number; index n in each column describes the same personality.
       /// </summary>
       public static string[][] myPersInfo = new string[3][];
       /// <summary>
       /// Filled by Merge: for each personality type, element m counts the extra personalities
       /// whose call list m has a different system.
       /// </summary>
       public static string[] dupASTRO;
       public static string[] dupMDC;
       public static string[] dupTRK;
       public static string[] dupTRK_II;

       public UCL_data()
       {
           this.callListType = null;
           this.convPersType = null;
           this.persDone = false;
           this.skip = false;
           this.readAstro = false;
           this.readNonAstro = false;
           this.convSystemName = null;
           this.convSystemIndex = null;
           this.lastCallListType = null;
           this.callListIndex="1";
           // The columns are static, so constructing any instance discards personality data
           // gathered through earlier instances; each column restarts with one null slot.
           myPersInfo[0] = new string[1];
           myPersInfo[1] = new string[1];
           myPersInfo[2] = new string[1];
       }
       /*********************Pop up list serial and ID***********************/
       public void PopUCL(ref string[][] myUClmatrix, string inputRecord)
       {
           string[] line = null;
           // Branches that read line[6] or line[8] need the record to split into at least nine
           // pieces.
           line = inputRecord.Split('"');
           /***************to get subunit information***********************/
           /*******work on conventional personality*************/
           if (inputRecord.Contains("Conventional Personality") == true)
           {
               // Only the "Rx Voice/Signal Type" record sets convPersType, so readNonAstro and
               // readAstro are set on that record and then carry over to later records.
               this.convPersType = null;
               if (inputRecord.Contains("Rx Voice/Signal Type") == true)
                   this.convPersType = line[8];

               if (this.convPersType != null  && this.convPersType != "ASTRO")
                   readNonAstro = true;
               if (inputRecord.Contains("Signaling Type") == true && readNonAstro == true)
               {
                   // The signaling type, e.g. "MDC" or "None", becomes the personality's type
                   // label and the prefix of the call ID list field that is expected next.
                   this.convSystemName = line[8];
               }
               if (inputRecord.Contains("System Number") == true && readNonAstro == true)
               {
                   this.convSystemIndex = line[8];
                   this.persDone = true;
               }
               // Needs an exact name match; signaling type "MDC" expects the field "MDC Call ID
               // List".
               if (line[6] == this.convSystemName + " Call ID List" && readNonAstro == true)
               {
                   myPersInfo[2][myPersInfo[2].Length - 1] = line[8];
                   Array.Resize<string>(ref myPersInfo[2], myPersInfo[2].Length + 1);
                   readNonAstro = false;
                   this.convSystemName = null;
               }
               if (inputRecord.Contains("ASTRO Call ID List") == true && readAstro == true)
               {
                   myPersInfo[2][myPersInfo[2].Length - 1] = line[8];
                   Array.Resize<string>(ref myPersInfo[2], myPersInfo[2].Length + 1);
                   readAstro = false;
               }
               if (this.convPersType == "ASTRO")
               {
                   readAstro = true;
                   this.convSystemName = "ASTRO";
               }

               if (inputRecord.Contains("ASTRO System") == true && readAstro == true)
               {
                   this.convSystemIndex = line[8];
                   this.persDone = true;
               }
               // Columns 0 and 1 gain their entries here, while column 2 gains its entry when the
               // call ID list record is read, so the three columns stay in step only if each
               // personality brings both records.
               if (this.persDone == true)
               {
                   this.persDone = false;
                   if (readNonAstro == true)
                       myPersInfo[0][myPersInfo[0].Length - 1] = convSystemName;
                   if (readAstro == true)
                   {
                       myPersInfo[0][myPersInfo[0].Length - 1] = "ASTRO";
                   }
                   myPersInfo[1][myPersInfo[1].Length - 1] = this.convSystemIndex;
                   // A "None" signaling type has no call ID list, so "None" is written to column 2
                   // at once and reading stops; this keeps column 2 aligned with columns 0 and 1.
                   if (this.convSystemName == "None")
                   {
                       myPersInfo[2][myPersInfo[2].Length - 1] = "None";
                       Array.Resize<string>(ref myPersInfo[2], myPersInfo[2].Length + 1);
                       readNonAstro = false;
                   }
                   Array.Resize<string>(ref myPersInfo[0], myPersInfo[0].Length + 1);
                   Array.Resize<string>(ref myPersInfo[1], myPersInfo[1].Length + 1);
                   this.convSystemIndex = null;
               }
           }
           /*******work on trunking personality*************/
           if (inputRecord.Contains("Trunking Personality") == true)
           {
               // The protocol values become types such as "ASTRO 25" or "II"; Merge maps the call
               // list types "Trunking" and "Type II Trunking" onto them.
               if (line[6] == "Protocol Type")
               {
                   myPersInfo[0][myPersInfo[0].Length - 1] = (line[8]);
                   Array.Resize<string>(ref myPersInfo[0], myPersInfo[0].Length + 1);
               }
               if (inputRecord.Contains("System & ID") == true)
               {
                   myPersInfo[1][myPersInfo[1].Length - 1] = (line[8]);
                   Array.Resize<string>(ref myPersInfo[1], myPersInfo[1].Length + 1);
               }
               if (inputRecord.Contains("Call ID List") == true)
               {
                   myPersInfo[2][myPersInfo[2].Length - 1] = (line[8]);
                   Array.Resize<string>(ref myPersInfo[2], myPersInfo[2].Length + 1);
               }
           }
           /*******work on call list*************/
           if (inputRecord.Contains("Call List") == true)
           {
               // The General test runs before the Quik-Call test, so a record that contains both
               // leaves skip true.
               if (inputRecord.Contains("General") == true && this.skip == true)
                   this.skip = false;
               if (inputRecord.Contains("Quik-Call") == true)
                   this.skip = true;
               // Only records that split into exactly ten pieces add data.
               if (line.Length == 10 && this.skip == false)
               {
                   if (inputRecord.Contains("General") == true)
                   {
                       myUClmatrix[4][myUClmatrix[4].Length - 1] = line[8];
                       Array.Resize<string>(ref myUClmatrix[4], myUClmatrix[4].Length + 1);
                       // Takes the text before "Call List" minus the character in front of it,
                       // e.g. "ASTRO Call List" gives "ASTRO". Two consecutive General records of
                       // type ASTRO give the numbers "1" and then "2"; a different type restarts
                       // at "1".
                       this.callListType = line[0].Substring(0, line[0].LastIndexOf("Call List") - 1);
                       if (this.lastCallListType == this.callListType)
                           this.callListIndex = (Convert.ToInt16(this.callListIndex) + 1).ToString();
                       else
                           this.callListIndex = "1";
                       this.lastCallListType = this.callListType;
                   }
                   else
                   {
                       // When the columns are level, a non-General record carries the last General
                       // value into a new slot of column 4, so every row has a column 4 value.
                       if (myUClmatrix[0].Length == (myUClmatrix[1].Length) && myUClmatrix[0].Length == (myUClmatrix[2].Length)
                           && myUClmatrix[0].Length == (myUClmatrix[3].Length) && myUClmatrix[4].Length == (myUClmatrix[2].Length))
                       {
                           myUClmatrix[4][myUClmatrix[4].Length - 1] = myUClmatrix[4][myUClmatrix[4].Length - 2];
                           Array.Resize<string>(ref myUClmatrix[4], myUClmatrix[4].Length + 1);
                       }
                   }
                   if (line[6] == "Type")
                   {
                       myUClmatrix[3][myUClmatrix[3].Length - 1] = line[8];
                       Array.Resize<string>(ref myUClmatrix[3], myUClmatrix[3].Length + 1);
                   }
                   // Matches field names whose last word is "ID" and that do not contain "PTT",
                   // e.g. "Unit ID"; the field name must contain a space, because the result of
                   // LastIndexOf(" ") is passed to Substring.
                   if (line[6].Contains("PTT") == false && line[6].Contains("ID") == true
                       && line[6].Substring(line[6].LastIndexOf(" ")) == " ID")
                   {
                       // Each ID adds one row: column 1 gets the call list type, column 2 the ID,
                       // and column 5 the current call list number.
                       myUClmatrix[1][myUClmatrix[1].Length - 1] = line[0].Substring(0, line[0].LastIndexOf("Call List") - 1);
                       myUClmatrix[2][myUClmatrix[2].Length - 1] = line[8];
                       Array.Resize<string>(ref myUClmatrix[2], myUClmatrix[2].Length + 1);
                       Array.Resize<string>(ref myUClmatrix[1], myUClmatrix[1].Length + 1);
                       myUClmatrix[5][myUClmatrix[5].Length - 1] = this.callListIndex;
                       Array.Resize<string>(ref myUClmatrix[5], myUClmatrix[5].Length + 1);
                       // Only ASTRO lists fill column 3 through the Type branch, so other lists
                       // leave an empty entry in column 3 to keep it aligned with the rows.
                       if (this.callListType != "ASTRO")
                       {
                           Array.Resize<string>(ref myUClmatrix[3], myUClmatrix[3].Length + 1);
                       }
                   }
                   // Compares the last word without its first letter, so "Alias Text" matches
                   // "ext".
                   if (line[6].Substring(line[6].LastIndexOf(" ") + 2) == "ext")
                   {
                       myUClmatrix[0][myUClmatrix[0].Length - 1] = line[8];
                       Array.Resize<string>(ref myUClmatrix[0], myUClmatrix[0].Length + 1);
                   }
               }

           }

       }
       /*********************delete zeros of a string**************/
       public static string NoZeros(string myString)
       {
           // Strips leading zeros: "0042" gives "42", "000" gives "0", a one-character string is
           // returned unchanged, and an empty string gives null.
           string myResult = null;
           Boolean start=false;
           if(myString.Length==1)
           {return myString;}

           foreach (char c in myString)
           {
                if(start== true)
               myResult += c;
                if(c!='0'&&start==false)
                   {
                    start=true;
                    myResult += c;
                }
           }
            if (myResult == null && myString.Length > 0) myResult = "0"; //only zeros
            return myResult;
       }
       /****************Concatnate  mainInfo and PersInfo***************/
        public void Merge(ref string[][] myMerge)
        {
            int i = 0;
            string[] astroSystems = new string[1] ;
            string[] mdcSystems = new string[1] ;
            string[] trkSystems = new string[1] ;
            string[] trkIISystems = new string[1] ;
            InitilizeDup(astroSystems);
            InitilizeDup(mdcSystems);
            InitilizeDup(trkSystems);
            InitilizeDup(trkIISystems);
            string[] sortCallIDList = new string[myPersInfo[2].Length];
            foreach (string c in myPersInfo[2])
            {
                sortCallIDList[i] = c;
                i++;
            }
            Array.Sort(sortCallIDList);
            Array.Reverse(sortCallIDList);
            i = Convert.ToInt16(sortCallIDList[Array.LastIndexOf(sortCallIDList, "None") + 1]);
            dupASTRO = new string[1] ;
            dupMDC = new string[1] ;
            dupTRK = new string[1] ;
            dupTRK_II = new string[1] ;
            int k = 0;
            int l = 0;
            InitilizeDup(astroSystems);
            InitilizeDup(mdcSystems);
            InitilizeDup(trkSystems);
            InitilizeDup(trkIISystems);
            InitilizeDup(dupASTRO);
            InitilizeDup(dupMDC);
            InitilizeDup(dupTRK);
            InitilizeDup(dupTRK_II);
            string personalityType = null;
            l = 0;
            // Sorts the personalities by type into paired arrays of call list numbers and systems.
            // "None" entries and the null trailing slot match no case and are skipped.
            foreach (string c in myPersInfo[0])
            {
                    if (l < myPersInfo[0].Length && c != "None")
                    {
                        switch (c)
                        {
                            case "ASTRO":
                                {

                                    dupASTRO[dupASTRO.Length - 1] = (myPersInfo[2][l]);
                                    astroSystems[astroSystems.Length - 1] = myPersInfo[1][l];
                                    Array.Resize<String>(ref astroSystems, astroSystems.Length + 1);
                                    Array.Resize<string>(ref dupASTRO, dupASTRO.Length + 1);
                                    break;
                                }
                            case "MDC":
                                {
                                    dupMDC[dupMDC.Length - 1] = (myPersInfo[2][l]);
                                    mdcSystems[mdcSystems.Length - 1] = (myPersInfo[1][l]);
                                    Array.Resize<string>(ref mdcSystems, mdcSystems.Length + 1);
                                    Array.Resize<string>(ref dupMDC, dupMDC.Length + 1);
                                    break;
                                }
                            case "ASTRO 25":
                                {
                                    dupTRK[dupTRK.Length - 1] = (myPersInfo[2][l]);
                                    trkSystems[trkSystems.Length - 1] = (myPersInfo[1][l]);
                                    Array.Resize<string>(ref trkSystems, trkSystems.Length + 1);
                                    Array.Resize<string>(ref dupTRK, dupTRK.Length + 1);
                                    break;
                                }
                            case "II":
                                {
                                    dupTRK_II[dupTRK_II.Length - 1] = myPersInfo[2][l];
                                    trkIISystems[trkIISystems.Length - 1] = myPersInfo[1][l];
                                    Array.Resize<string>(ref trkIISystems, trkIISystems.Length + 1);
                                    Array.Resize<string>(ref dupTRK_II, dupTRK_II.Length + 1);
                                    break;
                                }
                        }

                    }
                    l++;
            }

            // Each dup array becomes a table of extra-copy counts indexed by call list number.
            DuppedList(ref dupASTRO, astroSystems);
            DuppedList(ref dupMDC, mdcSystems);
            DuppedList(ref dupTRK, trkSystems);
            DuppedList(ref dupTRK_II, trkIISystems);
             CallListDup(dupTRK_II, dupTRK, dupMDC, dupASTRO, ref myMerge);
            // Columns 6 and 7 are sized to column 1, pending slot included, and the loop below
            // then removes the pending slot from every column.
            Array.Resize<string>(ref myMerge[6], myMerge[1].Length);
            Array.Resize<string>(ref myMerge[7], myMerge[1].Length);
                int call_ID=-1;
                string mycallList = null;
                int copyNumber = 0;
                for (int m = 0; m < myMerge.Length; m++)
                {
                    Array.Resize<string>(ref myMerge[m], myMerge[m].Length - 1);
                }
                k = 0;
                foreach (string c in myMerge[5])
                {
                    call_ID = -1;
                    l = 0;
                    // Rows copied by DupRec end in " , n".
                    if (c.Contains(" , "))
                        copyNumber = Convert.ToInt16(c.Substring(c.LastIndexOf(" , ") + 3));
                    // Call list types are renamed to the labels stored in myPersInfo[0]; "ASTRO"
                    // and "MDC" already match.
                    personalityType = myMerge[1][k];
                    switch (personalityType)
                    {
                        case "Trunking":
                            {
                                personalityType = "ASTRO 25";
                                break;
                            }
                        case "Type II Trunking":
                            {
                                personalityType = "II";
                                break;
                            }
                    }
                    mycallList = c;
                    // copyNumber carries over between rows. DupRec appends every copy after all
                    // original rows, so it stays 0 until the first suffixed row, and every later
                    // row sets it again.
                    if (copyNumber != 0)
                    {
                        // A suffixed row is matched by the call list number before " , ".
                        mycallList = c.Substring(0, c.LastIndexOf(" , "));
                    }
                    // Finds the (copyNumber+1)th personality of this type using this call list.
                    // For "2 , 1" that is the second personality using list 2.
                    do
                    {
                        call_ID++;
                        call_ID = Array.IndexOf(myPersInfo[0], personalityType, call_ID);
                        if (call_ID >= 0 && myPersInfo[2][call_ID] == mycallList)
                            l++;
                    } while (l < copyNumber + 1 && call_ID != -1);
                    // On success l equals copyNumber+1, e.g. "2" for the row "2 , 1". Column 7
                    // gets that personality's system, and "None" fills both columns when no such
                    // personality exists.
                    if (call_ID >= 0)
                    {
                        myMerge[6][k] = l.ToString();
                        myMerge[7][k] = myPersInfo[1][call_ID];
                    } 
                    else
                    {
                        myMerge[6][k] = ("None");
                        myMerge[7][k] = ("None");
                    }
                    k++;
                }

            }
        private void CallListDup(string[] dupTRK_II,string[] dupTRK,string[] dupMDC,string[] dupASTRO,ref string[][] myMerge)
        {
            // Each type's counts make extra copies of the call list rows of the matching type.
            WhichRecordHowManuTimes(dupASTRO, ref myMerge, "ASTRO");
            WhichRecordHowManuTimes(dupMDC, ref myMerge, "MDC");
            WhichRecordHowManuTimes(dupTRK, ref myMerge, "Trunking");
            WhichRecordHowManuTimes(dupTRK_II, ref myMerge, "Type II Trunking");
        }
        private void DuppedList(ref string[] dupCall,string[] sysInfo)
        {
            // Turns call list numbers into counts: num[m] counts the entries for list m whose
            // system differs from the first system recorded for m. Numbers 2,2,2 with systems
            // "1","3","1" give num[2]="1".
            string[] ID = new string[dupCall.Length];
            string[] num = new string[dupCall.Length];
            InitilizeDup(num);
            InitilizeDup(ID);
            int i = 0;
            int l = 0;
            int m;
            foreach (string c in dupCall)
            {
                // Call list numbers must parse as Int16; "None", a personality without a call
                // list, counts as number 0, which no call list has.
                m = c == "None" ? 0 : Convert.ToInt16(c);
                // A null trailing slot converts to 0, the same as "None".
                if (m < ID.Length)
                {
                    // The first entry for a list replaces the "0" placeholder with its system;
                    // later entries with a different system increase the count.
                    if (ID[m] != sysInfo[i] && ID[m] != null)
                    {

                        if (ID[m] != "0")
                            num[m] = (Convert.ToInt16(num[m]) + 1).ToString();
                        else
                            ID[m] = (sysInfo[i]);
                    }
                }
                else
                {
                        // A number past the end grows both arrays to m+1 and fills the new slots
                        // with "0"; with length 3 and m=5, slots 3 to 5 are added.
                        l = ID.Length ;
                        Array.Resize<string>(ref ID, m + 1);
                        Array.Resize<string>(ref num, m + 1);
                        for (int j = l; j < ID.Length; j++)
                        {
                            ID[j] = "0";
                            num[j] = "0";
                        }
                    ID[m] = sysInfo[i];
                }
                i++;
            }
            // The caller's array is replaced by the counts and may be longer than the input.
            dupCall = num;
        }
        private void DupRec(int line ,int times, ref string[][] myMerge)
        {
            // Appends times copies of row line to columns 0 to 5, each into the pending slot,
            // which then grows. Copies in column 5 get the suffix " , 1" up to " , times", so row
            // "2" copied twice adds "2 , 1" and "2 , 2". Columns 6 and 7 are left alone.
            for (int i = 0; i <= 5; i++)
            {
                for (int j = 0; j <= times - 1; j++)
                { 
                      if(i==5)
                    myMerge[i][myMerge[i].Length - 1]= myMerge[i][line]+" , "+(j+1).ToString();
                else
                    myMerge[i][myMerge[i].Length - 1] = myMerge[i][line];
                    Array.Resize<String>(ref myMerge[i], myMerge[i].Length + 1);
                }

            }
        }
       private void WhichRecordHowManuTimes(string[] Dup,ref string[][] myMerge,string dupType)
        {
            int i = 0;
            int j = 0;
            // The size of column 5 before any copies are added.
            int length = myMerge[5].Length;
            // Position i in Dup is the call list number and c the number of extra copies; each row
            // whose type is dupType and whose column 5 equals i is copied c times.
            foreach (string c in Dup)
            {
                if (c != "0")
                    foreach (string d in myMerge[1])
                    {
                        if (d == dupType)
                        {
                            if (i.ToString() == myMerge[5][j])
                            {
                                DupRec(j, Convert.ToInt16(c), ref myMerge);
                            }
                        }
                        j++;
                        if (j > length)
                        { break; }
                    }
                i++;
                j = 0;
            }
        }
        private void InitilizeDup(string[] Dup)
        {
            // Sets every element to "0" in place; the array keeps its length.
            int j = 0;
            foreach (string c in Dup)
            {
                Dup[j] = "0";
                j++;
            }
           
        }
    }
}
