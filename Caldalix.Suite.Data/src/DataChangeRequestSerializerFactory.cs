/*
 * Maps a serializer type to a new serializer instance; only the Xml type yields one, and any other
 * value gets null.
 */
using Caldalix;

namespace Caldalix.Suite.Data
{
	public class DataChangeRequestSerializerFactory
	{
		private Serializer_Type serializerType;


		public DataChangeRequestSerializerFactory(Serializer_Type serializerType)
		{
			this.serializerType = serializerType;
		}

		public IDataChangeRequestSerializer Serializer
		{
			get
			{
				switch(serializerType)
				{
					case Serializer_Type.Xml:
						return new XmlChangeRequestSerializer();
				}
			
				return null;
			}
		}
	}
}
