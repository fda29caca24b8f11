/*
 * Static helpers that turn text into bytes, hex, binary, numbers, booleans and WinForms check
 * states, and back again. The byte conversions treat each character as one byte from 0 to 255, and
 * any character above 0xFF becomes '?'. Most ConvertTo* methods only forward to a named method, so
 * a change to behaviour belongs in the named method. The number parsers give back a default from
 * the caller on null, empty or unparsable input instead of throwing. Every method is static and
 * shares no state, so calls can come in any order.
 */
using System;
using System.Windows.Forms;

namespace CONV_LIB
  {
  public class Conv
    {
    /// <summary>
    /// Emits every LF as CRLF and drops every CR, so existing CRLF pairs stay single and lone CRs
    /// vanish. For example "a\r\nb\rc\n" gives "a" (CR skipped), then "\r\n", then "b" (CR
    /// skipped), then "c\r\n", so the result is "a\r\nbc\r\n". Null input gives "".
    /// </summary>
    public static string LF_to_CRLF(string theString)
    {
      string sOut = "";
      int icr, ilf;
      int ipos = 0;
      if(theString != null)
        {
        // The loop ends once ipos reaches this length. Empty input finds neither character on the
        // first pass and leaves through the Substring(ipos) branch.
        int ilast = theString.Length;
        while(true)
          {
          // Both searches start at ipos, and whichever hit comes first decides which branch
          // consumes text.
          icr = theString.IndexOf('\r', ipos);
          ilf = theString.IndexOf('\n', ipos);
          if(icr < 0)
            {
            if(ilf < 0)
              {
              sOut += theString.Substring(ipos);
              break;
              }
            sOut += theString.Substring(ipos, ilf - ipos) + "\r\n";
            ipos = ilf + 1;
            }
          else
            {
            if(ilf < 0)
              {
              sOut += theString.Substring(ipos, icr - ipos);
              ipos = icr + 1;;
              }
            else if(ilf < icr)
              {
              sOut += theString.Substring(ipos, ilf - ipos) + "\r\n";
              ipos = ilf + 1;
              }
            else
              {
              sOut += theString.Substring(ipos, icr - ipos);
              ipos = icr + 1;;
              }
            }
          // ipos is at most the string length, since it is always an index plus one, so the loop
          // ends once all text is consumed.
          if(ipos >= ilast)
            break;
          }
        }
      else
        sOut = "";

      return(sOut);
    }

    /// <summary>
    /// Returns one byte per character, so the array length equals the string length. Null input
    /// gives an empty array.
    /// </summary>
    public static byte[] StringToBytes(string theString)
      {
      if(theString == null) theString = "";
      char sValue;
      int ilen = theString.Length;
      byte[] aBytes = new byte[ilen];

      if(theString != null)
        {
        for(int i = 0; i < ilen; i++)
          {
          sValue = Convert.ToChar(theString.Substring(i, 1));
          aBytes[i] = (sValue > 0xFF) ? (byte)'?' : Convert.ToByte(sValue);   //One byte a character: '?' for one that no byte holds
          }
        }

      return(aBytes);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static byte[] ConvertToBytes(string theString)
      {
      return (StringToBytes(theString));
      }

    /// <summary>
    /// Each byte becomes the character with the same code, so this reverses StringToBytes for text
    /// whose characters are all at or below 0xFF. Null gives "".
    /// </summary>
    public static string BytesToString(byte[] theBytes)
      {
      string sOut = "";

      if(theBytes != null)
        {
        for(int i = 0, ilen = theBytes.Length; i < ilen; i++)
          sOut += ConvertToString(theBytes[i]);
        }

      return(sOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static string ConvertToString(byte[] theBytes)
      {
      return (BytesToString(theBytes));
      }

    public static string ByteToString(byte theByte)
            {
      string sOut = "";
      char sChar = Convert.ToChar(theByte); ;

      sOut = Convert.ToString(sChar);

      return(sOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static string ConvertToString(byte theByte)
      {
      return (ByteToString(theByte));
      }

    /// <summary>
    /// The high nibble and the low nibble each index the digit table, so 0xA7 gives indexes 10 and
    /// 7, which is "A7". The output is always two uppercase digits.
    /// </summary>
    public static string ByteToHex(byte theByte)
      {
      int i_left, i_right;
      string sOut = "";

      i_left = (theByte & 0xF0) >> 4;
      i_right = (theByte & 0x0F);

      sOut += "0123456789ABCDEF".Substring(i_left, 1);
      sOut += "0123456789ABCDEF".Substring(i_right, 1);

      return (sOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static string ConvertToHex(byte theByte)
      {
      return (ByteToHex(theByte));
      }

    /// <summary>
    /// Joins the two-digit pairs with single spaces, so {0x01, 0xFF} gives "01 FF". The length test
    /// works as a separator check because every pair is nonempty.
    /// </summary>
    public static string BytesToHex(byte[] theBytes)
      {
      string sOut = "";

      if(theBytes != null)
        {
        for(int i = theBytes.GetLowerBound(0); i <= theBytes.GetUpperBound(0); i++)
          {
          if(sOut.Length > 0) sOut += " ";
          sOut += ConvertToHex(theBytes[i]);
          }
        }

      return(sOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static string ConvertToHex(byte[] theBytes)
      {
      return (BytesToHex(theBytes));
      }

    /// <summary>
    /// Unlike BytesToHex this puts no spaces between pairs, so "Hi" gives "4869". A character above
    /// 0xFF is written as 3F, the code of '?'.
    /// </summary>
    public static string StringToHex(string theString)
      {
      string sOut = "";
      char[] aChar = new Char[10];
      byte aByte;

      if(theString != null)
        {
        for(int i = 0; i < theString.Length; i++)
          {
          aChar = theString.ToCharArray(i, 1);
          aByte = (aChar[0] > 0xFF) ? (byte)'?' : (byte) aChar[0];
          sOut += ConvertToHex(aByte);
          }
        }

      return(sOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static string ConvertToHex(string theString)
      {
      return (StringToHex(theString));
      }

    /// <summary>
    /// The mask starts at the top bit and shifts right, so the most significant bit comes first and
    /// 5 gives "00000101". The output is always eight characters.
    /// </summary>
    public static string ByteToBinary(byte theByte)
      {
      string sOut = "";
      byte theMask = 0x80;

      for(int i = 7; i >= 0; i--)
        {
        if((theMask & theByte) > 0)
          sOut += "1";
        else
          sOut += "0";

        theMask >>= 1;
        }

      return(sOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static string ConvertToBinary(byte theByte)
      {
      return (ByteToBinary(theByte));
      }

    /// <summary>
    /// Joins the eight-digit groups with single spaces, following the same pattern as BytesToHex.
    /// </summary>
    public static string BytesToBinary(byte[] theBytes)
      {
      string sOut = "";

      if(theBytes != null)
        {
        for(int i = 0; i < theBytes.Length; i++)
          {
          if(sOut.Length > 0) sOut += " ";
          sOut += ConvertToBinary(theBytes[i]);
          }
        }

      return(sOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static string ConvertToBinary(byte[] theBytes)
      {
      return (BytesToBinary(theBytes));
      }

    /// <summary>
    /// Parses base 16 and writes the value in decimal, so "1A" gives "26". Convert.ToInt64 with
    /// base 16 reads sixteen digits as two's complement, so "FFFFFFFFFFFFFFFF" gives "-1". Null,
    /// empty or bad input gives theDefault.
    /// </summary>
    public static string HexToDecimal(string theHex, string theDefault = "0")
      {
      string sOut = "";
      Int64 i64 = 0;

      if(theHex == null)
        {
        sOut = theDefault;
        }
      else
        {
        if(theHex.Length <= 0)
          {
          sOut = theDefault;
          }
        else
          {
          try
            {
            i64 = Convert.ToInt64(theHex, 16);
            sOut = String.Format("{0:d}", i64);
            }
          catch
            {
            sOut = theDefault;
            }
          }
        }

      return(sOut);
      }

    /// <summary>
    /// X8 pads to at least eight digits and grows beyond that as needed, so "255" gives
    /// "0x000000FF". A negative value prints its 64-bit two's complement, so "-1" gives
    /// "0xFFFFFFFFFFFFFFFF".
    /// </summary>
    public static string DecimalToHex(string theDec, string theDefault = "00000000")
      {
      string sOut;
      Int64 i64 = 0;

      if(theDec == null)
        {
        sOut = theDefault;
        }
      else
        {
        if(theDec.Length <= 0)
          {
          sOut = theDefault;
          }
        else
          {
          try
            {
            i64 = Convert.ToInt64(theDec);
            sOut = String.Format("0x{0:X8}", i64);
            }
          catch
            {
            sOut = theDefault;
            }
          }
        }

      return(sOut);
      }

    /// <summary>
    /// The explicit null test matters because Convert.ToInt32 returns 0 for a null string, and that
    /// would bypass theDefault. Input outside Int32 range, such as "3000000000", also gives the
    /// default.
    /// </summary>
    public static Int32 StringToInt32(string theNumericString, Int32 theDefault = 0)
      {
      Int32 iOut;

      if(theNumericString == null)
        {
        iOut = theDefault;
        }
      else
        {
        if(theNumericString.Length <= 0)
          {
          iOut = theDefault;
          }
        else
          {
          try
            {
            iOut = Convert.ToInt32(theNumericString);
            }
          catch
            {
            iOut = theDefault;
            }
          }
        }
      return(iOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static Int32 ConvertToInt32(string theNumericString, Int32 theDefault = 0)
      {
      return (StringToInt32(theNumericString, theDefault));
      }

    /// <summary>
    /// Same pattern as StringToInt32 but for Int16, so "40000" overflows and gives theDefault.
    /// </summary>
    public static Int16 StringToInt16(string theNumericString, Int16 theDefault = 0)
      {
      Int16 iOut;

      if(theNumericString == null)
        {
        iOut = theDefault;
        }
      else
        {
        if(theNumericString.Length <= 0)
          {
          iOut = theDefault;
          }
        else
          {
          try
            {
            iOut = Convert.ToInt16(theNumericString);
            }
          catch
            {
            iOut = theDefault;
            }
          }
        }
      return(iOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static Int16 ConvertToInt16(string theNumericString, Int16 theDefault = 0)
      {
      return (StringToInt16(theNumericString, theDefault));
      }

    /// <summary>
    /// Same pattern as StringToInt32, with the 64-bit range.
    /// </summary>
    public static Int64 StringToInt64(string theNumericString, Int64 theDefault = 0)
      {
      Int64 iOut;

      if(theNumericString == null)
        {
        iOut = theDefault;
        }
      else
        {
        if(theNumericString.Length <= 0)
          {
          iOut = theDefault;
          }
        else
          {
          try
            {
            iOut = Convert.ToInt64(theNumericString);
            }
          catch
            {
            iOut = theDefault;
            }
          }
        }
      return(iOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static Int64 ConvertToInt64(string theNumericString, Int64 theDefault = 0)
      {
      return (StringToInt64(theNumericString, theDefault));
      }

    public static double StringToDouble(string theNumericString, double theDefault = 0)
      {
      double dOut;

      if(theNumericString == null)
        {
        dOut = theDefault;
        }
      else
        {
        if(theNumericString.Length <= 0)
          {
          dOut = theDefault;
          }
        else
          {
          try
            {
            dOut = Convert.ToDouble(theNumericString);
            }
          catch
            {
            dOut = theDefault;
            }
          }
        }
      return(dOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static double ConvertToDouble(string theNumericString, double theDefault = 0)
      {
      return (StringToDouble(theNumericString, theDefault));
      }

    /// <summary>
    /// Parses a double, multiplies it by ten and returns that as Int64. Null, empty or unparsable
    /// text gives theDefault, which is also cast to Int64.
    /// </summary>
    public static Int64 Convert_10HZ_to_1HZ(string theNumericString, double theDefault = 0)
      {
      Int64 iOut = 0;
      double dValue = 0.0;

      if(theNumericString == null)
        {
        iOut = (Int64) theDefault;
        }
      else
        {
        if(!Double.TryParse(theNumericString, out dValue))
          {
          iOut = (Int64) theDefault;
          }
        else
          {
          // The cast truncates toward zero, so "12.34" gives 123 and "-0.15" gives -1.
          iOut = (Int64) (10.0 * dValue);
          }
        }
      return (iOut);
      }

    /// <summary>
    /// Uppercases the first letter of each \w+ run and lowercases the rest, and leaves all other
    /// characters untouched, so "hello WORLD-foo" gives "Hello World-Foo".
    /// </summary>
    public static string CamelCase(string theString)
    {
      string sOut = "";

      if(theString != null)
        {
        sOut = theString;
        System.Text.RegularExpressions.MatchCollection Words = System.Text.RegularExpressions.Regex.Matches(theString, @"\w+");

        for(int i = 0; i < Words.Count; i++)
          {
            System.Text.RegularExpressions.Match Word = Words[i];
            string sWord = Word.Value;
            string sFirst = sWord.Substring(0,1).ToUpper();
            string sRest = sWord.Substring(1).ToLower();
            sWord = sFirst + sRest;

            // Match positions come from the original string. They stay valid in sOut because each
            // rebuilt word keeps its length.
            int iChar = Word.Index;
            int iLen = Word.Length;

            if(iChar > 0)
              {
              sOut = sOut.Substring(0, iChar) + sWord + sOut.Substring(iChar + iLen);
              }
            else
              {
              sOut =  sWord + sOut.Substring(iChar + iLen);
              }
          }
        }

      return(sOut);
      }

    public static string BooleanToString(bool theBoolean, string theTrueValue = "YES", string theFalseValue = "NO")
      {
      string sOut = "";

      if(theBoolean)
        sOut = theTrueValue;
      else
        sOut = theFalseValue;

      return(sOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static string ConvertToString(bool theBoolean, string theTrueValue = "YES", string theFalseValue = "NO")
      {
      return (BooleanToString(theBoolean, theTrueValue, theFalseValue));
      }

    /// <summary>
    /// The lists are split on comma, semicolon or space, and each token must match exactly, with
    /// case. So "yes" matches nothing and gives theDefaultValue. Null input also gives the default.
    /// </summary>
    public static bool StringToBoolean(string theString, bool theDefaultValue = false,
                                      string theTrueValues = "YES,TRUE,1", string theFalseValues = "NO,FALSE,0")
      {
      bool bOut = theDefaultValue;
      char[] aSeperator = { ',', ';', ' ' };

      if(theString != null)
        {
        string[] aTrue = theTrueValues.Split(aSeperator);
        string[] aFalse = theFalseValues.Split(aSeperator);

        for(int i=aTrue.GetLowerBound(0); i <= aTrue.GetUpperBound(0); i++)
          {
          if(theString == aTrue[i])
            bOut = true;
          }

        // The false list is checked second, so a token that appears in both lists gives false.
        for(int i=aFalse.GetLowerBound(0); i <= aFalse.GetUpperBound(0); i++)
          {
          if(theString == aFalse[i])
            bOut = false;
          }
        }

      return(bOut);
      }

    //Just another name for the same function. Use it to make the code more readable
    public static bool ConvertToBoolean(string theString, bool theDefaultValue = false,
                                      string theTrueValues = "YES,TRUE,1", string theFalseValues = "NO,FALSE,0")
      {
      return (StringToBoolean(theString, theDefaultValue, theTrueValues, theFalseValues));
      }

    /// <summary>
    /// Null stays null, and a length of zero or less means no cut, so ("abcdef", 3) gives "abc" and
    /// ("abc", 0) gives "abc".
    /// </summary>
    public static string Truncate(string theString, int theLength)
      {
      string sOut;

      if(theString == null)
        sOut = null;
      else
        {
        if(theLength <= 0)
          sOut = theString;
        else
          {
          if(theString.Length <= theLength)
            sOut = theString;
          else
            sOut = theString.Substring(0, theLength);
          }
        }

      return(sOut);
      }

    /// <summary>
    /// Gives the enum name, "Checked", "Unchecked" or "Indeterminate", which ConvertToCheckState
    /// reads back.
    /// </summary>
    public static string ConvertToString(CheckBox theCheckBox)
      {
      String sOut = theCheckBox.CheckState.ToString();
      
      return(sOut);
      }

    public static CheckState ConvertToCheckState(string theCheckState)
      {
      CheckState sOut = CheckState.Unchecked;

      // Matching is exact and case-sensitive. Any other value, null included, falls to default and
      // gives Unchecked.
      switch(theCheckState)
        {
        case "Unchecked":
          sOut = CheckState.Unchecked;
          break;
        case "Checked":
          sOut = CheckState.Checked;
          break;
        case "Indeterminate":
          sOut = CheckState.Indeterminate;
          break;
        default:
          sOut = CheckState.Unchecked;
          break;
        }

      return(sOut);
      }
    }
  }
