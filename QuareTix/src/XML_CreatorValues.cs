using System;

namespace QuareTix
{
    public partial class XML_Creator
    {
        /// <summary>
        /// In the Recset named recordSet, the field of each Node becomes the node's position, 1,
        /// 2, ... in document order.
        /// </summary>
        private void ModifyValue(string field, string recordSet)
        {
            int node = 0;
            int start = Array.FindIndex(myOutput, line => line.StartsWith("<Recset Name=\"" + recordSet + "\""));
            for (int i = start + 1; start >= 0 && myOutput[i] != "</Recset>"; i++)
            {
                if (myOutput[i].StartsWith("<Node ")) node++;
                if (myOutput[i].StartsWith("<Field Name= \"" + field + "\" >"))
                    myOutput[i] = "<Field Name= \"" + field + "\" >" + node + "</Field>";
            }
        }
    }
}
