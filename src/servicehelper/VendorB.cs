/*
 * Fetches a web page in one read, decoding it as UTF-8, and hands the body back through the out
 * parameter. An empty return means success. Any exception sets the out parameter to its message
 * and returns "Failure".
 */
using System;
using System.Net;
using System.IO;
namespace IOCbinding
{
    public class VendorB : IVendorB, IShowImport
    {
        const string VendorName = "VendorB";
        public VendorB()
        {
        }

        public string ImportData(out string result) 
        { 
            string errorMessage = string.Empty;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                   try
                    {


                        HttpWebRequest objRequest = (HttpWebRequest)HttpWebRequest.Create("http://www.contoso.com");
						// GetResponse throws a WebException for failed connections and error
						// status codes, so those reach the second handler.
						HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse();
						Stream stream = objResponse.GetResponseStream();
						StreamReader streamReader = new StreamReader(stream, System.Text.Encoding.UTF8);
						// ReadToEnd reads the whole body into one string.
						result = streamReader.ReadToEnd();
                        objResponse.Close();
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
                    catch (Exception ex)
                    {
                        sb.Append(ex.Message);
                        result = sb.ToString();
                        errorMessage = "Failure";
                    }
                        return errorMessage;
        }
    }

}
