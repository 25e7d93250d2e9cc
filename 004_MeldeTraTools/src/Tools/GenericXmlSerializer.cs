/*
 * XmlSerializer round trip of any serializable type to a file or a string.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace MeldeTra.Tools
{
	public static class GenericXmlSerializer
	{
		public static T Load<T>(string path)
		{
			using (StreamReader reader = new StreamReader(path))
				return (T) new XmlSerializer(typeof(T)).Deserialize(reader);
		}

		public static void Save<T>(string path, T value)
		{
			using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
				new XmlSerializer(typeof(T)).Serialize(writer, value);
		}

		public static T Deserialize<T>(string xml)
		{
			using (StringReader reader = new StringReader(xml))
				return (T) new XmlSerializer(typeof(T)).Deserialize(reader);
		}

		public static string Serialize<T>(T value)
		{
			using (StringWriter writer = new StringWriter())
			{
				new XmlSerializer(typeof(T)).Serialize(writer, value);
				return writer.ToString();
			}
		}
	}
}
