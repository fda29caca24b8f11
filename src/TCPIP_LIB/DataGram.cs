/*
 * Packs a command code and two optional UTF-8 strings into one byte array and reads them back.
 * ToBuffer writes the fixed 12-byte header and then the text bytes, and the byte-array constructor
 * reverses this, so a buffer from ToBuffer parses back to the same command, name and message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TCPIP_LIB
{
    public class DataGram
    {
        /// <summary>
        /// HFAUTO: Design of DataGram is 
        /// Offset 0: Command
        /// Offset 4: Length of Name
        /// Offset 8: Length of Message
        /// Offset 12: Name, followed by Message
        /// </summary>
        public DataGramCommand m_Command;
        public string m_Name;
        public string m_Message;
        public DataGram()
        {
            m_Command = DataGramCommand.None;
            m_Name = null;
            m_Message = null;
        }
        public DataGram(byte[] theBuffer)
        {
            int theNameLength;
            int theMessageLength;

            m_Command = (DataGramCommand)BitConverter.ToInt32(theBuffer, 0);
            theNameLength = BitConverter.ToInt32(theBuffer, 4);
            theMessageLength = BitConverter.ToInt32(theBuffer, 8);
            // A length of zero reads back as null, so an empty string sent through ToBuffer comes
            // back as null rather than empty.
            if(theNameLength>0)
                m_Name = Encoding.UTF8.GetString(theBuffer, 12, theNameLength);
            else
                m_Name = null;
            if(theMessageLength>0)
                m_Message = Encoding.UTF8.GetString(theBuffer, (12+theNameLength), theMessageLength);
            else
                m_Message = null;
        }
        /// <summary>
        /// Lengths are UTF-8 byte counts, not character counts: name "AB" and message "xyz" give
        /// lengths 2 and 3 and a 17-byte buffer, with the message starting at offset 14.
        /// </summary>
        public byte[] ToBuffer()
        {
            List<byte> TX = new List<byte>();

            TX.AddRange(BitConverter.GetBytes((int)m_Command));
            if (m_Name != null)
                TX.AddRange(BitConverter.GetBytes(Encoding.UTF8.GetByteCount(m_Name)));
            else
                TX.AddRange(BitConverter.GetBytes(0));
            if (m_Message != null)
                TX.AddRange(BitConverter.GetBytes(Encoding.UTF8.GetByteCount(m_Message)));
            else
                TX.AddRange(BitConverter.GetBytes(0));
            if (m_Name != null)
                TX.AddRange(Encoding.UTF8.GetBytes(m_Name));
            if (m_Message != null)
                TX.AddRange(Encoding.UTF8.GetBytes(m_Message));
            return TX.ToArray();
        }
    }
}
