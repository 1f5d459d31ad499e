/*
 * Holds destination entries parsed from a semicolon-separated string and joins them back with
 * AsString. SetString replaces the contents, trims entries, drops blank ones and rejects more than
 * 255. SplitNumber breaks one entry of the form number:ton:npi into its parts. For example,
 * "123:1:1; ;456" gives two entries, which join back as "123:1:1;456".
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class DestinationsList : List<string>
    {
        public DestinationsList(string initialize)
        {
            SetString(initialize);
        }
        public void SetString(string s)
        {
            // The list is cleared before parsing, so blank input leaves it empty.
            Clear();
            if (Utils.Trim(s) != "")
            {
                string[] StringArray = s.Split(';');

                var limit = ((StringArray != null) ? StringArray.Length : 0) - 1;
                for (int index = 0; index <= limit; index++)
                {
                    if ((Utils.Trim(StringArray[index]) != ""))
                        Add(Utils.Trim(StringArray[index]));

                }

                // The count is checked only after filling, so when this throws the list still
                // holds the parsed entries.
                if ((Count > 255))
                    throw new ParamDictionaryException("Bad Destinations syntax");
            }
        }
        public string AsString()
        {
            string Result = "";
            foreach (string Item in this)
                Result = Result + Item + ";";
            // TrimEnd drops the trailing separator, and an empty list yields "".
            return Result.TrimEnd(';');

        }
        public void SplitNumber(string s, ref string number, ref int ton, ref int npi)
        {
            string[] RecPart = s.Split(':');
            number = "";
            // Ton and npi stay -1 when their part is missing, since -1 is also the default handed
            // to StrToIntDef. Parts after the third are ignored.
            ton = -1;
            npi = -1;
            var limit = ((RecPart != null) ? RecPart.Length : 0) - 1;
            for (int NumPart = 0; NumPart <= limit; NumPart++)
            {
                switch (NumPart)
                {
                    case 0:
                        number = Utils.Trim(RecPart[NumPart]);
                        break;
                    case 1:
                        ton = Utils.StrToIntDef(Utils.Trim(RecPart[NumPart]), -1);
                        break;
                    case 2:
                        npi = Utils.StrToIntDef(Utils.Trim(RecPart[NumPart]), -1);
                        break;
                }
            }
            // An entry such as ":1:1" has an empty number and is rejected.
            if ((number == ""))
                throw new ParamDictionaryException("Bad Destinations syntax");

        }

    }
}
