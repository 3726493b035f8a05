/*
 * Holds static busy flags and a string list whose setter doesn't replace the array but joins the
 * assigned strings with single spaces and appends that as one new element.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
namespace QuareTix
{
    public class Semasphor
    {
        //semaphors
        public static bool backG1Bussy = false;
        public static bool backG2Bussy = false;
        public static bool backG3Bussy = false;
        public static bool backG4Bussy = false;
    }
    public class MyList
    {
        private string[] buffer = null;
        public string[] myList
        {
            get { return buffer; }

            set
            {
                // Grows the buffer by one slot on each set, so its length counts assignments.
                if (buffer != null)
                    Array.Resize(ref buffer, buffer.Length + 1);
                else
                    Array.Resize(ref buffer, 1);
                // For example, assigning {"a","b","c"} appends "a b c"; an empty array appends
                // null.
                string s = null;
                int i = 1;
                foreach (string item in value)
                {
                    s += item;
                    if (i < value.Length)
                        s += " ";
                    i++;
                }
                buffer[buffer.Length - 1] = s;
            }
        }
    }

}
