/*
 * Converts strings to and from Base64 over their ASCII bytes, so output from one method
 * round-trips through the other for ASCII text.
 */
using System;
using System.Text;

namespace Licensing
{
    internal class Hash
    {
        internal static string GetEncryptedData(string input)
        { 
            // Characters outside ASCII become '?' here, so they do not survive the round trip.
            byte[] encode = Encoding.ASCII.GetBytes(input);  
            string encryptedData = Convert.ToBase64String(encode);  
            return encryptedData;  
        }

        internal static string GetDecryptedData(string input)
        {  
            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();  
            Decoder decode = encoder.GetDecoder();  
            // Throws FormatException when the input is not valid Base64.
            byte[] todecode_byte = Convert.FromBase64String(input);  
            char[] decoded_char = new char[decode.GetCharCount(todecode_byte,0,todecode_byte.Length)];  
            decode.GetChars(todecode_byte,0,todecode_byte.Length, decoded_char,0);  
            string result = new String(decoded_char);  
            return result;  
        }
    }
}
