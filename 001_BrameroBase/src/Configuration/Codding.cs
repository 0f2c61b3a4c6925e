/*
 * Base64 encode and decode over UTF-8 text, wrapping any failure in a plain Exception whose
 * message is the operation name followed directly by the original message.
 */
using System;
using System.Web;

namespace Bramero.Base.Configuration {
    public class Codding {
        public static string base64Encode(string data) {
            try {
                byte[] encData_byte = new byte[data.Length];
                encData_byte = System.Text.Encoding.UTF8.GetBytes(data);
                string encodedData = Convert.ToBase64String(encData_byte);
                return encodedData;
            } catch (Exception ex) {
                // A null data argument fails on data.Length and also ends up here.
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }

        /// <summary>
        /// Funkcja dekoduje string zapisany kodowaniem base64
        /// działa poprawnie z polskimi znakami
        /// </summary>
        /// <param name="data">string w base64</param>
        /// <returns>odkodowywany string UTF8</returns>
        public static string base64Decode(string data) {
            try {
                // The decoder counts the characters first and then fills an array of exactly that
                // size. Unlike Shareds.Base64Decode, no + or = repair is done, so a query-string
                // value with spaces or missing padding throws.
                System.Text.Decoder utf8Decode = System.Text.Encoding.UTF8.GetDecoder();
                byte[] todecode_byte = Convert.FromBase64String(data);
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                string result = new String(decoded_char);
                return result;
            } catch (Exception ex) {
                throw new Exception("Error in base64Decode" + ex.Message);
            }
        }
    }
}
