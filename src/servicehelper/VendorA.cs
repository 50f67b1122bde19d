/*
 * Fetches a web page and returns its body through the out parameter, with an empty return meaning
 * success. On any exception, the exception message goes into the out parameter and the method
 * returns "Failure". Every catch assigns result, as C# requires before an out method returns.
 */
using System;
using System.Net;
using System.IO;
namespace IOCbinding
{
    public class VendorA : IVendorA, IShowImport
    {
        const string VendorName = "VendorA"; 
        public VendorA()
        {
        }
        public string ImportData(out string result)
        {
            string errorMessage = string.Empty;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            try
            {

                 HttpWebRequest objRequest = (HttpWebRequest)HttpWebRequest.Create("http://www.contoso.com");
                 // With KeepAlive false, the connection is not kept open for reuse after this
                 // request.
                 objRequest.KeepAlive = false;
                 HttpWebResponse   objResponse = (HttpWebResponse)objRequest.GetResponse();
        
                Stream stream = objResponse.GetResponseStream();
                StreamReader reader = new StreamReader(stream);
                char[] buffer = new char[256];
                // Read returns 0 only at the end of the stream. A 600-character body is read as
                // 256, 256 and 88 characters, then 0 ends the loop.
                int count = reader.Read(buffer, 0, 256);
                while (count > 0)
                {
                    String outputData = new String(buffer, 0, count);
                    sb.Append(outputData);
                    count = reader.Read(buffer, 0, 256);
                }
         
                stream.Close();
                reader.Close();
                objResponse.Close();
         
                result = sb.ToString();
            }

            catch (ArgumentException ex)
            {
                sb.Append(ex.Message);
                result = sb.ToString();
                errorMessage = "Failure";
            }
            catch (WebException ex)
            {
                sb.Append(ex.Message);
                result = sb.ToString();
                errorMessage = "Failure";
            }
            catch(Exception ex)
            {
                sb.Append(ex.Message);
                result = sb.ToString();
                errorMessage = "Failure";
            }
            return errorMessage;
        }

      
    }
}
