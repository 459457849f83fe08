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
			char[] cha = new Char[256];
			int aaa = reader.Read(cha, 0, 256);
			while (aaa > 0) 
			{
				string strLine = new string(cha, 0, aaa);
				textLine +=  strLine;
				aaa = reader.Read(cha, 0, 256);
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
