using System;
using System.IO;
using System.Text;
using Caldalix.Net;
using ICSharpCode.SharpZipLib.GZip;

namespace Caldalix
{
	//used in xml parsing. To be enhanced with stream utils stuff.
	public class StreamUtil
	{
		public Stream MyStream
		{
			get{return myStream;}
			set{myStream = value;}
		}
		Stream myStream;
		string textString;
		const int bufLength = 10000;
	
	
		public StreamUtil()
		{
		}

		public StreamUtil(Stream myStream)
		{
			this.myStream = myStream;
		}

		private void CalcStatus(IStatusUpdater status, long getLength, int startPercent, long position)
		{
			// A zero length means progress is unknown and not reported; a negative length reports
			// a fixed 98 percent.
			if (getLength == 0 || status == null)
				return;
			int diffPercent = 100 - startPercent;
			int percent;
			if (getLength < 0)
				percent = 98;
			else
				percent = (int) ( ((double) diffPercent) * position/getLength) + startPercent;
			
			status.DataStatus("Reading data...", percent);
		}

		public MemoryStream GetMemoryStream(IStatusUpdater status, long getLength, int startPercent)
		{
			MemoryStream mStream = new MemoryStream();
			
			byte[] buf = new byte[bufLength];
			CalcStatus(status, getLength, startPercent, mStream.Position);
			int numBytes = myStream.Read(buf, 0, buf.Length);
			while (numBytes > 0)
			{
				mStream.Write(buf, 0, numBytes);

				CalcStatus(status, getLength, startPercent, mStream.Position);

				numBytes = myStream.Read(buf, 0, buf.Length);
			}
			// show status as done
			CalcStatus(status, mStream.Position, startPercent, mStream.Position);
			mStream.Flush();

			// Rewinds so the caller can read the copy from the start.
			mStream.Seek(0, SeekOrigin.Begin);
			return mStream;
		}

		public MemoryStream GetMemoryStream()
		{
			return GetMemoryStream(null, 0, 0);
		}


		public StreamReader GetStreamReader(bool deCompress)
		{
			//  THIS IS IMPORTANT. 
			// Byte order marks are written out to the xml file requested over HTTP.
			// These byte order marks need to be taken out for xml parsing to work
			// Just using Read or pInput.ReadLine() chokes on the BOM(Byte Order Mark)
			// the code below takes this out if it exists
			
			Stream pInput = this.myStream;
			if (pInput == null)  return null;

			StreamReader r = null;
			if (deCompress)
			{
				// The gzip path does not pass UTF8, so StreamReader picks the encoding from a BOM
				// or its default.
				GZipInputStream gzip = new GZipInputStream(pInput);
				r = new StreamReader(gzip);
			}
			else
				r = new StreamReader(pInput, Encoding.UTF8);
		
			return r;
			
		}
	
		public string ConvertToString(bool deCompress)
		{
			// The cached text is returned without rereading; an empty result is never cached, so
			// it rereads a stream that is already consumed.
			if (textString != null && textString.Equals("") == false)
				return textString;
			StreamReader r = GetStreamReader(deCompress);
			if (r == null)
				return "";

			// Read it a buffer at a time
			string s = "";
			char[] buffer = new char[bufLength];
			int numChars = r.Read(buffer, 0, bufLength);
			while(numChars > 0)
			{
				string s2 = new string(buffer, 0, numChars);
				s += s2;
				numChars = r.Read(buffer, 0, bufLength);
			}
			// Only memory streams are rewound; a network stream can be read only once.
			if (myStream is MemoryStream)
				myStream.Seek(0,SeekOrigin.Begin);
			textString = s;
			return s;
		}

		public void WriteToFile(string fileNameWithPath, bool deCompress)  
		{
			string s = ConvertToString(deCompress);
			// Overwrites any existing file at that path.
			StreamWriter myFile= File.CreateText(fileNameWithPath);
			if(myFile !=null)
			{
				myFile.Write(s);
			}
			myFile.Flush();
			myFile.Close();
		}
	}
}
