/*
 * Wraps a response stream, passed as an object and cast to Stream in the constructor, and returns
 * its whole content as UTF-8 text through Html; it reads 256-character chunks until Read returns
 * 0, and each Html read closes the stream.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization; 


namespace Caldalix
{
	/// <summary>
	/// Summary description for HtmlResponse.
	/// </summary>
	public class HtmlResponse
	{
		private Stream serverStream;

		public HtmlResponse( object serverResponse )
		{
			this.serverStream = (Stream) serverResponse;
		}


		private string convertToHtml()
		{
			Stream stream = serverStream;
			StreamReader reader = new StreamReader( stream, System.Text.Encoding.UTF8 );

			string textLine = "";
			char[] buffer = new Char[256];
			int charsRead = reader.Read(buffer, 0, 256);
			while (charsRead > 0) 
			{
				string strLine = new string(buffer, 0, charsRead);
				textLine +=  strLine;
				charsRead = reader.Read(buffer, 0, 256);
			}
			reader.Close();
			return textLine;
		}

		public string Html 
		{
			get
			{
				return convertToHtml();
			}
		}

	
	}
}
