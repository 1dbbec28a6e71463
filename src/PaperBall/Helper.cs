/*
 * Copies and loads objects through XML serialization, and opens packaged resource streams. Clone
 * serializes an object to an XML string and reads it back as a new instance. GetZipObject
 * deserializes an XML entry from inside a zip stream. The non-generic Helper opens a resource by
 * its relative path.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;

namespace PaperBall
{
    public class Helper<T>
        where T : class
    {
        /// <summary>
        /// Only state that XmlSerializer writes, such as public read/write members, carries over
        /// into the copy.
        /// </summary>
        public static T Clone(T o)
        {
            return Deserialize(Serialize(o));
        }

        public static T GetZipObject(String relativeUriString, Stream s)
        {
            
            
            Uri uri = new Uri(relativeUriString, UriKind.Relative);
            StreamResourceInfo zip = new StreamResourceInfo(s, null);
            // The zip stream is wrapped with no content type, so the entry is looked up inside it
            // by the relative URI.
            StreamResourceInfo i = Application.GetResourceStream(zip, uri);
            XmlSerializer zipSerializer = new XmlSerializer(typeof(T));
            return (T)zipSerializer.Deserialize(i.Stream);
        }
        

        public static string Serialize(T o)
        {
            StringWriter sw = new StringWriter();
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            serializer.Serialize(sw, o);

            return sw.ToString();
        }

        public static T Deserialize(string s)
        {
            StringReader sr = new StringReader(s);
            XmlSerializer deserializer = new XmlSerializer(typeof(T));

            return (T)deserializer.Deserialize(sr);
        }


    }
    public class Helper
    {
        public static Stream GetStream(string f)
        {
            return Application.GetResourceStream(new Uri(f, UriKind.Relative)).Stream;
        }
    }
}
